/*
 * Presents one line of a received order for binding: From_OrderReceivedItem copies values from the
 * order item's ItemValues and from its StockCard into setter-guarded properties that raise
 * notifications only on real changes. Read-only Showable_ properties format number and name,
 * prices, amount with unit and VAT rate, while AvailableUnits lists the base unit with its price,
 * followed by the card's other units that have a movement type. Setters announce the computed
 * properties that read them, so bound views refresh derived text when a source value changes.
 */
using Solletia.OBERON.Stock;
using Solletia.OBERON.Stock.OrderReceived;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using IXVOTRO.Devices;

using Solletia.Basic.Exceptions;

namespace IXVOTRO.Models.OrderReceived.OrderReceivedItemPage
{
    public class OrderReceivedItemModel : BaseModel
    {
        public OrderReceivedItemModel() : base()
        {

        }

        #region Private properties

        private string prp_RecordGUID;
        private string prp_Number;
        private string prp_Name;
        private long prp_StockCardIDNum;
        private long prp_StockIDNum;
        private decimal prp_Price_WithVAT;
        private decimal prp_Price_WithVAT_Unit;
        private string prp_TextAdditional;
        private string prp_BarCode;
        private string prp_Location;
        private string prp_StockGroup;
        private decimal prp_Amount_Unit;
        private string prp_Unit;
        private decimal prp_VAT_Rate;
        private string prp_Notice;
        private string prp_VariantName;

        /// <summary>
        /// Alternative units from the stock card; null when the order item has no stock card.
        /// </summary>
        private List<UnitInfo> prp_UnitOthers;

        /// <summary>
        /// Raw image bytes; null means no image, which HasImage and HasNotImage read directly.
        /// </summary>
        private byte[] prp_ImageData;

        /// <summary>
        /// Null when the order item has no stock card, since it is copied through
        /// StockCard?.Amount; null and zero are distinct values here.
        /// </summary>
        private decimal? prp_Amount_Evidence;

        #endregion

        #region Public properties

