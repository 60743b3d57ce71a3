/*
 * Holds one line item of a receive note as a bindable model that raises a change notification
 * whenever a property actually changes value. From_ReceiveNoteItem fills it from a receive-note
 * item, taking item values such as price, amount, unit and VAT from ItemValues and warehouse data
 * such as location, stock amount, other units, image and serial numbers from StockCard. The
 * Showable_ properties turn raw values into display text, and AvailableUnits and the unit-name
 * list merge the base unit with the stock card's other units. Setters also raise notifications for
 * these derived properties, so bound views refresh whenever one of their inputs changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StockCards = Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.SerialNumbers;

namespace IXVOTRO.Models.ReceiveNote.ReceiveNoteItemPage
{
    public class ReceiveNoteItemModel : BaseModel
    {
        public ReceiveNoteItemModel()
        { }



        #region Basic properties
        string recordGUID;
        public string RecordGUID
        {
            get => recordGUID;
            set
            {
                // String.Equals is an ordinal comparison, and two nulls count as equal, so setting
                // null over null raises nothing; every string setter below follows this
                // guard-assign-notify order.
                if (String.Equals(recordGUID, value)) { return; }
                recordGUID = value;
                OnPropertyChanged(nameof(RecordGUID));
            }
        }

        string number;
        public string Number
        {
            get => number;
            set
            {
                if (String.Equals(number, value)) { return; }
                number = value;
                // The combined display text is signalled as well, because it is built from Number
                // and Name and has no setter of its own.
                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged(nameof(Number));
            }
        }

        string name;
        public string Name
        {
            get => name;
            set
            {
                if (String.Equals(name, value)) { return; }
                name = value;
                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged(nameof(Name));
            }
        }

        long stockCardIDNum;
        public long StockCardIDNum
        {
            get => stockCardIDNum;
            set
            {
                if (stockCardIDNum == value) { return; }
                stockCardIDNum = value;
                OnPropertyChanged(nameof(StockCardIDNum));
            }
        }

        decimal priceWithVAT;
        public decimal Price_WithVAT
        {
            get => priceWithVAT;
            set
            {
                // Decimal.Equals compares numeric value only, so setting 1.00 over 1.0 is treated
                // as unchanged and raises nothing, even though the two values print differently.
                if (Decimal.Equals(priceWithVAT, value)) { return; }
                priceWithVAT = value;
                OnPropertyChanged(nameof(Showable_Price_WithVAT));
                // AvailableUnits is signalled because its first entry copies this price.
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(Price_WithVAT));
            }
        }

        decimal priceWithVATUnit;
        public decimal Price_WithVAT_Unit
        {
            get => priceWithVATUnit;
            set
            {
                if (Decimal.Equals(priceWithVATUnit, value)) { return; }
                priceWithVATUnit = value;
                OnPropertyChanged(nameof(Showable_Price_WithVAT_Unit));
                OnPropertyChanged(nameof(Price_WithVAT_Unit));
            }
        }

        string textAdditional;
        public string TextAdditional
        {
            get => textAdditional;
            set
            {
                if (String.Equals(textAdditional, value)) { return; }
                textAdditional = value;
                OnPropertyChanged(nameof(TextAdditional));
            }
        }

        string barCode;
        public string BarCode
        {
            get => barCode;
            set
            {
                if (String.Equals(barCode, value)) { return; }
                barCode = value;
                OnPropertyChanged(nameof(BarCode));
            }
        }

        string location;
        public string Location
        {
            get => location;
            set
            {
                if (String.Equals(location, value)) { return; }
                location = value;
                OnPropertyChanged(nameof(Location));
            }
        }

        string stockGroup;
        public string StockGroup
        {
            get => stockGroup;
            set
            {
                if (String.Equals(stockGroup, value)) { return; }
                stockGroup = value;
                OnPropertyChanged(nameof(StockGroup));
            }
        }

        decimal amountUnit;
        public decimal Amount_Unit
        {
            get => amountUnit;
            set
            {
                if (Decimal.Equals(amountUnit, value)) { return; }
                amountUnit = value;
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                OnPropertyChanged(nameof(Amount_Unit));
            }
        }

        string unit;
        public string Unit
        {
            get => unit;
            set
            {
                if (String.Equals(unit, value)) { return; }
                unit = value;
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                // Both unit lists start with this value, so both are signalled along with the
                // formatted amount.
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(AvailableUnits_StringList));
                OnPropertyChanged(nameof(Unit));
            }
        }

        decimal vatRate;
        public decimal VAT_Rate
        {
            get => vatRate;
            set
            {
                if (Decimal.Equals(vatRate, value)) { return; }
                vatRate = value;
                OnPropertyChanged(nameof(Showable_VATRate));
                OnPropertyChanged(nameof(VAT_Rate));
            }
        }

        string notice;
        public string Notice
        {
            get => notice;
            set
            {
                if (String.Equals(notice, value)) { return; }
                notice = value;
                OnPropertyChanged(nameof(Notice));
            }
        }

        string variantName;
        public string VariantName
        {
            get => variantName;
            set
            {
                if (String.Equals(variantName, value)) { return; }
                variantName = value;
                OnPropertyChanged(nameof(VariantName));
            }
        }

        #endregion


        #region Showable properties
        public string Showable_NumberWithName
        {
            // A null part prints as empty text, so Number "A1" with a null Name gives "A1 | ".
            get => $"{Number} | {Name}";
        }

        public string Showable_Price_WithVAT
        {
            // A new culture object is created on every read, and the value is shown with two
            // decimals in Slovak currency format, so 12.5 reads as "12,50" followed by that
            // culture's currency symbol.
            get => Price_WithVAT.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
        }

        public string Showable_Price_WithVAT_Unit
        {
            get => Price_WithVAT_Unit.ToString("C2", System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK"));
        }

        public string Showable_Amount_WithUnit
        {
            // Unlike the prices, this uses the current culture and keeps the decimal's stored
            // scale, so 2.500 with unit "kg" gives "2.500 kg", or "2,500 kg" under a comma
            // culture.
            get => $"{Amount_Unit.ToString()} {Unit}";
        }

        public string Showable_VATRate
        {
            // A rate of 20 displays as "20 %".
            get => $"{VAT_Rate} %";
        }
        #endregion


        #region More defined properties
        List<StockCards.UnitInfo> unitOthers;
        public List<StockCards.UnitInfo> UnitOthers
        {
            get => unitOthers;
            set
            {
                // Lists are compared by reference, so a different list with the same contents
                // still counts as a change, while editing the current list in place raises
                // nothing.
                if (Equals(unitOthers, value)) { return; }
                unitOthers = value;
                OnPropertyChanged(nameof(AvailableUnits));
                OnPropertyChanged(nameof(AvailableUnits_StringList));
                OnPropertyChanged(nameof(UnitOthers));
            }
        }

        byte[] imageData;
        public byte[] ImageData
        {
            get => imageData;
            // The setter is private, so within this class only From_ReceiveNoteItem can set the
            // image.
            private set
            {
                if (Equals(imageData, value)) { return; }
                imageData = value;
                // Both image flags depend only on whether this array is null, so they are
                // refreshed together.
                OnPropertyChanged(nameof(HasImage));
                OnPropertyChanged(nameof(HasNotImage));
                OnPropertyChanged(nameof(ImageData));
            }
        }

        public bool HasImage
        {
            // An empty array still counts as an image; only null means no image.
            get => ImageData != null;
        }

        public bool HasNotImage
        {
            get => !HasImage;
        }

        public List<StockCards.UnitInfo> AvailableUnits
        {
            get
            {
                // A new list is built on every read, so changes made to a returned list do not
                // carry over to later reads.
                List<StockCards.UnitInfo> ress = new List<StockCards.UnitInfo>();
                try
                {
                    //Essential unit
                    StockCards.UnitInfo ui = new StockCards.UnitInfo();
                    ui.UnitName = Unit;
                    ui.PriceWithVAT = Price_WithVAT;
                    ress.Add(ui);

                    //Others unit
                    foreach (StockCards.UnitInfo _uo in UnitOthers)
                    {
                        // Units whose movement type is None are left out, and the rest are added
                        // as the same objects held in UnitOthers.
                        if (_uo.UnitMovementType != StockCards.UnitInfo.enm_UnitMovementType.None)
                        {
                            ress.Add(_uo);
                        }
                    }
                }
                catch (Exception ex1)
                {
                    // The message is written to the console, and the entries collected so far are
                    // returned, so the base unit added first is kept.
                    Console.WriteLine(ex1.Message);
                }
                return ress;
            }
        }

        public List<string> AvailableUnits_StringList
        {
            get
            {
                List<string> rs = new List<string>();
                try
                {
                    string z = string.Empty;

                    //Essential unit
                    z = Unit;
                    // The base unit is always the first entry, even when Unit is null.
                    rs.Add(z);

                    //Others unit
                    foreach (StockCards.UnitInfo _uo in UnitOthers ?? Enumerable.Empty<StockCards.UnitInfo>())
                    {
                        // A null UnitOthers is treated as an empty sequence by the coalesce above,
                        // so the result then holds only the base unit name; names are taken from
                        // the same non-None units that AvailableUnits keeps.
                        if (_uo.UnitMovementType != StockCards.UnitInfo.enm_UnitMovementType.None)
                        {
                            z = _uo.UnitName;
                            rs.Add(z);
                        }
                    }
                }
                catch (Exception ex1)
                {
                    Console.WriteLine(ex1.Message);
                }
                return rs;
            }
        }

        List<SerialNumber> serialNumbers;
        public List<SerialNumber> SerialNumbers
        {
            get => serialNumbers;
            set
            {
                if (Equals(serialNumbers, value)) { return; }
                serialNumbers = value;
                OnPropertyChanged(nameof(SerialNumbers));
            }
        }

        decimal? amountEvidence;
        public decimal? Amount_Evidence
        {
            get => amountEvidence;
            set
            {
                // With nullable values this comparison treats null against null as equal and null
                // against any number as a change.
                if (decimal.Equals(amountEvidence, value)) { return; }
                amountEvidence = value;
                OnPropertyChanged(nameof(Amount_Evidence));
            }
        }
        #endregion

        internal void From_ReceiveNoteItem(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNoteItem u_ReceiveNote_Item)
        {
            try
            {
                // The assignments go through the public setters, so each one that changes a value
                // raises its own notifications as the model fills.
                RecordGUID = u_ReceiveNote_Item.ItemValues.RecordGUID;
                Name = u_ReceiveNote_Item.ItemValues?.Name;
                VariantName = u_ReceiveNote_Item.ItemValues?.VariantName;
                Notice = u_ReceiveNote_Item.ItemValues?.Notice;
                Number = u_ReceiveNote_Item.ItemValues?.Number;
                BarCode = u_ReceiveNote_Item.StockCard?.BarCode;
                TextAdditional = u_ReceiveNote_Item.StockCard?.TextAdditional;
                Location = u_ReceiveNote_Item.StockCard?.Location;
                StockGroup = u_ReceiveNote_Item.StockCard?.StockGroup;
                Amount_Unit = u_ReceiveNote_Item.ItemValues.Amount_Unit;
                // When the item has no StockCard, the stock amount becomes null rather than zero.
                Amount_Evidence = u_ReceiveNote_Item.StockCard?.Amount;
                Price_WithVAT = u_ReceiveNote_Item.ItemValues.Price_WithVAT;
                Price_WithVAT_Unit = u_ReceiveNote_Item.ItemValues.Price_WithVAT_Unit;
                Unit = u_ReceiveNote_Item.ItemValues?.Unit;
                VAT_Rate = u_ReceiveNote_Item.ItemValues.VAT_Rate;
                // Setting the other units signals both unit lists, so views refresh without extra
                // calls.
                UnitOthers = u_ReceiveNote_Item.StockCard?.UnitOthers;
                ImageData = u_ReceiveNote_Item.StockCard?.ImageData;
                StockCardIDNum = u_ReceiveNote_Item.ItemValues.IDNum_StockCard;
                // Serial numbers are appended to any list already present, so calling this twice
                // on the same model repeats them; with no stock card or no serial numbers,
                // SerialNumbers keeps its current value, which stays null on a fresh model.
                foreach (SerialNumber _sn in u_ReceiveNote_Item.StockCard?.SerialNumbers ?? Enumerable.Empty<SerialNumber>())
                {
                    if (SerialNumbers == null)
                    {
                        // The list is created only when the first serial number arrives, and that
                        // assignment is the only notification raised for SerialNumbers here.
                        SerialNumbers = new List<SerialNumber>();
                    }
                    // Adding to the list raises no change notification, so views see only the
                    // moment the list is assigned.
                    SerialNumbers.Add(_sn);
                }
            }
            catch(Exception ex)
            {
                // Properties assigned before the failing line keep their new values, because
                // nothing is rolled back.
                Console.WriteLine(ex.ToString());
                // The exception is logged in full, then rethrown through ZalvonoException with only
                // its message, so the caller loses the original stack trace and type.
                Solletia.Basic.Exceptions.ZalvonoException.Throw(ex.Message, 0);
            }
        }

    }
}
