/*
 * Builds the red swipe item shown under each row when the receive-note list is swiped right. Each
 * generated item grid sends taps to the page-level command, passing that row's item. Its colours
 * come from resource lookups that check the page before the application.
 */
#nullable disable
using System;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNotePages;

public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        private DataTemplate CreateRightSwipeTemplate()
        {
            // The factory runs once per row, so every row gets its own grid, gesture and label.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    BackgroundColor = (Color)FindStaticResource("RedTextColor")
                };
                Grid.SetColumn(grid, 0);

                var tapGesture = new TapGestureRecognizer();
                // Source is the page, because the row's BindingContext is the item itself, not the
                // page's view model.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.RightSwipeTapCommand", source: this));
                // Binds the parameter to the row's item, so the command knows which entry was
                // tapped.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

                var iconLabel = new Label
                {
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 25,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = (Color)FindStaticResource("SecondaryColor"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Reads the icon glyph from the row item's RightSwipeIcon property.
                iconLabel.SetBinding(Label.TextProperty, "RightSwipeIcon");
                grid.Children.Add(iconLabel);

                return grid;
            });
        }

        /// <summary>
        /// Page resources take precedence over application resources. A missing key returns null,
        /// and the (Color) casts above then throw.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
