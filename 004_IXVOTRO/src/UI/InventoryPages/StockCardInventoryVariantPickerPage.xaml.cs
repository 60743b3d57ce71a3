/*
 * Xamarin.Forms page that shows the variants of the currently selected stock card inventory item.
 * The constructor builds the XAML UI, resolves the shared AppEngine, binds a new view model and
 * writes the selected item's variant count into a label. The hardware back button and a tap
 * gesture both close the page by popping it from the navigation stack on the main thread.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.InventoryViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.InventoryPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockCardInventoryVariantPickerPage : ContentPage
    {
        /// <summary>
        /// Prefix for error messages, e.g. "StockCardInventoryVariantPickerPage - Constructor:
        /// &lt;message&gt;."
        /// </summary>
        private const string CONST_ClassName = nameof(StockCardInventoryVariantPickerPage);

        #region Private Variables

        /// <summary>
        /// AppEngine
        /// </summary>
        private AppEngine.AppEngine _AppEngine = null;

        /// <summary>
        /// VM
        /// </summary>
        private StockCardInventoryVariantPickerViewModel _VM = null;
        #endregion Private Variables

        #region Contructor/Destructor
        /// <summary>
        /// StockCardInventoryVariantPickerPage - Konštruktor triedy
        /// </summary>
        public StockCardInventoryVariantPickerPage()
        {
            // Any setup failure, including a missing selected item, is logged through TrackError
            // instead of being thrown.
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new StockCardInventoryVariantPickerViewModel();
                BindingContext = _VM;

                // Runs after InitializeComponent so the label exists; three variants display as
                // "[3]".
                fro_lbl_VariantCount.Text = $"[{_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.Variants.Count.ToString()}]";
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        #endregion Contructor/Destructor

        #region Public Methods
        /// <summary>
        /// OnBackButtonPressed
        /// </summary>
        /// <returns>bool</returns>
        protected override bool OnBackButtonPressed()
        {
            // The pop is posted to the main thread, and returning true marks the back press as
            // handled so that only this code navigates.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Pops only when the stack has at least one page.
                if (this.Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });
            return true;
        }

        /// <summary>
        /// TapGestureRecognizer_Tapped
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // A tap closes the page the same way the back button does.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (this.Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });
        }
        #endregion Public Methods
    }
}
