/*
 * Builds the left swipe view for receive note items as a Xamarin.Forms DataTemplate on the page.
 * Each generated grid takes its background colour and icon glyph from the bound
 * ReceiveNoteItemModel. A tap runs the page view model's OpenStockInPopUpCommand with that item as
 * its parameter.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Xamarin.Forms;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using Solletia.OBERON.Shared.Stock;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Syncfusion.SfPullToRefresh.XForms;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Shared.Common;
using Xamarin.Forms;
using IXVOTRO.WebServiceConnector;
using Solletia.OBERON.Shared.Common.Currency;
using IXVOTRO.Models.Common;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        // INotifyPropertyChanged Implementation
        public new event PropertyChangedEventHandler PropertyChanged;

        private List<ReceiveNoteItemModel> SelectedItems { get; set; }

        // Left swipe template of a receive note item: tapping it opens the stock-in pop-up for the item
        private DataTemplate CreateLeftSwipeTemplate()
        {
            // The factory lambda runs once for each swipe view, so every item gets its own grid,
            // tap recognizer and label.
            return new DataTemplate(() =>
            {
                var swipeGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill
                };
                Grid.SetColumn(swipeGrid, 0);
                swipeGrid.SetBinding(VisualElement.BackgroundColorProperty, nameof(ReceiveNoteItemModel.LeftSwipeBackgroundColor));

                var tapGesture = new TapGestureRecognizer();
                // The command binding uses the page as its source and reads BindingContext from
                // it, because the grid's own BindingContext is the item and has no such command.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OpenStockInPopUpCommand", source: this));
                // The path "." passes the item itself, inherited from the grid, as the command
                // parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                swipeGrid.GestureRecognizers.Add(tapGesture);

                // RotationY of 180 mirrors the glyph horizontally.
                var iconLabel = new Label
                {
                    FontFamily = "IxvotroFont",
                    FontSize = 40,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    RotationY = 180,
                    TextColor = (Xamarin.Forms.Color)FindStaticResource("BackgroundDarkColor"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                iconLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.LeftSwipeIcon));
                swipeGrid.Children.Add(iconLabel);

                return swipeGrid;
            });
        }

    }
}
