/*
 * Builds the row template for the receive-note list: each row is a framed card of labels and a
 * numeric up-down, bound by property name to a ReceiveNoteItemModel that serves as the row's
 * binding context. Tapping a card sends that row's model to a command on the page's own binding
 * context. The up-down writes the user's stock-in count back to the model, capped by the required
 * amount.
 */
using IXVOTRO.Controls;
using IXVOTRO.Models;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using IXVOTRO.Services;
using CommunityToolkit.Mvvm.Input;
using Rg.Plugins.Popup.Extensions;
using SQLite;
using Syncfusion.SfNumericUpDown.XForms;
using Syncfusion.SfPullToRefresh.XForms;
using System;
using System.Drawing;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace IXVOTRO.UI.ReceiveNotePages;

public partial class ReceiveNotePage : ContentPage, IDisposable
{
    /// <summary>
    /// Returns a DataTemplate whose factory builds a fresh set of controls and its own gesture
    /// recognizer each time it is invoked, so rows never share control instances.
    /// </summary>
    private DataTemplate CreateReceiveNoteItemTemplate()
    {
        return new DataTemplate(() =>
        {
            var tapGesture = new TapGestureRecognizer();
            // The source is the page itself rather than the row, so the path reaches the command
            // through the page's BindingContext; the row's context is the item model, which has no
            // such command.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReceiveNoteItemClickedCommand", source: this));
            // "." binds the parameter to the row's whole binding context, so the command receives
            // the tapped item model.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

            // Minimum 0 together with Maximum bound to the required amount keeps the entered value
            // in range; for example, a required amount of 5 allows 0 to 5.
            var stockInUpDown = new SfNumericUpDown { Minimum = 0 };
            stockInUpDown.SetBinding(VisualElement.IsVisibleProperty, nameof(ReceiveNoteItemModel.IsStockInCountsNotVisible));
            stockInUpDown.SetBinding(SfNumericUpDown.MaximumProperty, nameof(ReceiveNoteItemModel.AmountStockIn_Required));
            // TwoWay pushes the value the user enters back into the model's entered amount.
            stockInUpDown.SetBinding(SfNumericUpDown.ValueProperty, nameof(ReceiveNoteItemModel.AmountStockIn_UserEntered), BindingMode.TwoWay);

            var stockInIconLabel = new Label { VerticalOptions = LayoutOptions.Center };
            stockInIconLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.StockInIcon));
            stockInIconLabel.SetBinding(Label.TextColorProperty, nameof(ReceiveNoteItemModel.StockInIconColor));
            // This uses the same visibility flag as the up-down, so the icon and the counter show
            // or hide together.
            stockInIconLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ReceiveNoteItemModel.IsStockInCountsNotVisible));

            var numberLabel = new Label { FontAttributes = FontAttributes.Bold };
            numberLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.Number), BindingMode.TwoWay);

            var amountLabel = new Label { HorizontalOptions = LayoutOptions.EndAndExpand };
            amountLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.Showable_Amount_WithUnit));

            // The "%" text is fixed; only its visibility and color come from the model, marking a
            // discount beside the unit price.
            var discountLabel = new Label { Text = "%" };
            discountLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ReceiveNoteItemModel.HasDiscount), BindingMode.TwoWay);
            discountLabel.SetBinding(Label.TextColorProperty, nameof(ReceiveNoteItemModel.PriceColor), BindingMode.TwoWay);

            var unitPriceLabel = new Label();
            unitPriceLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.Showable_Price_WithVAT_Unit));
            unitPriceLabel.SetBinding(Label.TextColorProperty, nameof(ReceiveNoteItemModel.PriceColor), BindingMode.TwoWay);

            var nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.Name), BindingMode.TwoWay);

            var variantLabel = new Label { FontSize = 12 };
            variantLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.VariantName), BindingMode.TwoWay);

            var vatRateLabel = new Label { FontSize = 12 };
            vatRateLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.Showable_VATRate));

            var priceLabel = new Label { HorizontalOptions = LayoutOptions.EndAndExpand, FontAttributes = FontAttributes.Bold };
            priceLabel.SetBinding(Label.TextProperty, nameof(ReceiveNoteItemModel.Showable_Price_WithVAT));

            var card = new Frame
            {
                Padding = new Thickness(8),
                Content = new StackLayout
                {
                    Children =
                    {
                        new StackLayout { Orientation = StackOrientation.Horizontal, Children = { stockInIconLabel, numberLabel, amountLabel } },
                        new StackLayout { Orientation = StackOrientation.Horizontal, Children = { nameLabel, discountLabel, unitPriceLabel } },
                        new StackLayout { Orientation = StackOrientation.Horizontal, Children = { variantLabel, vatRateLabel, priceLabel } },
                        stockInUpDown
                    }
                }
            };
            // The background follows the model's card color, so the row is recolored when that
            // property changes.
            card.SetBinding(VisualElement.BackgroundColorProperty, nameof(ReceiveNoteItemModel.StockCardColor), BindingMode.TwoWay);
            card.GestureRecognizers.Add(tapGesture);

            // The card is wrapped in a ViewCell, the cell type that lets a custom view serve as a
            // list row.
            return new ViewCell { View = card };
        });
    }
}
