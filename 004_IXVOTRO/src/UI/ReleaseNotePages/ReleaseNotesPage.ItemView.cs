/*
 * Builds in code the view for one release note row: an expander whose header shows a summary that
 * can be tapped and whose body comes from CreateReleaseNoteItemTemplate, with a one-unit divider
 * below it. The labels and the status circle bind to properties of the row's inherited binding
 * context, so the same tree fits any item it is given. Tapping the summary runs a command read
 * from the ReleaseNotes element's binding context and passes the row's item as the parameter.
 * Colors and styles come from FindStaticResource, which checks the page's resources before the
 * application's.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Xamarin.CommunityToolkit.Effects;
using IXVOTRO.UI.ReleaseNoteViewModels;
using IXVOTRO.Models.ReleaseNote.ReleaseNotes;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotesPage : global::Xamarin.Forms.ContentPage, IDisposable
    {
        /// <summary>
        /// Each call creates a new, unshared tree, and the bindings resolve against whatever
        /// BindingContext the returned grid receives.
        /// </summary>
        private View CreateReleaseNoteItemView()
        {
            var itemGrid = new Grid();
            // Row 0 takes all remaining height for the expander, and row 1 is fixed at one unit
            // for the divider.
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

            var expander = new Xamarin.CommunityToolkit.UI.Views.Expander
            {
                ExpandAnimationEasing = Easing.SpringOut,
                CollapseAnimationEasing = Easing.SpringIn
            };
            Grid.SetRow(expander, 0);

            var headerGrid = new Grid();
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The summary grid stays in the default column 0, and the fixed 32-unit column 1 holds
            // the expand icon.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32) });

            var summaryGrid = new Grid
            {
                HeightRequest = 72,
                BackgroundColor = FindStaticResource<Color>("BackgroundDarkColor")
            };
            // The star weights split the width between the icon and the details; at a width of 350
            // this gives 49 and 301.
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) });
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.86, GridUnitType.Star) });

            var tapGesture = new TapGestureRecognizer();
            // The binding's source is the ReleaseNotes element, so the path reads the command from
            // that element's BindingContext rather than from the row item.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReleaseNoteSelectedCommand", source: ReleaseNotes));
            // The path "." passes the row's own binding context, which is the item, as the command
            // parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            summaryGrid.GestureRecognizers.Add(tapGesture);

            var statusIcon = new Label
            {
                WidthRequest = 32,
                HeightRequest = 32,
                Style = FindStaticResource<Style>("ReleaseNotesStatusIcon"),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = FindStaticResource<Color>("BackgroundDarkColor"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(statusIcon, 0);
            // A radius of 16 on the 32 by 32 label turns its background into a circle.
            CornerRadiusEffect.SetCornerRadius(statusIcon, new CornerRadius(16));
            // The fill comes from the item, and the glyph uses the summary's dark background
            // color.
            statusIcon.SetBinding(VisualElement.BackgroundProperty, "StockOutColorValue");
            summaryGrid.Children.Add(statusIcon);

            var detailsContainer = new Grid();
            Grid.SetColumn(detailsContainer, 1);

            var detailsGrid = new Grid();
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // There are four columns: a star column for the date, a fixed 100 for the number, a
            // star column for the price and an empty 32 on the right.
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32) });

            var dateSpan = new Span();
            // The string format shows the date with a zero-padded day and month and a four-digit
            // year, separated by dots.
            dateSpan.SetBinding(Span.TextProperty, new Binding("Document_Date", stringFormat: "{0:dd.MM.yyyy}"));
            var dateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 6, 0, 0),
                FontSize = 14,
                FontFamily = "RobotoRegular",
                MaxLines = 1,
                TextColor = FindStaticResource<Color>("GreyTextColor"),
                FormattedText = new FormattedString { Spans = { dateSpan } }
            };
            Grid.SetColumn(dateLabel, 0);
            detailsGrid.Children.Add(dateLabel);

            var numberLabel = new Label
            {
                Padding = new Thickness(0, 6, 0, 0),
                FontSize = 14,
                MaxLines = 1,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "RobotoRegular",
                TextColor = FindStaticResource<Color>("GreyTextColor")
            };
            Grid.SetColumn(numberLabel, 1);
            numberLabel.SetBinding(Label.TextProperty, "Document_Number");
            detailsGrid.Children.Add(numberLabel);

            var priceSpan = new Span();
            priceSpan.SetBinding(Span.TextProperty, "TotalPrice");
            var priceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 6, 0, 0),
                FontFamily = "RobotoMedium",
                FontSize = 14,
                MaxLines = 1,
                TextColor = FindStaticResource<Color>("PrimaryTextColor"),
                FormattedText = new FormattedString { Spans = { priceSpan } }
            };
            Grid.SetColumn(priceLabel, 2);
            detailsGrid.Children.Add(priceLabel);

            // The grid has only one row, so the date, number and price (vertical Start), the name
            // (Center) and the address (End) all share it, and their vertical options keep them
            // from covering each other within the 72-unit height.
            var partnerNameLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                MaxLines = 1,
                FontFamily = "RobotoMedium",
                FontSize = 20,
                TextColor = FindStaticResource<Color>("PrimaryTextColor")
            };
            // The span of 3 starts at column 0, so the name ends before the empty 32-unit column.
            Grid.SetColumnSpan(partnerNameLabel, 3);
            partnerNameLabel.SetBinding(Label.TextProperty, "BusinessPartner_Name");
            detailsGrid.Children.Add(partnerNameLabel);

            var partnerAddressLabel = new Label
            {
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0, 0, 0, 8),
                MaxLines = 1,
                FontSize = 14,
                FontFamily = "RobotoRegular",
                TextColor = FindStaticResource<Color>("GreyTextColor")
            };
            Grid.SetColumnSpan(partnerAddressLabel, 3);
            partnerAddressLabel.SetBinding(Label.TextProperty, "BusinessPartner_AddressStreetWithCity");
            detailsGrid.Children.Add(partnerAddressLabel);

            detailsContainer.Children.Add(detailsGrid);
            summaryGrid.Children.Add(detailsContainer);
            headerGrid.Children.Add(summaryGrid);

            var expandIcon = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Text = "4",
                Margin = new Thickness(0, 0, 8, 0),
                Style = FindStaticResource<Style>("IxvotroToolbarIcons")
            };
            Grid.SetColumn(expandIcon, 1);

            // The binding looks for the nearest Expander ancestor, so the trigger follows this
            // row's own expander.
            var expandedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Xamarin.CommunityToolkit.UI.Views.Expander))),
                Value = "True"
            };
            // Swaps the icon glyph while expanded; the collapsed glyph is the Text set above, so
            // both must exist in the icon font used by the IxvotroToolbarIcons style.
            expandedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "3" });
            expandIcon.Triggers.Add(expandedTrigger);
            headerGrid.Children.Add(expandIcon);

            expander.Header = headerGrid;
            // Assigning a template rather than a view lets the expander build the body from it
            // instead of holding a prebuilt one.
            expander.ContentTemplate = CreateReleaseNoteItemTemplate();
            itemGrid.Children.Add(expander);

            var divider = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = FindStaticResource<Color>("DividerDarkColor")
            };
            Grid.SetRow(divider, 1);
            itemGrid.Children.Add(divider);

            return itemGrid;
        }

        /// <summary>
        /// Looks up the key in the page's own resources and, if it is not found there, in the
        /// application's resources, then casts the value to T; the cast throws if the stored value
        /// is not a T.
        /// </summary>
        private T FindStaticResource<T>(string key)
        {
            // Resources may be null on this page, so it is checked before the lookup.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return (T)value;
            // This lookup uses the indexer rather than TryGetValue, so it does not test first
            // whether the key exists.
            return (T)Application.Current.Resources[key];
        }
    }
}
