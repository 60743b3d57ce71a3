/*
 * Builds a StockCardInventoryPickerViewModel, binds it as the page's binding context, and handles
 * the hardware back button by popping the page asynchronously. Constructor failures are reported
 * through the AppEngine resolved from the DependencyService.
 */
using IXVOTRO.UI.InventoryViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.InventoryPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockCardInventoryPickerPage : ContentPage
    {
        /// <summary>
        /// Prefix that identifies this class in tracked error messages.
        /// </summary>
        private const string CONST_ClassName = nameof(StockCardInventoryPickerPage);
        private AppEngine.AppEngine _AppEngine;
        private StockCardInventoryPickerViewModel _StockCardInventoryPickerViewModel;

        public StockCardInventoryPickerPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _StockCardInventoryPickerViewModel = new StockCardInventoryPickerViewModel();
                BindingContext = _StockCardInventoryPickerViewModel;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // PopAsync is awaited inside a main-thread callback because this override must return
            // its result synchronously.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });
            // Returning true marks the back press as handled, so the default back navigation does
            // not also run.
            return true;
        }
    }
}