        public string RecordGUID
        {
            get => prp_RecordGUID;
            set
            {
                if (string.Equals(prp_RecordGUID, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_RecordGUID = value;
                OnPropertyChanged();
            }
        }

        public string Number
        {
            get => prp_Number;
            set
            {
                if (string.Equals(prp_Number, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Number = value;
                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => prp_Name;
            set
            {
                // Ordinal comparison means a change of letter case alone counts as a change.
                if (string.Equals(prp_Name, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                prp_Name = value;
                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged();
            }
        }

        public long StockCardIDNum
        {
            get => prp_StockCardIDNum;
            set
            {
                if (prp_StockCardIDNum == value)
                {
                    return;
                }

                prp_StockCardIDNum = value;
                OnPropertyChanged();
            }
        }

        public long StockIDNum
        {
            get => prp_StockIDNum;
            set
            {
                if (prp_StockIDNum == value)
                {
                    return;
                }

                prp_StockIDNum = value;
                OnPropertyChanged();
            }
        }

        public decimal Price_WithVAT
        {
            get => prp_Price_WithVAT;
            set
            {
                // decimal.Equals ignores scale, so 4.5 and 4.50 are treated as the same price.
                if (decimal.Equals(prp_Price_WithVAT, value))
                {
                    return;
                }

                prp_Price_WithVAT = value;
                OnPropertyChanged(nameof(Showable_Price_WithVAT));
                // The first entry of AvailableUnits carries this price, so that list is announced
                // again; AvailableUnits_StringList holds names only and is not.
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged();
            }
        }

        public decimal Price_WithVAT_Unit
        {
            get => prp_Price_WithVAT_Unit;
            set
            {
                if (decimal.Equals(prp_Price_WithVAT_Unit, value))
                {
                    return;
                }

                prp_Price_WithVAT_Unit = value;
                OnPropertyChanged(nameof(Showable_Price_WithVAT_Unit));
                OnPropertyChanged();
            }
        }

        public string TextAdditional
        {
            get => prp_TextAdditional;
            set
            {
                if (string.Equals(prp_TextAdditional, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_TextAdditional = value;
                OnPropertyChanged();
            }
        }

        public string BarCode
        {
            get => prp_BarCode;
            set
            {
                if (string.Equals(prp_BarCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_BarCode = value;
                OnPropertyChanged();
            }
        }

        public string Location
        {
            get => prp_Location;
            set
            {
                if (string.Equals(prp_Location, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Location = value;
                OnPropertyChanged();
            }
        }

        public string StockGroup
        {
            get => prp_StockGroup;
            set
            {
                if (string.Equals(prp_StockGroup, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_StockGroup = value;
                OnPropertyChanged();
            }
        }

        public decimal Amount_Unit
        {
            get => prp_Amount_Unit;
            set
            {
                if (decimal.Equals(prp_Amount_Unit, value))
                {
                    return;
                }

                prp_Amount_Unit = value;
                // Showable_Amount_WithUnit reads this amount and is refreshed alongside it.
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                OnPropertyChanged();
            }
        }

        public string Unit
        {
            get => prp_Unit;
            set
            {
                if (string.Equals(prp_Unit, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Unit = value;
                // Unit is the name of the first entry in both unit lists and part of the amount
                // text, so all three are refreshed.
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(AvailableUnits_StringList));
                OnPropertyChanged();
            }
        }

        public decimal VAT_Rate
        {
            get => prp_VAT_Rate;
            set
            {
                if (decimal.Equals(prp_VAT_Rate, value))
                {
                    return;
                }

                prp_VAT_Rate = value;
                OnPropertyChanged(nameof(Showable_VATRate));
                OnPropertyChanged();
            }
        }

        public string Notice
        {
            get => prp_Notice;
            set
            {
                if (string.Equals(prp_Notice, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Notice = value;
                OnPropertyChanged();
            }
        }

        public string VariantName
        {
            get => prp_VariantName;
            set
            {
                if (string.Equals(prp_VariantName, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_VariantName = value;
                OnPropertyChanged();
            }
        }

        public string Showable_NumberWithName
        {
            get
            {
                // For Number A12 and Name Bolt this gives "A12 | Bolt"; a null value leaves its
                // side blank, e.g. " | Bolt".
                return $"{Number} | {Name}";
            }
        }

        public string Showable_Price_WithVAT
        {
            get
            {
                // C2 formats as currency with two decimals in the Slovak culture, so 12.5 shows as
                // 12,50 with that culture's currency symbol; a new CultureInfo is created on every
                // read.
                return Price_WithVAT.ToString("C2",
                    CultureInfo.CreateSpecificCulture("sk-SK"));
            }
        }

        public string Showable_Price_WithVAT_Unit
        {
            get
            {
                return Price_WithVAT_Unit.ToString("C2",
                    CultureInfo.CreateSpecificCulture("sk-SK"));
            }
        }

        public string Showable_Amount_WithUnit
        {
            get
            {
                // Uses the current culture and keeps the decimal's scale, so 3 with pcs gives "3
                // pcs" and 3.000 gives "3.000 pcs", with the separator set by the culture.
                return $"{Amount_Unit} {Unit}";
            }
        }

        public string Showable_VATRate
        {
            get
            {
                // A rate of 20 gives "20 %".
                return $"{VAT_Rate} %";
            }
        }

        public List<UnitInfo> UnitOthers
        {
            get => prp_UnitOthers;
            set
            {
                // object.Equals on lists compares references, so assigning a different list with
                // the same units still raises notifications.
                if (object.Equals(prp_UnitOthers, value))
                {
                    return;
                }

                prp_UnitOthers = value;
                // Both unit lists are computed from UnitOthers, so both are announced.
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(AvailableUnits_StringList));
                OnPropertyChanged();
            }
        }

        public byte[] ImageData
        {
            get => prp_ImageData;
            private set
            {
                // Arrays compare by reference here, so a new array with identical bytes still
                // counts as a change.
                if (object.Equals(prp_ImageData, value))
                {
                    return;
                }

                prp_ImageData = value;
                OnPropertyChanged(nameof(HasImage));
                OnPropertyChanged(nameof(HasNotImage));
                OnPropertyChanged();
            }
        }

        public bool HasImage
        {
            // An empty array counts as an image because only null is tested.
            get => ImageData != null;
        }

        public bool HasNotImage
        {
            get => HasImage == false;
        }

        /// <summary>
        /// Dostupne jednotky
        /// </summary>
        public List<UnitInfo> AvailableUnits
        {
            get
            {
                // A new list is built on every read, so callers get a fresh list each time and
                // changes made to it are not kept.
                var result = new List<UnitInfo>();

                try
                {
                    //Zakladna jednotka ma vzdy definovanu cenu s DPH
                    var u_UnitInfoItem = new UnitInfo();
                    // Example: Unit pcs at 2.40, with UnitOthers holding box (with a movement
                    // type) and pallet (movement type None), yields pcs at 2.40 followed by the
                    // box entry.
                    u_UnitInfoItem.UnitName = Unit;
                    u_UnitInfoItem.PriceWithVAT = Price_WithVAT;

                    result.Add(u_UnitInfoItem);

                    // A null UnitOthers throws here and lands in the catch below.
                    foreach (var u_UnitItem in UnitOthers)
                    {
                        // Units without a movement type are left out of the list.
                        if (u_UnitItem.UnitMovementType != UnitInfo.enm_UnitMovementType.None)
                        {
                            result.Add(u_UnitItem);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Errors are only printed; the caller always receives a list, possibly holding
                    // just the base unit.
                    Console.WriteLine(ex.Message);
                }

                return result;
            }
        }

        /// <summary>
        /// Same selection as AvailableUnits but names only: for the example there it gives pcs,
        /// box. A null UnitOthers is treated as empty, and a null Unit still adds a null first
        /// entry.
        /// </summary>
        public List<string> AvailableUnits_StringList
        {
            get
            {
                var result = new List<string>();

                try
                {
                    var units_string = string.Empty;

                    units_string = Unit;
                    result.Add(units_string);


                    foreach (var u_UnitItem in UnitOthers ?? System.Linq.Enumerable.Empty<UnitInfo>())
                    {
                        if (u_UnitItem.UnitMovementType != UnitInfo.enm_UnitMovementType.None)
                        {
                            // Only the unit name is taken; prices of the other units are not in
                            // this list.
                            units_string = u_UnitItem.UnitName;
                            result.Add(units_string);          
                        }
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                return result;
            }
        }

        public decimal? Amount_Evidence
        {
            get => prp_Amount_Evidence;
            set
            {
                // Nullable.Equals treats two nulls as equal and null as different from 0, so
                // clearing the amount to null raises a notification.
                if (Nullable.Equals(prp_Amount_Evidence, value))
                {
                    return;
                }

                prp_Amount_Evidence = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads identifiers, names, notice, amount, prices, unit and VAT rate from ItemValues, and
        /// bar code, text, location, group, stock amount, other units and image from StockCard;
        /// with a null StockCard those card-based values become null. Unit is set after
        /// Price_WithVAT and UnitOthers after Unit, so AvailableUnits is announced once per step.
        /// </summary>
        internal void From_OrderReceivedItem(OrderReceivedItem u_OrderReceived_Item)
        {
            try
            {
                // Properties set before a failure keep their new values; the error is then raised
                // again through ZalvonoException.Throw.
                RecordGUID = u_OrderReceived_Item.ItemValues.RecordGUID;
                Name = u_OrderReceived_Item.ItemValues?.Name;
                VariantName = u_OrderReceived_Item.ItemValues?.VariantName;
                Notice = u_OrderReceived_Item.ItemValues?.Notice;
                Number = u_OrderReceived_Item.ItemValues?.Number;
                BarCode = u_OrderReceived_Item.StockCard?.BarCode;
                TextAdditional = u_OrderReceived_Item.StockCard?.TextAdditional;
                Location = u_OrderReceived_Item.StockCard?.Location;
                StockGroup = u_OrderReceived_Item.StockCard?.StockGroup;
                Amount_Unit = u_OrderReceived_Item.ItemValues.Amount_Unit;
                Amount_Evidence = u_OrderReceived_Item.StockCard?.Amount;
                Price_WithVAT = u_OrderReceived_Item.ItemValues.Price_WithVAT;
                Price_WithVAT_Unit = u_OrderReceived_Item.ItemValues.Price_WithVAT_Unit;
                Unit = u_OrderReceived_Item.ItemValues?.Unit;
                VAT_Rate = u_OrderReceived_Item.ItemValues.VAT_Rate;
                UnitOthers = u_OrderReceived_Item.StockCard?.UnitOthers;
                ImageData = u_OrderReceived_Item.StockCard?.ImageData;
                StockCardIDNum = u_OrderReceived_Item.ItemValues.IDNum_StockCard;
                StockIDNum = u_OrderReceived_Item.ItemValues.IDNum_Stock;

            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to the console; only
                // the message and a code of 0 are passed on.
                Console.WriteLine(ex.ToString());
                ZalvonoException.Throw(ex.Message, 0);
            }
        }

        #endregion
    }
}
