/*
 * Shows a picker page for a collection of stock card models. The constructor builds a view model
 * from the caller's collection and binds the page to it. A back press is handled by popping the
 * page on the main thread.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.UI.CommonViewModels.StockCard;
using System;
using System.Diagnostics;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockCardPickerPage : ContentPage
    {
        const string CONST_ClassName = "StockCardPickerPage";

        AppEngine.AppEngine _AppEngine = null;
        UI.CommonViewModels.StockCard.StockCardPickerViewModel lc_VM = null;

        public StockCardPickerPage(System.Collections.ObjectModel.ObservableCollection<StockCardModel> u_StockCardModels)
        {
            try
            {
                InitializeComponent();

                // The engine is resolved before the view model is built, so a failure while
                // building the view model can still be reported through TrackError.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                lc_VM = new UI.CommonViewModels.StockCard.StockCardPickerViewModel(u_StockCardModels);
                this.BindingContext = lc_VM;
            }
            catch (Exception ex)
            {
                // The exception is logged rather than rethrown, so the page is still created,
                // possibly without a binding context.
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so Xamarin.Forms skips its default
            // back navigation and only this queued pop runs.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (this.Navigation.NavigationStack.Count > 0)
                {
                    await this.Navigation.PopAsync();
                }
            });

            return true;
        }
    }
}
