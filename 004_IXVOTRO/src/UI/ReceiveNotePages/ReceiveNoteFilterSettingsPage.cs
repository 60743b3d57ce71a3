/*
 * Xamarin.Forms page for the received-note filter settings. The constructor builds the XAML,
 * resolves the app engine from DependencyService, and binds a new view model. It logs any failure
 * through the engine. The hardware back button pops the page from the main thread.
 */
using System;
using System.Diagnostics;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNoteFilterSettingsPage : ContentPage
    {
        private const string CONST_ClassName = "ReceiveNoteFilterSettingsPage";

        //
        //  Private
        //
        private AppEngine.AppEngine _AppEngine;
        /// <summary>
        /// A new instance is created per page, so each construction binds a fresh view model.
        /// </summary>
        private ReceiveNoteFilterSettingsViewModel _ReceiveNoteFilterSettingsViewModel;

        public ReceiveNoteFilterSettingsPage()
        {
            try
            {
                //
                //  Init
                //
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<global::IXVOTRO.AppEngine.AppEngine>();
                _ReceiveNoteFilterSettingsViewModel = new ReceiveNoteFilterSettingsViewModel();

                //
                //  Binding
                //
                BindingContext = _ReceiveNoteFilterSettingsViewModel;
            }
            catch (Exception objException)
            {
                // The exception is logged with severity Error and id 3 rather than rethrown, so
                // the page is still created.
                _AppEngine.TrackError(objException, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {objException.Message}.");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // The override can't await, so the pop is queued on the main thread and runs after
            // this method returns.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });

            // Returning true marks the back press as handled, so the platform's default back
            // navigation doesn't also run.
            return true;
        }
    }
}
