/*
 * Holds the display state for one stock card's detail view, mostly as preformatted strings and
 * small string lists that a view can bind to. From_StockCard fills it in one pass from a
 * StockCard. It copies the text fields and formats quantities, prices and dates. It builds
 * one-entry option lists for card type, location and stock group, four price rows as
 * StockCardDetailPriceModel, and a list of StockCardVariantModel. Every setter returns early when
 * the value is unchanged (ordinal comparison for strings, == or Equals for the rest). Otherwise it
 * calls OnPropertyChanged, and setters with a computed companion property announce that companion
 * as well.
 */
using IXVOTRO.Converters;
using IXVOTRO.Helpers;
using IXVOTRO.Services.StockCard;
using Solletia.OBERON.Stock.StockCards;
using Syncfusion.Licensing;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace IXVOTRO.Models.Common.StockCard.StockCardDetail
{
    /// <summary>
    /// Relies on OnPropertyChanged, _AppEngine and getClassName, which it inherits through
    /// BaseModel. The properties keep their values in the compiler-provided field backing store, so
    /// the class declares no private fields.
    /// </summary>
    public class StockCardDetailModel : BaseModel
    {

        /// <summary>
        /// Starts as true. A real change also raises a notification for HasNotImage, because that
        /// property is computed from this one and has no setter of its own to announce it.
        /// </summary>
        public bool HasImage
        {
            get { return field; }
            set
            {
                if (field == value)
                    return;
                field = value;
                OnPropertyChanged(nameof(HasNotImage));
                OnPropertyChanged(nameof(HasImage));
            }
        } = true;

        public bool HasNotImage => !HasImage;

        /// <summary>
        /// Like every string property here, the setter compares ordinally and returns early on
        /// equality, so assigning identical text raises no notification. The initializer makes Name
        /// start as an empty string instead of null.
        /// </summary>
        public string Name
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        } = "";

        public string Number
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        } = "";

        /// <summary>
        /// Only this class can set it, and From_StockCard does so. Equals on arrays compares
        /// references, so a new array holding the same bytes still counts as a change and notifies.
        /// </summary>
        public byte[] ImageData
        {
            get { return field; }
            private set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike Name and Number, this property has no initializer, so it and the other
        /// uninitialized properties stay null until From_StockCard assigns them.
        /// </summary>
        public string CurrentQuantity
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SupplementaryText
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string ProductionClassification
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// List properties compare by reference, so only assigning a different List instance
        /// notifies. Adding items to the current list raises nothing, because List&lt;T&gt; has no
        /// change events.
        /// </summary>
        public List<string> CardTypes
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SelectedCardType
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public List<string> Locations
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SelectedLocation
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public List<string> StockGroups
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SelectedStockGroup
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public List<string> UnitOfMeasures
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SelectedUnitOfMeasure
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string RecomendedPrice
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public StockCardDetailPriceModel Price1Model
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public StockCardDetailPriceModel Price2Model
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public StockCardDetailPriceModel Price3Model
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public StockCardDetailPriceModel Price4Model
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SalesDiscounts
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SellingPriceCreation
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string VATRate
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string BuyVATRate
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Color is a struct compared with ==. A change also announces ItemColorHex, which is
        /// derived from this value and has no setter.
        /// </summary>
        public Xamarin.Forms.Color ItemColor
        {
            get { return field; }
            set
            {
                if (field == value)
                    return;
                field = value;
                OnPropertyChanged(nameof(ItemColorHex));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Recomputed on every read by passing ItemColor through the GetHexString extension.
        /// </summary>
        public string ItemColorHex => ItemColor.GetHexString();

        public string AdditionalText
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public List<string> UnitOfMeasuresWeight
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string SelectedUnitOfMeasureWeight
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public List<string> UnitOfMeasuresForPriceComparison
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string UnitPriceCompare
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string UnitPriceCompareCoeficient
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string RegistrationDate
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string Waranty
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public List<StockCardVariantModel> VariantModels
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public List<StockCardDocumentModel> DocumentModels
        {
            get { return field; }
            set
            {
                if (Equals(field, value))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies one StockCard into this model in a fixed order inside a single try block. If
        /// u_StockCard is null, the first read throws and is logged, and nothing changes. If a
        /// later step throws, the properties assigned before it keep their new values and the rest
        /// keep their old ones.
        /// </summary>
        internal void From_StockCard(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            try
            {
                Name = u_StockCard.Name;
                Number = u_StockCard.CardNumber;
                ImageData = u_StockCard.ImageData;
                // Joins the amount and unit with a space; for example, Amount 5 and Unit pcs give
                // "5 pcs". Interpolation formats the number with the current culture.
                CurrentQuantity = $"{u_StockCard.Amount} {u_StockCard.Unit}";

                SupplementaryText = u_StockCard.TextAdditional;
                SelectedUnitOfMeasure = u_StockCard.Unit;
                // The empty list is assigned, and announced, before its single entry is added. The
                // later Add raises no notification.
                CardTypes = new List<string>();

                // The list entry is the enum's description, while SelectedCardType is produced by
                // a different helper from the same CardType value.
                CardTypes.Add(Solletia.Basic.CodeDom.EnumHelper.GetDescription(u_StockCard.CardType));
                SelectedCardType = ExtensionMethods.getCardType(u_StockCard.CardType);

                // A fresh list is built on every call, so a notification is always raised. When
                // Location is null, the list stays empty and SelectedLocation keeps whatever value
                // it had before.
                Locations = new List<string>();
                if (u_StockCard.Location != null)
                {
                    Locations.Add(u_StockCard.Location);
                    SelectedLocation = u_StockCard.Location;
                }

                // Same rule as Locations: when StockGroup is null, StockGroups is empty and
                // SelectedStockGroup is left unchanged.
                StockGroups = new List<string>();
                if (u_StockCard.StockGroup != null)
                {
                    StockGroups.Add(u_StockCard.StockGroup);
                    SelectedStockGroup = u_StockCard.StockGroup;
                }
                // The ?. chain yields a null count when UnitOthers is null, and null > 0 is false.
                // So the list is rebuilt only when there is at least one other unit; otherwise
                // UnitOfMeasures keeps its previous value. The base Unit goes first, then each
                // other unit name in source order; for example, pcs with box and pallet gives
                // [pcs, box, pallet].
                if (u_StockCard?.UnitOthers?.Count > 0)
                {
                    UnitOfMeasures = new List<string>();
                    UnitOfMeasures.Add(u_StockCard.Unit);
                    foreach (var unitOfMeasure in u_StockCard.UnitOthers)
                    {
                        UnitOfMeasures.Add(unitOfMeasure.UnitName);
                    }
                }

                // Appends a space and a euro sign to the recommended gross price. For example, 9.5
                // becomes "9.5 €" under a culture that uses a dot as the decimal separator.
                RecomendedPrice = $"{u_StockCard.StockCardPriceInfo.PriceWithVATRecommended} €";

                // All four price rows have the same shape. Name is the row number as text,
                // AdditionalCharge is empty, and both prices are the ToString of the matching
                // StockCardPriceInfo values, so their format follows the current culture.
                Price1Model = new StockCardDetailPriceModel()
                {
                    Name = "1",
                    AdditionalCharge = string.Empty,
                    PriceWithouthVAT = u_StockCard.StockCardPriceInfo.Price1WithoutVAT.ToString(),
                    PriceWithVAT = u_StockCard.StockCardPriceInfo.Price1WithVAT.ToString()
                };

                Price2Model = new StockCardDetailPriceModel()
                {
                    Name = "2",
                    AdditionalCharge = string.Empty,
                    PriceWithouthVAT = u_StockCard.StockCardPriceInfo.Price2WithoutVAT.ToString(),
                    PriceWithVAT = u_StockCard.StockCardPriceInfo.Price2WithVAT.ToString()
                };

                Price3Model = new StockCardDetailPriceModel()
                {
                    Name = "3",
                    AdditionalCharge = string.Empty,
                    PriceWithouthVAT = u_StockCard.StockCardPriceInfo.Price3WithoutVAT.ToString(),
                    PriceWithVAT = u_StockCard.StockCardPriceInfo.Price3WithVAT.ToString()
                };

                Price4Model = new StockCardDetailPriceModel()
                {
                    Name = "4",
                    AdditionalCharge = "",
                    PriceWithouthVAT = u_StockCard.StockCardPriceInfo.Price4WithoutVAT.ToString(),
                    PriceWithVAT = u_StockCard.StockCardPriceInfo.Price4WithVAT.ToString()
                };

                SalesDiscounts = ExtensionMethods.getSalesDiscounts(u_StockCard.StockCardPriceInfo.DiscountApplyMode);
                SellingPriceCreation = ExtensionMethods.getSellingPriceCreation(u_StockCard.StockCardPriceInfo.PriceCalculationType);
                VATRate = u_StockCard.StockCardPriceInfo.VATRate.ToString();
                BuyVATRate = u_StockCard.StockCardPriceInfo.VATRateonSupply.ToString();
                ItemColor = u_StockCard.ItemColor;
                AdditionalText = u_StockCard.SaleDescription;
                // Joins the weight and its unit with a space, in the same way as CurrentQuantity.
                SelectedUnitOfMeasureWeight = $"{u_StockCard.UnitWeight} {u_StockCard.UnitWeightUnit}";
                // A null comparison unit becomes an empty string. For the coefficient below,
                // interpolation also renders a null value as empty text.
                UnitPriceCompare = u_StockCard.UnitPriceCompare ?? "";
                UnitPriceCompareCoeficient = $"{u_StockCard.UnitPriceCompareCoeficient}";
                // The custom format gives a two-digit day, a two-digit month and a four-digit
                // year, separated by literal dots whatever the culture.
                RegistrationDate = u_StockCard.DateTime_Created.ToString("dd.MM.yyyy");
                Waranty = ExtensionMethods.getWaranty(u_StockCard.GuaranteePeriodValue, u_StockCard.GuaranteePeriodUnit);


                // VariantModels is replaced only when the card has at least one variant; with null
                // or empty Variants, the previous list remains. If building one entry throws, the
                // catch below ends the loop and the entries already added stay in the list.
                if (u_StockCard.Variants != null && u_StockCard.Variants.Count != 0)
                {
                    VariantModels = new List<StockCardVariantModel>();
                    foreach (StockCard_Variant variant in u_StockCard.Variants)
                    {
                        VariantModels.Add(new StockCardVariantModel(variant.Name, variant.Amount.ToString(), variant.Barcode.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception together with the class and method name. It is not rethrown,
                // so the call returns normally after logging.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - From_StockCard: {ex.Message}.");
            }
        }

    }
}
