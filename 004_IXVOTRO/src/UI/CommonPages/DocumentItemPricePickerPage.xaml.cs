/*
 * Code-behind for a Xamarin.Forms page that creates its own price-picker view model, binds it as
 * the page's data context and releases it through the standard dispose pattern. Errors in
 * construction and disposal are reported through the application engine resolved from the
 * dependency service.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace IXVOTRO.UI.CommonPages
{
    #region --- ====== PUBLIC CLASSES ====== ---
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentItemPricePickerPage : ContentPage, IDisposable
    {
        #region --- ====== PRIVATE MEMBERS ====== ---
        // Classname...

        private const string CONST_ClassName = "DocumentItemPricePickerPage";

        // Variabili Private della classe...

        private AppEngine.AppEngine _AppEngine;
        /// <summary>
        /// Holds the same instance set as BindingContext, so Dispose releases the object the page
        /// was bound to.
        /// </summary>
        private DocumentItemPricePickerViewModel _VM;
        #endregion


        /// <summary>
        /// Once true, later Dispose calls do nothing.
        /// </summary>
        bool disposedValue;

        #region --- ====== CONSTRUCTOR ====== ---
        public DocumentItemPricePickerPage()
        {
            try
            {
                InitializeComponent();

                // Istanza classe AppEngine...

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                // A new view model is created for each page instance.
                DocumentItemPricePickerViewModel dataContext = new DocumentItemPricePickerViewModel();
                _VM = dataContext;

                // Binding

                BindingContext = dataContext;
            }
            catch (Exception ex)
            {
                // ...intercettazione dell'errore

                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
        #endregion



        #region --- ====== DISPOSE ====== ---
        protected virtual void Dispose(bool disposing)
        {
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
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                // Set outside the try, so a failing view-model dispose still marks the page
                // disposed and is not retried.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Non modificare questo codice. Inserire il codice di pulizia nel metodo 'Dispose(bool disposing)'

            Dispose(disposing: true);
            // Tells the garbage collector that this object needs no finalization.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
    #endregion
}
