/*
 * Builds the card that shows one release note item in a list. Each label, the numeric editor and
 * the colored stock frame are bound to one property of the item's model, so the card shows
 * whatever the model exposes. Every binding is one-way except the entered stock-out amount, which
 * the user can edit. The whole card carries a tap gesture whose parameter is the item itself.
 */
using Solletia.CrashAnalytics;
using IXVOTRO.Models.Common;
using IXVOTRO.Models.ReleaseNote;
using Syncfusion.SfNumericUpDown.XForms;
using Syncfusion.XForms.ComboBox;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using ZXing;
using ReleaseNoteItemModel = IXVOTRO.Models.ReleaseNote.ReleaseNotePage.ReleaseNoteItemModel;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
        /// <summary>Item template of the release note list, bound to <see cref="ReleaseNoteItemModel"/>.</summary>
        private DataTemplate CreateReleaseNoteItemTemplate()
        {
            // The factory lambda runs each time the list needs a new cell, so every item gets its
            // own views, and the bindings resolve against the BindingContext that the list assigns
            // to that cell.
            return new DataTemplate(() =>
            {
                var card = new Frame();
                var tapGesture = new TapGestureRecognizer();
                // The path "." binds the parameter to the binding context itself, which is the
                // ReleaseNoteItemModel of that cell rather than one of its properties.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                card.GestureRecognizers.Add(tapGesture);

                var stockOutLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                // This row shows when IsStockOutCountsNotVisible is false and numberLayout when it
                // is true, so exactly one of them appears.
                stockOutLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteItemModel.IsStockOutCountsNotVisible), converter: Application.Current.Resources["InvertedBoolConverter"] as IValueConverter);

                var requiredLabel = new Label();
                requiredLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.AmountStockOut_Required));

                var enteredUpDown = new SfNumericUpDown();
                // TwoWay makes a change in the numeric control write back to
                // AmountStockOut_UserEntered on the model, while a change on the model still
                // updates the control.
                enteredUpDown.SetBinding(SfNumericUpDown.ValueProperty, nameof(ReleaseNoteItemModel.AmountStockOut_UserEntered), BindingMode.TwoWay);

                stockOutLayout.Children.Add(requiredLabel);
                stockOutLayout.Children.Add(enteredUpDown);

                var stockOutIconLabel = new Label();
                stockOutIconLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.StockOutIcon));
                stockOutIconLabel.SetBinding(Label.TextColorProperty, nameof(ReleaseNoteItemModel.StockOutIconColor));

                var numberLayout = new StackLayout();
                // This binding has no converter, so the layout shows when
                // IsStockOutCountsNotVisible is true, which is the opposite of the stock-out row.
                numberLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteItemModel.IsStockOutCountsNotVisible));

                var numberLabel = new Label();
                numberLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.Number));
                numberLayout.Children.Add(numberLabel);

                var stockCard = new Frame();
                // The frame's background comes from the model, so each item decides its own stock
                // color.
                stockCard.SetBinding(VisualElement.BackgroundColorProperty, nameof(ReleaseNoteItemModel.StockCardColor));

                var amountLabel = new Label();
                amountLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.Showable_Amount_WithUnit));
                stockCard.Content = amountLabel;

                var discountLabel = new Label();
                // Only visibility and color are bound here: the label shows only while HasDiscount
                // is true, and it shares PriceColor with the unit price label below.
                discountLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteItemModel.HasDiscount));
                discountLabel.SetBinding(Label.TextColorProperty, nameof(ReleaseNoteItemModel.PriceColor));

                var priceUnitLabel = new Label();
                priceUnitLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.Showable_Price_WithVAT_Unit));
                priceUnitLabel.SetBinding(Label.TextColorProperty, nameof(ReleaseNoteItemModel.PriceColor));

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.Name));

                var variantNameLabel = new Label();
                variantNameLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.VariantName));

                var vatRateLabel = new Label();
                vatRateLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.Showable_VATRate));

                var priceLabel = new Label();
                priceLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteItemModel.Showable_Price_WithVAT));

                // Children are stacked top to bottom in the order they are added, and a child
                // whose IsVisible is false takes no space in the stack.
                var content = new StackLayout();
                content.Children.Add(stockOutLayout);
                content.Children.Add(stockOutIconLabel);
                content.Children.Add(numberLayout);
                content.Children.Add(stockCard);
                content.Children.Add(discountLabel);
                content.Children.Add(priceUnitLabel);
                content.Children.Add(nameLabel);
                content.Children.Add(variantNameLabel);
                content.Children.Add(vatRateLabel);
                content.Children.Add(priceLabel);

                // The stack becomes the card's only content, so a tap anywhere on the card reaches
                // the gesture added earlier.
                card.Content = content;
                return card;
            });
        }
    }
}
