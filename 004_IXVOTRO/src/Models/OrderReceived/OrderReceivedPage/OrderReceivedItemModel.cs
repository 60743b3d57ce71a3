/*
 * Holds one line of a received order as a bindable view model. From_OrderReceivedItem copies the
 * stock item's values into the properties, taking either the alternative unit or the base unit,
 * and SetStockVerifyModel later records a verified count. Each setter ignores an equal value;
 * otherwise it raises change notifications for itself and for every computed property that reads
 * it, so bound views refresh the derived text, icon and colours. Verification state is kept in
 * three values: the flag AmountVerifiedIsSet, the stored AmountVerify and the user-entered count.
 * The remaining count, the icon glyph and its colour are all computed from these. Failures in the
 * converting members are logged through _AppEngine.TrackError instead of being thrown.
 */
using IXVOTRO.Helpers.Resources;
using Solletia.Basic;
using Solletia.OBERON.Stock.OrderReceived;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

#nullable enable

namespace IXVOTRO.Models.OrderReceived.OrderReceivedPage
{
    /// <summary>
    /// Every setter calls OnPropertyChanged inherited from BaseModel. All fields start at their
    /// type defaults except the two colours, which the constructor sets.
    /// </summary>
    public class OrderReceivedItemModel : BaseModel
    {
        private string RecordGUID_private;
        private string Number_private;
        private long IDNum_private;
        private string Name_private;
        private long StockCardIDNum_private;
        private long StockIDNum_private;
        private decimal Price_WithVAT_private;
        private decimal Price_WithVAT_Unit_private;
        private decimal Amount_Unit_private;
        /// <summary>
        /// Verified count expressed in this line's displayed unit. When the alternative unit is
        /// used, From_OrderReceivedItem divides the stored count by the unit coefficient.
        /// </summary>
        private decimal AmountVerify_private;
        private bool AmountVerifiedIsSet_private;
        /// <summary>
        /// Count the user entered; AmountVerify_Required subtracts it from Amount_Unit.
        /// </summary>
        private decimal prp_AmountVerify_UserEntered;
        private string UnitName_private;
        private string prp_Unit;
        private bool IsUnitOther_private;
        private decimal UnitOtherCoeficient_private;
        private decimal VAT_Rate_private;
        private string VariantName_private;
        private Xamarin.Forms.Color PriceColor_private;
        private Xamarin.Forms.Color StockCardColor_private;
        private bool HasDiscount_private;
        private string Location_private;
        private string Notice_private;


        /// <summary>
        /// Both colours start grey. PriceColor changes only when From_OrderReceivedItem finds a
        /// positive discount.
        /// </summary>
        public OrderReceivedItemModel()
        {
            PriceColor_private = Xamarin.Forms.Color.FromHex("#DDDDDD");
            StockCardColor_private = Xamarin.Forms.Color.FromHex("DDDDDD");
        }

        public string RecordGUID
        {
            get { return this.RecordGUID_private; }
            set
            {
                // Every setter in this class has the same shape. It returns early on an equal
                // value so that no event fires, then stores the value and raises notifications.
                // Strings are compared ordinally, so "abc" and "ABC" count as a change.
                BaseModel this_object = this;

                if (string.Equals(this.RecordGUID_private, value, StringComparison.Ordinal)) { return; }

                this.RecordGUID_private = value;
                this_object.OnPropertyChanged(nameof(RecordGUID));
            }
        }

        public string Number
        {
            get { return this.Number_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.Number_private, value, StringComparison.Ordinal)) { return; }

