/*
 * Builds the row template for a stock card's units: each row is a one-row grid holding a label
 * bound to UnitName, styled by a key looked up in page resources and then in application
 * resources.
 */
using Solletia.OBERON.Stock.StockCards;
using System;
using Xamarin.Forms;

namespace IXVOTRO.UI.InventoryPages
{
    public partial class InventoryPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Builds the row template that shows one unit of a stock card.
        /// </summary>
        private DataTemplate CreateUnitItemTemplate()
        {
            // The factory runs each time the template creates a row, so every row gets its own
            // grid and label.
            return new DataTemplate(() =>
            {
                Grid grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                Label unitNameLabel = new Label
                {
                    Margin = new Thickness(4, 4, 0, 4),
                    Style = FindResourceStyle("LabelDefaultStyle")
                };
                Grid.SetColumnSpan(unitNameLabel, 1);
                unitNameLabel.SetBinding(Label.TextProperty, nameof(UnitInfo.UnitName));

                grid.Children.Add(unitNameLabel);
                return grid;
            });
        }

        private Style FindResourceStyle(string key)
        {
            object value;
            // Page resources win over application resources for the same key; a missing key or a
            // non-Style value yields null.
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value as Style;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value as Style;
            }
            return null;
        }
    }
}
