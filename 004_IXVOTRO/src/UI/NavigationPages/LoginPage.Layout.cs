/*
 * Builds the login screen in code, binding each control to a LoginViewModel property or command by
 * name.
 */
using IXVOTRO.UI.NavigationViewModels;
using Xamarin.Forms;

using Solletia.Basic;
using Xamarin.Essentials;

namespace IXVOTRO.UI.NavigationPages;

public partial class LoginPage : ContentPage
{
	/// <summary>
	/// Shows the PIN as asterisks (DisplayedPIN).
	/// </summary>
	private Label lbl_WaiterPin;

	/// <summary>
	/// Each key sits at column index % 3, row index / 3, so "0" (index 10) lands at column 1, row
	/// 3; the overlay is added last so it draws over the stack.
	/// </summary>
	private void InitializeComponent()
	{
		var settingsButton = new Button { Text = "⚙", HorizontalOptions = LayoutOptions.End, BackgroundColor = Color.Transparent };
		settingsButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.OpenPageSettingCommand));

		var demoLabel = new Label { Text = "DEMO", HorizontalOptions = LayoutOptions.Center, TextColor = Color.Red };
		demoLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.IsDemo));

		var companyLabel = new Label { HorizontalOptions = LayoutOptions.Center, FontSize = 20 };
		companyLabel.SetBinding(Label.TextProperty, nameof(LoginViewModel.CompanyName));

		lbl_WaiterPin = new Label { HorizontalOptions = LayoutOptions.Center, FontSize = 28 };
		lbl_WaiterPin.SetBinding(Label.TextProperty, nameof(LoginViewModel.DisplayedPIN));

		var keypad = new Grid();
		string[] keys = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "C", "0", "<" };
		for (int index = 0; index < keys.Length; index++)
		{
			var keyButton = new Button { Text = keys[index], CommandParameter = keys[index] };
			keyButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.NumberCommand));
			keypad.Children.Add(keyButton, index % 3, index / 3);
		}

		var loginButton = new Button { Text = "Login" };
		loginButton.SetBinding(Button.CommandProperty, nameof(LoginViewModel.LoginCommand));

		var busyIndicator = new ActivityIndicator();
		busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(LoginViewModel.IsRunning));
		busyIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.IsRunning));

		var busyOverlay = new Grid { BackgroundColor = Color.FromRgba(0, 0, 0, 0.4), Children = { busyIndicator } };
		busyOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.IsRunning));

		var root = new Grid();
		root.Children.Add(new StackLayout
		{
			Padding = 20,
			Spacing = 10,
			Children = { settingsButton, demoLabel, companyLabel, lbl_WaiterPin, keypad, loginButton }
		});
		root.Children.Add(busyOverlay);
		Content = root;
	}
}
