/*
 * Builds the template for the left swipe area of a release note item: a filling grid whose colour
 * and icon come from the item, and whose tap passes the item to a command held by the page's
 * "ReleaseNote" element.
 */
using IXVOTRO.UI.ReleaseNoteViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
        private DataTemplate CreateLeftSwipeTemplate()
        {
            // The factory runs once per item, so each item gets its own grid, gesture and label.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill
                };
                Grid.SetColumn(grid, 0);
                grid.SetBinding(VisualElement.BackgroundColorProperty, "LeftSwipeBackgroundColor");

                var tapGesture = new TapGestureRecognizer();
                // The command comes from the named element's binding context rather than the item,
                // so one shared command serves every item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.LeftSwipeTapCommand", source: this.FindByName<Element>("ReleaseNote")));
                // "." passes the item itself as the parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                grid.GestureRecognizers.Add(tapGesture);

                var iconLabel = new Label();
                iconLabel.SetBinding(Label.TextProperty, "LeftSwipeIcon");
                iconLabel.FontFamily = "IxvotroFont";
                iconLabel.FontSize = 40;
                iconLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;

                // Page resources are checked before application resources; one of them must hold
                // the key, since the Color cast needs a value.
                object darkColor;
                if (!Resources.TryGetValue("BackgroundDarkColor", out darkColor))
                    Application.Current.Resources.TryGetValue("BackgroundDarkColor", out darkColor);
                iconLabel.TextColor = (Color)darkColor;

                iconLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                grid.Children.Add(iconLabel);

                return grid;
            });
        }
    }
}
