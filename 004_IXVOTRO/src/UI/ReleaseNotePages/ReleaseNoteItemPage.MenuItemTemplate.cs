/*
 * Builds, in code, the row template for a menu list: each item becomes a ripple effects view that
 * wraps a two-row grid holding an icon, a caption, an optional value and an arrow, with a divider
 * underneath. The labels bind to the item's own properties. The touch command is reached through
 * the element named "ReleaseNoteItem", and the pressed item is passed as its parameter.
 * DataTriggers on MenuItemType show the value and arrow labels, and colours and styles come from
 * GetResource.
 */
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.UI.ReleaseNoteViewModels;
using Syncfusion.XForms.EffectsView;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
	public partial class ReleaseNoteItemPage : ContentPage, IDisposable
	{
		private DataTemplate CreateMenuItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var effectsView = new SfEffectsView
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					TouchDownEffects = SfEffects.Ripple,
					Style = (Style)GetResource("KeyboardEffectColorTheme")
				};
				Grid.SetRow(effectsView, 1);
				// The row's BindingContext is the menu item itself, so the command is taken from
				// the named element's BindingContext instead.
				effectsView.SetBinding(SfEffectsView.TouchDownCommandProperty,
					new Binding("BindingContext.MenuItemPressedCommand", source: FindByName("ReleaseNoteItem")));
				// "." passes the whole item as the command parameter, so the handler knows which
				// row was pressed.
				effectsView.SetBinding(SfEffectsView.TouchDownCommandParameterProperty, new Binding("."));

				// Row 0 holds the content and row 1 the 1-unit divider; the columns are a fixed 48
				// for the icon, auto for the caption, star for the value so it fills the remaining
				// width, and auto for the arrow.
				var grid = new Grid { HeightRequest = 56 };
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(41) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				var iconLabel = new Label
				{
					FontSize = 20,
					HorizontalOptions = LayoutOptions.Center,
					TextColor = (Color)GetResource("GreyTextColor"),
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(8, 0, 4, 0)
				};
				// Both the glyph and its font come from the item, so each item can use a different
				// icon font.
				iconLabel.SetBinding(Label.TextProperty, "ImageGlyph");
				iconLabel.SetBinding(Label.FontFamilyProperty, "FontFamily");
				grid.Children.Add(iconLabel, 0, 0);

				var captionLabel = new Label
				{
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					FontFamily = "RobotoRegular",
					FontSize = 16,
					TextColor = (Color)GetResource("PrimaryTextColor")
				};
				captionLabel.SetBinding(Label.TextProperty, "Caption");
				grid.Children.Add(captionLabel, 1, 0);

				var valueLabel = new Label
				{
					IsVisible = false,
					FontSize = 16,
					Padding = new Thickness(2),
					HorizontalOptions = LayoutOptions.End,
					TextColor = (Color)GetResource("PrimaryTextColor"),
					FontFamily = "RobotoRegular",
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				valueLabel.SetBinding(Label.TextProperty, "ValueText");
				// The label starts hidden, and this trigger shows it only while MenuItemType
				// equals Select.
				valueLabel.Triggers.Add(CreateVisibleTrigger(MenuItemType.Select));
				grid.Children.Add(valueLabel, 2, 0);

				var arrowLabel = new Label
				{
					Padding = new Thickness(0, 0, 10, 0),
					IsVisible = false,
					Text = "2",
					FontFamily = "ZalvonoCommonFont",
					FontSize = 16,
					HorizontalOptions = LayoutOptions.End,
					TextColor = (Color)GetResource("PrimaryTextColor"),
					VerticalOptions = LayoutOptions.Center
				};
				// Either trigger matching sets IsVisible true, so the arrow shows for Page or
				// Select items and stays hidden for any other type.
				arrowLabel.Triggers.Add(CreateVisibleTrigger(MenuItemType.Page));
				arrowLabel.Triggers.Add(CreateVisibleTrigger(MenuItemType.Select));
				grid.Children.Add(arrowLabel, 3, 0);

				var divider = new BoxView
				{
					HeightRequest = 1,
					BackgroundColor = (Color)GetResource("DividerDarkColor")
				};
				Grid.SetRow(divider, 1);
				Grid.SetColumn(divider, 0);
				// Spanning all four columns makes the line run the full width of the row.
				Grid.SetColumnSpan(divider, 4);
				grid.Children.Add(divider);

				effectsView.Content = grid;
				return effectsView;
			});
		}

		/// <summary>
		/// While the bound item's MenuItemType equals the given value, the trigger sets IsVisible
		/// true; when they differ, the element's own IsVisible setting applies again.
		/// </summary>
		private static DataTrigger CreateVisibleTrigger(MenuItemType menuItemType)
		{
			return new DataTrigger(typeof(VisualElement))
			{
				Binding = new Binding("MenuItemType"),
				Value = menuItemType,
				Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } }
			};
		}

		/// <summary>
		/// Page-level resources win over application ones. A key found in neither falls through to
		/// the application dictionary's indexer, which throws.
		/// </summary>
		private object GetResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
