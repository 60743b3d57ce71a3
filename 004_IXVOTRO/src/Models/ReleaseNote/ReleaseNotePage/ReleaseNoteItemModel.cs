/*
 * Wraps one release-note line item for display and stock-out entry, raising change notifications
 * so that bound views refresh. From_ReleaseNoteItem copies a source item into the properties. It
 * uses either the main unit or the alternative unit, and for the alternative unit it converts the
 * stocked-out amount by the unit coefficient. SetStockOutModel later overwrites the stocked-out
 * and user-entered amounts together. Computed read-only properties (the Showable_ strings, the
 * remaining amount, the icon and colour choices) hold no state; the setters of the stored values
 * they read raise their names, so bindings re-read them.
 */
using IXVOTRO.Helpers.Resources;
using Solletia.Basic;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace IXVOTRO.Models.ReleaseNote.ReleaseNotePage
{
    public class ReleaseNoteItemModel : BaseModel
    {
        /// <summary>
        /// Both colours start at a fixed neutral shade. From_ReleaseNoteItem changes PriceColor
        /// only for discounted items and never touches StockCardColor, so otherwise these defaults
        /// stay.
        /// </summary>
        public ReleaseNoteItemModel()
        {
            prp_PriceColor = Color.FromHex("#DDDDDD");
            prp_StockCardColor = Color.FromHex("DDDDDD");
        }

        private string kjo;
        public string RecordGUID
        {
            get
            {
                return kjo;
            }

            set
            {
                // Equal values return early, so bindings get no notification when nothing changed;
                // every setter in the class follows this pattern.
                if (kjo == value)
                    return;

                kjo = value;
                OnPropertyChanged();
            }
        }
        private string kjp;
        public string Number
        {
            get
            {
                return kjp;
            }

            set
            {
                if (kjp == value)
                    return;

                kjp = value;
                // Showable_NumberWithName is built from Number and Name, so both setters notify it
                // by name; the string must match the property name exactly or the display will not
                // refresh.
                OnPropertyChanged("Showable_NumberWithName");
                OnPropertyChanged();
            }
        }
        private long kjq;
        public long IDNum
        {
            get
            {
                return kjq;
            }

            set
            {
                if (kjq == value)
                    return;

                kjq = value;
                OnPropertyChanged();
            }
        }
        private long kjr;
        public long StockCardIDNum
        {
            get
            {
                return kjr;
            }

            set
            {
                if (kjr == value)
                    return;

                kjr = value;
                OnPropertyChanged();
            }
        }
        private string kjs;
        public string Name
        {
            get
            {
                return kjs;
            }

            set
            {
                if (kjs == value)
                    return;

                kjs = value;
                OnPropertyChanged("Showable_NumberWithName");
                OnPropertyChanged();
            }
        }
        private string kjt;
        public string Location
        {
            get
            {
                return kjt;
            }

            set
            {
                if (kjt == value)
                    return;

                kjt = value;
                OnPropertyChanged();
            }
        }
        private decimal kju;
        public decimal Price_WithVAT
        {
            get
            {
                return kju;
            }

            set
            {
                if (kju == value)
                    return;

                kju = value;
                OnPropertyChanged("Showable_Price_WithVAT");
                OnPropertyChanged();
            }
        }
        private decimal kjv;
        public decimal Price_WithVAT_Unit
        {
            get
            {
                return kjv;
            }

            set
            {
                if (kjv == value)
                    return;

                kjv = value;
                OnPropertyChanged("Showable_Price_WithVAT_Unit");
                OnPropertyChanged();
            }
        }
        private decimal kjw;
        public decimal Amount_Unit
        {
            get
            {
                return kjw;
            }

            set
            {
                if (kjw == value)
                    return;

                kjw = value;
                // Five computed properties read Amount_Unit, so each is notified before the
                // property itself.
                OnPropertyChanged("AmountStockOut_Required");
                OnPropertyChanged("IsStockOutCountsNotVisible");
                OnPropertyChanged("StockOutIcon");
                OnPropertyChanged("StockOutIconColor");
                OnPropertyChanged("Showable_Amount_WithUnit");
                OnPropertyChanged();
            }
        }
        private decimal kjx;
        public decimal AmountStockOut
        {
            get
            {
                return kjx;
            }

            set
            {
                if (kjx == value)
                    return;

                kjx = value;
                // AmountStockOut_Required is not notified here because it reads
                // AmountStockOut_UserEntered, not this value; only the icon and its colour depend
                // on AmountStockOut.
                OnPropertyChanged("StockOutIcon");
                OnPropertyChanged("StockOutIconColor");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Remaining quantity is the line amount minus what the user entered, e.g. 5 - 2 = 3.
        /// Nothing clamps it, so an entry above Amount_Unit gives a negative result.
        /// </summary>
        public decimal AmountStockOut_Required
        {
            get
            {
                return Amount_Unit - AmountStockOut_UserEntered;
            }
        }
        private decimal kjy;
        public decimal AmountStockOut_UserEntered
        {
            get
            {
                return kjy;
            }

            set
            {
                if (kjy == value)
                    return;

                kjy = value;
                OnPropertyChanged("AmountStockOut_Required");
                OnPropertyChanged("IsStockOutCountsNotVisible");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// True when nothing or everything has been entered. With Amount_Unit 5, an entry of 0
        /// (required 5) or of 5 (required 0) gives true, while 2 (required 3) gives false.
        /// </summary>
        public bool IsStockOutCountsNotVisible
        {
            get
            {
                return (AmountStockOut_Required == Amount_Unit || AmountStockOut_UserEntered == Amount_Unit);
            }
        }

        /// <summary>
        /// Ikonka vypisania
        /// </summary>
        public string StockOutIcon
        {
            // Zero is tested before the full-amount case, so a line whose Amount_Unit is also 0
            // gets the zero-case icon. Any other value, whether partial or above the amount, gets
            // the third icon. The catch logs the error and returns the zero-case icon.
            get
            {
                try
                {
                    if (AmountStockOut == 0)
                        return "f";

                    if (AmountStockOut == Amount_Unit)
                        return "c";

                    return "h";
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e,  System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - StockOutIcon: {1}.", getClassName(), e.Message));
                    return "f";
                }
            }
        }

        public Color StockOutIconColor
        {
            get
            {
                // Uses the same order of checks as StockOutIcon, so icon and colour stay paired:
                // grey for nothing, green for the full amount, red otherwise. A failed resource
                // lookup is logged and falls back to a fixed grey.
                try
                {
                    if (AmountStockOut == 0)
                        return Resource.Get<Color>("GreyTextColor");

                    if (AmountStockOut == Amount_Unit)
                        return Resource.Get<Color>("GreenTextColor");

                    return Resource.Get<Color>("RedTextColor");
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e,  System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - StockOutIconColor: {1}.", getClassName(), e.Message));
                    return Color.FromHex("A1A1A1");
                }
            }
        }

        public string RightSwipeIcon
        {
            get
            {
                // Reads the global stock-out-mode flag on each access. No setter in this class
                // notifies RightSwipeIcon, LeftSwipeIcon or LeftSwipeBackgroundColor, so a bound
                // view shows a changed mode only when it reads them again.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.IsStockOutModeEnabled())
                    return "<";
                else
                    return "D";
            }
        }

        public string LeftSwipeIcon
        {
            get
            {
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.IsStockOutModeEnabled())
                    return "H";
                else
                    return "J";
            }
        }

        public Color LeftSwipeBackgroundColor
        {
            get
            {
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.IsStockOutModeEnabled())
                    return Color.FromHex("519A25");
                else
                    return Color.FromHex("#353535");
            }
        }

        private string kjz;
        public string UnitName
        {
            get
            {
                return kjz;
            }

            set
            {
                if (kjz == value)
                    return;

                kjz = value;
                OnPropertyChanged();
            }
        }

        private string prp_Unit;
        public string Unit
        {
            get
            {
                try
                {
                    // A null unit yields a fixed placeholder text instead of null.
                    if (prp_Unit == null)
                        return "MJ";
                    if (prp_Unit.Length > 0)
                    {
                        int prp_unitInt = 0;
                        // A unit whose first character is a digit is wrapped in brackets, e.g.
                        // "10" becomes "[10]" while "ks" is returned as is. An empty string skips
                        // the check and comes back empty.
                        if (int.TryParse(prp_Unit.First().ToString(), out prp_unitInt))
                        {
                            return "[" + prp_Unit + "]";
                        }
                    }
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e,  System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Unit: {1}.", getClassName(), e.Message));
                }
                // Reached for non-digit units, empty strings and after a logged exception; returns
                // the raw stored value.
                return prp_Unit;
            }

            set
            {
                if (prp_Unit == value)
                    return;

                prp_Unit = value;
                // Showable_Amount_WithUnit reads the formatted Unit getter, so every change of the
                // raw value notifies it.
                OnPropertyChanged("Showable_Amount_WithUnit");
                OnPropertyChanged();
            }
        }

        private bool kka;
        public bool IsUnitOther
        {
            get
            {
                return kka;
            }

            set
            {
                if (kka == value)
                    return;

                kka = value;
                OnPropertyChanged();
            }
        }

        private decimal kkb;
        public decimal UnitOtherCoeficient
        {
            get
            {
                return kkb;
            }

            set
            {
                if (kkb == value)
                    return;

                kkb = value;
                OnPropertyChanged();
            }
        }

        private decimal kkc;
        public decimal VAT_Rate
        {
            get
            {
                return kkc;
            }

            set
            {
                if (kkc == value)
                    return;

                kkc = value;
                OnPropertyChanged("Showable_VATRate");
                OnPropertyChanged();
            }
        }

        private string kkd;
        public string VariantName
        {
            get
            {
                return kkd;
            }

            set
            {
                if (kkd == value)
                    return;

                kkd = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Number | Name
        /// </summary>
        public string Showable_NumberWithName
        {
            get
            {
                // A null Number or Name formats as empty text, e.g. "A1 | " when Name is null.
                return string.Format("{0} | {1}", Number, Name);
            }
        }

        /// <summary>
        /// Price_WithVAT
        /// </summary>
        public string Showable_Price_WithVAT
        {
            get
            {
                // Formats as currency with two decimals under the Slovak culture, whatever the
                // device culture is; a new culture object is created on every read.
                return Price_WithVAT.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
            }
        }

        /// <summary>
        /// Price_WithVAT_Unit
        /// </summary>
        public string Showable_Price_WithVAT_Unit
        {
            get
            {
                return Price_WithVAT_Unit.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
            }
        }

        /// <summary>
        /// Amount_Unit | Unit
        /// </summary>
        public string Showable_Amount_WithUnit
        {
            get
            {
                // Unlike the prices, Amount_Unit.ToString() uses the current culture and keeps the
                // decimal's stored scale, so 2.5000 shows as "2.5000" followed by the Unit text.
                return string.Format("{0} {1}", Amount_Unit.ToString(), Unit);
            }
        }

        /// <summary>
        /// VAT_Rate
        /// </summary>
        public string Showable_VATRate
        {
            get
            {
                // VAT_Rate prints with its stored scale and the current-culture separator, e.g. 20
                // gives "20 %".
                return string.Format("{0} %", VAT_Rate);
            }
        }

        private Color prp_PriceColor;
        public Color PriceColor
        {
            get
            {
                return prp_PriceColor;
            }

            set
            {
                if (prp_PriceColor == value)
                    return;

                prp_PriceColor = value;
                OnPropertyChanged();
            }
        }

        private Color prp_StockCardColor;
        public Color StockCardColor
        {
            get
            {
                return prp_StockCardColor;
            }

            set
            {
                if (prp_StockCardColor == value)
                    return;

                prp_StockCardColor = value;
                OnPropertyChanged();
            }
        }

        private bool kkg;
        public bool HasDiscount
        {
            get
            {
                return kkg;
            }

            set
            {
                if (kkg == value)
                    return;

                kkg = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies one source item into this model through the setters, so each assignment raises
        /// its notifications. An exception is only logged, and the properties assigned before it
        /// keep their new values.
        /// </summary>
        internal void From_ReleaseNoteItem(Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem u_ReleaseNote_Item)
        {
            try
            {
                RecordGUID = u_ReleaseNote_Item.ItemValues.RecordGUID;
                Name = u_ReleaseNote_Item.ItemValues.Name;
                Location = u_ReleaseNote_Item.StockCard?.Location;
                VariantName = u_ReleaseNote_Item.ItemValues.VariantName;
                Number = u_ReleaseNote_Item.ItemValues.Number;
                VAT_Rate = u_ReleaseNote_Item.ItemValues.VAT_Rate;
                IDNum = u_ReleaseNote_Item.IDNum;
                StockCardIDNum = u_ReleaseNote_Item.ItemValues.IDNum_StockCard;

                // A discount only ever turns the price colour and flag on. A non-discounted item
                // leaves them as they were, which on a fresh instance means the constructor colour
                // and false.
                if (u_ReleaseNote_Item.ItemValues.Discount > 0)
                {
                    PriceColor = Color.FromHex("#C29DE8");
                    HasDiscount = true;
                }
                
                // Alternative unit: amount, unit price and unit name come from the
                // alternative-unit fields, while Price_WithVAT reads the same field as the main
                // branch.
                if(u_ReleaseNote_Item.ItemValues.IsUnitOther)
                {
                    Amount_Unit = u_ReleaseNote_Item.ItemValues.Amount_UnitOther;
                    Price_WithVAT = u_ReleaseNote_Item.ItemValues.Price_WithVAT;
                    Price_WithVAT_Unit = u_ReleaseNote_Item.ItemValues.Price_WithVAT_Unit_Other;
                    UnitName = u_ReleaseNote_Item.ItemValues.UnitOther.Name;
                    Unit = u_ReleaseNote_Item.ItemValues.UnitOther.Name;
                    IsUnitOther = u_ReleaseNote_Item.ItemValues.IsUnitOther;
                    UnitOtherCoeficient = u_ReleaseNote_Item.ItemValues.UnitOther.Coeficient;
                    // The source stock-out amount is divided by the coefficient and passed to
                    // Numerics.Round with 4, e.g. 12 with coefficient 6 gives 2. A zero
                    // coefficient throws; the catch only logs it, and the alternative-unit fields
                    // set above stay set.
                    AmountStockOut = Numerics.Round(u_ReleaseNote_Item.AmountStockOut / u_ReleaseNote_Item.ItemValues.UnitOther.Coeficient, 4);
                    // Seeding the user-entered amount with the stocked-out amount makes
                    // AmountStockOut_Required start at Amount_Unit minus it, e.g. 10 - 4 = 6.
                    AmountStockOut_UserEntered = AmountStockOut;
                }
                else
                {
                    // Hlavna
                    Amount_Unit = u_ReleaseNote_Item.ItemValues.Amount_Unit;
                    // Main unit: values are copied without conversion, and IsUnitOther and
                    // UnitOtherCoeficient are left untouched.
                    Price_WithVAT = u_ReleaseNote_Item.ItemValues.Price_WithVAT;
                    Price_WithVAT_Unit = u_ReleaseNote_Item.ItemValues.Price_WithVAT_Unit;
                    UnitName = u_ReleaseNote_Item.ItemValues.Unit;
                    Unit = u_ReleaseNote_Item.ItemValues.Unit;
                    AmountStockOut = u_ReleaseNote_Item.AmountStockOut;
                    AmountStockOut_UserEntered = AmountStockOut;
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e,  System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_ReleaseNoteItem: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// Sets both amounts to the same value, so AmountStockOut_Required becomes Amount_Unit
        /// minus it. The two setters also notify the icon, the colour and the visibility flag. With
        /// Amount_Unit 5, passing 5 gives the full-amount icon and a required amount of 0.
        /// </summary>
        public void SetStockOutModel(decimal u_AmountStockOut)
        {
            try
            {
                AmountStockOut = u_AmountStockOut;
                AmountStockOut_UserEntered = u_AmountStockOut;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e,  System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - SetStockOutModel: {1}.", getClassName(), e.Message));
            }
        }
    }
}
