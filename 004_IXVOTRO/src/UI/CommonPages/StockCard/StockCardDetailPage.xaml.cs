/*
 * Detail page for a stock card: it builds its XAML layout, resolves the shared app engine through
 * DependencyService and binds a new StockCardDetailViewModel as its binding context. Exceptions
 * during construction or disposal are caught and reported through the engine's TrackError instead
 * of being thrown.
 */
using IXVOTRO.AppEngine;
using System;
using System.Diagnostics;
using IXVOTRO.UI.CommonPages.StockCard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.ComboBox;
using IXVOTRO.UI.CommonViewModels.StockCard;
using Syncfusion.XForms.PickerMIUI;
using Syncfusion.Data.Extensions;
using Syncfusion.XForms.Buttons;

namespace IXVOTRO.UI.CommonPages.StockCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockCardDetailPage : ContentPage, IDisposable
    {
        #region Object Declaration(s)
        /// <summary>
        /// Prefix used in every TrackError message so logged errors name this page.
        /// </summary>
        private const String CONST_ClassName = "StockCardDetailPage";
        private AppEngine.AppEngine _AppEngine;
        private StockCardDetailViewModel _VM;
        private bool disposedValue;



        #endregion

        #region Constructor(s)
        public StockCardDetailPage()
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                // Each page instance gets its own view model, and XAML bindings resolve against
                // it.
                BindingContext = new StockCardDetailViewModel();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }
        #endregion


        #region Method(s)


        #region Disposing
        protected virtual void Dispose(bool disposing)
        {
            // The flag turns every call after the first into a no-op.
            if (!disposedValue)
            {
                try
                {
                    // Members are released only on the explicit Dispose path, not when disposing
                    // is false.
                    if (disposing)
                    {
                        _VM.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Dispose: {1}.", CONST_ClassName, ex.Message));
                }

                // The flag is set even when releasing throws, so a failed disposal is not retried.
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector that cleanup is done, so no finalizer runs for this
            // object.
            GC.SuppressFinalize(this);
        }
        #endregion


        #endregion
    }
}
