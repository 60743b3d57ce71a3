/*
 * Builds in code the visual template for one row of the received-orders list. Each row is a
 * collapsible Expander with a divider below it. The Expander's header shows the order's state
 * icon, date, number, total price and business partner, and its expanded body lists contacts and
 * prices. Colours and the icon style come through FindResource, which checks page resources before
 * application resources. The labels bind to properties of the row's binding context, and a tap on
 * the header runs a command taken from the BindingContext of OrdersReceived.
 * LoadOrderReceivedTemplate assembles the header and divider and gives
 * LoadOrderReceivedDetailTemplate to the Expander as the factory for its content.
 */
using IXVOTRO.UI.OrderReceivedViewModels;
using Rg.Plugins.Popup.Services;
using System;
using IXVOTRO.Models.OrderReceived.OrdersReceived;
using IXVOTRO.Resources.Language;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{

    public partial class OrdersReceivedPage : ContentPage, IDisposable
    {

        /// <summary>
        /// Looks up a resource key on the page first and then on the application, so the page can
        /// override a shared colour or style.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The indexer on Application.Current.Resources is the fallback when the page has no
            // resources or lacks the key; a key missing from both fails here instead of returning
            // null.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Returns a fresh view tree each time it is called, so every list row gets its own
        /// controls and bindings.
        /// </summary>
        private View LoadOrderReceivedTemplate()
        {
            var itemGrid = new Grid();
            // Row 0 takes the remaining height for the expander, and row 1 is a fixed 1-unit strip
            // for the divider.
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) });

            var expander = new Expander
            {
                ExpandAnimationEasing = Easing.SpringOut,
                CollapseAnimationEasing = Easing.SpringIn
            };
            Grid.SetRow(expander, 0);

            var headerGrid = new Grid();
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // The star column holds the order summary, and the fixed 32-unit column on the right
            // holds the expand/collapse glyph.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32, GridUnitType.Absolute) });

            var orderGrid = new Grid
            {
                HeightRequest = 72d,
                BackgroundColor = (Color)FindResource("BackgroundDarkColor")
            };
            // The star weights split the width 14/86, so on a 300-unit-wide header the state icon
            // column gets 42 and the details 258.
            orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) });
            orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.86, GridUnitType.Star) });

            var tapGesture = new TapGestureRecognizer();
            // The command is read from the BindingContext of the OrdersReceived element rather
            // than from the row's own context, which is the order item and has no such command.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OrderReceivedSelectedCommand", source: OrdersReceived));
            // The path "." passes the row's whole binding context as the command parameter, so the
            // handler receives the tapped order.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            orderGrid.GestureRecognizers.Add(tapGesture);

            var stateImage = new Image
            {
                WidthRequest = 16d,
                HeightRequest = 16d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(stateImage, 0);
            stateImage.SetBinding(Image.SourceProperty, new Binding("StateImage"));
            orderGrid.Children.Add(stateImage);

            var detailsContainer = new Grid();
            Grid.SetColumn(detailsContainer, 1);

            var detailsGrid = new Grid();
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // The date and price columns share the leftover width equally around a fixed 100-unit
            // centre column for the number.
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Absolute) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32, GridUnitType.Absolute) });

            var dateSpan = new Span();
            // The format string only applies to a value that implements IFormattable; a
            // DateTimeEvidence of 2024-03-05 would display as 05.03.2024.
            dateSpan.SetBinding(Span.TextProperty, new Binding("DateTimeEvidence", stringFormat: "{0:dd.MM.yyyy}"));
            var dateText = new FormattedString();
            dateText.Spans.Add(dateSpan);
            var dateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0d, 6d, 0d, 0d),
                FontSize = 14d,
                FontFamily = "RobotoRegular",
                MaxLines = 1,
                TextColor = (Color)FindResource("GreyTextColor"),
                FormattedText = dateText
            };
            Grid.SetColumn(dateLabel, 0);
            detailsGrid.Children.Add(dateLabel);

            var numberLabel = new Label
            {
                Padding = new Thickness(0d, 6d, 0d, 0d),
                FontSize = 14d,
                FontFamily = "RobotoRegular",
                HorizontalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                TextColor = (Color)FindResource("GreyTextColor")
            };
            Grid.SetColumn(numberLabel, 1);
            numberLabel.SetBinding(Label.TextProperty, new Binding("Number"));
            detailsGrid.Children.Add(numberLabel);

            var priceSpan = new Span();
            priceSpan.SetBinding(Span.TextProperty, new Binding("TotalPrice"));
            var priceText = new FormattedString();
            priceText.Spans.Add(priceSpan);
            var priceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0d, 6d, 0d, 0d),
                FontFamily = "RobotoMedium",
                FontSize = 14d,
                MaxLines = 1,
                TextColor = (Color)FindResource("PrimaryTextColor"),
                FormattedText = priceText
            };
            Grid.SetColumn(priceLabel, 2);
            detailsGrid.Children.Add(priceLabel);

            // detailsGrid has no row definitions, so every label shares one row and is separated
            // vertically only by its alignment and padding.
            var partnerNameLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                MaxLines = 1,
                FontFamily = "RobotoMedium",
                FontSize = 20d,
                TextColor = (Color)FindResource("PrimaryTextColor")
            };
            // Spanning the three content columns lets the partner name use the full width, centred
            // vertically between the top line and the address.
            Grid.SetColumnSpan(partnerNameLabel, 3);
            partnerNameLabel.SetBinding(Label.TextProperty, new Binding("BusinessPartner_Name"));
            detailsGrid.Children.Add(partnerNameLabel);

            // Aligned to the bottom with 8 units of padding, the address sits under the name in
            // the same grid cell.
            var partnerAddressLabel = new Label
            {
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0d, 0d, 0d, 8d),
                MaxLines = 1,
                FontSize = 14d,
                FontFamily = "RobotoRegular",
                TextColor = (Color)FindResource("GreyTextColor")
            };
            Grid.SetColumnSpan(partnerAddressLabel, 3);
            partnerAddressLabel.SetBinding(Label.TextProperty, new Binding("BusinessPartner_AddressStreetWithCity"));
            detailsGrid.Children.Add(partnerAddressLabel);

            detailsContainer.Children.Add(detailsGrid);
            orderGrid.Children.Add(detailsContainer);
            headerGrid.Children.Add(orderGrid);

            // The text is a glyph drawn in the font set by the IxvotroToolbarIcons style; "4" is
            // shown while the row is collapsed.
            var expandIconLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Text = "4",
                Margin = new Thickness(0d, 0d, 8d, 0d),
                Style = (Style)FindResource("IxvotroToolbarIcons")
            };
            Grid.SetColumn(expandIconLabel, 1);
            // The binding walks up the visual tree to the nearest Expander, so the glyph follows
            // that row's own expanded state.
            var expandedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander))),
                Value = "True"
            };
            // While the trigger's condition holds, the glyph text becomes "3"; when it stops
            // holding, the text returns to "4".
            expandedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "3" });
            expandIconLabel.Triggers.Add(expandedTrigger);
            headerGrid.Children.Add(expandIconLabel);

            expander.Header = headerGrid;
            // The header and the content template are set before the expander is added to the item
            // grid.
            expander.ContentTemplate = new DataTemplate(LoadOrderReceivedDetailTemplate);
            itemGrid.Children.Add(expander);

            // The 1-unit divider fills the fixed second row of the item grid and separates
            // consecutive orders.
            var divider = new BoxView
            {
                HeightRequest = 1d,
                BackgroundColor = (Color)FindResource("DividerDarkColor")
            };
            Grid.SetRow(divider, 1);
            itemGrid.Children.Add(divider);

            return itemGrid;
        }
        /// <summary>
        /// Detail objednávky po rozbalení riadku: kontakty a ceny bez DPH / s DPH.
        /// </summary>
        private object LoadOrderReceivedDetailTemplate()
        {
            // Column 0 sizes to the widest caption, and column 1 takes the rest, with values
            // aligned to its right edge.
            var detailGrid = new Grid { Padding = new Thickness(16, 0, 16, 8) };
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Each row pairs a localised caption with the name of the OrderReceivedModel property
            // its value binds to, so adding a line means adding one pair here.
            string[,] lc_Rows = {
                { AppResources.lbl_phone, nameof(OrderReceivedModel.PhoneContacts) },
                { AppResources.lbl_email, nameof(OrderReceivedModel.EmailContact) },
                { AppResources.lbl_ReleaseNote_ListPage_PriceWithoutVAT, nameof(OrderReceivedModel.PriceWithoutVAT) },
                { AppResources.lbl_ReleaseNote_ListPage_PriceWithVAT, nameof(OrderReceivedModel.PriceWithVAT) } };

            // GetLength(0) counts the pairs (four here), and one auto-height row is added per pair
            // so each caption and value get their own row.
            for (int i = 0; i < lc_Rows.GetLength(0); i++)
            {
                detailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                var captionLabel = new Label { Text = lc_Rows[i, 0], FontSize = 14, TextColor = (Color)FindResource("GreyTextColor") };
                var valueLabel = new Label { FontSize = 14, HorizontalOptions = LayoutOptions.End, TextColor = (Color)FindResource("PrimaryTextColor") };
                // The path is only a property name, so the value resolves against the expanded
                // content's binding context; for i = 2 it shows PriceWithoutVAT beside the
                // price-without-VAT caption.
                valueLabel.SetBinding(Label.TextProperty, new Binding(lc_Rows[i, 1]));
                // The overload Children.Add(view, left, top) places the caption in column 0 and
                // the value in column 1 of row i.
                detailGrid.Children.Add(captionLabel, 0, i);
                detailGrid.Children.Add(valueLabel, 1, i);
            }

            return detailGrid;
        }
    }
}
