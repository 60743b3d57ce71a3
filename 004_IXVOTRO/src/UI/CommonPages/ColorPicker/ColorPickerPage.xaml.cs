/*
 * Xamarin.Forms page that builds its XAML layout, resolves the shared AppEngine from
 * DependencyService and binds a new ColorPickerViewModel as its BindingContext. Disposing the page
 * disposes that view model, and errors in construction or disposal are reported through
 * AppEngine.TrackError instead of being thrown.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.ColorPicker;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.ColorPicker
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ColorPickerPage : ContentPage, IDisposable
    {
        private string CONST_ClassName = nameof(ColorPickerPage);
        private ColorPickerViewModel _VM;
        AppEngine.AppEngine _AppEngine;

        #region DISPOSE REGION //--------------------------------------------------------------------------------------

        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    // The view model is released only on the explicit Dispose path, where
                    // disposing is true.
                    if (disposing)
                        _VM.Dispose();
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {e.Message}.");
                }
                // Set even when disposing the view model threw, so later Dispose calls do nothing
                // and never retry.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion //--------------------------------------------------------------------------------------------------

        public ColorPickerPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new ColorPickerViewModel();
                // Assigned last, so XAML bindings resolve against the fully created view model.
                BindingContext = _VM;
            }
            catch (Exception e) { _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {e.Message}."); }
        }
    }
}
