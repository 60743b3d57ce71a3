/*
 * Hosts a page that creates its view model, makes it the binding context, forwards appearing and
 * disappearing events to it while logging any exception, and handles the back button itself.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ReleaseNoteMovementTypePickerPage : ContentPage
{
    private const string CONST_ClassName = nameof(ReleaseNoteMovementTypePickerPage);

    /// <summary>
    /// Resolved in the constructor and used by the constructor and lifecycle handlers to record
    /// exceptions.
    /// </summary>
    private AppEngine.AppEngine _AppEngine;

    private ReleaseNoteViewModels.ReleaseNoteMovementTypePickerViewModel _VM;

    public ReleaseNoteMovementTypePickerPage()
    {
        try
        {
            InitializeComponent();

            _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

            _VM = new ReleaseNoteViewModels.ReleaseNoteMovementTypePickerViewModel();

            // Bindings declared in the page now resolve against this view model.
            BindingContext = _VM;

        }
        catch (Exception ex)
        {
            // If InitializeComponent or the Resolve call throws first, _AppEngine is still null
            // here, so the error is written to the debug output instead.
            if (_AppEngine != null)
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            else
                Debug.WriteLine($"{CONST_ClassName} - Constructor: {ex}");

        }

    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        try
        {
            // Any exception from the view model is logged and swallowed, so the page still
            // appears.
            _VM.OnAppearing();

        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnAppearing - {ex.Message}.");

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
            _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnDisappearing - {ex.Message}.");

        }

    }

    /// <summary>
    /// Returning true marks the press as handled, so the default back navigation does not run and
    /// the queued pop takes its place.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // The pop runs later on the main thread, so this method returns before navigation
        // finishes.
        Device.BeginInvokeOnMainThread(async () =>
        {
            if (this.Navigation.NavigationStack.Count > 0)
            {
                // Back button is pressed, pop the current screen
                await this.Navigation.PopAsync();
            }
        });

        // disable back button
        return true;
    }

}
