/*
 * Shows a page whose XAML binds to a movement-type picker view model. It forwards the page's
 * appear and disappear events to that view model and replaces the hardware back button with a
 * manual pop. Exceptions from each step are logged through the shared app engine rather than
 * thrown further.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.ReceiveNoteViewModels;
using System;
using System.Diagnostics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNoteMovementTypePickerPage : ContentPage
    {
        #region CONSTANTS and DATA
        private const string CONST_ClassName = "ReceiveNoteMovementTypePickerPage";

        private AppEngine.AppEngine _AppEngine;
        private ReceiveNoteMovementTypePickerViewModel _VM;
        #endregion

        #region CONSTRUCTORS
        public ReceiveNoteMovementTypePickerPage()
        {
            try
            {
                InitializeComponent();

                // Takes the engine instance registered with the DependencyService; the catch
                // handlers use it to report errors.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new ReceiveNoteMovementTypePickerViewModel();

                // XAML bindings on this page resolve their paths against the view model.
                this.BindingContext = _VM;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }
        #endregion

        #region SCREEN HANDLING
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Exceptions from the view model's appear logic are logged rather than rethrown,
                // so the navigation event still completes.
                _VM.OnAppearing();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, "OnAppearing - " + ex.Message + ".");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                _VM.OnDissapearing();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, "OnDisappearing - " + ex.Message + ".");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the platform's default back
            // action does not run. Instead, a pop is queued on the UI thread and runs only if the
            // navigation stack still has pages.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });

            return true;
        }
        #endregion
    }
}
