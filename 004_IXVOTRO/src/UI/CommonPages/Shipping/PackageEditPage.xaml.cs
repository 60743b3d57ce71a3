/*
 * Code-behind of the package edit page. It creates its own PackageEditViewModel as the binding
 * context and sends the hardware back button to that view model's BackCommand. Disposing the page
 * disposes the view model. A failure while building the page is tracked only if AppEngine was
 * already resolved, because the null-conditional call skips logging otherwise.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.Shipping
{
    /// <summary>
    /// New package or the package selected on the shipping page (ShippingFeatures.Package_Selected).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackageEditPage : ContentPage, IDisposable
    {
        private const string CONST_ClassName = nameof(PackageEditPage);

        private AppEngine.AppEngine _AppEngine;

        private CommonViewModels.Shipping.PackageEditViewModel _VM;

        private bool disposedValue;

        public PackageEditPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _VM = new CommonViewModels.Shipping.PackageEditViewModel();

                BindingContext = _VM;
            }
            catch (Exception ex)
            {
                _AppEngine?.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        /// <summary>
        /// Returning true stops the platform from popping the page itself, so leaving the page is
        /// entirely up to BackCommand.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _VM.BackCommand.Execute(null);

            // disable back button
            return true;
        }

        /// <summary>
        /// disposedValue makes any later Dispose call a no-op. Clearing BindingContext detaches the
        /// bindings from the disposed view model.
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
