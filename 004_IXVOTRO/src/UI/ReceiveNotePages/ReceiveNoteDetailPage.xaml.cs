using System;
using IXVOTRO.UI.PopUpPages;
using IXVOTRO.Models.ReceiveNote.ReceiveNotes;
using Solletia.OBERON.Basic.Common.Extensions;
using Solletia.OBERON.Stock.DTO.StockBalance;
using Solletia.OBERON.Stock.DTO.StockCard;
using IxvotroLogisticsApp.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Syncfusion.SfListView.XForms;
using ARLogisticsApp.UI.ReceiveNotePages;
using IXVOTRO.UI.Store;
using Solletia.OBERON.Stock.DTO.ItemMaster;
using IXVOTRO.ViewModels.Items;
using IXVOTRO.Models.Item;
using Solletia.CrashAnalytics.Crash;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNoteDetailPage : ContentPage
    {
        public ReceiveNoteDetailPage()
        {
            InitializeComponent();
            // Single selection means each tap reports at most one item to
            // ItemsListView_SelectionChanged, which is attached right after.
            itemsListView.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single;
            itemsListView.SelectionChanged += ItemsListView_SelectionChanged;


        }

        void ItemsListView_SelectionChanged(System.Object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
        }
    }

}
