/*
 * Code-behind for a receive-note detail page that loads its XAML view and sets the item list to
 * single selection, with a selection-changed handler attached.
 */
using System;
using IXVOTRO.Models.ReceiveNote.ReceiveNotes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Syncfusion.SfListView.XForms;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNoteDetailPage : ContentPage
    {
        public ReceiveNoteDetailPage()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because itemsListView is created by the
            // XAML load.
            itemsListView.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single;
            itemsListView.SelectionChanged += ItemsListView_SelectionChanged;


        }

        void ItemsListView_SelectionChanged(System.Object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
        }
    }

}
