/*
 * Helpers that turn values into display text: a color into a hex code, a unit into bracketed form,
 * a PascalCase name into spaced words, and several stock-card enum values into localized strings
 * from AppResources. Each enum helper switches on one value and falls back to a not-set or
 * not-specified text for anything unlisted, so a new enum member shows that fallback until a case
 * is added. A dictionary merge keeps existing keys, and a XAML markup extension loads an embedded
 * image from this assembly.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solletia.OBERON.Shared.Common.Document;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reflection;
using System.Linq;
using IXVOTRO.Resources.Language;
using Solletia.OBERON.Stock.StockCards;

namespace IXVOTRO.Helpers
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Scales each channel from the 0 to 1 range to 0 to 255 and truncates; alpha is dropped.
        /// For R=1, G=0.5, B=0 the channels are 255, 127 and 0, giving "#FF7F00".
        /// </summary>
        public static string GetHexString(this Xamarin.Forms.Color color)
        {
            int redInt = (int)(color.R * 255);
            int greenInt = (int)(color.G * 255);
            int blueInt = (int)(color.B * 255);

            string hex = $"#{redInt:X2}{greenInt:X2}{blueInt:X2}";
            return hex;
        }

        /// <summary>
        /// A unit that already contains an opening bracket is returned as is, and any other is
        /// wrapped in brackets, so "kg" becomes "[kg]" while "[kg]" stays unchanged.
        /// </summary>
        public static string FormatUnitString(this string Unit)
        {
            const string l_squareBracketStart = "[";
            return Unit.Contains(l_squareBracketStart) ? Unit ?? "" : $"{l_squareBracketStart}{Unit}]";
        }

        /// <summary>
        /// Inserts a space before an uppercase letter that starts a new lowercase word after
        /// another letter, then trims, so "StockCardType" becomes "Stock Card Type".
        /// </summary>
        public static string SplitPascalCase(this string value)
        {
            return Regex.Replace(value, "(?<=[A-Za-z])(?=[A-Z][a-z])|(?<=[a-z0–9])(?=[0–9]?[A-Z])", " ").Trim();
        }

        /// <summary>
        /// Merges entries into source in place; a key already present keeps its existing value and
        /// the incoming one is skipped. A null collection throws before anything is added.
        /// </summary>
        public static void AddRange<T, S>(this Dictionary<T, S> source, Dictionary<T, S> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("Collection is null");
            }

            foreach (var item in collection)
            {
                if (!source.ContainsKey(item.Key))
                {
                    source.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// Builds the text as the number plus a unit word chosen by range: up to 1 takes the
        /// singular resource, above 1 and below 6 the less-than form, 6 or more the plain plural.
        /// For Months, 3 gives "3 " plus common_Waranty_months_less5 and 12 gives "12 " plus
        /// common_Waranty_months. None, Life_Guarantee and unlisted values return fixed texts
        /// without the number.
        /// </summary>
        public static string getWaranty(decimal PeriodValue, StockCard.enm_GuaranteePeriodUnit WarantyPeriod)
        {
            string _Waranty;
            switch (WarantyPeriod)
            {
                case StockCard.enm_GuaranteePeriodUnit.None:
                    _Waranty = AppResources.common_Waranty_not_specified;
                    break;
                case StockCard.enm_GuaranteePeriodUnit.Days:
                    // A fraction such as 1.5 also lands in the below-6 branch, and 0 takes the
                    // singular word.
                    _Waranty = $"{PeriodValue} {((PeriodValue > 1) ? ((PeriodValue < 6) ? AppResources.common_Waranty_days_less6 : AppResources.common_Waranty_days) : AppResources.common_Waranty_day)}";
                    break;

                case StockCard.enm_GuaranteePeriodUnit.Months:
                    _Waranty = $"{PeriodValue} {((PeriodValue > 1) ? ((PeriodValue < 6) ? AppResources.common_Waranty_months_less5 : AppResources.common_Waranty_months) : AppResources.common_Waranty_month)}";
                    break;

                case StockCard.enm_GuaranteePeriodUnit.Years:
                    _Waranty = $"{PeriodValue} {((PeriodValue > 1) ? ((PeriodValue < 6) ? AppResources.common_Waranty_years_less5 : AppResources.common_Waranty_years) : AppResources.common_Waranty_year)}";
                    break;

                case StockCard.enm_GuaranteePeriodUnit.Life_Guarantee:
                    _Waranty = AppResources.common_Waranty_lifetime;
                    break;

                default:
                    _Waranty = AppResources.common_Waranty_not_specified;
                    break;
            }
            return _Waranty;
        }

        /// <summary>
        /// Maps the discount apply mode to its localized label; any value other than Allow, Ask or
        /// Disallow yields the not-set text.
        /// </summary>
        public static string getSalesDiscounts(StockCardPriceInfo.enm_DiscountApplyMode CalculationType)
        {
            string _SalesDiscount;
            switch(CalculationType)
            {
                case StockCardPriceInfo.enm_DiscountApplyMode.Allow:
                    _SalesDiscount = AppResources.common_SalesDiscount_Always;
                    break;
                case StockCardPriceInfo.enm_DiscountApplyMode.Ask:
                    _SalesDiscount = AppResources.common_SalesDiscount_Ask;
                    break;
                case StockCardPriceInfo.enm_DiscountApplyMode.Disallow:
                    _SalesDiscount = AppResources.common_SalesDiscount_Never;
                    break;
                default:
                    _SalesDiscount = AppResources.common_SalesDiscount_NotSet;
                    break;
            }
            return _SalesDiscount;
        }

        /// <summary>
        /// Same mapping pattern for how the selling price is formed; unlisted values give the
        /// not-set label.
        /// </summary>
        public static string getSellingPriceCreation(StockCardPriceInfo.enm_PriceCalculationType SellingPriceCreation)
        {
            string _SellingPriceCreation;
            switch (SellingPriceCreation)
            {
                case StockCardPriceInfo.enm_PriceCalculationType.Fixed_Price:
                    _SellingPriceCreation = AppResources.common_SellingPriceCreation_Fixed_Price;
                    break;
                case StockCardPriceInfo.enm_PriceCalculationType.Markup_Value:
                    _SellingPriceCreation = AppResources.common_SellingPriceCreation_Markup_Value;
                    break;
                case StockCardPriceInfo.enm_PriceCalculationType.Markup_Percentage:
                    _SellingPriceCreation = AppResources.common_SellingPriceCreation_Markup_Percentage;
                    break;
                case StockCardPriceInfo.enm_PriceCalculationType.RecomendedPrice:
                    _SellingPriceCreation = AppResources.common_SellingPriceCreation_RecomendedPrice;
                    break;
                default:
                    _SellingPriceCreation = AppResources.common_SellingPriceCreation_NotSet;
                    break;
            }
            return _SellingPriceCreation;
        }

        /// <summary>
        /// Visible only inside this assembly; maps each card type to its label, with the not-set
        /// label for unlisted values.
        /// </summary>
        internal static string getCardType(StockCard.enm_StockCardType CardType)
        {
            string _CardType;
            switch(CardType)
            {
                case StockCard.enm_StockCardType.Simple:
                    _CardType = AppResources.common_CardType_Simple;
                    break;
                case StockCard.enm_StockCardType.ReturnablePackaging:
                    _CardType = AppResources.common_CardType_ReturnablePackaging;
                    break;
                case StockCard.enm_StockCardType.Service:
                    _CardType = AppResources.common_CardType_Service;
                    break;
                case StockCard.enm_StockCardType.Collection:
                    _CardType = AppResources.common_CardType_Collection;
                    break;
                case StockCard.enm_StockCardType.Product:
                    _CardType = AppResources.common_CardType_Product;
                    break;
                case StockCard.enm_StockCardType.Recipe:
                    _CardType = AppResources.common_CardType_Recipe;
                    break;
                default:
                    _CardType = AppResources.common_CardType_NotSet;
                    break;
            }
            return _CardType;
        }
    }

    /// <summary>
    /// XAML markup extension whose element content sets Source; the name is resolved against the
    /// embedded resources of the assembly holding this class. A null Source yields null instead of
    /// an image.
    /// </summary>
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
                return null;

            var imageSource = ImageSource.FromResource(Source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);

            return imageSource;
        }
    }
}
