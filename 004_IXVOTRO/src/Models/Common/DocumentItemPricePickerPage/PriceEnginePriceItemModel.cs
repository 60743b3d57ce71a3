/*
 * Bindable row for one price-engine price: a name, a price rounded on read to the configured
 * unit-price decimal places, a discount value, and a color and flag that mark a discounted sale
 * price. From_PriceEnginePriceItem fills it from a stc_PriceItem.
 */
using System;
using Solletia.OBERON.Shared.Common.Document;
using static Solletia.OBERON.Shared.Common.Document.PriceEngine;

namespace IXVOTRO.Models.Common.DocumentItemPricePickerPage
{
    public class PriceEnginePriceItemModel : BaseModel
    {
        string name;
        public string Name
        {
            get => name; set
            {
                if (string.Equals(name, value))
                    return;
                name = value;
                OnPropertyChanged();
            }
        }

        decimal price;
        /// <summary>
        /// Plain field, so writing it raises no change notification and bindings will not refresh
        /// on it.
        /// </summary>
        public decimal Discount;
        public decimal Price
        {
            // Rounding happens on every read while the setter stores and compares the unrounded
            // value; with two configured places a stored 12.3456 is returned with two decimals,
            // and setting 12.3457 still notifies even though it reads back the same.
            get => Solletia.Basic.Numerics.Round(price, (byte)_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.Document_DecimalPlace_Price_WithVAT_Unit, Solletia.Basic.Numerics.enm_RoundType.Matematical_1);
            set
            {
                if (decimal.Equals(price, value))
                    return;
                price = value;
                OnPropertyChanged();
            }
        }

        Xamarin.Forms.Color priceColor = Xamarin.Forms.Color.FromHex("#DDDDDD");
        public Xamarin.Forms.Color PriceColor
        {
            get => priceColor;
            set
            {
                if (priceColor == value)
                    return;
                priceColor = value;
                OnPropertyChanged();
            }
        }

        bool hasDiscount;

        public bool HasDiscount
        {
            get => hasDiscount;
            set
            {
                if (hasDiscount == value)
                    return;
                hasDiscount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Name and Price go through their setters and notify on change, while Discount is written
        /// straight to the field.
        /// </summary>
        internal void From_PriceEnginePriceItem(stc_PriceItem u_PriceItem)
        {
            try
            {
                Name = u_PriceItem.Name;
                Price = u_PriceItem.Price;
                Discount = u_PriceItem.Discount;

                // Only a discounted sale price changes the color and discount flag; other price
                // types keep the grey default and no discount.
                if (u_PriceItem.PriceType == DocumentItem.enm_PriceType.SellDiscount)
                {
                    PriceColor = Xamarin.Forms.Color.FromHex("#C29DE8");
                    HasDiscount = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
