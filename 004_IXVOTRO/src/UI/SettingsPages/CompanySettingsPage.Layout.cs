/*
 * Builds the company information page in code: a two-column grid whose first row holds a header
 * with a back label bound to BackCommand, a title, and an overlaid DEMO label shown when IsDemo is
 * true. Rows 1 to 7 each show a caption, a value bound to a CompanyModel path, and a divider.
 */
using IXVOTRO.UI.SettingsViewModels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.SettingsPages;

public partial class CompanySettingsPage : ContentPage
{
    private const string FontFamilyName = "RobotoRegular";

    /// <summary>
    /// Eight auto-height rows: row 0 for the header, rows 1 to 7 for the data rows that AddRow
    /// fills.
    /// </summary>
    private void InitializeComponent()
    {
        NavigationPage.SetHasNavigationBar(this, false);
        Style = GetResource<Style>("ContentPageTheme");

        var layout = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = GetResource<Color>("BackgroundDarkColor"),
            RowSpacing = 10
        };
        for (int row = 0; row < 8; row++)
        {
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }
        layout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        layout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var header = new Grid
        {
            Background = new SolidColorBrush(GetResource<Color>("BackgroundDarkColor")),
            HeightRequest = 62
        };
        header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
        header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        Grid.SetRow(header, 0);
        Grid.SetColumnSpan(header, 2);

        var backLabel = new Label
        {
            WidthRequest = 48,
            HeightRequest = 48,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            TextColor = GetResource<Color>("PrimaryTextColor"),
            Style = GetResource<Style>("BackIcon")
        };
        Grid.SetColumn(backLabel, 0);
        TouchEffect.SetNativeAnimation(backLabel, true);
        CornerRadiusEffect.SetCornerRadius(backLabel, new CornerRadius(4));
        backLabel.SetBinding(TouchEffect.CommandProperty, nameof(CompanySettingsViewModel.BackCommand));
        header.Children.Add(backLabel);

        var titleLabel = new Label
        {
            MaxLines = 1,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Text = "Informácie o firme",
            TextColor = GetResource<Color>("PrimaryTextColor"),
            FontSize = 24,
            FontFamily = FontFamilyName
        };
        Grid.SetColumn(titleLabel, 1);
        header.Children.Add(titleLabel);

        layout.Children.Add(header);

        var demoLabel = new Label
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Center,
            Text = "DEMO",
            TextColor = GetResource<Color>("RedTextColor"),
            FontFamily = FontFamilyName,
            FontSize = 12
        };
        Grid.SetRow(demoLabel, 0);
        Grid.SetColumnSpan(demoLabel, 2);
        demoLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(CompanySettingsViewModel.IsDemo));
        layout.Children.Add(demoLabel);

        AddRow(layout, 1, "Názov spoločnosti", 16, "CompanyModel.Name", 3);
        AddRow(layout, 2, "Pobočka", 16, "CompanyModel.BranchName", 3);
        AddRow(layout, 3, "Adresa", Device.GetNamedSize(NamedSize.Body, typeof(Label)), "CompanyModel.Address", 3);
        AddRow(layout, 4, "Web stránka", 16, "CompanyModel.WebPage", null);
        AddRow(layout, 5, "IČO", 16, "CompanyModel.IdentificationNumber", null);
        AddRow(layout, 6, "DIČ", 16, "CompanyModel.IdentificationNumber_TAX", null);
        AddRow(layout, 7, "IČ DPH", 16, "CompanyModel.IdentificationNumber_VAT", null);

        Content = layout;
    }

    /// <summary>
    /// Caption goes in column 0 and the bound value in column 1 of the same row.
    /// </summary>
    private static void AddRow(Grid layout, int row, string caption, double captionFontSize, string valuePath, int? maxLines)
    {
        var captionLabel = new Label
        {
            Padding = new Thickness(16),
            Text = caption,
            FontFamily = FontFamilyName,
            FontSize = captionFontSize,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            TextColor = GetResource<Color>("SecondaryTextColor")
        };
        Grid.SetRow(captionLabel, row);
        Grid.SetColumn(captionLabel, 0);
        layout.Children.Add(captionLabel);

        var valueLabel = new Label
        {
            Padding = new Thickness(16),
            FontFamily = FontFamilyName,
            FontSize = 16,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            TextColor = GetResource<Color>("PrimaryTextColor")
        };
        // When null, MaxLines keeps the Label default; rows 1 to 3 pass 3.
        if (maxLines.HasValue)
        {
            valueLabel.MaxLines = maxLines.Value;
        }
        valueLabel.SetBinding(Label.TextProperty, valuePath);
        Grid.SetRow(valueLabel, row);
        Grid.SetColumn(valueLabel, 1);
        layout.Children.Add(valueLabel);

        var divider = new BoxView
        {
            VerticalOptions = LayoutOptions.End,
            HeightRequest = 1,
            BackgroundColor = GetResource<Color>("DividerDarkColor"),
            HorizontalOptions = LayoutOptions.Fill
        };
        // The divider shares the row with both labels, and VerticalOptions End pins it to the
        // row's bottom edge.
        Grid.SetRow(divider, row);
        Grid.SetColumnSpan(divider, 2);
        layout.Children.Add(divider);
    }

    /// <summary>
    /// The indexer and cast throw on a missing key or wrong type rather than returning a default.
    /// </summary>
    private static T GetResource<T>(string key)
    {
        return (T)Application.Current.Resources[key];
    }
}
