/*
 * Builds the red view revealed when a list row is swiped right. Tapping it runs the page view
 * model's command for that row, and its icon comes from the row item. Colors are looked up in page
 * resources first and then in application resources.
 */
using System;
using IXVOTRO.Models;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using IXVOTRO.Services;
using IXVOTRO.UI.OrderReceivedViewModels;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Stock.OrderReceived;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelectionChangedEventArgs = Xamarin.Forms.SelectionChangedEventArgs;
#nullable disable
namespace IXVOTRO.UI.OrderReceivedPages;

public partial class OrderReceivedPage : ContentPage, IDisposable
{
    private DataTemplate CreateRightSwipeTemplate()
    {
        // The factory runs once for each swipe view created, so every row gets its own grid,
        // gesture and label, bound to that row's item.
        return new DataTemplate(() =>
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = (Color)LookupStaticResource("RedTextColor")
            };
            Grid.SetColumn(grid, 0);

            var tapGesture = new TapGestureRecognizer();
            // The command is read from the view model of the element named OrderReceived, because
            // this view's own binding context is the row item.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.RightSwipeTapCommand", source: this.FindByName("OrderReceived")));
            // Passes the whole row item as the command parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            grid.GestureRecognizers.Add(tapGesture);

            var iconLabel = new Label
            {
                FontFamily = "ZalvonoCommonFont",
                FontSize = 25,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = (Color)LookupStaticResource("SecondaryColor"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            iconLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedItemModel.RightSwipeIcon));
            grid.Children.Add(iconLabel);

            return grid;
        });
    }

    private object LookupStaticResource(string key)
    {
        // A page resource overrides an application resource with the same key, and callers cast
        // the result to Color.
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        return Application.Current.Resources[key];
    }
}
