/*
 * Builds the about page's view tree in code. The root grid's first row is a header holding a back
 * control and a translated title, and its second row is a scrollable six-row grid of caption and
 * value pairs, each underlined by a divider. Captions get translated text through
 * TranslateExtension bindings, and values bind to paths on the inherited binding context. Two rows
 * use tappable spans whose commands also bind to that context. Colors and styles are read from
 * application resources, so those keys must exist before InitializeComponent runs.
 */
using System;
using IXVOTRO.Helpers;
using IXVOTRO.Helpers.Language;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages
{
    public partial class AboutPage : ContentPage
    {
        private const string PublisherName = "Northwind Software";
        private const string FontFamilyName = "RobotoRegular";
        private const double DetailFontSize = 16d;

        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            Style = GetResource<Style>("ContentPageTheme");

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetResource<Color>("BackgroundDarkColor"),
                RowSpacing = 10d
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Header with back button and title
            var headerGrid = new Grid
            {
                Background = new SolidColorBrush(GetResource<Color>("BackgroundDarkColor")),
                HeightRequest = 62d
            };
            Grid.SetRow(headerGrid, 0);
            Grid.SetColumnSpan(headerGrid, 2);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48d) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var backLabel = new Label
            {
                WidthRequest = 48d,
                HeightRequest = 48d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = GetResource<Color>("PrimaryTextColor"),
                Style = GetResource<Style>("BackIcon")
            };
            Grid.SetColumn(backLabel, 0);
            backLabel.SetValue(TouchEffect.NativeAnimationProperty, true);
            backLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4d));
            backLabel.SetBinding(TouchEffect.CommandProperty, "BackCommand");
            headerGrid.Children.Add(backLabel);

            var titleLabel = new Label
            {
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = GetResource<Color>("PrimaryTextColor"),
                FontSize = 24d,
                FontFamily = FontFamilyName
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, Translate("lbl_AboutApp"));
            headerGrid.Children.Add(titleLabel);

            rootGrid.Children.Add(headerGrid);

            // Information rows
            var scrollView = new ScrollView();
            Grid.SetRow(scrollView, 1);
            Grid.SetColumnSpan(scrollView, 2);

            var contentGrid = new Grid();
            for (int i = 0; i < 6; i++)
            {
                contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            contentGrid.Children.Add(CreateCaptionLabel(0, "lbl_IXVOTROVersion"));
            contentGrid.Children.Add(CreateValueLabel(0, "IXVOTROCurrentVersion"));
            contentGrid.Children.Add(CreateDivider(0));

            contentGrid.Children.Add(CreateCaptionLabel(1, "lbl_IXVOTRODatePublish"));
            contentGrid.Children.Add(CreateValueLabel(1, "IXVOTROCurrentVersionDate"));
            contentGrid.Children.Add(CreateDivider(1));

            contentGrid.Children.Add(CreateCaptionLabel(2, "lbl_VersionInfo_MInimalVersion"));
            contentGrid.Children.Add(CreateValueLabel(2, "MinimumIxvotroWebServiceVersionReleaseDate"));
            contentGrid.Children.Add(CreateDivider(2));

            contentGrid.Children.Add(CreateCaptionLabel(3, "lbl_Publisher"));
            var publisherSpan = CreateLinkSpan("UrlSolletiaCommand", PublisherName);
            publisherSpan.Text = PublisherName;
            contentGrid.Children.Add(CreateLinkLabel(3, publisherSpan));
            contentGrid.Children.Add(CreateDivider(3));

            contentGrid.Children.Add(CreateCaptionLabel(4, "lbl_OnlineUserGuide"));
            var guideSpan = CreateLinkSpan("UrlSolletiaHelpCommand", "Pomocník");
            guideSpan.SetBinding(Span.TextProperty, Translate("lbl_OnlineUserGuide"));
            contentGrid.Children.Add(CreateLinkLabel(4, guideSpan));
            contentGrid.Children.Add(CreateDivider(4));

            contentGrid.Children.Add(CreateCaptionLabel(5, "lbl_Settings_DeviceID"));
            var deviceIdLabel = CreateValueLabel(5, "IDDevice");
            deviceIdLabel.MaxLines = 2;
            contentGrid.Children.Add(deviceIdLabel);
            contentGrid.Children.Add(CreateDivider(5));

            scrollView.Content = contentGrid;
            rootGrid.Children.Add(scrollView);

            Content = rootGrid;
        }

        /// <summary>
        /// A missing key, or a value that does not cast to T, makes this throw, which aborts
        /// building the page.
        /// </summary>
        private static T GetResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// Calls the markup extension directly to get the binding it would give in XAML, passing no
        /// service provider.
        /// </summary>
        private static BindingBase Translate(string key)
        {
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static Label CreateCaptionLabel(int row, string textKey)
        {
            var label = new Label
            {
                Padding = new Thickness(16d),
                FontFamily = FontFamilyName,
                FontSize = DetailFontSize,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = GetResource<Color>("SecondaryTextColor")
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            label.SetBinding(Label.TextProperty, Translate(textKey));
            return label;
        }

        /// <summary>
        /// The binding path is resolved against the binding context that the label inherits once it
        /// is added to the page.
        /// </summary>
        private static Label CreateValueLabel(int row, string bindingPath)
        {
            var label = new Label
            {
                Padding = new Thickness(16d),
                FontFamily = FontFamilyName,
                FontSize = DetailFontSize,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                TextColor = GetResource<Color>("PrimaryTextColor")
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            label.SetBinding(Label.TextProperty, bindingPath);
            return label;
        }

        /// <summary>
        /// The span's gesture recognizer, rather than the label's, handles the tap, and the tap
        /// passes commandParameter to the bound command.
        /// </summary>
        private static Span CreateLinkSpan(string commandPath, string commandParameter)
        {
            var span = new Span
            {
                FontSize = DetailFontSize,
                FontFamily = FontFamilyName,
                TextColor = GetResource<Color>("PrimaryTextColor"),
                TextDecorations = TextDecorations.None
            };
            var tapGesture = new TapGestureRecognizer { CommandParameter = commandParameter };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            span.GestureRecognizers.Add(tapGesture);
            return span;
        }

        private static Label CreateLinkLabel(int row, Span span)
        {
            var label = new Label
            {
                Padding = new Thickness(16d),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            var formattedText = new FormattedString();
            formattedText.Spans.Add(span);
            label.FormattedText = formattedText;
            return label;
        }

        /// <summary>
        /// The divider shares its row with that row's caption and value and spans both columns. End
        /// alignment with a height of 1 draws it as a line along the row's bottom edge.
        /// </summary>
        private static BoxView CreateDivider(int row)
        {
            var divider = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 1d,
                BackgroundColor = GetResource<Color>("DividerDarkColor"),
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(divider, row);
            Grid.SetColumnSpan(divider, 2);
            return divider;
        }
    }
}
