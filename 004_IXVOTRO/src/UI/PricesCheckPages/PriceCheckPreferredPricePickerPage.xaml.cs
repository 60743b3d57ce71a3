/*
 * Sets up a Xamarin.Forms page whose XAML bindings resolve against a new
 * PriceCheckPreferredPricePickerViewModel, and logs any construction failure through the AppEngine
 * resolved from DependencyService. The hardware back button is handled by popping this page off
 * the navigation stack.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.PricesCheckViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.PricesCheckPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceCheckPreferredPricePickerPage : ContentPage
    {
        #region Constant
        const string CONST_ClassName = nameof(PriceCheckPreferredPricePickerPage);
        #endregion

        #region FileStart
        AppEngine.AppEngine _AppEngine;
        PriceCheckPreferredPricePickerViewModel _VM;
        #endregion


        #region FunctionCalls
        public PriceCheckPreferredPricePickerPage()
        {
            try
            {
                InitializeComponent();
                this._AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                this._VM      = new PriceCheckPreferredPricePickerViewModel();
                BindingContext = this._VM;
            }
            catch (Exception ex)
            {
                // The exception is logged with an Error level and a class-prefixed message, then
                // swallowed, so the page is still constructed.
                this._AppEngine.TrackError(ex, TraceEventType.Error, 3
                    , $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // The handler must return synchronously, so the async pop is queued on the main
            // thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Pops only when the stack has entries.
                if (base.Navigation.NavigationStack.Count > 0)
                {
                    await base.Navigation.PopAsync();
                }
            });

            // Returning true marks the press as handled, so the platform's default back action
            // does not also run.
            return true;
        }

        #endregion
    }
}
