/*
 * Builds the version information page in code: a header with a back icon and title, overlaid by a
 * demo tag and a busy indicator, above a scrolling two-column table of captions and values bound
 * to the page's binding context. InitializeComponent calls AddInfoRow once per table row, and both
 * read colours and styles through GetResource.
 */
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.VersionInfo
{
    public partial class VersionInfoPage : ContentPage, IDisposable
    {
        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            Style = (Style)GetResource("ContentPageTheme");

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)GetResource("BackgroundDarkColor"),
                RowSpacing = 10d
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var headerGrid = new Grid
            {
                HeightRequest = 62d
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.SetValue(VisualElement.BackgroundProperty, GetResource("BackgroundDarkColor"));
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
                TextColor = (Color)GetResource("PrimaryTextColor"),
                Style = (Style)GetResource("BackIcon")
            };
            Grid.SetColumn(backLabel, 0);
            backLabel.SetValue(TouchEffect.NativeAnimationProperty, true);
            backLabel.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(4d));
            backLabel.SetBinding(TouchEffect.CommandProperty, new Binding("BackCommand"));
            headerGrid.Children.Add(backLabel);

            var titleLabel = new Label
            {
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Informácie o verzii",
                TextColor = (Color)GetResource("PrimaryTextColor"),
                FontSize = 24d,
                FontFamily = "RobotoRegular"
            };
            Grid.SetColumn(titleLabel, 1);
            headerGrid.Children.Add(titleLabel);

            rootGrid.Children.Add(headerGrid);

            var demoLabel = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Text = "DEMO",
                TextColor = (Color)GetResource("RedTextColor"),
                FontFamily = "RobotoRegular",
                FontSize = 12d
            };
            Grid.SetRow(demoLabel, 0);
            demoLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDemo"));
            rootGrid.Children.Add(demoLabel);

            var activityIndicator = new ActivityIndicator();
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsRunning"));
            activityIndicator.IsVisible = true;
            activityIndicator.IsEnabled = true;
            activityIndicator.Style = (Style)GetResource("ActivityIndicatorStyle");
            activityIndicator.HorizontalOptions = LayoutOptions.Center;
            activityIndicator.VerticalOptions = LayoutOptions.Center;
            rootGrid.Children.Add(activityIndicator);

            var scrollView = new ScrollView();
            Grid.SetRow(scrollView, 1);

            var infoGrid = new Grid();
            for (int i = 0; i < 7; i++)
            {
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            AddInfoRow(infoGrid, 0, "Verzia IXVOTRO", "VersionInfoModel.IxvotroVersion");
            AddInfoRow(infoGrid, 1, "Dátum vydania IXVOTRO", "VersionInfoModel.IxvotroVersionReleaseDate");
            AddInfoRow(infoGrid, 2, "Verzia webovej služby", "VersionInfoModel.IxvotroWebServiceVersion").MaxLines = 2;
            AddInfoRow(infoGrid, 3, "Dátum vydania webovej služby", "VersionInfoModel.IxvotroWebServiceVersionReleaseDate");
            AddInfoRow(infoGrid, 4, "Minimálna verzia podporovanej webovej služby", "VersionInfoModel.MinimumIxvotroWebServiceVersionReleaseDate");
            AddInfoRow(infoGrid, 5, "Verzia OBERON", "VersionInfoModel.OberonVersion");
            AddInfoRow(infoGrid, 6, "Dátum vydania verzie OBERON", "VersionInfoModel.OberonVersionReleaseDate");

            scrollView.Content = infoGrid;
            rootGrid.Children.Add(scrollView);

            Content = rootGrid;
        }

        /// <summary>
        /// Places a caption, a bound value and a bottom divider in one row, and returns the caption
        /// label, so the MaxLines the caller sets on row 2 applies to the caption.
        /// </summary>
        private static Label AddInfoRow(Grid grid, int row, string caption, string valuePath)
        {
            var captionLabel = new Label
            {
                Padding = new Thickness(16d),
                Text = caption,
                FontFamily = "RobotoRegular",
                FontSize = 16d,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = (Color)GetResource("SecondaryTextColor")
            };
            Grid.SetRow(captionLabel, row);
            Grid.SetColumn(captionLabel, 0);
            grid.Children.Add(captionLabel);

            var valueLabel = new Label
            {
                Padding = new Thickness(16d),
                FontFamily = "RobotoRegular",
                FontSize = 16d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                TextColor = (Color)GetResource("PrimaryTextColor")
            };
            Grid.SetRow(valueLabel, row);
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(Label.TextProperty, new Binding(valuePath));
            grid.Children.Add(valueLabel);

            var divider = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 1d,
                BackgroundColor = (Color)GetResource("DividerDarkColor"),
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(divider, row);
            Grid.SetColumnSpan(divider, 2);
            grid.Children.Add(divider);

            return captionLabel;
        }

        private static object GetResource(string key)
        {
            // Reads only application-level resources, so a key defined only on the page is not
            // found here.
            return Application.Current.Resources[key];
        }
    }
}
