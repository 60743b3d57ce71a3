/*
 * Builds in code the visual tree for one received-order item that also shows a stock location: a
 * six-row, four-column grid whose labels are bound to the item's properties. LoadDataTemplate
 * creates all views and bindings on each call and uses FindResource and FindNamedElement for
 * colors and the tap command's source. Both helpers walk parentValues in order, so that array must
 * be set before LoadDataTemplate is called. Tapping the row runs a command from the binding
 * context of the element named "OrderReceived" and passes the row's item as the parameter.
 */
using System;
using IXVOTRO.Helpers.Language;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
	public partial class OrderReceivedPage : ContentPage, IDisposable
	{

		private sealed partial class ItemWithLocationTemplate
		{
			// Rodičia šablóny (zoznam, stránka), v ktorých sa hľadajú zdroje a pomenované prvky
			internal object[] parentValues;

			/// <summary>
			/// Returns a new Grid on every call, so no view is shared between rows; any
			/// FindResource lookup that fails throws before the grid is returned.
			/// </summary>
			internal object LoadDataTemplate()
			{
				// Row 5 is one unit high and holds only the divider; rows 0 to 4 split the rest
				// equally. For example, 140 minus 1 leaves 139, about 27.8 per star row before row
				// spacing. Column 1 gets the width left after the fixed columns of 50, 60 and 90.
				var itemGrid = new Grid
				{
					HeightRequest = 140,
					RowDefinitions =
					{
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = 1 },
					},
					ColumnDefinitions =
					{
						new ColumnDefinition { Width = 50 },
						new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
						new ColumnDefinition { Width = 60 },
						new ColumnDefinition { Width = 90 },
					},
				};

				var itemTapGesture = new TapGestureRecognizer();
				// The row's BindingContext is the item, so the command is reached through the
				// named element as source, whose BindingContext holds
				// OrderReceivedItemClickedCommand.
				itemTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OrderReceivedItemClickedCommand", source: FindNamedElement("OrderReceived")));
				// Path "." passes the whole bound item as the command parameter.
				itemTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				itemGrid.GestureRecognizers.Add(itemTapGesture);

				// Verification column: counts or icon
				var verifyGrid = new Grid();
				// The verification area sits in column 0 and spans rows 0 to 2.
				Grid.SetColumn(verifyGrid, 0);
				Grid.SetRow(verifyGrid, 0);
				Grid.SetRowSpan(verifyGrid, 3);

				var countsGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.End,
					RowSpacing = 0,
					RowDefinitions =
					{
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = GridLength.Star },
					},
				};
				// Uses the same IsVerifyCountsNotVisible flag as the icon label below, but passes
				// it through the converter under the key InvertedBoolConverter, while the icon
				// binds it directly.
				countsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVerifyCountsNotVisible", converter: (IValueConverter)FindResource("InvertedBoolConverter")));

				var requiredGrid = new Grid
				{
					HeightRequest = 46,
					WidthRequest = 46,
					VerticalOptions = LayoutOptions.EndAndExpand,
					BackgroundColor = (Color)FindResource("RedTextColor"),
				};
				// Red box for the required amount in the top row; the entered amount goes in row 1
				// below it.
				Grid.SetRow(requiredGrid, 0);

				var requiredLabel = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					TextColor = (Color)FindResource("SecondaryColor"),
					FontFamily = "RobotoMedium",
					FontSize = 16,
				};
				// For a numeric value, "{0:0}" shows no decimals and rounds, so 3.6 appears as
				// "4".
				requiredLabel.SetBinding(Label.TextProperty, new Binding("AmountVerify_Required", stringFormat: "{0:0}"));
				requiredGrid.Children.Add(requiredLabel);
				countsGrid.Children.Add(requiredGrid);

				var enteredGrid = new Grid
				{
					HeightRequest = 46,
					WidthRequest = 46,
					VerticalOptions = LayoutOptions.EndAndExpand,
					BackgroundColor = (Color)FindResource("GreenTextColor"),
				};
				Grid.SetRow(enteredGrid, 1);

				var enteredLabel = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					TextColor = (Color)FindResource("SecondaryColor"),
					FontFamily = "RobotoMedium",
					FontSize = 16,
				};
				// Same whole-number format as the required count, here for the amount the user
				// entered.
				enteredLabel.SetBinding(Label.TextProperty, new Binding("AmountVerify_UserEntered", stringFormat: "{0:0}"));
				enteredGrid.Children.Add(enteredLabel);
				countsGrid.Children.Add(enteredGrid);
				verifyGrid.Children.Add(countsGrid);

				var verifyIconLabel = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					FontSize = 20,
					FontFamily = "IxvotroFont",
				};
				verifyIconLabel.SetBinding(Label.TextProperty, new Binding("VerifyIcon"));
				verifyIconLabel.SetBinding(Label.TextColorProperty, new Binding("VerifyIconColor"));
				// Bound directly to the flag, so the icon shows when IsVerifyCountsNotVisible is
				// true.
				verifyIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVerifyCountsNotVisible"));
				verifyGrid.Children.Add(verifyIconLabel);
				itemGrid.Children.Add(verifyGrid);

				var numberLabel = new Label
				{
					MaxLines = 1,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.End,
					FontFamily = "RobotoRegular",
					FontSize = 14,
				};
				Grid.SetRow(numberLabel, 0);
				Grid.SetColumn(numberLabel, 1);
				numberLabel.SetBinding(Label.TextProperty, new Binding("Number"));
				numberLabel.SetBinding(Label.TextColorProperty, new Binding("StockCardColor"));
				itemGrid.Children.Add(numberLabel);

				var amountLabel = new Label
				{
					MaxLines = 1,
					LineBreakMode = LineBreakMode.TailTruncation,
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.End,
					FontFamily = "RobotoMedium",
					FontSize = 16,
					TextColor = (Color)FindResource("PrimaryTextColor"),
				};
				Grid.SetRow(amountLabel, 0);
				Grid.SetColumn(amountLabel, 2);
				amountLabel.SetBinding(Label.TextProperty, new Binding("Showable_Amount_WithUnit"));
				itemGrid.Children.Add(amountLabel);

				var priceGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					ColumnDefinitions =
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Auto },
					},
				};
				// Holds the discount mark and unit price side by side in two auto-width columns,
				// in column 3 of row 0.
				Grid.SetColumn(priceGrid, 3);
				Grid.SetRow(priceGrid, 0);

				// Fixed text in a custom font, shown only when HasDiscount is true and colored
				// like the price.
				var discountLabel = new Label
				{
					Text = "m",
					Padding = new Thickness(0, 4, 0, 0),
					FontFamily = "ZalvonoCommonFont",
					FontSize = 12,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
				};
				Grid.SetColumn(discountLabel, 0);
				Grid.SetRow(discountLabel, 0);
				discountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDiscount"));
				discountLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
				priceGrid.Children.Add(discountLabel);

				var unitPriceLabel = new Label
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.End,
					FontFamily = "RobotoMedium",
					FontSize = 16,
					MaxLines = 1,
					Padding = new Thickness(0, 0, 16, 0),
				};
				Grid.SetRow(unitPriceLabel, 0);
				Grid.SetColumn(unitPriceLabel, 1);
				unitPriceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT_Unit"));
				unitPriceLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
				priceGrid.Children.Add(unitPriceLabel);
				itemGrid.Children.Add(priceGrid);

				var nameLabel = new Label
				{
					MaxLines = 2,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					FontFamily = "RobotoRegular",
					FontSize = 16,
					Padding = new Thickness(0, 0, 16, 0),
					TextColor = (Color)FindResource("PrimaryTextColor"),
				};
				// The name spans rows 1 and 2 across columns 1 to 3, so it shares row 2 with the
				// variant label below.
				Grid.SetRow(nameLabel, 1);
				Grid.SetRowSpan(nameLabel, 2);
				Grid.SetColumn(nameLabel, 1);
				Grid.SetColumnSpan(nameLabel, 3);
				nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
				itemGrid.Children.Add(nameLabel);

				var variantLabel = new Label
				{
					MaxLines = 2,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					FontFamily = "RobotoRegular",
					FontSize = 14,
					Padding = new Thickness(0, 10, 0, 0),
					TextColor = (Color)FindResource("GreyTextColor"),
				};
				// Starts in row 2, overlapping the name's second row; the top padding of 10 pushes
				// its text down from the name's text.
				Grid.SetRow(variantLabel, 2);
				Grid.SetRowSpan(variantLabel, 2);
				Grid.SetColumn(variantLabel, 1);
				Grid.SetColumnSpan(variantLabel, 3);
				variantLabel.SetBinding(Label.TextProperty, new Binding("VariantName"));
				itemGrid.Children.Add(variantLabel);

				var vatRateLabel = new Label
				{
					MaxLines = 1,
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Start,
					FontFamily = "RobotoRegular",
					FontSize = 14,
					TextColor = (Color)FindResource("GreyTextColor"),
				};
				// VAT rate in column 2 and total price with VAT in column 3 share row 3.
				Grid.SetColumn(vatRateLabel, 2);
				Grid.SetRow(vatRateLabel, 3);
				vatRateLabel.SetBinding(Label.TextProperty, new Binding("Showable_VATRate"));
				itemGrid.Children.Add(vatRateLabel);

				var priceLabel = new Label
				{
					MaxLines = 1,
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Start,
					FontFamily = "RobotoRegular",
					FontSize = 14,
					Padding = new Thickness(0, 0, 16, 0),
					TextColor = (Color)FindResource("GreyTextColor"),
				};
				Grid.SetRow(priceLabel, 3);
				Grid.SetColumn(priceLabel, 3);
				priceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT"));
				itemGrid.Children.Add(priceLabel);

				var locationCaptionLabel = new Label
				{
					MaxLines = 1,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Start,
					FontFamily = "RobotoRegular",
					FontSize = 14,
					Padding = new Thickness(0, 0, 16, 0),
					TextColor = (Color)FindResource("GreyTextColor"),
				};
				Grid.SetRow(locationCaptionLabel, 4);
				Grid.SetColumn(locationCaptionLabel, 1);
				// ProvideValue is called with a null service provider and its result is used as
				// the binding; the text comes from a fixed key, not from the item.
				locationCaptionLabel.SetBinding(Label.TextProperty, new TranslateExtension { Text = "lbl_StockCardLocation_LowerCase" }.ProvideValue(null));
				itemGrid.Children.Add(locationCaptionLabel);

				var locationLabel = new Label
				{
					MaxLines = 1,
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Start,
					FontFamily = "RobotoRegular",
					FontAttributes = FontAttributes.Bold,
					FontSize = 16,
					Padding = new Thickness(0, 0, 16, 0),
					TextColor = (Color)FindResource("SecondaryTextColor"),
				};
				Grid.SetRow(locationLabel, 4);
				Grid.SetColumn(locationLabel, 3);
				// The caption sits in column 1 and the item's Location value in column 3, both in
				// row 4.
				locationLabel.SetBinding(Label.TextProperty, new Binding("Location"));
				itemGrid.Children.Add(locationLabel);

				var divider = new BoxView
				{
					HeightRequest = 1,
					BackgroundColor = (Color)FindResource("DividerDarkColor"),
				};
				// The divider fills the one-unit last row across all four columns.
				Grid.SetRow(divider, 5);
				Grid.SetColumn(divider, 0);
				Grid.SetColumnSpan(divider, 4);
				itemGrid.Children.Add(divider);

				return itemGrid;
			}

			/// <summary>
			/// Checks each parent in array order and returns the first value found, so earlier
			/// parents override later ones and the application dictionary. Callers cast the result
			/// to Color, which throws if the resource has another type.
			/// </summary>
			private object FindResource(string key)
			{
				foreach (object parent in parentValues)
				{
					// Entries that are not VisualElements, or that have no Resources dictionary,
					// are skipped.
					if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
						return value;
				}
				// Fallback to the application dictionary; its indexer throws if the key is missing
				// there as well.
				return Application.Current.Resources[key];
			}

			/// <summary>
			/// Returns the first element with this name from the name scope of any parent, checked
			/// in array order.
			/// </summary>
			private object FindNamedElement(string name)
			{
				foreach (object parent in parentValues)
				{
					// Parents with no attached name scope are skipped rather than ending the
					// search.
					if (parent is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope nameScope)
					{
						object element = nameScope.FindByName(name);
						if (element != null)
							return element;
					}
				}
				// Reached when no parent scope has the name; the tap binding then gets a null
				// source.
				return null;
			}
		}
	}
}
