/*
 * Builds the left swipe view for each order row: a grid filling the swipe area whose background
 * colour and icon glyph bind to the row's item, with a tap that sends that item to a command on
 * the page-level view model.
 */
using System;
using IXVOTRO.UI.OrderReceivedViewModels;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {


		private DataTemplate CreateLeftSwipeTemplate()
		{
			// The factory runs for each swipe view created, so every row gets its own grid,
			// gesture and label.
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					VerticalOptions = LayoutOptions.Fill,
					HorizontalOptions = LayoutOptions.Fill
				};
				Grid.SetColumn(grid, 0);
				grid.SetBinding(VisualElement.BackgroundColorProperty, "LeftSwipeBackgroundColor");

				var tapGesture = new TapGestureRecognizer();
				// The row's binding context is its item, so the command is taken from the binding
				// context of the element named "OrderReceived".
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
					new Binding("BindingContext.LeftSwipeTapCommand", source: FindByName("OrderReceived")));
				// The "." path passes the whole row item as the command parameter.
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
				grid.GestureRecognizers.Add(tapGesture);

				// The text colour comes from the page's resources when they hold the key, and
				// otherwise from the application's resources.
				var iconLabel = new Label
				{
					FontFamily = "IxvotroFont",
					FontSize = 40,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					TextColor = (Color)(Resources != null && Resources.TryGetValue("BackgroundDarkColor", out var color)
						? color
						: Application.Current.Resources["BackgroundDarkColor"]),
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				iconLabel.SetBinding(Label.TextProperty, "LeftSwipeIcon");
				grid.Children.Add(iconLabel);

				return grid;
			});
		}
	}
}
