using System;
using System.Diagnostics;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace IXVOTRO.UI.NavigationPages
{
	/// <summary>
	/// Class that holds the UI and view model for logging on.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
		/// <summary>
		/// Prefixes the error messages this page logs.
		/// </summary>
		private const string CONST_ClassName = "LoginPage";
		AppEngine.AppEngine _AppEngine;
		NavigationViewModels.LoginViewModel _LoginViewModel;
		public LoginPage()
		{
			try
			{
				InitializeComponent();

				// Resolve the instance of the App Engine.
				_AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

				// Instantiate the ViewModel.
				_LoginViewModel = new NavigationViewModels.LoginViewModel();
				// Bind the ContentPage to the ViewModel.
				this.BindingContext = _LoginViewModel;
			}
			catch (Exception loginPageConstructorEx)
			{
				_AppEngine.TrackError(loginPageConstructorEx, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {loginPageConstructorEx.Message}.");
			}
		}


		protected override bool OnBackButtonPressed()
		{
			// The pop is queued on the main thread because navigation changes must run there; this
			// override returns before the pop finishes.
			Device.BeginInvokeOnMainThread(async () =>
			{
				//Pop page
				if (Navigation.NavigationStack.Count > 0)
				{
					await Navigation.PopAsync();
				}

				return;
			});

			// Returning true stops the platform's own back handling, so the queued pop is the only
			// navigation a back press triggers.
			return true;
		}
	}
}
