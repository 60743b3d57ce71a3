/*
 * Builds, in code, the view for one menu row of the release note page. The row is an SfEffectsView
 * wrapping a two-row, four-column grid, which holds an icon, a caption, a value, a trailing glyph
 * and a divider. Each part binds to properties of the row's data item: ImageGlyph, FontFamily,
 * Caption, ValueText and MenuItemType. A touch-down runs a command taken from the element named
 * "ReleaseNote" and passes it the row's item. Colours and styles come through GetResource, which
 * looks in the page's own resources before the application's.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.Helpers;
using Solletia.OBERON.Shared.Stock;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Helpers.DataTemplateSelectors;
using Syncfusion.SfNumericUpDown.XForms;
using Syncfusion.ListView.XForms;
using IXVOTRO.Models.ReleaseNote.ReleaseNotePage;
using IXVOTRO.UI.ReleaseNoteViewModels;
using Solletia.OBERON.Shared.Common.Currency;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.PopupLayout;
using IXVOTRO.Models;
using Syncfusion.XForms.Buttons;
using IXVOTRO.Controls.Zalvono_Picker;
using IXVOTRO.Helpers.Language;
using Syncfusion.XForms.EffectsView;

namespace IXVOTRO.UI.ReleaseNotePages;

public partial class ReleaseNotePage : ContentPage, IDisposable
{
    /// <summary>
    /// Page-level entries win over application-wide ones with the same key. If neither holds the
    /// key, the application dictionary's indexer throws, and a value of another type makes the cast
    /// throw.
    /// </summary>
    private T GetResource<T>(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return (T)value;
        return (T)Application.Current.Resources[key];
    }

    private object LoadMenuItemTemplate()
    {
        var effectsView = new SfEffectsView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            TouchDownEffects = SfEffects.Selection,
            Style = GetResource<Style>("KeyboardEffectColorTheme")
        };
        // The command comes from the BindingContext of the element named "ReleaseNote", not from
        // the row item, so every row shares one command.
        effectsView.SetBinding(SfEffectsView.TouchDownCommandProperty,
            new Binding("BindingContext.MenuItemPressedCommand", source: this.FindByName<Element>("ReleaseNote")));
        // The "." path passes the row's own data item as the command parameter, which lets the
        // shared command tell rows apart.
        effectsView.SetBinding(SfEffectsView.TouchDownCommandParameterProperty, new Binding("."));

        // Row 0 holds the content at 41 units and row 1 holds the 1-unit divider, 42 in all of the
        // 56 requested.
        var grid = new Grid { HeightRequest = 56d };
        grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(41) });
        grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
        // The icon gets a fixed 48 units and the caption sizes to its text. The value column takes
        // what remains, and the last column sizes to the trailing glyph.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var iconLabel = new Label
        {
            FontSize = 20d,
            HorizontalOptions = LayoutOptions.Center,
            TextColor = GetResource<Color>("GreyTextColor"),
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(8d, 0d, 4d, 0d)
        };
        Grid.SetRow(iconLabel, 0);
        Grid.SetColumn(iconLabel, 0);
        iconLabel.SetBinding(Label.TextProperty, new Binding("ImageGlyph"));
        iconLabel.SetBinding(Label.FontFamilyProperty, new Binding("FontFamily"));
        grid.Children.Add(iconLabel);

        var captionLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            FontFamily = "RobotoRegular",
            FontSize = 16d,
            TextColor = GetResource<Color>("PrimaryTextColor")
        };
        Grid.SetRow(captionLabel, 0);
        Grid.SetColumn(captionLabel, 1);
        captionLabel.SetBinding(Label.TextProperty, new Binding("Caption"));
        grid.Children.Add(captionLabel);

        // The value label starts hidden and becomes visible only through the trigger below.
        var valueLabel = new Label
        {
            IsVisible = false,
            FontSize = 16d,
            Padding = new Thickness(2d),
            HorizontalOptions = LayoutOptions.End,
            TextColor = GetResource<Color>("PrimaryTextColor"),
            FontFamily = "RobotoRegular",
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        Grid.SetRow(valueLabel, 0);
        Grid.SetColumn(valueLabel, 2);
        valueLabel.SetBinding(Label.TextProperty, new Binding("ValueText"));
        // The setter applies only while MenuItemType equals Select. When the bound value changes
        // to anything else, the trigger reverts and the label is hidden again.
        var valueSelectTrigger = new DataTrigger(typeof(VisualElement))
        {
            Binding = new Binding("MenuItemType"),
            Value = MenuItemType.Select
        };
        valueSelectTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
        valueLabel.Triggers.Add(valueSelectTrigger);
        grid.Children.Add(valueLabel);

        // Its text is a fixed glyph code in ZalvonoCommonFont, not bound to the item.
        var arrowLabel = new Label
        {
            Padding = new Thickness(0d, 0d, 10d, 0d),
            IsVisible = false,
            Text = "2",
            FontFamily = "ZalvonoCommonFont",
            FontSize = 16d,
            HorizontalOptions = LayoutOptions.End,
            TextColor = GetResource<Color>("PrimaryTextColor"),
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(arrowLabel, 0);
        Grid.SetColumn(arrowLabel, 3);
        // Two triggers on one property make this label visible for Page or Select rows. Rows of
        // any other type leave it hidden.
        var arrowPageTrigger = new DataTrigger(typeof(VisualElement))
        {
            Binding = new Binding("MenuItemType"),
            Value = MenuItemType.Page
        };
        arrowPageTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
        arrowLabel.Triggers.Add(arrowPageTrigger);
        var arrowSelectTrigger = new DataTrigger(typeof(VisualElement))
        {
            Binding = new Binding("MenuItemType"),
            Value = MenuItemType.Select
        };
        arrowSelectTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
        arrowLabel.Triggers.Add(arrowSelectTrigger);
        grid.Children.Add(arrowLabel);

        var divider = new BoxView
        {
            HeightRequest = 1d,
            BackgroundColor = GetResource<Color>("DividerDarkColor")
        };
        Grid.SetRow(divider, 1);
        Grid.SetColumn(divider, 0);
        // Spanning all four columns lets the divider run under the whole row, including the fixed
        // icon column.
        Grid.SetColumnSpan(divider, 4);
        grid.Children.Add(divider);

        effectsView.Content = grid;
        // The result is returned as object, so callers receive the effects view with the grid as
        // its content.
        return effectsView;
    }
}
