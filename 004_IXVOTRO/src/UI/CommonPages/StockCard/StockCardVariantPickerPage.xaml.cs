/*
 * Displays a stock card variant picker page bound to its own newly created view model, and closes
 * itself by popping the navigation stack. The back button and a tap both queue that pop on the
 * main thread. Disposing the page disposes the view model once, and any error is reported through
 * the resolved app engine instead of being thrown.
 */
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.UI.CommonViewModels.StockCard;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockCardVariantPickerPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Owned by the page: created in the constructor and disposed in Dispose(true).
        /// </summary>
        private StockCardVariantPickerViewModel lc_VM;

        private AppEngine.AppEngine _AppEngine = null;

        public StockCardVariantPickerPage()
        {
            InitializeComponent();

            // Resolved here so that Dispose can report failures.
            _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

            this.lc_VM = new StockCardVariantPickerViewModel();
            this.BindingContext = this.lc_VM;
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () => {
                if (this.Navigation.NavigationStack.Count > 0)
                    await this.Navigation.PopAsync();
            });

            // Returning true marks the back press as handled, so the queued pop is the only
            // navigation.
            return true;
        }
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () => {
                if (this.Navigation.NavigationStack.Count > 0)
                    await this.Navigation.PopAsync();
            });

        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        lc_VM.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged rather than rethrown, and disposedValue is still set
                    // below, so disposal is not retried.
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{nameof(StockCardVariantPickerPage)} - Dispose: {ex.Message}.");
                }
                disposedValue = true;
            }
        }


        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
