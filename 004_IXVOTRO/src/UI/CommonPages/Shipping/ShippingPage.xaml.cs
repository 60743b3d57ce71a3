/*
 * Code-behind of the package list for one shipping. It builds a ShippingViewModel as the binding
 * context and forwards every appearance of the page to the view model. The hardware back button
 * goes to BackCommand. A tapped package reaches PackageSelectedCommand as the full
 * SelectionChangedEventArgs. Disposing the page disposes the view model and clears the binding
 * context.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.Shipping
{
    /// <summary>
    /// Packages of the shipping of the selected document (release note or order received).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShippingPage : ContentPage, IDisposable
    {
        private const string CONST_ClassName = nameof(ShippingPage);

        private AppEngine.AppEngine _AppEngine;

        private CommonViewModels.Shipping.ShippingViewModel _VM;

        private bool disposedValue;

        public ShippingPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _VM = new CommonViewModels.Shipping.ShippingViewModel();

                BindingContext = _VM;
            }
            catch (Exception ex)
            {
                _AppEngine?.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // OnAppearing fires each time the page becomes visible again, not only the first
                // time, so the view model's OnAppearing runs on every return to this page.
                _VM.OnAppearing();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - OnAppearing: {ex.Message}.");
            }
        }

        /// <summary>
        /// Returning true keeps the platform from popping the page; BackCommand decides how to
        /// leave.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _VM.BackCommand.Execute(null);

            // disable back button
            return true;
        }

        /// <summary>
        /// As an async void handler, nothing awaits this method, so its exceptions are caught and
        /// tracked here instead of escaping.
        /// </summary>
        private async void fro_CollectionView_Packages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Clearing SelectedItem below raises SelectionChanged again with an empty
                // selection. This check ends that second call without running the command.
                if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
                {
                    return;
                }

                // The selection is reset only after the command's task completes.
                await _VM.PackageSelectedCommand.ExecuteAsync(e);

                // Tapping the same package again opens it again.
                fro_CollectionView_Packages.SelectedItem = null;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - SelectionChanged: {ex.Message}.");
            }
        }

        /// <summary>
        /// A second Dispose call does nothing because of disposedValue.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _VM?.Dispose();
                    _VM = null;
                    BindingContext = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
