/*
 * Builds in code the view for one receive note in the list. The view is a fixed-height grid whose
 * labels show the document type, phone and email contacts and two prices, each bound to a property
 * of the item, plus a tap recognizer that sends the item to a list command. LoadDataTemplate lays
 * out the grid and uses three helpers: Translate turns a language key into a binding for caption
 * text, FindByName finds a named element, and FindResource finds colors. Both lookups walk
 * parentValues in order, and resources fall back to the application dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using IXVOTRO.Helpers.Language;

namespace IXVOTRO.UI.ReceiveNotePages
{
	public partial class ReceiveNotesPage : ContentPage
	{
		private sealed partial class ReceiveNotesListTemplate
		{
			internal sealed partial class ReceiveNoteItemTemplate
			{
				// Prvky, v ktorých sa šablóna načítava (stránka a jej predkovia); prázdne: zdroje sa berú z aplikácie.
				private readonly object[] parentValues = new object[0];

				/// <summary>
				/// Each call builds a new grid with its own labels and bindings, so no view object
				/// is shared between list items.
				/// </summary>
				internal object LoadDataTemplate()
				{
					// The grid declares no rows, so every label sits in the same single cell and
					// overlaps the others. Padding and alignment options place each label inside
					// the 88-unit height.
					var grid = new Grid { HeightRequest = 88d };
					NameScope.SetNameScope(grid, new NameScope());
					// The star widths split the row 0.14 to 0.86, so a width of 400 gives 56 and
					// 344. Every label below goes into column 1, which leaves column 0 empty.
					grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) });
					grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.86, GridUnitType.Star) });

					var tapGestureRecognizer = new TapGestureRecognizer();
					// The command comes from the BindingContext of the element that FindByName
					// returns for ReceiveNotes. The "." parameter passes the tapped item itself.
					tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReceiveNoteSelectedCommand", source: FindByName("ReceiveNotes")));
					tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
					grid.GestureRecognizers.Add(tapGestureRecognizer);

					var documentTypeLabel = new Label
					{
						VerticalOptions = LayoutOptions.End,
						Padding = new Thickness(0d, 0d, 0d, 8d),
						FontFamily = "RobotoRegular",
						FontSize = 16d,
						TextColor = (Color)FindResource("GreyTextColor")
					};
					Grid.SetColumn(documentTypeLabel, 1);
					documentTypeLabel.SetBinding(Label.TextProperty, new Binding("MovementDocumentType"));
					grid.Children.Add(documentTypeLabel);

					var phoneCaptionLabel = new Label
					{
						FontSize = 14d,
						FontFamily = "RobotoRegular",
						TextColor = (Color)FindResource("GreyTextColor")
					};
					Grid.SetColumn(phoneCaptionLabel, 1);
					phoneCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_phone"));
					grid.Children.Add(phoneCaptionLabel);

					// The 56 left padding places the phone value on the same line as its caption,
					// just to its right.
					var phoneLabel = new Label
					{
						Padding = new Thickness(56d, 0d, 0d, 0d),
						FontSize = 14d,
						FontFamily = "RobotoRegular",
						TextColor = (Color)FindResource("GreyTextColor")
					};
					Grid.SetColumn(phoneLabel, 1);
					phoneLabel.SetBinding(Label.TextProperty, new Binding("PhoneContacts"));
					grid.Children.Add(phoneLabel);

					// The 18 top padding moves the email caption and value one line below the
					// phone line.
					var emailCaptionLabel = new Label
					{
						Padding = new Thickness(0d, 18d, 0d, 0d),
						FontSize = 14d,
						FontFamily = "RobotoRegular",
						TextColor = (Color)FindResource("GreyTextColor")
					};
					Grid.SetColumn(emailCaptionLabel, 1);
					emailCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_email"));
					grid.Children.Add(emailCaptionLabel);

					var emailLabel = new Label
					{
						Padding = new Thickness(56d, 18d, 0d, 0d),
						FontSize = 14d,
						FontFamily = "RobotoRegular",
						TextColor = (Color)FindResource("GreyTextColor")
					};
					Grid.SetColumn(emailLabel, 1);
					emailLabel.SetBinding(Label.TextProperty, new Binding("EmailContact"));
					grid.Children.Add(emailLabel);

					// The price block sits at the bottom right. Captions end 164 from the right
					// edge and values end 33 from it. The VAT-excluded line is 28 above the bottom
					// and the VAT-included line is 8 above it, so the two lines stack.
					var priceWithoutVatCaptionLabel = new Label
					{
						VerticalOptions = LayoutOptions.End,
						HorizontalOptions = LayoutOptions.End,
						Padding = new Thickness(0d, 0d, 164d, 28d),
						FontFamily = "RobotoMedium",
						FontSize = 14d,
						TextColor = (Color)FindResource("GreyTextColor")
					};
					Grid.SetColumn(priceWithoutVatCaptionLabel, 1);
					priceWithoutVatCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_ReceiveNote_ListPage_PriceWithoutVAT"));
					grid.Children.Add(priceWithoutVatCaptionLabel);

					var priceWithoutVatLabel = new Label
					{
						VerticalOptions = LayoutOptions.End,
						HorizontalOptions = LayoutOptions.End,
						Padding = new Thickness(0d, 0d, 33d, 28d),
						FontFamily = "RobotoMedium",
						FontSize = 14d,
						TextColor = (Color)FindResource("PrimaryTextColor")
					};
					Grid.SetColumn(priceWithoutVatLabel, 1);
					priceWithoutVatLabel.SetBinding(Label.TextProperty, new Binding("PriceWithoutVAT"));
					grid.Children.Add(priceWithoutVatLabel);

					var priceWithVatCaptionLabel = new Label
					{
						VerticalOptions = LayoutOptions.End,
						HorizontalOptions = LayoutOptions.End,
						Padding = new Thickness(0d, 0d, 164d, 8d),
						FontFamily = "RobotoMedium",
						FontSize = 14d,
						TextColor = (Color)FindResource("GreyTextColor")
					};
					Grid.SetColumn(priceWithVatCaptionLabel, 1);
					priceWithVatCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_ReceiveNote_ListPage_PriceWithVAT"));
					grid.Children.Add(priceWithVatCaptionLabel);

					var totalPriceLabel = new Label
					{
						VerticalOptions = LayoutOptions.End,
						HorizontalOptions = LayoutOptions.End,
						Padding = new Thickness(0d, 0d, 33d, 8d),
						FontFamily = "RobotoMedium",
						FontSize = 14d,
						TextColor = (Color)FindResource("PrimaryTextColor")
					};
					Grid.SetColumn(totalPriceLabel, 1);
					totalPriceLabel.SetBinding(Label.TextProperty, new Binding("TotalPrice"));
					grid.Children.Add(totalPriceLabel);

					return grid;
				}

				/// <summary>
				/// Hands the key to TranslateExtension with no service provider and returns the
				/// binding it yields, which is then applied to the label's Text.
				/// </summary>
				private static BindingBase Translate(string key)
				{
					return new TranslateExtension { Text = key }.ProvideValue(null);
				}

				/// <summary>
				/// Checks each parent's name scope in array order and returns the first element
				/// found. It returns null when no scope holds the name, including when parentValues
				/// is empty.
				/// </summary>
				private object FindByName(string name)
				{
					foreach (object parent in parentValues)
					{
						if (parent is BindableObject bindable)
						{
							INameScope scope = NameScope.GetNameScope(bindable);
							object element = scope?.FindByName(name);
							if (element != null)
								return element;
						}
					}
					return null;
				}

				/// <summary>
				/// For each parent in order, it checks the element's own Resources and then the
				/// parent itself if it is a ResourceDictionary, and the first hit wins. Otherwise
				/// it reads the key from Application.Current.Resources.
				/// </summary>
				private object FindResource(string key)
				{
					foreach (object parent in parentValues)
					{
						if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
							return value;
						if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryValue))
							return dictionaryValue;
					}
					return Application.Current.Resources[key];
				}
			}
		}
	}
}
