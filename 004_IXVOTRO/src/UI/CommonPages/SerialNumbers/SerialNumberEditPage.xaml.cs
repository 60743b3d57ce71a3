/*
 * Drives a serial-number edit screen. The constructor builds the XAML, gets the shared application
 * engine and creates a view model that becomes the binding context. Page appear and disappear
 * events are passed to the view model. Two buttons open the production and warranty date pickers,
 * and the picked dates are written to view model properties. Disposing the page disposes the view
 * model once, and caught errors are reported to the engine's TrackError with the class and method
 * name in the message.
 */
using Solletia.CrashAnalytics;
using Syncfusion.XForms.Pickers;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SerialNumberEditPage : ContentPage, IDisposable
    {
        //Class Nane for Logging
        private const string CONST_ClassName = nameof(SerialNumberEditPage);

        #region Values
        private AppEngine.AppEngine _AppEngine;

        /// <summary>
        /// Created in the constructor and used by every handler, so the page relies on the
        /// constructor having finished.
        /// </summary>
        private SerialNumberEditViewModel _VM;

        /// <summary>
        /// Guard that makes Dispose a no-op after its first run.
        /// </summary>
        private bool disposedValue;
        #endregion

        #region Construktor, Destruktor
        public SerialNumberEditPage()
        {
            try
            {
                // ** Initialize XAML
                InitializeComponent();

                //Each PAge has a reference to an Instance of the ApplicationEngine        
                // ** Get our AppEngine instance
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                /// ** Add an instance of the PageViewModel, if there is one
                // ** initialize new Object of ViewModel
                _VM = new SerialNumberEditViewModel();
                // ** Make viewModel available as BindingContext for this page
                BindingContext = _VM;
                // ** Complete Constructor
                return;
            }
            catch (Exception XE)
            {
                _AppEngine.TrackError(XE, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {XE.Message}.");
            }
        }
        #endregion

        #region Methods
        protected override void OnAppearing()
        {
            // The base call runs before the view model hook, and any exception from the view model
            // is swallowed without being logged.
            base.OnAppearing();
            try
            {
                _VM.OnAppearing();
            }
            catch (System.Exception) { }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                _VM.OnDisappearing();
            }
            catch (System.Exception) { }
        }
        #endregion
        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call skips this block, so the view model is disposed at most once.
            if (!disposedValue)
            {
                try
                {
                    // The view model is released only on an explicit Dispose call, not when
                    // disposing is false.
                    if (disposing)
                    {
                        _VM.Dispose();
                    }
                }
                catch (Exception XE)
                {
                    _AppEngine.TrackError(XE, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {XE.Message}.");
                }
                // The flag is set even when disposing the view model throws, so a failed dispose
                // is never retried.
                disposedValue = true;
            }
        }
        // ** This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);           // Do not change this code
            // Tells the garbage collector that no finalizer needs to run for this page once it has
            // been disposed.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region  Events
        private void fro_btn_DateProduction_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Setting IsOpen shows the picker; the chosen date comes back through the
                // DateSelected handler below.
                fro_DatePicker_Production.IsOpen = true;
            }
            catch (Exception XE)
            {
                _AppEngine.TrackError(XE, TraceEventType.Error, 3, $"{CONST_ClassName} - fro_btn_DateProduction_Clicked: {XE.Message}.");              
            }
        }
        private void fro_btn_Warranty_Clicked(object sender, EventArgs e)
        {
            try
            {
                fro_DatePicker_Warranty.IsOpen = true;
            }
            catch (Exception XE)
            {
                _AppEngine.TrackError(XE, TraceEventType.Error, 3, $"{CONST_ClassName} - fro_btn_Warranty_Clicked: {XE.Message}.");
            }
        }
        private void fro_DatePicker_Production_DateSelected(object sender, Syncfusion.XForms.Pickers.DateChangedEventArgs e)
        {
            try
            {
                // A null new value is ignored, so the view model keeps its previous production
                // date.
                if (e.NewValue != null)
                {
                    // The nullable value is cast to DateTime only after the null check.
                    _VM.DateProductionSelected = (System.DateTime)e.NewValue;
                }
            }
            catch (Exception XE)
            {
                _AppEngine.TrackError(XE, TraceEventType.Error, 3, $"{CONST_ClassName} - fro_DatePicker_Production_DateSelected: {XE.Message}.");
            }
        }
        private void fro_DatePicker_Warranty_DateSelected(object sender, Syncfusion.XForms.Pickers.DateChangedEventArgs e)
        {
            try
            {
                // As with the production date, a null selection leaves the stored warranty date
                // unchanged.
                if (e.NewValue != null)
                {
                    _VM.DateWarrantySelected = (System.DateTime)e.NewValue;
                }
            }
            catch (Exception XE)
            {
                _AppEngine.TrackError(XE, TraceEventType.Error, 3, $"{CONST_ClassName} - fro_DatePicker_Warranty_DateSelected: {XE.Message}.");
            }
        }
        #endregion
    }
}
