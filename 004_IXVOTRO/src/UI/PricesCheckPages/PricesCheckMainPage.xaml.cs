using System;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.PricesCheckViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.PricesCheckPages
{
    /// <summary>
    /// Prikaz cena artikala.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PricesCheckMainPage : ContentPage, IDisposable
    {
        //promenljive
        private AppEngine.AppEngine _AppEngine; //mapa za ceo app
        /// <summary>
        /// Created in the constructor and set to null once disposed; the appearing and disappearing
        /// handlers assume it is still set.
        /// </summary>
        private PricesCheckMainViewModel _VM; //mapa za ceo VM
        private bool disposedValue;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public PricesCheckMainPage()
        {
            InitializeComponent();
            // The whole page built in code (PricesCheckMainPage.Layout.cs); the units' row is the XAML's UnitTemplate.
            BuildLayout();
            // Resolved before the view model is built, so the error log in the appearing handler
            // has an engine to write to.
            _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
            _VM = new PricesCheckMainViewModel();
            BindingContext = _VM;
        }

        /// <summary>
        /// Kad stranica izadje na ekran .
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                _VM.Page_Appearing();
            }
            catch (Exception ex)
            {
                // Errors from the view model are logged with event id 3 and never rethrown, so the
                // page still shows.
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3,
                    "OnAppearing - " + ex.Message + ".");
            }
        }

        /// <summary>
        /// Kad stranica ode u nepovrat .
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                // Failures while the page is hidden are swallowed without logging.
                _VM.Page_Dissapearing();
            }
            catch (Exception)
            {
                //ignorisi
            }
        }

        #region IDisposable

        /// <summary>
        /// Za diposovanje.
        /// </summary>
        /// <param name="disposing">da oslobodi resurse</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The check is on the binding context, not on the view model field itself.
                    if (BindingContext != null)
                    {
                        _VM.Dispose();
                        _VM = null;
                    }
                }
                // Set even when not disposing, so a second call does nothing and the view model is
                // released only once.
                disposedValue = true;
            }
        }

        /// <summary>
        /// Za diposovanje.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
