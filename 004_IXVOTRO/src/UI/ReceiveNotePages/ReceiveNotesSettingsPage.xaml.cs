/*
 * Settings page for received notes: the constructor builds the XAML, gets the shared app engine,
 * binds a new settings view model and logs any setup error, while the back-button override does
 * its own pop instead of the default back handling.
 */
using IXVOTRO.UI.ReceiveNoteViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNotesSettingsPage : ContentPage
    {

        #region FIELDS


        private const string CONST_ClassName = nameof(ReceiveNotesSettingsPage);
        private AppEngine.AppEngine _AppEngine;
        private ReceiveNotesSettingsViewModel _ReceiveNotesSettingsViewModel;

        #endregion

        #region CONSTRUCTORS

        public ReceiveNotesSettingsPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _ReceiveNotesSettingsViewModel = new ReceiveNotesSettingsViewModel();
                // XAML bindings on this page resolve against this view model instance.
                BindingContext = _ReceiveNotesSettingsViewModel;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {Ex.Message}.");
            }
        }
        #endregion

        protected override bool OnBackButtonPressed()
        {
            // The override must return synchronously, so the awaited pop is queued on the UI
            // thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });
            // Returning true marks the press as handled, so Xamarin.Forms does not also run its
            // default back navigation.
            return true;
        }

    }
}
