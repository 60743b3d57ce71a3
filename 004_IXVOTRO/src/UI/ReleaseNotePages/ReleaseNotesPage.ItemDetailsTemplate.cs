/*
 * Builds the row layout for the release note list and the helpers it uses. Each row is a grid of
 * labels bound to the item's properties, with captions supplied by translation bindings. A tap on
 * the row runs the command found on the binding context of ReleaseNotes and passes the tapped
 * item. Label styling, colour lookup and caption binding are shared through three small helpers.
 */
using System;
using IXVOTRO.Helpers.Language;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotesPage : ContentPage, IDisposable
    {
        private DataTemplate CreateReleaseNoteItemTemplate()
        {
            // The factory runs each time the list needs a new row, so every row gets its own grid,
            // labels and gesture recognizer.
            return new DataTemplate(() =>
            {
                var itemGrid = new Grid { HeightRequest = 88 };
                // Star widths split space in proportion: on a 400-unit row, column 0 gets 56 and
                // column 1 gets 344. Every label here goes into column 1, so column 0 stays empty.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.86, GridUnitType.Star) });

                var tapGesture = new TapGestureRecognizer();
                // The command sits on the list's binding context rather than on the item, so the
                // binding reaches it through ReleaseNotes.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReleaseNoteSelectedCommand", source: ReleaseNotes));
                // The path "." passes the whole row item as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                itemGrid.GestureRecognizers.Add(tapGesture);

                // All labels share one cell and are placed only by padding and alignment. This one
                // sits at the bottom with an 8-unit bottom gap.
                var documentTypeLabel = CreateItemLabel(new Thickness(0, 0, 0, 8), "RobotoRegular", 16, "GreyTextColor");
                documentTypeLabel.VerticalOptions = LayoutOptions.End;
                documentTypeLabel.SetBinding(Label.TextProperty, "MovementDocumentType");
                itemGrid.Children.Add(documentTypeLabel);

                var phoneCaptionLabel = CreateItemLabel(new Thickness(0), "RobotoRegular", 14, "GreyTextColor");
                phoneCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_phone"));
                itemGrid.Children.Add(phoneCaptionLabel);

                // The 56-unit left padding puts the value just after its caption on the same line.
                var phoneLabel = CreateItemLabel(new Thickness(56, 0, 0, 0), "RobotoRegular", 14, "GreyTextColor");
                phoneLabel.SetBinding(Label.TextProperty, "PhoneContacts");
                itemGrid.Children.Add(phoneLabel);

                // The 18-unit top padding moves the email line below the phone line.
                var emailCaptionLabel = CreateItemLabel(new Thickness(0, 18, 0, 0), "RobotoRegular", 14, "GreyTextColor");
                emailCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_email"));
                itemGrid.Children.Add(emailCaptionLabel);

                var emailLabel = CreateItemLabel(new Thickness(56, 18, 0, 0), "RobotoRegular", 14, "GreyTextColor");
                emailLabel.SetBinding(Label.TextProperty, "EmailContact");
                itemGrid.Children.Add(emailLabel);

                // Captions end 164 units from the right edge, and values end 33 units from it.
                // Bottom gaps of 28 and 8 stack the two price rows.
                var priceWithoutVatCaptionLabel = CreateItemLabel(new Thickness(0, 0, 164, 28), "RobotoMedium", 14, "GreyTextColor");
                priceWithoutVatCaptionLabel.VerticalOptions = LayoutOptions.End;
                priceWithoutVatCaptionLabel.HorizontalOptions = LayoutOptions.End;
                priceWithoutVatCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_ReleaseNote_ListPage_PriceWithoutVAT"));
                itemGrid.Children.Add(priceWithoutVatCaptionLabel);

                var priceWithoutVatLabel = CreateItemLabel(new Thickness(0, 0, 33, 28), "RobotoMedium", 14, "PrimaryTextColor");
                priceWithoutVatLabel.VerticalOptions = LayoutOptions.End;
                priceWithoutVatLabel.HorizontalOptions = LayoutOptions.End;
                priceWithoutVatLabel.SetBinding(Label.TextProperty, "PriceWithoutVAT");
                itemGrid.Children.Add(priceWithoutVatLabel);

                var priceWithVatCaptionLabel = CreateItemLabel(new Thickness(0, 0, 164, 8), "RobotoMedium", 14, "GreyTextColor");
                priceWithVatCaptionLabel.VerticalOptions = LayoutOptions.End;
                priceWithVatCaptionLabel.HorizontalOptions = LayoutOptions.End;
                priceWithVatCaptionLabel.SetBinding(Label.TextProperty, Translate("lbl_ReleaseNote_ListPage_PriceWithVAT"));
                itemGrid.Children.Add(priceWithVatCaptionLabel);

                var totalPriceLabel = CreateItemLabel(new Thickness(0, 0, 33, 8), "RobotoMedium", 14, "PrimaryTextColor");
                totalPriceLabel.VerticalOptions = LayoutOptions.End;
                totalPriceLabel.HorizontalOptions = LayoutOptions.End;
                totalPriceLabel.SetBinding(Label.TextProperty, "TotalPrice");
                itemGrid.Children.Add(totalPriceLabel);

                return itemGrid;
            });
        }

        private Label CreateItemLabel(Thickness padding, string fontFamily, double fontSize, string textColorKey)
        {
            var label = new Label
            {
                Padding = padding,
                FontFamily = fontFamily,
                FontSize = fontSize,
                TextColor = GetResourceColor(textColorKey)
            };
            // Every label is placed in the wide second column.
            Grid.SetColumn(label, 1);
            return label;
        }

        private Color GetResourceColor(string key)
        {
            // Page-level resources win over application resources with the same key. The stored
            // value must be a Color for the cast to succeed.
            if (Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }

        private static BindingBase Translate(string key)
        {
            // Casting to the generic interface calls the ProvideValue that returns a BindingBase,
            // which SetBinding accepts directly.
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
