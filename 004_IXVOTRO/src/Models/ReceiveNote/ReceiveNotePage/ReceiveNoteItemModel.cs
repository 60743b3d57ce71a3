/*
 * Holds one line of a receive note as a bindable view model. Each setter stores a value only when
 * it differs, then raises change notifications for itself and for the computed display properties
 * that read it. From_ReceiveNoteItem fills the model from a domain item, choosing between the base
 * unit and an alternative unit with its coefficient; SetStockInModel later replaces the received
 * quantity. The stock-in figures drive the required count, the visibility flag and the status
 * glyph and color, while the swipe glyphs and color are read from the user's stock-in mode setting
 * each time they are requested.
 */
using IXVOTRO.Helpers.Resources;
using Solletia.Basic;
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace IXVOTRO.Models.ReceiveNote.ReceiveNotePage
{
    public class ReceiveNoteItemModel : BaseModel
    {
        /// <summary>
        /// Both highlight colors start at the same neutral value; From_ReceiveNoteItem replaces
        /// PriceColor only for discounted items, and nothing in this class changes StockCardColor
        /// afterwards.
        /// </summary>
        public ReceiveNoteItemModel()
        {
            PriceColor = Color.FromHex("#DDDDDD");
            StockCardColor = Color.FromHex("DDDDDD");
        }

        #region Properties
        string prp_RecordGUID;
        public string RecordGUID
        {
            get => prp_RecordGUID;
            set
            {
                // The equality check keeps bindings from being notified when the same value is set
                // again; the setters below follow the same store-then-notify pattern.
                if (string.Equals(prp_RecordGUID, value))
                    return;

                prp_RecordGUID = value;
                OnPropertyChanged(nameof(RecordGUID));
            }
        }

        string prp_Number;
        public string Number
        {
            get => prp_Number;
            set
            {
                if (string.Equals(prp_Number, value))
                    return;

                prp_Number = value;
                // Showable_NumberWithName is built from Number and Name, so both setters
                // re-announce it.
                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged(nameof(Number));
            }
        }

        long prp_IDNum;
        public long IDNum
        {
            get => prp_IDNum;
            set
            {
                if (prp_IDNum == value)
                    return;
                prp_IDNum = value;
                OnPropertyChanged(nameof(IDNum));
            }
        }

        string prp_Name;
        public string Name
        {
            get => prp_Name;
            set
            {
                if (string.Equals(prp_Name, value))
                    return;

                prp_Name = value;
                OnPropertyChanged(nameof(Showable_NumberWithName));
                OnPropertyChanged(nameof(Name));
            }
        }

        string prp_Location;
        public string Location
        {
            get => prp_Location;
            set
            {
                if (string.Equals(prp_Location, value))
                    return;

                prp_Location = value;
                OnPropertyChanged(nameof(Location));
            }
        }


        long prp_StockCardIDNum;
        public long StockCardIDNum
        {
            get => prp_StockCardIDNum;
            set
            {
                if (prp_StockCardIDNum == value)
                    return;
                prp_StockCardIDNum = value;
                OnPropertyChanged(nameof(StockCardIDNum));
            }
        }

        decimal prp_Price_WithVAT;
        public decimal Price_WithVAT
        {
            get => prp_Price_WithVAT;
            set
            {
                if (decimal.Equals(prp_Price_WithVAT, value))
                    return;

                prp_Price_WithVAT = value;
                OnPropertyChanged(nameof(Showable_Price_WithVAT));
                OnPropertyChanged(nameof(Price_WithVAT));
            }
        }

        decimal prp_Price_WithVAT_Unit;
        public decimal Price_WithVAT_Unit
        {
            get => prp_Price_WithVAT_Unit;
            set
            {
                if (decimal.Equals(prp_Price_WithVAT_Unit, value))
                    return;

                prp_Price_WithVAT_Unit = value;
                OnPropertyChanged(nameof(Showable_Price_WithVAT_Unit));
                OnPropertyChanged(nameof(Price_WithVAT_Unit));
            }
        }

        decimal prp_Amount_Unit;
        public decimal Amount_Unit
        {
            get => prp_Amount_Unit;
            set
            {
                if (decimal.Equals(prp_Amount_Unit, value))
                    return;

                // Changing the ordered quantity re-announces each value in this class derived from
                // it: the required count, the visibility flag, the status glyph and color, and the
                // amount text.
                prp_Amount_Unit = value;
                OnPropertyChanged(nameof(AmountStockIn_Required));
                OnPropertyChanged(nameof(IsStockInCountsNotVisible));
                OnPropertyChanged(nameof(StockInIcon));
                OnPropertyChanged(nameof(StockInIconColor));
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                OnPropertyChanged(nameof(Amount_Unit));
            }
        }

        decimal prp_AmountStockIn;
        public decimal AmountStockIn
        {
            get => prp_AmountStockIn;
            set
            {
                if (decimal.Equals(prp_AmountStockIn, value))
                    return;

                // Only the status glyph and color read AmountStockIn; the required count and the
                // visibility flag read AmountStockIn_UserEntered instead, so they are not
                // re-announced here.
                prp_AmountStockIn = value;
                OnPropertyChanged(nameof(StockInIcon));
                OnPropertyChanged(nameof(StockInIconColor));
                OnPropertyChanged(nameof(AmountStockIn));
            }
        }

        /// <summary>
        /// Quantity still to be received, e.g. 10 ordered and 4 entered gives 6; it becomes
        /// negative when more than the ordered quantity is entered.
        /// </summary>
        public decimal AmountStockIn_Required => Amount_Unit - AmountStockIn_UserEntered;

        decimal prp_AmountStockIn_UserEntered;
        public decimal AmountStockIn_UserEntered
        {
            get => prp_AmountStockIn_UserEntered;
            set
            {
                if (decimal.Equals(prp_AmountStockIn_UserEntered, value))
                    return;

                prp_AmountStockIn_UserEntered = value;
                OnPropertyChanged(nameof(AmountStockIn_Required));
                OnPropertyChanged(nameof(IsStockInCountsNotVisible));
                OnPropertyChanged(nameof(AmountStockIn_UserEntered));
            }
        }

        /// <summary>
        /// True when nothing has been entered yet (required equals ordered) or when the entered
        /// count equals the ordered count: with 10 ordered, entering 0 or 10 gives true, entering 4
        /// gives false.
        /// </summary>
        public bool IsStockInCountsNotVisible => AmountStockIn_Required == Amount_Unit || AmountStockIn_UserEntered == Amount_Unit;

        /// <summary>
        /// Returns one of three glyph strings: one for nothing received, one for exactly the
        /// ordered quantity, and a third for any other amount, including one above the order such
        /// as 12 received of 10 ordered.
        /// </summary>
        public string StockInIcon
        {
            get
            {
                try
                {
                    if (AmountStockIn == 0) return "f";
                    if (AmountStockIn == Amount_Unit) return "c";
                    else return "h";
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - StockInIcon: {1}.", getClassName(), e.Message));
                    return "f";
                }
            }
        }
        /// <summary>
        /// Follows the same three cases as StockInIcon with colors looked up from app resources; if
        /// a lookup throws, the error is logged and a fixed fallback color is returned.
        /// </summary>
        public Color StockInIconColor
        {
            get
            {
                try
                {
                    if (AmountStockIn == 0) return Resource.Get<Color>("GreyTextColor");
                    if (AmountStockIn == Amount_Unit) return Resource.Get<Color>("GreenTextColor");
                    else return Resource.Get<Color>("RedTextColor");
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - StockInIconColor: {1}.", getClassName(), e.Message));
                    return Color.FromHex("A1A1A1");                             //A1A1A1
                }
            }
        }

        /// <summary>
        /// The swipe glyphs and the left swipe background are read from the stock-in mode setting
        /// on every get; nothing in this class raises a change notification for them, so a bound
        /// view shows a new mode only when it reads them again.
        /// </summary>
        public string RightSwipeIcon
        {
            get
            {
                if(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.IsStockInModeEnabled())
                {
                    return "<";
                }
                else
                {
                    return "D";
                }
            }
        }
        public string LeftSwipeIcon 
        {
            get
            {
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.IsStockInModeEnabled())
                {
                    return "H";
                }
                else
                {
                    return "J";
                }
            }
        }
        public Color LeftSwipeBackgroundColor
        {
            get
            {
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.IsStockInModeEnabled())
                {
                    return Color.FromHex("519A25");
                }
                else
                {
                    return Color.FromHex("#353535");
                }
            }
        }

        string prp_UnitName;
        public string UnitName
        {
            get => prp_UnitName;
            set
            {
                if (string.Equals(prp_UnitName, value))
                    return;

                prp_UnitName = value;
                OnPropertyChanged(nameof(UnitName));
            }
        }
        string prp_Unit;
        public string Unit
        {
            // A null unit yields a fixed default text. A unit whose first character is a digit is
            // returned wrapped in brackets, e.g. stored "5L" is read as "[5L]"; any other unit,
            // including an empty string, comes back unchanged.
            get
            {
                try
                {
                    if (prp_Unit == null)                                   //Default
                        return "MJ";

                    if (prp_Unit.Length > 0)                                //Check if this is a number, numbers must be wrapped in [] for the styling on the frontend to work
                    {
                        int num = 0;

                        if (int.TryParse(prp_Unit.First().ToString(), out num))
                            return "[" + prp_Unit + "]";
                    }
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Unit: {1}.", getClassName(), e.Message));
                }

                return prp_Unit;
            }
            set
            {
                // The comparison uses the stored text, not the bracketed text the getter returns,
                // and Showable_Amount_WithUnit is re-announced because it reads the getter.
                if (string.Equals(prp_Unit, value))
                    return;

                prp_Unit = value;
                OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                OnPropertyChanged(nameof(Unit));
            }
        }

        bool prp_IsUnitOther;
        public bool IsUnitOther
        {
            get => prp_IsUnitOther;
            set
            {
                if (prp_IsUnitOther == value)
                    return;
                prp_IsUnitOther = value;
                OnPropertyChanged(nameof(IsUnitOther));
            }
        }

        decimal prp_UnitOtherCoeficient;
        public decimal UnitOtherCoeficient
        {
            get => prp_UnitOtherCoeficient;
            set
            {
                if (decimal.Equals(prp_UnitOtherCoeficient, value))
                    return;
                prp_UnitOtherCoeficient = value;
                OnPropertyChanged(nameof(UnitOtherCoeficient));
            }
        }

        decimal prp_VAT_Rate;
        public decimal VAT_Rate
        {
            get => prp_VAT_Rate;
            set
            {
                if (decimal.Equals(prp_VAT_Rate, value))
                    return;

                prp_VAT_Rate = value;
                OnPropertyChanged(nameof(Showable_VATRate));
                OnPropertyChanged(nameof(VAT_Rate));
            }
        }

        string prp_VariantName;
        public string VariantName
        {
            get => prp_VariantName;
            set
            {
                if (string.Equals(prp_VariantName, value))
                    return;

                prp_VariantName = value;
                OnPropertyChanged(nameof(VariantName));
            }
        }

        public string Showable_NumberWithName => string.Format("{0} | {1}", Number, Name);
        /// <summary>
        /// Each read creates the Slovak culture and formats as currency with two decimals, e.g.
        /// 12.5 becomes "12,50 €".
        /// </summary>
        public string Showable_Price_WithVAT => Price_WithVAT.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
        public string Showable_Price_WithVAT_Unit => Price_WithVAT_Unit.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));
        /// <summary>
        /// The quantity uses the decimal's default text in the current culture, and the unit comes
        /// through the Unit getter, so units that start with a digit appear bracketed here too.
        /// </summary>
        public string Showable_Amount_WithUnit => string.Format("{0} {1}", Amount_Unit.ToString(), Unit);
        public string Showable_VATRate => string.Format("{0} %", VAT_Rate);

        Color prp_PriceColor;
        public Color PriceColor
        {
            get => prp_PriceColor;
            set
            {
                if (prp_PriceColor == value)
                    return;

                prp_PriceColor = value;
                OnPropertyChanged(nameof(PriceColor));
            }
        }

        Color prp_StockCardColor;
        public Color StockCardColor
        {
            get => prp_StockCardColor;
            set
            {
                if (prp_StockCardColor == value)
                    return;

                prp_StockCardColor = value;
                OnPropertyChanged(nameof(StockCardColor));
            }
        }
        #endregion
        #region Rule Indicators
        bool prp_HasDiscount;
        public bool HasDiscount
        {
            get => prp_HasDiscount;
            set
            {
                if (prp_HasDiscount == value)
                    return;

                prp_HasDiscount = value;
                OnPropertyChanged(nameof(HasDiscount));
            }
        }
        #endregion
        #region Functions
        /// <summary>
        /// StockCard may be null, in which case Location becomes null. Any exception, such as a
        /// null ItemValues or a zero coefficient in the division below, is logged and ends the
        /// copy, leaving the properties set before the failure in place.
        /// </summary>
        internal void From_ReceiveNoteItem(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNoteItem u_ReceiveNote_Item)
        {
            try
            {
                RecordGUID = u_ReceiveNote_Item.ItemValues.RecordGUID;
                Name = u_ReceiveNote_Item.ItemValues.Name;
                Location = u_ReceiveNote_Item.StockCard?.Location;
                VariantName = u_ReceiveNote_Item.ItemValues.VariantName;
                Number = u_ReceiveNote_Item.ItemValues.Number;

                VAT_Rate = u_ReceiveNote_Item.ItemValues.VAT_Rate;

                IDNum = u_ReceiveNote_Item.IDNum;
                StockCardIDNum = u_ReceiveNote_Item.ItemValues.IDNum_StockCard;

                // Only a positive discount switches the price highlight and sets HasDiscount;
                // otherwise both keep their current values.
                if (u_ReceiveNote_Item.ItemValues.Discount > 0)
                {
                    PriceColor = Color.FromHex("#C29DE8");
                    HasDiscount = true;
                }

                // For items kept in an alternative unit, the quantity and unit price come from the
                // alternative-unit fields and the unit text from UnitOther.Name; the total
                // Price_WithVAT is read from the same field in both branches.
                if (u_ReceiveNote_Item.ItemValues.IsUnitOther)
                {
                    Amount_Unit = u_ReceiveNote_Item.ItemValues.Amount_UnitOther;
                    Price_WithVAT = u_ReceiveNote_Item.ItemValues.Price_WithVAT;
                    Price_WithVAT_Unit = u_ReceiveNote_Item.ItemValues.Price_WithVAT_Unit_Other;
                    UnitName = u_ReceiveNote_Item.ItemValues.UnitOther.Name;
                    Unit = u_ReceiveNote_Item.ItemValues.UnitOther.Name;

                    IsUnitOther = u_ReceiveNote_Item.ItemValues.IsUnitOther;
                    UnitOtherCoeficient = u_ReceiveNote_Item.ItemValues.UnitOther.Coeficient;

                    // The stored stock-in amount is divided by the coefficient to express it in
                    // the alternative unit and rounded to four decimals, e.g. 24 with coefficient
                    // 12 gives 2.
                    AmountStockIn = Numerics.Round(u_ReceiveNote_Item.AmountStockIn / u_ReceiveNote_Item.ItemValues.UnitOther.Coeficient, 4, Numerics.enm_RoundType.Matematical_1);
                    // The entered count starts equal to the received amount, and Amount_Unit is
                    // already set, so the required count reflects what has been received.
                    AmountStockIn_UserEntered = AmountStockIn;
                }
                else
                {
                    // In the base unit, IsUnitOther and UnitOtherCoeficient are not touched and
                    // keep whatever values the instance already holds.
                    Amount_Unit = u_ReceiveNote_Item.ItemValues.Amount_Unit;
                    Price_WithVAT = u_ReceiveNote_Item.ItemValues.Price_WithVAT;
                    Price_WithVAT_Unit = u_ReceiveNote_Item.ItemValues.Price_WithVAT_Unit;
                    UnitName = u_ReceiveNote_Item.ItemValues.Unit;
                    Unit = u_ReceiveNote_Item.ItemValues.Unit;

                    AmountStockIn = u_ReceiveNote_Item.AmountStockIn;
                    AmountStockIn_UserEntered = AmountStockIn;
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_ReceiveNoteItem: {1}.", getClassName(), e.Message));
            }
        }
        /// <summary>
        /// Sets the received amount and the entered count to the same value, so the status glyph,
        /// its color and the required count update together; the value is taken as given, with no
        /// unit conversion.
        /// </summary>
        public void SetStockInModel(decimal u_AmountStockIn)
        {
            try
            {
                AmountStockIn = u_AmountStockIn;
                AmountStockIn_UserEntered = u_AmountStockIn;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - SetStockInModel: {1}.", getClassName(), e.Message));
            }
        }
    #endregion
}
}
