/*
 * Creates the page around a supplied view model by loading its XAML layout and then making that
 * view model the page's binding source.
 */
using System;
using IXVOTRO.UI.CommonViewModels.StockCard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockCard
{
    public partial class StockCardDetailPage : ContentPage, IDisposable
    {
        #region Constructor

        public StockCardDetailPage(StockCardDetailViewModel viewModel)
        {
            InitializeComponent();

            // Set after InitializeComponent, so the controls built from the XAML inherit this view
            // model as their binding source.
            BindingContext = viewModel;
        }

        #endregion
    }
}
