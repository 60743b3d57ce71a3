/*
 * Builds one row of a serial-number list in code: a fixed-height SwipeView whose content shows the
 * bound SerialNumber and Amount above a divider, and whose right-side swipe items hold two
 * tappable action frames. LoadDataTemplate assembles the row and calls CreateActionFrame for each
 * action. Each frame binds its tap command through the element that FindReference finds by name in
 * parentValues. parentValues must be set before LoadDataTemplate runs, because FindReference
 * iterates it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
	public partial class ProductionNumbersPage
	{
		private sealed partial class SerialNumberItemTemplate
		{
			// Prvky, v ktorých sa hľadajú pomenované prvky a zdroje riadku (stránka).
			internal object[] parentValues;

			internal object LoadDataTemplate()
			{
				var swipeView = new SwipeView
				{
					HeightRequest = 60.0,
					BackgroundColor = Color.Black
				};
				// Gives each row its own name scope, separate from the scopes of parentValues that
				// FindReference searches.
				NameScope.SetNameScope(swipeView, new NameScope());

				var actionsGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.Black
				};
				actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				actionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				// Position comes from the column index, not the order of adding, so the edit frame
				// (column 0) sits left of the delete frame (column 1).
				actionsGrid.Children.Add(CreateActionFrame(1, "RedTextColor", "BindingContext.DeleteItemCommand", "D", "ZalvonoCommonFont"));
				actionsGrid.Children.Add(CreateActionFrame(0, "OrangeTextColor", "BindingContext.EditItemCommand", "K", "IxvotroFont"));

				var rightItems = new SwipeItems();
				rightItems.Add(new SwipeItemView { Content = actionsGrid });
				swipeView.RightItems = rightItems;

				var contentGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.Black
				};
				contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				// The two star columns split the spare width evenly between the serial number and
				// the amount.
				contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				// Middle truncation keeps both the start and the end of a long serial number on
				// its single line.
				var serialNumberLabel = new Label
				{
					FontSize = 16,
					Padding = new Thickness(16, 16, 16, 0),
					FontFamily = "RobotoRegular",
					MaxLines = 1,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.End,
					LineBreakMode = LineBreakMode.MiddleTruncation
				};
				Grid.SetRow(serialNumberLabel, 0);
				Grid.SetColumn(serialNumberLabel, 0);
				serialNumberLabel.SetBinding(Label.TextProperty, new Binding("SerialNumber"));
				// A dynamic resource re-reads the colour whenever the resource changes, so the row
				// follows theme changes at runtime.
				serialNumberLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
				contentGrid.Children.Add(serialNumberLabel);

				var amountLabel = new Label
				{
					FontSize = 16,
					Padding = new Thickness(0, 16, 16, 0),
					FontFamily = "RobotoRegular",
					MaxLines = 1,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.End
				};
				Grid.SetRow(amountLabel, 0);
				Grid.SetColumn(amountLabel, 1);
				amountLabel.SetBinding(Label.TextProperty, new Binding("Amount"));
				amountLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
				contentGrid.Children.Add(amountLabel);

				var divider = new BoxView
				{
					VerticalOptions = LayoutOptions.End,
					HeightRequest = 1.0,
					HorizontalOptions = LayoutOptions.Fill
				};
				// Row 1 places the divider below the labels, and the span of 4 stretches it across
				// every column.
				Grid.SetRow(divider, 1);
				Grid.SetColumnSpan(divider, 4);
				divider.SetDynamicResource(VisualElement.BackgroundColorProperty, "DividerDarkColor");
				contentGrid.Children.Add(divider);

				swipeView.Content = contentGrid;
				return swipeView;
			}

			private Frame CreateActionFrame(int column, string colorKey, string commandPath, string iconText, string iconFont)
			{
				var frame = new Frame
				{
					VerticalOptions = LayoutOptions.Fill,
					HorizontalOptions = LayoutOptions.Fill,
					WidthRequest = 40.0
				};
				Grid.SetColumn(frame, column);
				frame.SetDynamicResource(VisualElement.BackgroundColorProperty, colorKey);

				var tapGesture = new TapGestureRecognizer();
				// The explicit source makes the path resolve on the named element's
				// BindingContext, not on the row item, so both frames reach commands outside the
				// row.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: FindReference("ProductionNumbers")));
				// The dot path passes the row's own item as the parameter, so the command knows
				// which entry was tapped.
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				frame.GestureRecognizers.Add(tapGesture);

				var iconGrid = new Grid
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center
				};
				iconGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				iconGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

				var iconLabel = new Label
				{
					Text = iconText,
					FontFamily = iconFont,
					FontSize = 20,
					HorizontalOptions = LayoutOptions.CenterAndExpand
				};
				iconLabel.SetDynamicResource(Label.TextColorProperty, "SecondaryColor");
				iconLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
				iconGrid.Children.Add(iconLabel);

				frame.Content = iconGrid;
				return frame;
			}

			private object FindReference(string name)
			{
				// Returns the first match in parentValues order. Entries that are not
				// BindableObjects, or that have no name scope, are skipped. If nothing matches,
				// the result is null.
				foreach (object parent in parentValues)
				{
					object found = parent is BindableObject bindable ? NameScope.GetNameScope(bindable)?.FindByName(name) : null;
					if (found != null)
						return found;
				}
				return null;
			}
		}
	}
}
