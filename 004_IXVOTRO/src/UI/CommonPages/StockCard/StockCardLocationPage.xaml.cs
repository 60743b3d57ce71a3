/*
 * Hosts stock card location content in a Xamarin.Forms page by creating a
 * StockCardLocationViewModel, binding it as the page's BindingContext and forwarding the page's
 * appearing and disappearing events to it. Dispose releases that view model once. Errors raised
 * during construction or disposal are reported through the resolved AppEngine's TrackError,
 * prefixed with the class name.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.StockCard;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockCardLocationPage : ContentPage
    {
        #region Constants
        /// <summary>
        /// Prefix used in every error message this page reports, e.g. "StockCardLocationPage -
        /// Dispose: &lt;message&gt;.".
        /// </summary>
        private const string CONST_ClassName = nameof(StockCardLocationPage);
        #endregion

        #region Private Members        
        private AppEngine.AppEngine _AppEngine;
        /// <summary>
        /// Owned by the page: created in the constructor and disposed in Dispose(true).
        /// </summary>
        private StockCardLocationViewModel lc_VM;
        #endregion

        #region DISPOSE IMPLEMENTATION
        /// <summary>
        /// Set after the first Dispose call even if disposal throws, so later calls do nothing.
        /// </summary>
        bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // The view model is released only on the explicit Dispose path, where
                        // disposing is true.
                        lc_VM.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - {1}: {2}.", CONST_ClassName, nameof(Dispose), ex.Message));
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Constructor
        public StockCardLocationPage()
        {
            try
            {
                // Builds the XAML elements before the binding context is set on them.
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                lc_VM = new StockCardLocationViewModel();

                BindingContext = lc_VM;
            }
            catch (Exception exception)
            {
                _AppEngine.TrackError(exception, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, exception.Message));
            }
        }
        #endregion

        #region Overrided Methods
        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // Called after base.OnAppearing; any exception it throws is caught and dropped.
                lc_VM.OnAppearing();
            }
            catch (Exception)
            {

            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                lc_VM.OnDisappearing();
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
