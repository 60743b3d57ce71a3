/*
 * Holds one release note line for binding. From_ReleaseNoteItem fills it from the item's
 * ItemValues and, when present, its StockCard. The raw setters also notify the read-only values
 * that depend on them, such as the "Showable_" display strings, HasImage and the unit lists. The
 * unit lists are rebuilt on every read: the item's own unit first, then the card's other units
 * that are not marked Outcoming. Unlike the document loaders, a failure while loading is passed on
 * to the caller.
 */
using Solletia.OBERON.Stock.StockCards;
using System.Collections.Generic;
using System.Linq;
using Solletia.Basic.Exceptions;

namespace IXVOTRO.Models.ReleaseNote.ReleaseNoteItemPage
{
    public class ReleaseNoteItemModel : BaseModel
    {
        #region Variables
        private string prp_RecordGUID;
        private string prp_Number;
        private string prp_Name;
        /// <summary>
        /// Card identifier taken from ItemValues.IDNum_StockCard. No other member here reads it.
        /// </summary>
        private long prp_StockCardIDNum;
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
        /// Alternative units from the stock card. It stays null when the item has no card, and both
        /// unit lists have to cope with that.
        /// </summary>
        private List<Solletia.OBERON.Stock.StockCards.UnitInfo> prp_UnitOthers;
        /// <summary>
        /// Only the loader can set this, through the private setter. A null value means no image.
        /// </summary>
        private byte[] prp_ImageData;
        /// <summary>
        /// Starts null and is created by the loader only when the card has at least one serial
        /// number.
        /// </summary>
        private List<Solletia.OBERON.Stock.SerialNumbers.SerialNumber> prp_SerialNumbers;
        /// <summary>
        /// Nullable so that an item without a stock card can be told apart from one with a stored
        /// amount of zero.
        /// </summary>
        private decimal? prp_Amount_Evidence;
        #endregion
        #region Properties
        /// <summary>
        /// Leaves every reference null, including UnitOthers and SerialNumbers, until
        /// From_ReleaseNoteItem runs.
        /// </summary>
        public ReleaseNoteItemModel()
        {
        }
        public string RecordGUID
        {
            get
            {
                return prp_RecordGUID;
            }
            set
            {
                if (string.Equals(prp_RecordGUID, value))
                {
                    return;
                }

                prp_RecordGUID = value;

                OnPropertyChanged(nameof(RecordGUID));
            }
        }
        public string Number
        {
            get
            {
                return prp_Number;
            }
            set
            {
                if (string.Equals(prp_Number, value))
                {
                    return;
                }

                prp_Number = value;

                // Number and Name both feed Showable_NumberWithName, so a change to either has to
                // notify it.
                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged(nameof(Number));
            }
        }
        public string Name
        {
            get
            {
                return prp_Name;
            }
            set
            {
                if (string.Equals(prp_Name, value))
                {
                    return;
                }

                prp_Name = value;

                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged(nameof(Name));
            }
        }
        public long StockCardIDNum
        {
            get
            {
                return prp_StockCardIDNum;
            }
            set
            {
                if (prp_StockCardIDNum == value)
                {
                    return;
                }

                prp_StockCardIDNum = value;

                OnPropertyChanged(nameof(StockCardIDNum));
            }
        }
        public decimal Price_WithVAT
        {
            get
            {
                return prp_Price_WithVAT;
            }
            set
            {
                if (decimal.Equals(prp_Price_WithVAT, value))
                {
                    return;
                }

                prp_Price_WithVAT = value;

                // Price_WithVAT is both the formatted price and the price of the first entry in
                // AvailableUnits, so both are notified.
                OnPropertyChanged(nameof(Showable_Price_WithVAT));
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(Price_WithVAT)); 
            }
        }
        public decimal Price_WithVAT_Unit
        {
            get
            {
                return prp_Price_WithVAT_Unit;
            }
            set
            {
                if (decimal.Equals(prp_Price_WithVAT_Unit, value))
                {
                    return;
                }

                prp_Price_WithVAT_Unit = value;

                OnPropertyChanged(nameof(Showable_Price_WithVAT_Unit));
                OnPropertyChanged(nameof(Price_WithVAT_Unit));
            }
        }
        public string TextAdditional
        {
            get
            {
                return prp_TextAdditional;
            }
            set
            {
                if (string.Equals(prp_TextAdditional, value))
                {
                    return;
                }

                prp_TextAdditional = value;

                OnPropertyChanged(nameof(TextAdditional));
            }
        }
        public string BarCode
        {
            get
            {
                return prp_BarCode;
            }
            set
            {
                if (string.Equals(prp_BarCode, value))
                {
                    return;
                }

                prp_BarCode = value;

                OnPropertyChanged(nameof(BarCode));
            }
        }
        public string Location
        {
            get
            {
                return prp_Location;
            }
            set
            {
                if (string.Equals(prp_Location, value))
                {
                    return;
                }

                prp_Location = value;

                OnPropertyChanged(nameof(Location));
            }
        }
        public string StockGroup
        {
            get
            {
                return prp_StockGroup;
            }
            set
            {
                if (string.Equals(prp_StockGroup, value))
                {
                    return;
                }

                prp_StockGroup = value;

                OnPropertyChanged(nameof(StockGroup));
            }
        }
        public decimal Amount_Unit
        {
            get
            {
                return prp_Amount_Unit;
            }
            set
            {
                if (decimal.Equals(prp_Amount_Unit, value))
                {
                    return;
                }

                prp_Amount_Unit = value;

                // The amount text combines Amount_Unit and Unit. Both setters raise this
                // notification.
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                OnPropertyChanged(nameof(Amount_Unit));
            }
        }
        public string Unit
        {
            get
            {
                return prp_Unit;
            }
            set
            {
                if (string.Equals(prp_Unit, value))
                {
                    return;
                }

                prp_Unit = value;

                // Unit is the first entry of both unit lists as well as part of the amount text,
                // so all three derived values are notified.
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(AvailableUnits_StringList));
                OnPropertyChanged(nameof(Unit));
            }
        }
        public decimal VAT_Rate
        {
            get
            {
                return prp_VAT_Rate;
            }
            set
            {
                if (decimal.Equals(prp_VAT_Rate, value))
                {
                    return;
                }

                prp_VAT_Rate = value;

                // Only the formatted rate depends on VAT_Rate.
                OnPropertyChanged(nameof(Showable_VATRate));
                OnPropertyChanged(nameof(VAT_Rate));
            }
        }
        public string Notice
        {
            get
            {
                return prp_Notice;
            }
            set
            {
                if (string.Equals(prp_Notice, value))
                {
                    return;
                }

                prp_Notice = value;

                OnPropertyChanged(nameof(Notice));
            }
        }
        public string VariantName
        {
            get
            {
                return prp_VariantName;
            }
            set
            {
                if (string.Equals(prp_VariantName, value))
                {
                    return;
                }

                prp_VariantName = value;

                OnPropertyChanged(nameof(VariantName));
            }
        }

        public string Showable_NumberWithName
        {
            get
            {
                // A null part becomes empty text. For example, Number "0042" with a null Name
                // gives "0042 | ".
                return string.Format("{0} | {1}", Number, Name);
            }
        }
        public string Showable_Price_WithVAT
        {
            get
            {
                // Two decimals in Slovak currency format, for example 3.5 becomes "3,50 €". The
                // culture is created on each read.
                return Price_WithVAT.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
            }
        }
        public string Showable_Price_WithVAT_Unit
        {
            get
            {
                return Price_WithVAT_Unit.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK")); 
            }
        }
        public string Showable_Amount_WithUnit
        {
            get
            {
                // Uses the current culture and keeps the decimal's stored scale. For example,
                // Amount_Unit 2.50m with Unit "kg" gives "2.50 kg" or "2,50 kg", depending on the
                // device culture.
                return string.Format("{0} {1}", Amount_Unit.ToString(), Unit);
            }
        }
        public string Showable_VATRate
        {
            get
            {
                // A rate of 20 gives "20 %". Fractional rates use the current culture's decimal
                // separator.
                return string.Format("{0} %", VAT_Rate);
            }
        }
        public List<Solletia.OBERON.Stock.StockCards.UnitInfo> UnitOthers
        {
            get
            {
                return prp_UnitOthers;
            }
            set
            {
                // object.Equals on lists compares references. Assigning a new list with the same
                // content still notifies, while adding to or removing from the current list raises
                // nothing.
                if (object.Equals(prp_UnitOthers, value))
                {
                    return;
                }

                prp_UnitOthers = value;

                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(AvailableUnits_StringList));
                OnPropertyChanged(nameof(UnitOthers));
            }
        }
        public byte[] ImageData
        {
            get
            {
                return prp_ImageData;
            }
            private set
            {
                // Reference comparison, so only a different array instance, or a change to or from
                // null, notifies the image flags.
                if (object.Equals(prp_ImageData, value))
                {
                    return;
                }

                prp_ImageData = value;

                OnPropertyChanged(nameof(HasImage));
                OnPropertyChanged(nameof(HasNotImage));
                OnPropertyChanged(nameof(ImageData));
            }
        }
        public bool HasImage
        {
            get
            {
                // True for any non-null array, including an empty one.
                return ImageData != null;
            }
        }
        public bool HasNotImage
        {
            get
            {
                return !HasImage;
            }
        }
        public List<Solletia.OBERON.Stock.StockCards.UnitInfo> AvailableUnits
        {
            get
            {
                // A new list is built on every read. The first entry is synthesised from Unit and
                // Price_WithVAT, and Outcoming units from UnitOthers are skipped. For example,
                // unit "ks" at 2 € with others "bal" (incoming) and "kart" (Outcoming) gives ks,
                // bal. When UnitOthers is null, the foreach throws after the first entry has been
                // added, so only the base unit is returned.
                List<Solletia.OBERON.Stock.StockCards.UnitInfo> unitInfo_List = new List<Solletia.OBERON.Stock.StockCards.UnitInfo>();

                try
                {
                    Solletia.OBERON.Stock.StockCards.UnitInfo unitInfo_Item = new Solletia.OBERON.Stock.StockCards.UnitInfo();
                    unitInfo_Item.UnitName = Unit;
                    unitInfo_Item.PriceWithVAT = Price_WithVAT;

                    unitInfo_List.Add(unitInfo_Item);

                    foreach (Solletia.OBERON.Stock.StockCards.UnitInfo unitInfo in UnitOthers)
                    {
                        if (unitInfo.UnitMovementType != Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType.Outcoming)
                        {
                            unitInfo_List.Add(unitInfo);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // The error is only printed. Whatever was added before the failure is still
                    // returned.
                    System.Console.WriteLine(ex.Message);
                }

                return unitInfo_List;
            }
        }
        public List<string> AvailableUnits_StringList
        {
            get
            {
                // Uses the same filter as AvailableUnits but checks UnitOthers for null explicitly
                // and returns names only. The base unit name is added first even when Unit is
                // null.
                List<string> unitList = new List<string>();

                try
                {
                    string unitName = string.Empty;

                    unitName = Unit;
                    unitList.Add(unitName);

                    if(UnitOthers != null)
                    {
                        foreach (Solletia.OBERON.Stock.StockCards.UnitInfo unitInfo in UnitOthers)
                        {
                            if (unitInfo.UnitMovementType != Solletia.OBERON.Stock.StockCards.UnitInfo.enm_UnitMovementType.Outcoming)
                            {
                                unitName = unitInfo.UnitName;

                                unitList.Add(unitName);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
                
                return unitList;
            }
        }
        public List<Solletia.OBERON.Stock.SerialNumbers.SerialNumber> SerialNumbers
        {
            get
            {
                return prp_SerialNumbers;
            }
            set
            {
                // Reference comparison. The loader's Add calls on an existing list raise no
                // notification; only creating the list does.
                if (object.Equals(prp_SerialNumbers, value))
                {
                    return;
                }

                prp_SerialNumbers = value;

                OnPropertyChanged(nameof(SerialNumbers));
            }
        }
        public decimal? Amount_Evidence
        {
            get
            {
                return prp_Amount_Evidence;
            }
            set
            {
                // Nullable.Equals treats null and null as equal, but null and 0 as different.
                if (System.Nullable.Equals(prp_Amount_Evidence, value))
                {
                    return;
                }

                prp_Amount_Evidence = value;

                OnPropertyChanged(nameof(Amount_Evidence));
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Fills the line from a release note item. Unlike the document loaders, a failure is
        /// rethrown through ZalvonoException after being printed, so the caller sees it.
        /// </summary>
        internal void From_ReleaseNoteItem(Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem u_ReleaseNote_Item)
        {
            try
            {
                // ItemValues is dereferenced here without a null check. A null ItemValues throws
                // on this first assignment, before any of the later null-conditional reads, and
                // goes to the catch.
                RecordGUID = u_ReleaseNote_Item.ItemValues.RecordGUID;
                Name = u_ReleaseNote_Item.ItemValues?.Name;
                VariantName = u_ReleaseNote_Item.ItemValues?.VariantName;
                Notice = u_ReleaseNote_Item.ItemValues?.Notice;

                Number = u_ReleaseNote_Item.ItemValues?.Number;

                // StockCard is optional. Each null-conditional read yields null when the item has
                // no card, which clears the matching property.
                BarCode = u_ReleaseNote_Item.StockCard?.BarCode;
                TextAdditional = u_ReleaseNote_Item.StockCard?.TextAdditional;
                Location = u_ReleaseNote_Item.StockCard?.Location; 
                StockGroup = u_ReleaseNote_Item.StockCard?.StockGroup;

                Amount_Unit = u_ReleaseNote_Item.ItemValues.Amount_Unit;
                // Without a card this becomes null rather than zero.
                Amount_Evidence = u_ReleaseNote_Item.StockCard?.Amount;
                // Price is set before Unit and UnitOthers. Any AvailableUnits read that its
                // notification triggers may still see the old unit values, and the later setters
                // notify again.
                Price_WithVAT = u_ReleaseNote_Item.ItemValues.Price_WithVAT; 
                Price_WithVAT_Unit = u_ReleaseNote_Item.ItemValues.Price_WithVAT_Unit;

                Unit = u_ReleaseNote_Item.ItemValues?.Unit;
                VAT_Rate = u_ReleaseNote_Item.ItemValues.VAT_Rate;
                // Shares the card's list reference rather than copying it.
                UnitOthers = u_ReleaseNote_Item.StockCard?.UnitOthers;

                ImageData = u_ReleaseNote_Item.StockCard?.ImageData;

                StockCardIDNum = u_ReleaseNote_Item.ItemValues.IDNum_StockCard;

                // A missing card or serial list gives an empty sequence, so SerialNumbers stays
                // null. The numbers are appended to any list already present, so loading twice
                // into the same instance adds them again.
                foreach(var item in u_ReleaseNote_Item.StockCard?.SerialNumbers ?? Enumerable.Empty<Solletia.OBERON.Stock.SerialNumbers.SerialNumber>())
                {
                    if (SerialNumbers == null)
                    {
                        SerialNumbers = new List<Solletia.OBERON.Stock.SerialNumbers.SerialNumber>();
                    }
                    SerialNumbers.Add(item);
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, goes only to the console.
                // Only the message is handed to ZalvonoException.Throw.
                System.Console.WriteLine(ex.ToString());
                ZalvonoException.Throw(ex.Message, 0);
            }
        }

        #endregion
    }
}
