/*
 * Builds a Xamarin.Forms page that shows version information by binding to a view model it
 * creates, and disposes that view model when the page is disposed. The constructor resolves the
 * app engine through the dependency service, and that engine reports errors caught during
 * construction or disposal. Disposal uses a flag so repeated calls do nothing.
 */
using System;
using System.Diagnostics;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.VersionInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.VersionInfo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("UI\\CommonPages\\VersionInfo\\VersionInfoPage.xaml")]
    public partial class VersionInfoPage : ContentPage, IDisposable
    {
        #region Constructor and Destructor

        public VersionInfoPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VersionInfoViewModel = new VersionInfoViewModel();
                // The new view model becomes the page's binding context, so the XAML bindings read
                // from it.
                BindingContext = _VersionInfoViewModel;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    // Only a call with true disposes the view model; a call with false just sets
                    // the flag.
                    if (disposing)
                    {
                        _VersionInfoViewModel.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Dispose: {1}.", CONST_ClassName, ex.Message));
                }

                // The flag is set even when the view model's disposal throws, so a later call does
                // not retry it.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Constants
        private const string CONST_ClassName = "VersionInfoPage";
        #endregion

        #region Members
        private AppEngine.AppEngine _AppEngine;
        private VersionInfoViewModel _VersionInfoViewModel;
        private bool disposedValue;
        #endregion
    }
}