                this.Number_private = value;
                // Showable_NumberWithName is built from Number and Name, so a change to either
                // must also refresh it.
                this_object.OnPropertyChanged(nameof(Showable_NumberWithName));
                this_object.OnPropertyChanged(nameof(Number));
            }
        }

        public long IDNum
        {
            get { return this.IDNum_private; }
            set
            {
                BaseModel this_object = this;

                if (IDNum_private == value) { return; }

                this.IDNum_private = value;
                this_object.OnPropertyChanged(nameof(IDNum));
            }
        }

        public string Name
        {
            get { return this.Name_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.Name_private, value, StringComparison.Ordinal)) { return; }

                this.Name_private = value;
                this_object.OnPropertyChanged(nameof(Showable_NumberWithName));
                this_object.OnPropertyChanged(nameof(Name));
            }
        }

        public long StockCardIDNum
        {
            get { return this.StockCardIDNum_private; }
            set
            {
                BaseModel this_object = this;

                if (this.StockCardIDNum_private == value) { return; }

                this.StockCardIDNum_private = value;
                this_object.OnPropertyChanged(nameof(StockCardIDNum));
            }
        }

        public long StockIDNum
        {
            get { return this.StockIDNum_private; }
            set
            {
                BaseModel this_object = this;

                if (this.StockIDNum_private == value) { return; }

                this.StockIDNum_private = value;
                this_object.OnPropertyChanged(nameof(StockIDNum));
            }
        }

        public decimal Price_WithVAT
        {
            get { return this.Price_WithVAT_private; }
            set
            {
                BaseModel this_object = this;

                if (decimal.Equals(this.Price_WithVAT_private, value)) { return; }

                this.Price_WithVAT_private = value;
                this_object.OnPropertyChanged(nameof(Showable_Price_WithVAT));
                this_object.OnPropertyChanged(nameof(Price_WithVAT));
            }
        }

        public decimal Price_WithVAT_Unit
        {
            get { return this.Price_WithVAT_Unit_private; }
            set
            {
                BaseModel this_object = this;

                if (decimal.Equals(this.Price_WithVAT_Unit_private, value)) { return; }

                this.Price_WithVAT_Unit_private = value;
                this_object.OnPropertyChanged(nameof(Showable_Price_WithVAT_Unit));
                this_object.OnPropertyChanged(nameof(Price_WithVAT_Unit));
            }
        }

        public decimal Amount_Unit
        {
            get { return this.Amount_Unit_private; }
            set
            {
                BaseModel this_object = this;

                if (decimal.Equals(this.Amount_Unit_private, value)) { return; }

                this.Amount_Unit_private = value;
                // Amount_Unit feeds the remaining count, the visibility flag, the icon, the icon
                // colour and the amount text, so each of them is notified here.
                this_object.OnPropertyChanged(nameof(AmountVerify_Required));
                this_object.OnPropertyChanged(nameof(IsVerifyCountsNotVisible));
                this_object.OnPropertyChanged(nameof(VerifyIcon));
                this_object.OnPropertyChanged(nameof(VerifyIconColor));
                this_object.OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                this_object.OnPropertyChanged(nameof(Amount_Unit));
            }
        }

        public decimal AmountVerify
        {
            get { return this.AmountVerify_private; }
            set
            {
                BaseModel this_object = this;

                if (decimal.Equals(this.AmountVerify_private, value)) { return; }

                this.AmountVerify_private = value;
                // The icon and its colour compare AmountVerify with Amount_Unit, so they must
                // refresh when it changes.
                this_object.OnPropertyChanged(nameof(VerifyIcon));
                this_object.OnPropertyChanged(nameof(VerifyIconColor));
                this_object.OnPropertyChanged(nameof(AmountVerify));
            }
        }

        public bool AmountVerifiedIsSet
        {
            get { return this.AmountVerifiedIsSet_private; }
            set
            {
                BaseModel this_object = this;

                if (this.AmountVerifiedIsSet_private == value) { return; }

                this.AmountVerifiedIsSet_private = value;
                // The flag gates the visibility check, the icon and the colour, and all three are
                // re-raised.
                this_object.OnPropertyChanged(nameof(IsVerifyCountsNotVisible));
                this_object.OnPropertyChanged(nameof(VerifyIcon));
                this_object.OnPropertyChanged(nameof(VerifyIconColor));
                this_object.OnPropertyChanged(nameof(AmountVerifiedIsSet));
            }
        }

        /// <summary>
        /// Remaining count to check. For example, Amount_Unit 10 with 4 entered gives 6, and 10
        /// entered gives 0; entering more than Amount_Unit makes it negative.
        /// </summary>
        public decimal AmountVerify_Required => this.Amount_Unit - this.AmountVerify_UserEntered;

        public decimal AmountVerify_UserEntered
        {
            get { return this.prp_AmountVerify_UserEntered; }
            set
            {
                BaseModel this_object = this;

                if (decimal.Equals(this.prp_AmountVerify_UserEntered, value)) { return; }

                this.prp_AmountVerify_UserEntered = value;
                // VerifyIcon is not raised here because the icon reads AmountVerify, not the
                // user-entered count.
                this_object.OnPropertyChanged(nameof(AmountVerify_Required));
                this_object.OnPropertyChanged(nameof(IsVerifyCountsNotVisible));
                this.OnPropertyChanged(nameof(AmountVerify_UserEntered));
            }
        }

        public bool IsVerifyCountsNotVisible
        {
            get
            {
                // Before verification starts, the counts stay hidden. Once the flag is set, they
                // are shown only while entered and expected counts differ. For example,
                // Amount_Unit 10 with 10 entered gives true, and 4 entered gives false.
                if (this.AmountVerifiedIsSet)
                {
                    // Ak nezostali ziadne polozky na naskladnenie/kontorlu
                    if (this.AmountVerify_Required == decimal.Zero) { return true; }

                    // Ak je priama kontrola
                    if (this.AmountVerify_UserEntered == this.Amount_Unit) { return true; }

                    return false;
                }

                return true;
            }
        }

        public string VerifyIcon
        {
            get
            {
                // Three states: flag not set, verified count equal to Amount_Unit, or different
                // from it. For example, Amount_Unit 10 returns "c" when AmountVerify is 10 and "h"
                // when it is 8. The glyphs are returned unchanged.
                try
                {
                    // Nezadany
                    if (!AmountVerifiedIsSet) { return "f"; }

                    // Pocet Overen√Ωch sa rovna Poƒçtu dokladu
                    if (this.AmountVerify == this.Amount_Unit) { return "c"; }

                    // Pocet Overen√Ωch sa nerovna Poƒçtu dokladu
                    return "h";
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        $"{getClassName()} - VerifyIcon: {ex.Message}.");

                    // On failure, the icon falls back to the same glyph as the not-set state.
                    return "f";
                }
            }
        }

        public Xamarin.Forms.Color VerifyIconColor
        {
            get
            {
                try
                {
                    // Nezadany
                    if (!AmountVerifiedIsSet)
                    {
                        // Colours are looked up by resource key in the same three states as
                        // VerifyIcon. A failed lookup lands in the catch below, which returns a
                        // fixed grey.
                        return Resource.Get<Xamarin.Forms.Color>("GreyTextColor");
                    }

                    // Pocet Overen√Ωch sa rovna Poƒçtu dokladu
                    if (this.AmountVerify == this.Amount_Unit)
                    {
                        return Resource.Get<Xamarin.Forms.Color>("GreenTextColor");
                    }

                    // Pocet Overen√Ωch sa nerovna Poƒçtu dokladu
                    return Resource.Get<Xamarin.Forms.Color>("RedTextColor");
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        $"{getClassName()} - VerifyIconColor: {ex.Message}.");

                    return Xamarin.Forms.Color.FromHex("A1A1A1");
                }
            }
        }

        public string RightSwipeIcon
        {
            get
            {
                // The swipe icons and the background colour read the verify-mode setting on every
                // get. No setter in this class raises a change for them.
                if (!_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.IsVerifyModeEnabled())
                {
                    return "D";
                }

                return "<";
            }
        }

        public string LeftSwipeIcon
        {
            get
            {
                if (!_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.IsVerifyModeEnabled())
                {
                    return "J";
                }

                return "H";
            }
        }

        public Xamarin.Forms.Color LeftSwipeBackgroundColor
        {
            get
            {
                // The background colour follows the same setting as the two swipe icons.
                if (!_AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.IsVerifyModeEnabled())
                {
                    return Xamarin.Forms.Color.FromHex("#353535");
                }

                return Xamarin.Forms.Color.FromHex("519A25");
            }
        }

        public string UnitName
        {
            get { return this.UnitName_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.UnitName_private, value, StringComparison.Ordinal)) { return; }

                this.UnitName_private = value;
                this_object.OnPropertyChanged(nameof(UnitName));
            }
        }

        public string Unit
        {
            get
            {
                try
                {
                    // A missing unit is shown as "MJ".
                    if (prp_Unit == null) { return "MJ"; }

                    if (this.prp_Unit.Length > 0)
                    {
                        int int_out = 0;
                        // Units that begin with a digit are wrapped in brackets, so "5kg" becomes
                        // "[5kg]" while "ks" is returned as stored. An empty string skips the
                        // check and comes back empty.
                        bool isFirstCharInt = int.TryParse(this.prp_Unit.First().ToString(), out int_out);

                        if (isFirstCharInt)
                        {
                            return "[" + this.prp_Unit + "]";
                        }
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        $"{getClassName()} - Unit: {ex.Message}.");
                }

                // Reached when the unit does not start with a digit or the check threw; the raw
                // stored unit is returned.
                return this.prp_Unit;
            }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.prp_Unit, value, StringComparison.Ordinal)) { return; }

                this.prp_Unit = value;
                // Showable_Amount_WithUnit appends Unit, so it is refreshed alongside.
                this_object.OnPropertyChanged(nameof(Showable_Amount_WithUnit));
                this_object.OnPropertyChanged(nameof(Unit));
            }
        }

        public bool IsUnitOther
        {
            get { return this.IsUnitOther_private; }
            set
            {
                BaseModel this_object = this;

                if (this.IsUnitOther_private == value) { return; }

                this.IsUnitOther_private = value;
                this_object.OnPropertyChanged(nameof(IsUnitOther));
            }
        }

        public decimal UnitOtherCoeficient
        {
            get { return this.UnitOtherCoeficient_private; }
            set
            {
                BaseModel this_object = this;

                if (decimal.Equals(this.UnitOtherCoeficient_private, value)) { return; }

                this.UnitOtherCoeficient_private = value;
                this_object.OnPropertyChanged(nameof(UnitOtherCoeficient));
            }
        }

        public decimal VAT_Rate
        {
            get { return this.VAT_Rate_private; }
            set
            {
                BaseModel this_object = this;

                if (decimal.Equals(this.VAT_Rate_private, value)) { return; }

                this.VAT_Rate_private = value;
                this_object.OnPropertyChanged(nameof(Showable_VATRate));
                this_object.OnPropertyChanged(nameof(VAT_Rate));
            }
        }

        public string VariantName
        {
            get { return this.VariantName_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.VariantName_private, value, StringComparison.Ordinal)) { return; }

                this.VariantName_private = value;
                this_object.OnPropertyChanged(nameof(VariantName));
            }
        }

        /// <summary>
        /// For example, Number "123" and Name "Box" give "123 | Box".
        /// </summary>
        public string Showable_NumberWithName => $"{Number} | {Name}";

        /// <summary>
        /// Both prices use the Slovak culture's currency format with two decimals; a new culture
        /// object is created on every get.
        /// </summary>
        public string Showable_Price_WithVAT => Price_WithVAT.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));

        public string Showable_Price_WithVAT_Unit => Price_WithVAT_Unit.ToString("C2", CultureInfo.CreateSpecificCulture("sk-SK"));

        /// <summary>
        /// Amount_Unit is formatted with the current culture and keeps the decimal's stored scale,
        /// so 2.500m gives "2.500" followed by a space and the displayed Unit.
        /// </summary>
        public string Showable_Amount_WithUnit => string.Concat(Amount_Unit.ToString(), " ", Unit);

        public string Showable_VATRate => $"{VAT_Rate} %";

        public Xamarin.Forms.Color PriceColor
        {
            get { return this.PriceColor_private; }
            set
            {
                BaseModel this_object = this;

                if (this.PriceColor_private == value) { return; }

                this.PriceColor_private = value;
                this_object.OnPropertyChanged(nameof(PriceColor));
            }
        }

        public Xamarin.Forms.Color StockCardColor
        {
            get { return this.StockCardColor_private; }
            set
            {
                BaseModel this_object = this;

                if (this.StockCardColor_private == value) { return; }

                this.StockCardColor_private = value;
                this_object.OnPropertyChanged(nameof(StockCardColor));
            }
        }

        public bool HasDiscount
        {
            get { return this.HasDiscount_private; }
            set
            {
                BaseModel this_object = this;

                if (this.HasDiscount_private == value) { return; }

                this.HasDiscount_private = value;
                this_object.OnPropertyChanged(nameof(HasDiscount));
            }
        }

        public string Location
        {
            get { return this.Location_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.Location_private, value, StringComparison.Ordinal)) { return; }

                this.Location_private = value;
                this_object.OnPropertyChanged(nameof(Location));
            }
        }

        public string Notice
        {
            get { return this.Notice_private; }
            set
            {
                BaseModel this_object = this;

                if (string.Equals(this.Notice_private, value, StringComparison.Ordinal)) { return; }

                this.Notice_private = value;
                this_object.OnPropertyChanged(nameof(Notice));
            }
        }

        /// <summary>
        /// Copies one stock document item into this model through the property setters, so each
        /// assignment raises its notifications. Any exception is logged, and the assignments made
        /// before it keep their new values.
        /// </summary>
        internal void From_OrderReceivedItem(OrderReceivedItem u_OrderReceived_Item)
        {
            try
            {
                // Header polozky dokladu
                RecordGUID = u_OrderReceived_Item.ItemValues.RecordGUID;
                Name = u_OrderReceived_Item.ItemValues.Name;
                VariantName = u_OrderReceived_Item.ItemValues.VariantName;
                Number = u_OrderReceived_Item.ItemValues.Number;
                VAT_Rate = u_OrderReceived_Item.ItemValues.VAT_Rate;
                IDNum = u_OrderReceived_Item.IDNum;
                StockCardIDNum = u_OrderReceived_Item.ItemValues.IDNum_StockCard;
                StockIDNum = u_OrderReceived_Item.ItemValues.IDNum_Stock;
                // A missing stock card leaves Location null.
                Location = u_OrderReceived_Item.StockCard?.Location;

                // Only a positive discount changes anything. With no discount, PriceColor and
                // HasDiscount keep their current values, which on a new instance are the
                // constructor's grey and false.
                if (u_OrderReceived_Item.ItemValues.Discount > decimal.Zero)
                {
                    PriceColor = Xamarin.Forms.Color.FromHex("#C29DE8");
                    HasDiscount = true;
                }

                // The flag is set before the counts. Its notifications fire first, then the amount
                // setters below raise the icon and visibility again with the new values.
                AmountVerifiedIsSet = u_OrderReceived_Item.AmountVerifiedIsSet;

                if (u_OrderReceived_Item.ItemValues.IsUnitOther)
                {
                    // Alternative-unit branch: the amount, the unit price and the unit name all
                    // come from the alternative unit, while Price_WithVAT is the same field as in
                    // the base branch.
                    Amount_Unit = u_OrderReceived_Item.ItemValues.Amount_UnitOther;
                    Price_WithVAT = u_OrderReceived_Item.ItemValues.Price_WithVAT;
                    Price_WithVAT_Unit = u_OrderReceived_Item.ItemValues.Price_WithVAT_Unit_Other;
                    UnitName = u_OrderReceived_Item.ItemValues.UnitOther.Name;
                    Unit = u_OrderReceived_Item.ItemValues.UnitOther.Name;
                    IsUnitOther = u_OrderReceived_Item.ItemValues.IsUnitOther;
                    // The coefficient also converts the verified count below. AmountVerified 24
                    // with coefficient 12 gives AmountVerify 2, rounded to 4 decimals. A
                    // coefficient of 0 throws; the catch logs it, and Notice is left unassigned.
                    UnitOtherCoeficient = u_OrderReceived_Item.ItemValues.UnitOther.Coeficient;

                    // Ak je doklad overeny
                    if (u_OrderReceived_Item.AmountVerifiedIsSet)
                    {
                        // Prepocitat podla merne jednotky
                        AmountVerify = Solletia.Basic.Numerics.Round(
                                        u_OrderReceived_Item.AmountVerified / u_OrderReceived_Item.ItemValues.UnitOther.Coeficient, 4);
                    }
                    else
                    {
                        // Unverified lines in the alternative unit start with a verified count of
                        // zero.
                        AmountVerify = decimal.Zero;
                    }

                    // The entered count mirrors the stored one, so AmountVerify_Required becomes
                    // Amount_Unit minus the verified count.
                    AmountVerify_UserEntered = AmountVerify;
                }
                else
                {
                    // Base-unit branch: IsUnitOther and UnitOtherCoeficient are not assigned here
                    // and keep their current values.
                    Amount_Unit = u_OrderReceived_Item.ItemValues.Amount_Unit;
                    Price_WithVAT = u_OrderReceived_Item.ItemValues.Price_WithVAT;
                    Price_WithVAT_Unit = u_OrderReceived_Item.ItemValues.Price_WithVAT_Unit;
                    UnitName = u_OrderReceived_Item.ItemValues.Unit;
                    Unit = u_OrderReceived_Item.ItemValues.Unit;
                    // Here the verified count is copied without conversion and regardless of
                    // AmountVerifiedIsSet.
                    AmountVerify = u_OrderReceived_Item.AmountVerified;
                    AmountVerify_UserEntered = AmountVerify;
                }

                Notice = u_OrderReceived_Item.ItemValues.Notice;
            }
            catch (Exception ex)
            {
                // The message names this method; the exception is not rethrown.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - From_OrderReceivedItem: {ex.Message}.");
            }
        }

        /// <summary>
        /// Records a verification for this line. The same count goes into both the stored and the
        /// entered value, so AmountVerify_Required becomes Amount_Unit minus it. Failures are
        /// logged, not thrown.
        /// </summary>
        public void SetStockVerifyModel(decimal u_AmountVerify)
        {
            try
            {
                this.AmountVerify = u_AmountVerify;
                this.AmountVerify_UserEntered = u_AmountVerify;
                // The flag is set last. Its notifications then refresh the icon, colour and
                // visibility with both counts already in place.
                this.AmountVerifiedIsSet = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - SetStockVerifyModel: {ex.Message}.");
            }
        }
    }
}
