/*
 * Builds a page whose bindings use a newly created view model, and reports any constructor
 * exception through the resolved app engine. The back button is handled by popping the page on the
 * main thread.
 */
using IXVOTRO.Controls;
using IXVOTRO.UI.ReleaseNoteViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReleaseNoteFilterSettingsPage : ContentPage
	{
		const string CONST_ClassName = "ReleaseNoteFilterSettingsPage";
		IXVOTRO.AppEngine.AppEngine _AppEngine = null;

		ReleaseNoteFilterSettingsViewModel _ReleaseNoteFilterSettingsViewModel = null;

		public ReleaseNoteFilterSettingsPage()
		{
			try
			{
				InitializeComponent();

				_AppEngine = DependencyService.Resolve<IXVOTRO.AppEngine.AppEngine>();

				_ReleaseNoteFilterSettingsViewModel = new ReleaseNoteFilterSettingsViewModel();

				// Set last, once the view model exists, so XAML bindings resolve against it.
				BindingContext = _ReleaseNoteFilterSettingsViewModel;
			}
			catch (Exception e)
			{
				_AppEngine.TrackError(e, TraceEventType.Error, 3, CONST_ClassName + " - Constructor: " + e.Message + ".");
			}
		}
		protected override bool OnBackButtonPressed()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				if (Navigation.NavigationStack.Count > 0)
				{
					await Navigation.PopAsync();
				}
			});

			// True marks the back press as handled, so only the queued pop navigates.
			return true;
		}
	}
}
