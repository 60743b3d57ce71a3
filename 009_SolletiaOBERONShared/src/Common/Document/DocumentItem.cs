using System;
using System.ComponentModel;
using static Solletia.Basic.Numerics;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Basic.Common.VAT;

namespace Solletia.OBERON.Shared.Common.Document
{
    /// <summary>
    /// Dispose only marks the instance as disposed; no member checks that flag, so the item stays
    /// usable afterwards.
    /// </summary>
    public class DocumentItem : IDisposable
    {
        public const float CONST_ValidatePrice_Difference = 0.030f;


        //----------------------------------------//
        //                 Properties             //
        //----------------------------------------//

        private decimal lc_Amount_Unit_BeforeSet = 0;

        /// <summary>
        /// Source of the default currency code and of the configured unit-price decimal counts. The
        /// decimal-place getters and IsForeignCurrency check it for null before reading it.
        /// </summary>
        private AppConfiguration prp_AppConfiguration;
        public AppConfiguration _AppConfiguration { get { return prp_AppConfiguration; } }

        /// <summary>
        /// Read-only and set to Default here; no member of this class assigns it afterwards.
        /// </summary>
        private enm_FieldMappingMode prp_FieldMappingMode = enm_FieldMappingMode.Default;
        public enm_FieldMappingMode _FieldMappingMode { get { return prp_FieldMappingMode; } }



        /// <summary>
        /// The constructor turns this on. While it is on, each recalculating setter calls
        /// PricesCalculating after storing its value. PriceSET and Amount_SET save it, set it from
        /// their argument for a single assignment and then restore it, so a caller can store a raw
        /// value without the cascade.
        /// </summary>
        private bool prp_AutoCalculate;
        public bool _AutoCalculate { get { return prp_AutoCalculate; } set { prp_AutoCalculate = value; } }

        /// <summary>
        /// The value -1 marks "use the default". The constructor sets all seven prp_DecimalPlace_*
        /// fields to -1, and each getter maps -1 to a fixed count or to the configured one.
        /// </summary>
        private sbyte prp_DecimalPlace_Amount;
        /// <summary>
        /// Returns 3 while the field holds -1; any other stored value, including 0, comes back
        /// unchanged. Callers pass the result through Convert.ToByte, which throws for a negative
        /// number, so only -1 and values from 0 to 255 can be converted.
        /// </summary>
        public sbyte _DecimalPlace_Amount
        {
            get
            {
                if (prp_DecimalPlace_Amount == -1)
                {
                    return 3;
                }
                return prp_DecimalPlace_Amount;
            }
            set { prp_DecimalPlace_Amount = value; }
        }

        private sbyte prp_DecimalPlace_Price_WithVAT;
        /// <summary>
        /// Decimal places of the gross line total; -1 maps to 2. PricesCalculating also uses this
        /// count to round the undiscounted gross totals and the discount amount subtracted in
        /// set_Discount.
        /// </summary>
        public sbyte _DecimalPlace_Price_WithVAT     // Cena s DPH za položku (bez zahrnutia prípadnej zľavy)
        {
            get
            {
                if (prp_DecimalPlace_Price_WithVAT == -1)
                {
                    return 2;
                }
                return prp_DecimalPlace_Price_WithVAT;
            }
            set { prp_DecimalPlace_Price_WithVAT = value; }
        }

        private sbyte prp_DecimalPlace_Price_WithVAT_Unit;
        /// <summary>
        /// Decimal places of the gross price per unit. With -1 stored, the count comes from the
        /// configuration when one exists, and is 4 otherwise. The same count also rounds the gross
        /// alternative-unit prices and the foreign-currency gross unit prices.
        /// </summary>
        public sbyte _DecimalPlace_Price_WithVAT_Unit     // Cena s DPH za 1 MJ
        {
            get
            {
                if (prp_DecimalPlace_Price_WithVAT_Unit == -1)
                {
                    if(_AppConfiguration != null){ 
                        return _AppConfiguration.Common.Document_DecimalPlace_Price_WithVAT_Unit;
                    }
                    return 4;
                }
                return prp_DecimalPlace_Price_WithVAT_Unit;
            }
            set { prp_DecimalPlace_Price_WithVAT_Unit = value; }
        }

        private sbyte prp_DecimalPlace_Price_WithoutVAT;
        /// <summary>
        /// Decimal places of the net line total; -1 maps to 3.
        /// </summary>
        public sbyte _DecimalPlace_Price_WithoutVAT   // Cena bez DPH za položku (bez zahrnutia prípadnej zľavy)
        {
            get
            {
                if (prp_DecimalPlace_Price_WithoutVAT == -1)
                {
                    return 3;
                }
                return prp_DecimalPlace_Price_WithoutVAT;
            }
            set { prp_DecimalPlace_Price_WithoutVAT = value; }
        }

        private sbyte prp_DecimalPlace_Price_WithoutVAT_Unit;
        /// <summary>
        /// Decimal places of the net unit price. With -1 stored, the configured count is used, or 4
        /// without a configuration. The net alternative-unit prices are rounded with it too.
        /// </summary>
        public sbyte _DecimalPlace_Price_WithoutVAT_Unit  // Cena bez DPH za 1 MJ
        {
            get
            {
                if (prp_DecimalPlace_Price_WithoutVAT_Unit == -1)
                {
                    if(_AppConfiguration != null){ 
                        return _AppConfiguration.Common.Document_DecimalPlace_Price_WithoutVAT_Unit;
                    }
                    return 4;
                }
                return prp_DecimalPlace_Price_WithoutVAT_Unit;
            }
            set { prp_DecimalPlace_Price_WithoutVAT_Unit = value; }
        }

        private sbyte prp_DecimalPlace_Price_VAT;
        /// <summary>
        /// Decimal places passed as the last argument of the VAT_Calculating helpers, often
        /// increased by 1 and in one case by 3 before the call; -1 maps to 2.
        /// </summary>
        public sbyte _DecimalPlace_Price_VAT // Cena za položku
        {
            get
            {
                if (prp_DecimalPlace_Price_VAT == -1)
                {
                    return 2;
                }
                return prp_DecimalPlace_Price_VAT;
            }
            set { prp_DecimalPlace_Price_VAT = value; }
        }

        private sbyte prp_DecimalPlace_Price_VAT_FC;
        /// <summary>
        /// Same role as _DecimalPlace_Price_VAT for the foreign-currency VAT calculations. The
        /// FC_CurrencyCode setter writes 2 straight into the field, so after any currency
        /// assignment the -1 sentinel no longer applies.
        /// </summary>
        public sbyte _DecimalPlace_Price_VAT_FC // Cena za položku v cudzej mene
        {
            get
            {
                if (prp_DecimalPlace_Price_VAT_FC == -1)
                {
                    return 2;
                }
                return prp_DecimalPlace_Price_VAT_FC;
            }
            set { prp_DecimalPlace_Price_VAT_FC = value; }
        }

        /// <summary>
        /// Records whether the last price entered was gross or net. The amount cases of
        /// PricesCalculating keep that price per unit fixed and rederive the other one from it;
        /// None counts as gross wherever only set_price_WithoutVAT is tested.
        /// </summary>
        public enum enm_Price_UserInput_VATMode : byte { None, set_price_WithVAT, set_price_WithoutVAT };
        private enm_Price_UserInput_VATMode prp_Price_User_Input_VAT_Mode;
        /// <summary>
        /// Writable directly without any recalculation; Clone uses this to restore the mode after
        /// its price assignments.
        /// </summary>
        public enm_Price_UserInput_VATMode _Price_UserInput_VATMode { get { return prp_Price_User_Input_VAT_Mode; } set { prp_Price_User_Input_VAT_Mode = value; } }


        /// <summary>
        /// Records whether the last price was entered in the default currency or the foreign one.
        /// On an amount change, totals are rebuilt in that currency and then converted into the
        /// other.
        /// </summary>
        public enum enm_Price_UserInput_CurrencyMode : byte { None, set_Currency_Default, set_Currency_Other };
        private enm_Price_UserInput_CurrencyMode prp_Price_User_Input_Currency_Mode;
        public enm_Price_UserInput_CurrencyMode _Price_UserInput_CurrencyMode { get { return prp_Price_User_Input_Currency_Mode; } set { prp_Price_User_Input_Currency_Mode = value; } }


        private string prp_Number;  // Číslo položky
        public string Number { get { return prp_Number; } set { prp_Number = value; } }

        private string prp_Name;    // Názov položky
        public string Name { get { return prp_Name; } set { prp_Name = value; } }
        /// <summary>
        /// When an alternative unit exists, returns Name followed by the coefficient and the base
        /// unit in square brackets, for example Name plus " [" + coefficient + " " + Unit + "]";
        /// otherwise just Name.
        /// </summary>
        public string Name_UnitOther
        {
            get
            {
                if (IsUnitOther)
                {
                    // Uses the number of decimals reported for the coefficient, but never more
                    // than 4, so long fractional coefficients are formatted shorter.
                    byte                lc_DecP         = GetNumericPrecision(UnitOther.Coeficient);
                    if (lc_DecP > 4) { lc_DecP = 4; }
                    string              lc_Coef         = Format_Point(UnitOther.Coeficient, lc_DecP);
                    string              lc_Unit         = prp_Unit;
                    
                    return (Name + " [" + lc_Coef + " " + lc_Unit + "]");
                }
                return (Name);
            }
        }
        private string prp_Unit;    // Základná merná jednotka
        /// <summary>
        /// The new value is stored before the comparison, so it stays in place whether or not
        /// ZalvonoException.Throw returns after the same-unit warning.
        /// </summary>
        public string Unit { get { return prp_Unit; }
            set
            {
                prp_Unit = value;
                // Checked only when an alternative unit object exists and has a non-empty name; an
                // alternative name of null also skips the warning.
                if(prp_UnitOther != null && prp_UnitOther.Name != string.Empty && prp_Unit == prp_UnitOther.Name)
                {
                    ZalvonoException.Throw("Varovanie: základná a alternatívna merná jednotka sú rovnaké.");
                }
            }
        }

        /// <summary>
        /// Created in the constructor. Later reset in place or replaced with u_UnitItem.Clone() by
        /// UnitOtherSET; no code here assigns null. The getter returns the live object, so a caller
        /// can change Coeficient directly, and such a change triggers no recalculation.
        /// </summary>
        private DocumentItemUnitInfo prp_UnitOther; // Alternatívna merná jednotka
        public DocumentItemUnitInfo UnitOther { get { return prp_UnitOther; } }

        /// <summary>
        /// A coefficient of 0 (not set) or 1 (same size as the base unit) means there is no real
        /// alternative unit. All alternative-unit prices and amounts are then zeroed or copied
        /// one-to-one by PricesCalculating.
        /// </summary>
        public bool IsUnitOther
        {
            get
            {
                if (prp_UnitOther.Coeficient == 0 || prp_UnitOther.Coeficient == 1)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// True only for a currency code that is not blank and, when a configuration exists,
        /// differs from the configured default code. Every foreign-currency conversion step returns
        /// early when this is false.
        /// </summary>
        public bool IsForeignCurrency
        {
            get
            {
                // Null, empty and whitespace-only codes all mean no foreign currency.
                if (prp_FC_CurrencyCode == null || prp_FC_CurrencyCode == string.Empty || prp_FC_CurrencyCode.Trim() == string.Empty)
                {
                    return false;
                }
                // This comparison is case-sensitive: "eur" against a default of "EUR" counts as
                // foreign here, while PriceGET and PriceSET compare upper-cased codes.
                if (_AppConfiguration != null)
                {
                    if (prp_FC_CurrencyCode == _AppConfiguration.Common.CurrencyCode)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        private decimal prp_Amount_Unit;        // Množstvo v MJ
        /// <summary>
        /// The previous base amount is saved before the overwrite so that set_Amount_Unit can
        /// divide the old undiscounted total by it. This setter does not change the price input
        /// modes.
        /// </summary>
        public decimal Amount_Unit { get { return prp_Amount_Unit; } set { lc_Amount_Unit_BeforeSet = prp_Amount_Unit; prp_Amount_Unit = value; if (prp_AutoCalculate) { PricesCalculating(enm_PriceCalculation.set_Amount_Unit); } } }

        private decimal prp_Amount_UnitOther;   // Množstvo v alternatívnej MJ
        /// <summary>
        /// Saves the current base amount, not the previous alternative amount, because the discount
        /// branch of set_Amount_UnitOther divides a base-unit total by it.
        /// </summary>
        public decimal Amount_UnitOther { get { return prp_Amount_UnitOther; } set { lc_Amount_Unit_BeforeSet = prp_Amount_Unit; prp_Amount_UnitOther = value; if (prp_AutoCalculate) { PricesCalculating(enm_PriceCalculation.set_Amount_UnitOther); } } }





        private decimal prp_Price_WithoutVAT_Unit;   // Cena bez DPH za 1 základnú mernú jednotku
        /// <summary>
        /// Storing the price changes the modes whether or not AutoCalculate is on. So even a raw
        /// stored price decides which price a later amount change keeps fixed.
        /// </summary>
        public decimal Price_WithoutVAT_Unit { 
            get { 
                return prp_Price_WithoutVAT_Unit; 
            } 
            set {
                prp_Price_WithoutVAT_Unit = value;
                if (prp_AutoCalculate) { 
                    PricesCalculating(enm_PriceCalculation.set_Price_WithoutVAT_Unit); 
                } 
                // The modes are written after the recalculation, so PricesCalculating still sees
                // the previous modes; the price cases do not read them, but amount changes made
                // later do.
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
            } 
        }
        private decimal prp_Price_WithoutVAT_Unit_Other;   // Cena bez DPH za 1 alternatívnu mernú jednotku
        /// <summary>
        /// Unlike the gross counterpart, this setter has no coefficient guard. With coefficient 0
        /// or 1, set_Price_WithoutVAT_Unit_Other copies the value to the base-unit net price
        /// one-to-one.
        /// </summary>
        public decimal Price_WithoutVAT_Unit_Other 
        { 
            get 
            { 
                    return prp_Price_WithoutVAT_Unit_Other; 
            } 
            set { 
                    prp_Price_WithoutVAT_Unit_Other = value; 
                    if (prp_AutoCalculate) 
                    {
                    PricesCalculating(enm_PriceCalculation.set_Price_WithoutVAT_Unit_Other); 
                } 
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
            } 
        }


        private decimal prp_Price_WithVAT_Unit;   // Cena s DPH za 1 mernú jednotku
        /// <summary>
        /// Once recalculation runs, entering a gross unit price clears any discount:
        /// set_Price_WithVAT_Unit sets Discount to 0 and makes the undiscounted total equal to the
        /// new gross total. The other default-currency price setters behave the same way.
        /// </summary>
        public decimal Price_WithVAT_Unit { 
            get { 
                return prp_Price_WithVAT_Unit; 
            } 
            set {
                prp_Price_WithVAT_Unit = value;
                if (prp_AutoCalculate) { PricesCalculating(enm_PriceCalculation.set_Price_WithVAT_Unit); }
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default; 
            } 
        }

        private decimal prp_Price_WithVAT_Unit_Other;   // Cena s DPH za 1 alt. mernú jednotku
        public decimal Price_WithVAT_Unit_Other 
        { 
            get { 
                    return prp_Price_WithVAT_Unit_Other; 
            } 
            set {
                // The guard applies only while AutoCalculate is on. With it off, as in Clone, the
                // value is stored even without a usable coefficient. The non-short-circuit | and &
                // give the same result as || and && here.
                if ((UnitOther.Coeficient == 0 | UnitOther.Coeficient == 1) & _AutoCalculate)
                {
                    ZalvonoException.Throw("Nie je možné nastaviť cenu za alternatívnu mernú jednotku, nie je zadaný koeficient prepočtu merných jednotiek.");
                    // If ZalvonoException.Throw returns instead of throwing, the value is not stored
                    // and the input modes stay unchanged.
                    return;
                }
                prp_Price_WithVAT_Unit_Other                = value;
                if (prp_AutoCalculate)
                {
                    PricesCalculating(enm_PriceCalculation.set_Price_WithVAT_Unit_Other);
                }
                prp_Price_User_Input_VAT_Mode               = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode          = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
            } 
        }




        private decimal prp_Price_WithoutVAT;   // Cena celkom za položku, bez DPH
        /// <summary>
        /// The recalculation rounds the stored total and gives it the sign of the amount, so after
        /// the call the getter may return a value that differs from the one assigned.
        /// </summary>
        public decimal Price_WithoutVAT 
        { 
            get 
            { 
                return prp_Price_WithoutVAT; 
            } 
            set { 
                prp_Price_WithoutVAT = value; 
                if(prp_AutoCalculate) { 
                    PricesCalculating(enm_PriceCalculation.set_Price_WithoutVAT); 
                }
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
            } 
        }

        private decimal prp_Price_WithVAT;  // Cena celkom za položku, s DPH
        /// <summary>
        /// As with Price_WithoutVAT, the stored total is rounded and, with a negative amount, made
        /// negative by set_Price_WithVAT.
        /// </summary>
        public decimal Price_WithVAT 
        { 
            get { 
                return prp_Price_WithVAT; 
            } 
            set {
                prp_Price_WithVAT = value;
                if (prp_AutoCalculate) { 
                    PricesCalculating(enm_PriceCalculation.set_Price_WithVAT); 
                } 
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
            } 
        }

        private decimal prp_Price_WithVAT_WithoutDiscount;  // Cena celkom za položku, s DPH bez zľavy
        /// <summary>
        /// Gross line total before the discount. set_Discount derives the discounted prices from
        /// it, so it must be nonzero before a discount is applied, or set_Discount reports an
        /// unknown price before the discount.
        /// </summary>
        public decimal Price_WithVAT_WithoutDiscount 
        { 
            get 
            { 
                return prp_Price_WithVAT_WithoutDiscount; 
            } 
            set { 
                prp_Price_WithVAT_WithoutDiscount = value; 
                if (prp_AutoCalculate) { 
                    PricesCalculating(enm_PriceCalculation.set_Price_WithVAT_WithoutDiscount); 
                } 
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
            } 
        }

        /// <summary>
        /// Divides the undiscounted gross total by the alternative amount when an alternative unit
        /// exists, else by the base amount. Example: 120 over Amount_Unit 4 gives 30; with
        /// coefficient 6 and Amount_UnitOther 2 it gives 60. If the total or the amount is 0, the
        /// total itself is returned.
        /// </summary>
        public decimal Price_WithVAT_WithoutDiscount_Unit
        {
            get 
            {
                if (IsUnitOther)
                {
                    if(Price_WithVAT_WithoutDiscount != 0 && Amount_UnitOther != 0) { 
                        return Price_WithVAT_WithoutDiscount / Amount_UnitOther;
                    }
                }
                else
                {
                    if (Price_WithVAT_WithoutDiscount != 0 && Amount_Unit != 0)
                    {
                        return Price_WithVAT_WithoutDiscount / Amount_Unit;
                    }
                }
                return Price_WithVAT_WithoutDiscount;
            }
        }

        /// <summary>
        /// Computed on every read from the undiscounted gross total and the current rate, rounded
        /// to the net line decimals; nothing is stored.
        /// </summary>
        public decimal Price_WithoutVAT_WithoutDiscount
        {
            get
            {
                return VAT_Calculating.Get_PriceWithoutVAT(Price_WithVAT_WithoutDiscount, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
            }
        }

        private decimal prp_Discount;   // Zľava
        /// <summary>
        /// The value is a percentage of the undiscounted gross total, as set_Discount computes
        /// WithoutDiscount / 100 * Discount.
        /// </summary>
        public decimal Discount 
        { 
            get{ return prp_Discount; } 
            set 
            {
                // While no discount is active, the current gross total is taken as the
                // undiscounted base before anything else. This runs even when the new value is 0
                // or equal to the old one, so the base follows the gross total until a discount is
                // first set.
                if (prp_Discount == 0)
                {
                    prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;
                }
                // Assigning the current value again returns here without recalculating. Example:
                // gross 100 with no discount, then Discount = 10, stores base 100 and set_Discount
                // brings the gross total to 90.
                if (prp_Discount == value) return;
                prp_Discount = value; 
                if(prp_AutoCalculate) PricesCalculating(enm_PriceCalculation.set_Discount); 
            } 
        }

        private string prp_CashRegister_Code;   // Číslo EET položky
        public string CashRegister_Code { get { return prp_CashRegister_Code; } set { prp_CashRegister_Code = value; } }

        private string prp_BarCode;   // Čiarový kód položky
        public string BarCode { get { return prp_BarCode; } set { prp_BarCode = value; } }

        private string prp_CustomsTariffCode;   // Clong kód položky
        public string CustomsTariffCode { get { return prp_CustomsTariffCode; } set { prp_CustomsTariffCode = value; } }

        /// <summary>
        /// The constructor fills this with a new GUID string. Clone overwrites it with the source's
        /// value, and Clear sets it to an empty string without making a new one.
        /// </summary>
        public string RecordGUID { get; set; }

        private long prp_IDNum_Stock;   // ID Šladu
        public long IDNum_Stock { get { return prp_IDNum_Stock; } set { prp_IDNum_Stock = value; } }

        private long prp_IDNum_StockCard;   //ID kmeňovej karty
        public long IDNum_StockCard { get { return prp_IDNum_StockCard; } set { prp_IDNum_StockCard = value; } }

        private long prp_IDNum_StockCardVariant;   // ID variantnej karty
        public long IDNum_StockCardVariant { get { return prp_IDNum_StockCardVariant; } set { prp_IDNum_StockCardVariant = value; } }
        private decimal prp_VAT_Rate;
        /// <summary>
        /// Triggers set_VAT_Rate, which keeps the net unit price and rebuilds the totals. It also
        /// clears the discount, but it leaves the price input modes unchanged.
        /// </summary>
        public decimal VAT_Rate
        {
            get { return prp_VAT_Rate; }
            set
            {
                prp_VAT_Rate = value;
                if (prp_AutoCalculate)
                {
                    PricesCalculating(enm_PriceCalculation.set_VAT_Rate);
                }
            }
        }


        /// <summary>
        /// Read-only. The FC_CurrencyCode setter and Clear set it to 1, and it is passed with the
        /// rate to each Currency.Features conversion.
        /// </summary>
        private int prp_FC_ExchangeAmount;
        public int FC_ExchangeAmount { get { return prp_FC_ExchangeAmount; } }

        /// <summary>
        /// Read-only; the FC_CurrencyCode setter and Clear reset it to false. When true, the two
        /// conversion helpers swap ConvertToDefaultCurrency and ConvertToForeignCurrency.
        /// </summary>
        private bool prp_FC_IsInverseExchangeRate;
        public bool FC_IsInverseExchangeRate { get { return prp_FC_IsInverseExchangeRate; } }

        /// <summary>
        /// Setting the rate triggers no recalculation. A rate of 0 makes both conversion helpers
        /// call z_FC_Prices_Clear, which zeroes the foreign prices and also writes 0 back here.
        /// </summary>
        private decimal prp_FC_ExchangeRate;
        public decimal FC_ExchangeRate { get { return prp_FC_ExchangeRate; } set { prp_FC_ExchangeRate = value; } }


        private string prp_FC_CurrencyCode = string.Empty;
        /// <summary>
        /// Assigning a code neither converts existing prices nor recalculates anything; the foreign
        /// prices only change at the next PricesCalculating that ends in a conversion.
        /// </summary>
        public string FC_CurrencyCode
        {
            get { return prp_FC_CurrencyCode; }
            set
            {
                prp_FC_CurrencyCode = value;
                // Null is stored as empty, so later code can call methods on the field without a
                // null check.
                if (prp_FC_CurrencyCode == null) { prp_FC_CurrencyCode = string.Empty; }
                // Each assignment, even of the same code, resets the exchange amount, inverse flag
                // and foreign VAT decimals to these fixed values.
                prp_FC_ExchangeAmount       = 1;
                prp_FC_IsInverseExchangeRate= false;
                prp_DecimalPlace_Price_VAT_FC = 2;
                // An empty code zeroes the foreign prices and the exchange rate. This is why Clone
                // assigns FC_CurrencyCode before FC_ExchangeRate and the foreign prices.
                if (prp_FC_CurrencyCode == null || prp_FC_CurrencyCode == string.Empty) {
                    z_FC_Prices_Clear();
                    return;
                }

                ZalvonoException.GetDefault();
            }
        }




        private decimal prp_FC_Price_WithoutVAT_Unit;   // Cena bez DPH za 1 základnú mernú jednotku NA CUDZIE 
        /// <summary>
        /// Entering a foreign price marks the input as foreign currency. Later amount changes then
        /// rebuild the foreign totals first and convert them into the default currency.
        /// </summary>
        public decimal FC_Price_WithoutVAT_Unit
        {
            get
            {
                return prp_FC_Price_WithoutVAT_Unit;
            }
            set
            {
                prp_FC_Price_WithoutVAT_Unit            = value;
                if (prp_AutoCalculate)          { PricesCalculating(enm_PriceCalculation.set_FC_Price_WithoutVAT_Unit); }
                prp_Price_User_Input_VAT_Mode           = enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                // Both modes are set after the recalculation; as with the default-currency
                // setters, this happens even when AutoCalculate is off.
                prp_Price_User_Input_Currency_Mode      = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
            }
        }

        private decimal prp_FC_Price_WithoutVAT_Unit_Other;   // Cena bez DPH za 1 alternatívnu mernú jednotku NA CUDZIE 
        public decimal FC_Price_WithoutVAT_Unit_Other
        {
            get
            {
                return prp_FC_Price_WithoutVAT_Unit_Other;
            }
            set
            {
                // The guard applies only with AutoCalculate on. When ZalvonoException.Throw
                // returns, the value is not stored and both modes keep their previous values.
                if ((UnitOther.Coeficient == 0 | UnitOther.Coeficient == 1) & _AutoCalculate)
                {
                    ZalvonoException.Throw("Nie je možné nastaviť cenu za alternatívnu mernú jednotku bez DPH, nie je zadaný koeficient prepočtu merných jednotiek.");
                    return;
                }
                prp_FC_Price_WithoutVAT_Unit_Other      = value;
                if (prp_AutoCalculate)           {  PricesCalculating(enm_PriceCalculation.set_FC_Price_WithoutVAT_Unit_Other); }
                prp_Price_User_Input_VAT_Mode           = enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                prp_Price_User_Input_Currency_Mode      = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
            }
        }



        private decimal prp_FC_Price_WithVAT_Unit;   // Cena s DPH za 1 mernú jednotku NA CUDZIE
        /// <summary>
        /// With recalculation on, set_FC_Price_WithVAT_Unit clears the discount and then overwrites
        /// every default-currency price from the foreign ones.
        /// </summary>
        public decimal FC_Price_WithVAT_Unit { 
            get {
                return prp_FC_Price_WithVAT_Unit; 
            } 
            set
            { 
                prp_FC_Price_WithVAT_Unit           = value;
                if (prp_AutoCalculate)          {  PricesCalculating(enm_PriceCalculation.set_FC_Price_WithVAT_Unit); }
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
            } 
        }

        private decimal prp_FC_Price_WithVAT_Unit_Other;   // Cena s DPH za 1 alt. mernú jednotku NA CUDZIE
        /// <summary>
        /// Same guard as the net foreign alternative-unit setter: a coefficient of 0 or 1 with
        /// AutoCalculate on stops the assignment before anything is stored.
        /// </summary>
        public decimal FC_Price_WithVAT_Unit_Other
        {
            get
            {
                return prp_FC_Price_WithVAT_Unit_Other;
            }
            set
            {
                if ((UnitOther.Coeficient == 0 | UnitOther.Coeficient == 1) & _AutoCalculate)
                {
                    ZalvonoException.Throw("Nie je možné nastaviť cenu za alternatívnu mernú jednotku, nie je zadaný koeficient prepočtu merných jednotiek.");
                    return;
                }
                prp_FC_Price_WithVAT_Unit_Other         = value;
                if (prp_AutoCalculate)          { PricesCalculating(enm_PriceCalculation.set_FC_Price_WithVAT_Unit_Other); }
                prp_Price_User_Input_VAT_Mode           = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode      = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
            }
        }

        private decimal prp_FC_Price_WithoutVAT;   // Cena celkom za položku, bez DPH NA CUDZIE 
        /// <summary>
        /// set_FC_Price_WithoutVAT rounds the stored total and derives the unit prices from it,
        /// without the sign adjustment used for default-currency totals.
        /// </summary>
        public decimal FC_Price_WithoutVAT
         {
             get 
             { 
                 return prp_FC_Price_WithoutVAT; 
             } 
             set 
             { 
                prp_FC_Price_WithoutVAT                = value; 
                if (prp_AutoCalculate)          { PricesCalculating(enm_PriceCalculation.set_FC_Price_WithoutVAT); }
                prp_Price_User_Input_VAT_Mode          = enm_Price_UserInput_VATMode.set_price_WithoutVAT;
                prp_Price_User_Input_Currency_Mode     = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
            } 
        }

        private decimal prp_FC_Price_WithVAT;  // Cena celkom za položku, s DPH NA CUDZIE 
        /// <summary>
        /// With AutoCalculate on, this also runs inside set_FC_Price_WithVAT_WithoutDiscount, where
        /// the discount is reapplied right after.
        /// </summary>
        public decimal FC_Price_WithVAT { 
            get { 
                return prp_FC_Price_WithVAT; 
            } 
            set
            {
                prp_FC_Price_WithVAT                = value;
                if (prp_AutoCalculate)          { PricesCalculating(enm_PriceCalculation.set_FC_Price_WithVAT); }
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
            } 
        }

        private decimal prp_FC_Price_WithVAT_WithoutDiscount;  // Cena celkom za položku, s DPH bez zľavy NA CUDZIE 
        /// <summary>
        /// Triggers set_FC_Price_WithVAT_WithoutDiscount, which routes the value through
        /// FC_Price_WithVAT and Discount, so both setters' effects follow.
        /// </summary>
        public decimal FC_Price_WithVAT_WithoutDiscount 
        { 
            get 
            { 
                return prp_FC_Price_WithVAT_WithoutDiscount; 
            } 
            set 
            { 
                prp_FC_Price_WithVAT_WithoutDiscount    = value; 
                if (prp_AutoCalculate)          { PricesCalculating(enm_PriceCalculation.set_FC_Price_WithVAT_WithoutDiscount); }
                prp_Price_User_Input_VAT_Mode           = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode      = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
            }
        }




        private string prp_VariantName; // Popisný názov
        public string VariantName { get { return prp_VariantName; } set { prp_VariantName = value; } }

        private string prp_Notice;      // Poznámka
        public string Notice { get { return (prp_Notice); } set { prp_Notice = value; } }


        /// <summary>
        /// Stored and copied by Clone; PricesCalculating does not read it, so an advance item is
        /// priced like a standard one.
        /// </summary>
        [FlagsAttribute]
        public enum enm_ItemCalculateTypes : byte
        {
            [Description("Štandardná položka")]                Standard = 0,
            [Description("Záloha (nezdanená)")]                Advance = 4,
            [Description("Záloha (zdanená)")]                  AdvanceInvoice = 8,
        }
        private enm_ItemCalculateTypes prp_ItemCalculateType;
        public enm_ItemCalculateTypes ItemCalculateType
        {
            get { return prp_ItemCalculateType; }
            set { prp_ItemCalculateType = value; }
        }

        public enum enm_Import_Synchro_FieldName : int {
            [Description("Bez Synchronizácie")]     None = 0,
            [Description("Číslo skladovej karty")]  Number = 1,
            [Description("Čiarový kód")]            BarCode = 2, 
           
        }

        /// <summary>
        /// Free slot for the caller. Clone does not copy it and Clear does not reset it.
        /// </summary>
        private object prp_Tag;
        public object Tag { get { return prp_Tag; } set { prp_Tag = value; } }


        /// <summary>
        /// Names the field that was just changed: 1 to 5 for rate, amounts, coefficient and
        /// discount, 11 to 17 for default-currency prices, 21 to 27 for foreign prices. 99 fills in
        /// derived values after stored data has been loaded into the fields.
        /// </summary>
        public enum enm_PriceCalculation : byte 
        { 
            None = 0, set_VAT_Rate = 1, set_Amount_Unit = 2, set_Amount_UnitOther = 3, set_UnitOther_Coefficient = 4, set_Discount = 5,
            set_Price_WithoutVAT_Unit = 11, set_Price_WithoutVAT_Unit_Other = 12, set_Price_WithVAT_Unit = 13, set_Price_WithVAT_Unit_Other = 14, set_Price_WithoutVAT = 15,
            set_Price_WithVAT = 16, set_Price_WithVAT_WithoutDiscount = 17, set_FC_Price_WithoutVAT_Unit = 21, set_FC_Price_WithoutVAT_Unit_Other = 22, set_FC_Price_WithVAT_Unit = 23,
            set_FC_Price_WithVAT_Unit_Other = 24, set_FC_Price_WithoutVAT = 25, set_FC_Price_WithVAT = 26, set_FC_Price_WithVAT_WithoutDiscount = 27, initialize_After_Loading = 99
        }


        //----------------------------------------//
        //                Konštruktor                //
        //----------------------------------------//

        public DocumentItem(AppConfiguration u_AppConfiguration)
        {
            // An exception here is only written to the console, and the constructor returns the
            // object as far as it got.
            try { 
                prp_AppConfiguration = u_AppConfiguration;

                // For a new instance the auto-property is still null, so every item gets a fresh
                // GUID here; Clone replaces it afterwards through its initializer.
                if (string.IsNullOrWhiteSpace(RecordGUID))
                {
                    RecordGUID = Guid.NewGuid().ToString();
                }

                // Must exist before anything reads IsUnitOther or UnitOther, since those getters
                // dereference it without a null check.
                prp_UnitOther = new DocumentItemUnitInfo();

                // New items start recalculating on each change, with the input taken as gross
                // prices in the default currency.
                prp_AutoCalculate = true;
                prp_Price_User_Input_VAT_Mode       = enm_Price_UserInput_VATMode.set_price_WithVAT;
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
                // Every decimal count starts at the -1 sentinel, so the getters supply the fixed
                // or configured defaults until a caller sets them.
                prp_DecimalPlace_Amount             = -1;
                prp_DecimalPlace_Price_WithoutVAT   = -1;
                prp_DecimalPlace_Price_WithoutVAT_Unit = -1;
                prp_DecimalPlace_Price_WithVAT      = -1;
                prp_DecimalPlace_Price_WithVAT_Unit = -1;
                prp_DecimalPlace_Price_VAT          = -1;
                prp_DecimalPlace_Price_VAT_FC       = -1;
        }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Kalkulácia všetkých cien a siahodného výpočtu.
        /// </summary>
        public void PricesCalculating(enm_PriceCalculation u_Action)
        {
            // Rederives all dependent fields from the one named by u_Action, writing backing
            // fields directly, so setters run only through the explicit property writes and
            // recursive calls in some cases. Default-currency cases end in
            // z_Calculating_Prices_To_ForeignCurrency and foreign cases in
            // z_Calculating_Prices_To_DefaultCurrency, so the currency just edited overwrites the
            // other. Any exception, including one from ZalvonoException.Throw if it throws, is
            // written to the console; fields assigned before it keep their new values. It can be
            // called directly and then ignores _AutoCalculate.
            try
            {
                switch (u_Action)
                {
                    // Used after fields were filled from storage. Zero unit prices and the foreign
                    // undiscounted total are filled in, and so is a missing coefficient; nonzero
                    // stored values are kept. The alternative-unit prices are always recomputed,
                    // and no currency conversion is done.
                    case enm_PriceCalculation.initialize_After_Loading:
                        if (prp_Price_WithVAT_Unit == 0)
                        {
                            // With no quantity a unit price can't be derived, so it stays 0.
                            if (prp_Amount_Unit == 0)
                            {
                                prp_Price_WithVAT_Unit = 0;
                            }
                            else if (prp_Discount == 0 && prp_Price_WithVAT_WithoutDiscount != 0)
                            {
                                // Without a discount the undiscounted total is the better source.
                                // Example: undiscounted 100 over amount 4 gives 25; with a 10%
                                // discount the next branch divides the discounted 90 instead and
                                // gives 22.5.
                                prp_Price_WithVAT_Unit = Round(Convert.ToDecimal(prp_Price_WithVAT_WithoutDiscount / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            }
                            else
                            {
                                prp_Price_WithVAT_Unit = Round(Convert.ToDecimal(prp_Price_WithVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            }
                        }

                        // Derives a coefficient from the two stored amounts only when none is set,
                        // rounded to 3 decimals. Example: Amount_Unit 12 and Amount_UnitOther 2
                        // give 6. The value is written straight into UnitOther.Coeficient.
                        if ((UnitOther.Coeficient == 0 | UnitOther.Coeficient == 1) & prp_Amount_UnitOther != 0)
                        {
                            UnitOther.Coeficient = Convert.ToDecimal(Round(prp_Amount_Unit / prp_Amount_UnitOther, 3, enm_RoundType.Matematical_1));
                        }
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other        = 0;
                            prp_Price_WithoutVAT_Unit_Other     = 0;
                        }
                        else
                        {
                            // Price per alternative unit = price per base unit × coefficient, for
                            // example 2.5 × 6 = 15, rounded to the unit decimals.
                            prp_Price_WithVAT_Unit_Other = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Only a zero foreign undiscounted total is derived; a stored one is kept.
                        if (prp_FC_Price_WithVAT_WithoutDiscount == 0)
                        {
                            if (prp_Discount == 0)
                            {
                                prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;
                            }
                            else if (prp_FC_Price_WithVAT != 0 && prp_Price_WithVAT != 0)
                            {
                                // With a discount, the default undiscounted total is scaled by the
                                // ratio of the two discounted totals and rounded to a fixed 2
                                // decimals. Example: 100 × (36 / 90) = 40. If either discounted
                                // total is 0, the field stays 0.
                                prp_FC_Price_WithVAT_WithoutDiscount = Round(prp_Price_WithVAT_WithoutDiscount * (prp_FC_Price_WithVAT / prp_Price_WithVAT), 2, enm_RoundType.Matematical_1);
                            }
                        }

                        // Same derivation as for the default gross unit price, using the
                        // default-currency unit decimals for the foreign value.
                        if (prp_FC_Price_WithVAT_Unit == 0)
                        {
                            if (prp_Amount_Unit == 0)
                            {
                                prp_FC_Price_WithVAT_Unit = 0;
                            }
                            else if (prp_Discount == 0 && prp_FC_Price_WithVAT_WithoutDiscount != 0)
                            {
                                prp_FC_Price_WithVAT_Unit = Round(prp_FC_Price_WithVAT_WithoutDiscount / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            }
                            else
                            {
                                prp_FC_Price_WithVAT_Unit = Round(prp_FC_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            }
                        }

                        if (IsUnitOther == false)
                        {
                            prp_FC_Price_WithVAT_Unit_Other     = 0;
                            prp_FC_Price_WithoutVAT_Unit_Other  = 0;
                        }
                        else
                        {
                            // Foreign alternative-unit prices follow the foreign base-unit prices
                            // and the coefficient, just like the default-currency ones above.
                            prp_FC_Price_WithVAT_Unit_Other     = prp_FC_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithVAT_Unit_Other     = Round(prp_FC_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_FC_Price_WithoutVAT_Unit_Other  = prp_FC_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithoutVAT_Unit_Other  = Round(prp_FC_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }
                        break;

                    // The new base amount is already stored; this case rebuilds the alternative
                    // amount and then the prices in the currency last entered.
                    case enm_PriceCalculation.set_Amount_Unit:
                        if (IsUnitOther == false)
                        {
                            prp_Amount_UnitOther = 0;
                        }
                        else
                        {
                            // Alternative amount = base amount / coefficient, rounded to 3
                            // decimals: 12 / 6 = 2.
                            prp_Amount_UnitOther = prp_Amount_Unit / UnitOther.Coeficient;
                            prp_Amount_UnitOther = Round(prp_Amount_UnitOther, 3, enm_RoundType.Matematical_1);
                        }

                        // Prices were last entered in the foreign currency, so the foreign prices
                        // are rebuilt and then converted into the default ones.
                        if (prp_Price_User_Input_Currency_Mode == enm_Price_UserInput_CurrencyMode.set_Currency_Other)
                        {
                            if (prp_Discount != 0)
                            {
                                decimal lc_WithVAT_Unit = 0;
                                // The undiscounted price per unit is recovered from the total and
                                // the previous amount. Math.Abs keeps it positive, so the new
                                // total takes the sign of the new amount. A previous amount of 0
                                // gives 0, which makes the following set_Discount report an
                                // unknown price before the discount.
                                if (lc_Amount_Unit_BeforeSet == 0) { lc_WithVAT_Unit = 0; } 
                                else { lc_WithVAT_Unit = Round(Math.Abs(prp_FC_Price_WithVAT_WithoutDiscount / lc_Amount_Unit_BeforeSet), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1); }
                                // Foreign undiscounted total = recovered unit price × new amount.
                                // Example: 40 over an old amount of 4 gives 10 per unit, and a new
                                // amount of 6 gives 60.
                                prp_FC_Price_WithVAT_WithoutDiscount = Round(lc_WithVAT_Unit * prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                z_Calculating_Prices_To_DefaultCurrency();
                                // After the conversion, the discount branch delegates the remaining
                                // work to set_Discount and returns. The unit-other and currency
                                // steps below therefore do not run here.
                                PricesCalculating(enm_PriceCalculation.set_Discount); return;
                            }

                            else
                            {
                                // Without a discount, the foreign unit price of the kind last
                                // entered stays fixed and only the totals move. The foreign unit
                                // prices themselves are not recomputed in this branch.
                                if (prp_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithVAT)
                                {
                                    prp_FC_Price_WithVAT = prp_FC_Price_WithVAT_Unit * prp_Amount_Unit;
                                    prp_FC_Price_WithVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                    {
                                        // Net is derived from gross with the foreign VAT decimals
                                        // plus one as the last argument.
                                        prp_FC_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_FC_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT_FC + 1));
                                    }
                                }

                                else
                                {
                                    // The net foreign unit price was last entered, so the net
                                    // total follows it and the gross total is derived from the net
                                    // total.
                                    prp_FC_Price_WithoutVAT = prp_FC_Price_WithoutVAT_Unit * prp_Amount_Unit;
                                    prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_FC_Price_WithVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                    {
                                        // Gross is derived from net here with a fixed 2 as the
                                        // last argument, not from a _DecimalPlace_* property.
                                        prp_FC_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_FC_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), 2);
                                    }
                                }

                                // Foreign alternative-unit prices are rebuilt from the unchanged
                                // foreign unit prices.
                                if (IsUnitOther == false)
                                {
                                    prp_FC_Price_WithVAT_Unit_Other     = 0;
                                    prp_FC_Price_WithoutVAT_Unit_Other  = 0;
                                }
                                else
                                {
                                    prp_FC_Price_WithVAT_Unit_Other     = prp_FC_Price_WithVAT_Unit * UnitOther.Coeficient;
                                    prp_FC_Price_WithVAT_Unit_Other     = Round(prp_FC_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                                    prp_FC_Price_WithoutVAT_Unit_Other  = prp_FC_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                                    prp_FC_Price_WithoutVAT_Unit_Other  = Round(prp_FC_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                                }
                                // With no discount the undiscounted total simply follows the
                                // total, so a discount set later starts from the current price.
                                if (prp_Discount==0)
                                {
                                    prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;
                                }
                                // Overwrites all default-currency prices from the foreign ones,
                                // using the exchange rate as it stands now.
                                z_Calculating_Prices_To_DefaultCurrency();
                            }
                        }

                        else //set_Currency_Default
                        {
                            if (prp_Discount != 0)
                            {
                                decimal lc_WithVAT_Unit = 0;
                                // Same recovery as in the foreign branch, but on the
                                // default-currency undiscounted total. A previous amount of 0
                                // leaves the unit price at 0.
                                if (lc_Amount_Unit_BeforeSet == 0) { lc_WithVAT_Unit = 0; } 
                                else { lc_WithVAT_Unit = Round(Math.Abs(prp_Price_WithVAT_WithoutDiscount / lc_Amount_Unit_BeforeSet), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1); }
                                // Example: undiscounted 100 over an old amount of 4 is 25 per
                                // unit, so a new amount of 6 gives 150. set_Discount then applies
                                // the percentage to 150.
                                prp_Price_WithVAT_WithoutDiscount = Round(lc_WithVAT_Unit * prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                PricesCalculating(enm_PriceCalculation.set_Discount); return;
                            }
                            else
                            {
                                if (prp_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithVAT)
                                {
                                    // The gross unit price stays fixed: 25 × 6 = 150. Net is then
                                    // derived from the gross total, and the net unit price from
                                    // the net total.
                                    prp_Price_WithVAT = prp_Price_WithVAT_Unit * prp_Amount_Unit;
                                    prp_Price_WithVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_Price_WithoutVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                    {
                                        // Net total from the gross total through the VAT helper,
                                        // with the VAT decimals plus one.
                                        prp_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                                    }

                                    // Skipped for a zero amount, so the net unit price keeps its
                                    // old value instead of dividing by zero.
                                    if (prp_Amount_Unit != 0) { prp_Price_WithoutVAT_Unit = Round(prp_Price_WithoutVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1); }
                                }

                                else
                                {
                                    // The net unit price stays fixed: 10 × 6 = 60 net. The gross
                                    // total is derived from it below.
                                    prp_Price_WithoutVAT = prp_Price_WithoutVAT_Unit * prp_Amount_Unit;
                                    prp_Price_WithoutVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                                    // At a zero rate the gross total is just the net total rounded
                                    // to the gross line decimals.
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_Price_WithVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else if (_Price_UserInput_VATMode == enm_Price_UserInput_VATMode.set_price_WithVAT)
                                    {
                                        prp_Price_WithVAT = prp_Price_WithVAT_Unit * prp_Amount_Unit;
                                        prp_Price_WithVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else if (prp_VAT_Rate == 0)
                                    {
                                        prp_Price_WithVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                    {
                                        // Gross total from the net total through the VAT helper,
                                        // with the plain VAT decimal count.
                                        prp_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT));
                                    }

                                    // The gross unit price is re-derived from the total so that it
                                    // matches the rounded total; a zero amount skips it.
                                    if (prp_Amount_Unit != 0) { prp_Price_WithVAT_Unit = Round(prp_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1); }
                                }

                                // Alternative-unit prices are rebuilt from the base-unit prices of
                                // this branch and the coefficient.
                                if (IsUnitOther == false)
                                {
                                    prp_Price_WithVAT_Unit_Other        = 0;
                                    prp_Price_WithoutVAT_Unit_Other     = 0;
                                }
                                else
                                {
                                    prp_Price_WithVAT_Unit_Other = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                                    prp_Price_WithVAT_Unit_Other = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                                    prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                                    prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                                }
                                if (prp_Discount == 0)
                                {
                                    prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;
                                }
                                // Overwrites the foreign prices from the new default-currency
                                // ones.
                                z_Calculating_Prices_To_ForeignCurrency();
                            }
                        }
                        break;

                    // The alternative amount was entered. The base amount is derived first, and
                    // the same currency, discount and VAT branching as in set_Amount_Unit follows.
                    case enm_PriceCalculation.set_Amount_UnitOther:
                        if (IsUnitOther == false)
                        {
                            // With no real alternative unit, the value is copied one-to-one into
                            // the base amount. Assigning Amount_UnitOther then changes the
                            // quantity itself.
                            prp_Amount_Unit = prp_Amount_UnitOther;
                        }
                        else
                        {
                            // Base amount = alternative amount × coefficient, rounded to the
                            // amount decimals: 2 × 6 = 12.
                            prp_Amount_Unit = prp_Amount_UnitOther * UnitOther.Coeficient;
                            prp_Amount_Unit = Round(prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Amount), enm_RoundType.Matematical_1);
                        }

                        // As in set_Amount_Unit, the currency in which prices were last entered is
                        // rebuilt first and converted into the other.
                        if (prp_Price_User_Input_Currency_Mode == enm_Price_UserInput_CurrencyMode.set_Currency_Other)
                        {
                            if (prp_Discount != 0)
                            {
                                decimal lc_WithVAT_Unit = 0;
                                // Recovers the old foreign undiscounted unit price from the base
                                // amount saved by the Amount_UnitOther setter; 0 when that amount
                                // was 0.
                                if (lc_Amount_Unit_BeforeSet == 0) { lc_WithVAT_Unit = 0; } 
                                else { lc_WithVAT_Unit = Round(Math.Abs(prp_FC_Price_WithVAT_WithoutDiscount / lc_Amount_Unit_BeforeSet), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1); }
                                prp_FC_Price_WithVAT_WithoutDiscount = Round(lc_WithVAT_Unit * prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                z_Calculating_Prices_To_DefaultCurrency();
                                PricesCalculating(enm_PriceCalculation.set_Discount);
                                return;
                            }
                            else
                            {
                                // Rebuilds the foreign totals from the fixed foreign unit price.
                                // Unlike set_Amount_Unit, this branch does not recompute the
                                // foreign alternative-unit prices.
                                if (prp_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithVAT)
                                {
                                    prp_FC_Price_WithVAT = prp_FC_Price_WithVAT_Unit * prp_Amount_Unit;
                                    prp_FC_Price_WithVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                    {
                                        prp_FC_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_FC_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT_FC + 1));
                                    }
                                }
                                else
                                {
                                    prp_FC_Price_WithoutVAT = prp_FC_Price_WithoutVAT_Unit * prp_Amount_Unit;
                                    prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_FC_Price_WithVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                        prp_FC_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_FC_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT));
                                }

                                // As elsewhere, with no discount the undiscounted foreign total
                                // follows the foreign total.
                                if (prp_Discount == 0)
                                {
                                    prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;
                                }
                                // Default-currency prices are overwritten from the rebuilt foreign
                                // ones.
                                z_Calculating_Prices_To_DefaultCurrency();
                            }
                        }

                        else //set_Currency_Default
                        {
                            if (prp_Discount != 0)
                            {
                                decimal lc_WithVAT_Unit = 0;
                                // Unlike set_Amount_Unit, a previous amount of 0 falls back to
                                // dividing by the new base amount, so the undiscounted total is
                                // kept unchanged. If that amount is 0 too, the division throws,
                                // and the outer catch writes the error to the console.
                                if (lc_Amount_Unit_BeforeSet == 0) { lc_WithVAT_Unit = Round(Math.Abs(prp_Price_WithVAT_WithoutDiscount / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1); } 
                                else { lc_WithVAT_Unit = Round(Math.Abs(prp_Price_WithVAT_WithoutDiscount / lc_Amount_Unit_BeforeSet), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1); }
                                prp_Price_WithVAT_WithoutDiscount = Round(lc_WithVAT_Unit * prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                PricesCalculating(enm_PriceCalculation.set_Discount);
                                return;
                            }
                            else
                            {
                                // Gross mode keeps the gross unit price and rebuilds both totals.
                                // The net unit price is not re-derived in this branch.
                                if (prp_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithVAT)
                                {
                                    prp_Price_WithVAT = prp_Price_WithVAT_Unit * prp_Amount_Unit;
                                    prp_Price_WithVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_Price_WithoutVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                    {
                                        prp_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                                    }
                                }
                                else
                                {
                                    // Net mode keeps the net unit price; the gross total is
                                    // derived through the VAT helper.
                                    prp_Price_WithoutVAT = prp_Price_WithoutVAT_Unit * prp_Amount_Unit;
                                    prp_Price_WithoutVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                                    if (prp_VAT_Rate == 0)
                                    {
                                        prp_Price_WithVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                                    }
                                    else
                                        prp_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT));
                                }

                                if (IsUnitOther == false)
                                {
                                    prp_Price_WithVAT_Unit_Other        = 0;
                                    prp_Price_WithoutVAT_Unit_Other     = 0;
                                }
                                else
                                {
                                    // The gross alternative-unit price follows the gross unit
                                    // price × coefficient.
                                    prp_Price_WithVAT_Unit_Other    = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                                    prp_Price_WithVAT_Unit_Other    = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                                    // The net alternative-unit price is derived from the gross
                                    // alternative-unit price through the VAT helper, rounded with
                                    // the net line decimals, rather than from net unit price ×
                                    // coefficient.
                                    prp_Price_WithoutVAT_Unit_Other = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT_Unit_Other, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                                }
                                if (prp_Discount == 0)
                                {
                                    prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;
                                }
                                // As in set_Amount_Unit, the foreign prices are rebuilt from the
                                // default ones at the end.
                                z_Calculating_Prices_To_ForeignCurrency();
                            }
                        }
                        break;

                    case enm_PriceCalculation.set_Price_WithoutVAT_Unit:
                        // The entered net unit price is rounded first, so every figure below is
                        // built from the rounded value.
                        prp_Price_WithoutVAT_Unit = Round(prp_Price_WithoutVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        // Example: 10.5 × 4 = 42 net total; the gross total is then derived from
                        // 42.
                        prp_Price_WithoutVAT = prp_Price_WithoutVAT_Unit * prp_Amount_Unit;
                        prp_Price_WithoutVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        // At a zero rate the gross total equals the net total, rounded to the
                        // gross line decimals.
                        if (prp_VAT_Rate == 0)
                        {
                            prp_Price_WithVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                            Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT));
                        }

                        // A zero amount zeroes both unit prices, so the entered net unit price is
                        // not kept when there is no quantity.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_Unit      = 0;
                            prp_Price_WithoutVAT_Unit   = 0;
                        }
                        else if (prp_VAT_Rate == 0)
                        {
                            // At a zero rate, gross per unit equals net per unit.
                            prp_Price_WithVAT_Unit = Round(prp_Price_WithoutVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit = Round(prp_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Entering a price cancels any discount; the undiscounted total becomes
                        // the new gross total, or 0 with no quantity.
                        prp_Discount = 0;
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_WithoutDiscount = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;
                        }

                        // Alternative-unit prices are rebuilt from the base-unit prices ×
                        // coefficient, or zeroed with no real alternative unit.
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other        = 0;
                            prp_Price_WithoutVAT_Unit_Other     = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit_Other    = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other    = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // The default currency was edited, so the foreign prices are overwritten
                        // from it.
                        z_Calculating_Prices_To_ForeignCurrency();

                        break;

                    case enm_PriceCalculation.set_Price_WithoutVAT_Unit_Other:
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithoutVAT_Unit = prp_Price_WithoutVAT_Unit_Other;
                        }
                        else
                        {
                            // Base-unit net price = alternative net price / coefficient: 63 / 6 =
                            // 10.5, then rounded to the net unit decimals.
                            prp_Price_WithoutVAT_Unit = prp_Price_WithoutVAT_Unit_Other / UnitOther.Coeficient;
                        }
                        prp_Price_WithoutVAT_Unit = Round(prp_Price_WithoutVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);

                        // With no quantity, both base-unit prices are zeroed and the totals below
                        // become 0.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_Unit      = 0;
                            prp_Price_WithoutVAT_Unit   = 0;
                        }
                        else
                        {
                            // Here gross is derived per unit through the VAT helper, passing the
                            // VAT decimals plus 3; most other cases derive it from a total.
                            prp_Price_WithVAT_Unit = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT_Unit, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), Convert.ToByte(_DecimalPlace_Price_VAT + 3));
                        }

                        // Both totals follow the unit prices: 10.5 × 4 = 42 net, and the gross
                        // unit price × 4 for gross.
                        prp_Price_WithVAT       = prp_Price_WithVAT_Unit * prp_Amount_Unit;
                        prp_Price_WithVAT       = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);

                        prp_Price_WithoutVAT    = prp_Price_WithoutVAT_Unit * prp_Amount_Unit;
                        prp_Price_WithoutVAT    = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);

                        // Only the gross alternative-unit price is rebuilt; the entered net
                        // alternative-unit price stays as entered.
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other        = 0;
                            prp_Price_WithoutVAT_Unit_Other     = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit_Other = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // As in the other price cases, the discount is cleared and the
                        // undiscounted total equals the new gross total.
                        prp_Discount = 0;

                        prp_Price_WithVAT_WithoutDiscount   = prp_Price_WithVAT;

                        z_Calculating_Prices_To_ForeignCurrency();
                        break;

                    case enm_PriceCalculation.set_Price_WithVAT_Unit:
                        // The total is built from the gross unit price as entered, before that
                        // unit price is rounded below. Example: 2.5 × 4 = 10.
                        prp_Price_WithVAT = prp_Price_WithVAT_Unit * prp_Amount_Unit;
                        prp_Price_WithVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);

                        if (prp_VAT_Rate == 0)
                        {
                            prp_Price_WithoutVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            // Net total from the gross total through the VAT helper with the plain
                            // VAT decimals.
                            prp_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT));
                        }

                        // With no quantity, both unit prices are zeroed and a missing-quantity
                        // message is raised through ZalvonoException. The totals computed above
                        // stay.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_Unit      = 0;
                            prp_Price_WithoutVAT_Unit   = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            // The entered gross unit price is rounded only now, after the total
                            // was built from it.
                            prp_Price_WithVAT_Unit = Round(prp_Price_WithVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            if (prp_VAT_Rate == 0)
                            {
                                prp_Price_WithoutVAT_Unit = Round(prp_Price_WithVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                            }
                            else
                            {
                                // The net unit price comes from the net of the full gross line
                                // amount divided back by the quantity, not from the gross unit
                                // price alone.
                                decimal         lc_Price2               = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT_Unit * prp_Amount_Unit, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT));
                                prp_Price_WithoutVAT_Unit           = Round(lc_Price2 / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                            }
                        }

                        // Discount cleared; the undiscounted total becomes the new gross total.
                        prp_Discount = 0;
                        prp_Price_WithVAT_WithoutDiscount   = prp_Price_WithVAT;

                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other        = 0;
                            prp_Price_WithoutVAT_Unit_Other     = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit_Other    = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other    = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_ForeignCurrency();

                        break;

                    // The net line total was entered. It is rounded, and both unit prices and the
                    // gross total are derived from it.
                    case enm_PriceCalculation.set_Price_WithoutVAT:
                        prp_Price_WithoutVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        // The total takes the sign of the amount: 30 entered with an amount of -3
                        // becomes -30.
                        if (prp_Amount_Unit < 0 && prp_Price_WithoutVAT > 0)
                        {
                            prp_Price_WithoutVAT = -1 * prp_Price_WithoutVAT;
                        }

                        // With no quantity, the net unit price is zeroed and a missing-quantity
                        // message is raised. The gross total is still derived below.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithoutVAT_Unit = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            // Math.Abs keeps unit prices positive whatever the signs: -30 / -3 and
                            // 30 / 3 both give 10.
                            prp_Price_WithoutVAT_Unit = Round(Math.Abs(prp_Price_WithoutVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        if (prp_VAT_Rate == 0)
                        {
                            prp_Price_WithVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            // The gross total is derived with the VAT decimals plus one.
                            prp_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                        }

                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_Unit = 0;
                        }
                        else
                        {
                            // The gross unit price is likewise positive and derived from the gross
                            // total; 0 with no quantity.
                            prp_Price_WithVAT_Unit = Round(Math.Abs(prp_Price_WithVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Discount cleared. With a negative amount, the undiscounted total takes
                        // over the negative gross total.
                        prp_Discount = 0;
                        prp_Price_WithVAT_WithoutDiscount   = prp_Price_WithVAT;
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other        = 0;
                            prp_Price_WithoutVAT_Unit_Other     = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit_Other    = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other    = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_ForeignCurrency();

                        break;

                    // Mirror of set_Price_WithoutVAT, with the gross total as the entered value
                    // and net derived from it.
                    case enm_PriceCalculation.set_Price_WithVAT:
                        prp_Price_WithVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        // The gross total takes the sign of the amount, as in the net case.
                        if (prp_Amount_Unit < 0 && prp_Price_WithVAT > 0)
                        {
                            prp_Price_WithVAT = -1 * prp_Price_WithVAT;
                        }

                        // A zero quantity leaves the gross unit price at 0 and raises a
                        // missing-quantity message; net is still derived.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_Unit = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            // Example: gross 90 and amount 3 give a gross unit price of 30; a
                            // negative amount gives the same positive 30.
                            prp_Price_WithVAT_Unit = Round(Math.Abs(prp_Price_WithVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        if (prp_VAT_Rate == 0)
                        {
                            prp_Price_WithoutVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            // Net total from gross through the VAT helper with the VAT decimals
                            // plus one.
                            prp_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                        }

                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithoutVAT_Unit = 0;
                        }
                        else
                        {
                            prp_Price_WithoutVAT_Unit = Round(Math.Abs(prp_Price_WithoutVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Discount cleared and the undiscounted total reset to the new gross
                        // total.
                        prp_Discount = 0;
                        prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other        = 0;
                            prp_Price_WithoutVAT_Unit_Other     = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit_Other    = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other    = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_ForeignCurrency();

                        break;

                    case enm_PriceCalculation.set_Price_WithVAT_Unit_Other:
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit = prp_Price_WithVAT_Unit_Other;
                        }
                        else
                        {
                            // Base-unit gross price = alternative gross price / coefficient: 15 /
                            // 6 = 2.5.
                            prp_Price_WithVAT_Unit = prp_Price_WithVAT_Unit_Other / UnitOther.Coeficient;
                        }
                        prp_Price_WithVAT_Unit = Round(prp_Price_WithVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                        prp_Price_WithVAT = prp_Price_WithVAT_Unit * prp_Amount_Unit;
                        prp_Price_WithVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);

                        if (prp_VAT_Rate == 0)
                        {
                            prp_Price_WithoutVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                        }

                        // The totals above are already set; with no quantity only the net unit
                        // price is zeroed, and the message is raised.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithoutVAT_Unit = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            prp_Price_WithoutVAT_Unit = Round(Convert.ToDecimal(prp_Price_WithoutVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        prp_Discount = 0;
                        prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;
                        // Only the net alternative-unit price is rebuilt; the entered gross
                        // alternative-unit price is kept.
                        if (IsUnitOther == true)
                        {
                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(Convert.ToDecimal(prp_Price_WithoutVAT_Unit_Other), Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_ForeignCurrency();

                        break;

                    // The undiscounted gross total was entered. It is rounded, the discount is
                    // saved, the value is assigned as the gross total, and then the discount is
                    // reapplied.
                    case enm_PriceCalculation.set_Price_WithVAT_WithoutDiscount:
                        prp_Price_WithVAT_WithoutDiscount = Round(prp_Price_WithVAT_WithoutDiscount, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        // Saved now because the Price_WithVAT assignment below sets prp_Discount
                        // to 0.
                        decimal lc_Discount = prp_Discount;
                        // Assigned through the property, not the field. With AutoCalculate on,
                        // this runs set_Price_WithVAT, which rebuilds the prices and clears the
                        // discount. The property also sets the input modes to gross and default
                        // currency.
                        Price_WithVAT = prp_Price_WithVAT_WithoutDiscount;
                        // With AutoCalculate off, the property only stores the value, so the same
                        // case is invoked explicitly.
                        if (!prp_AutoCalculate) { PricesCalculating(enm_PriceCalculation.set_Price_WithVAT); }
                        if (lc_Discount != 0)
                        {
                            // prp_Discount is 0 at this point, so the Discount setter first takes
                            // the current gross total as the base before applying the saved
                            // percentage. Example: undiscounted 100 with a saved 10 gives
                            // Price_WithVAT 100, then 90.
                            Discount = lc_Discount;
                            if (!prp_AutoCalculate)       { PricesCalculating(enm_PriceCalculation.set_Discount); }
                        }
                        break;

                    // A new rate keeps the net price per unit and rebuilds gross. The discount is
                    // cleared, and the foreign prices follow.
                    case enm_PriceCalculation.set_VAT_Rate:
                        // A zero rate makes the gross total equal the net total.
                        if (prp_VAT_Rate == 0)
                        {
                            prp_Price_WithVAT       = prp_Price_WithoutVAT;
                            prp_Price_WithVAT_Unit  = prp_Price_WithoutVAT;
                        }
                        else
                        {
                            // Net total = net unit price × amount, rounded: 10 × 4 = 40. The gross
                            // total is then derived from 40 at the new rate.
                            prp_Price_WithoutVAT = prp_Price_WithoutVAT_Unit * prp_Amount_Unit;
                            prp_Price_WithoutVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                            if (prp_VAT_Rate == 0)
                            {
                                Price_WithVAT = Round(prp_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                            }
                            else
                            {
                                prp_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                            }
                        }

                        // Both unit prices are re-derived from the totals; with no quantity they
                        // are zeroed.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_Unit      = 0;
                            prp_Price_WithoutVAT_Unit   = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit      = Round(prp_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            prp_Price_WithoutVAT_Unit   = Round(prp_Price_WithoutVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Changing the rate drops the discount: the undiscounted total becomes the
                        // new gross total.
                        prp_Discount = 0;
                        prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;

                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other    = 0;
                            prp_Price_WithoutVAT_Unit_Other = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit_Other = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_ForeignCurrency();

                        break;

                    // Applies the stored percentage to the undiscounted gross total and rebuilds
                    // every other price from the result.
                    case enm_PriceCalculation.set_Discount:
                        // With no known base, the gross total becomes 0 and an unknown
                        // pre-discount price is reported. Net and unit prices are then derived
                        // from 0.
                        if (prp_Price_WithVAT_WithoutDiscount == 0)
                        {
                            prp_Price_WithVAT = 0;
                            ZalvonoException.Throw("Nie je známa cena pred zľavou.");
                        }
                        else
                        {
                            // Discount amount = base / 100 × percentage, rounded to the gross line
                            // decimals: 100 / 100 × 10 = 10, so the gross total becomes 90.
                            decimal lc_Price            = Round(prp_Price_WithVAT_WithoutDiscount / 100 * prp_Discount, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                            prp_Price_WithVAT           = prp_Price_WithVAT_WithoutDiscount - lc_Price;

                            // A zero quantity is replaced with 1 in the amount field itself, so
                            // the item ends up with a quantity of 1.
                            if (prp_Amount_Unit == 0)
                            {
                                prp_Amount_Unit = 1;
                            }
                            // The discounted total is turned into a rounded unit price and
                            // multiplied back: 90 / 3 = 30, and 30 × 3 = 90. The total is
                            // therefore always a whole multiple of the rounded unit price.
                            decimal lc_Price_Unit       = prp_Price_WithVAT / prp_Amount_Unit;
                            lc_Price_Unit               = Round(lc_Price_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            prp_Price_WithVAT           = lc_Price_Unit * prp_Amount_Unit;
                        }

                        prp_Price_WithVAT = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        // Net total from the discounted gross total through the VAT helper; at a
                        // zero rate it equals gross.
                        if (prp_VAT_Rate == 0)
                        {
                            prp_Price_WithoutVAT    = Round(prp_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT));
                        }

                        if (prp_Amount_Unit == 0)
                        {
                            prp_Price_WithVAT_Unit      = 0;
                            prp_Price_WithoutVAT_Unit   = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit      = Round(Convert.ToDecimal(prp_Price_WithVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            prp_Price_WithoutVAT_Unit   = Round(Convert.ToDecimal(prp_Price_WithoutVAT / prp_Amount_Unit), Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // The alternative-unit prices follow the discounted base-unit prices.
                        if (IsUnitOther == false)
                        {
                            prp_Price_WithVAT_Unit_Other    = 0;
                            prp_Price_WithoutVAT_Unit_Other = 0;
                        }
                        else
                        {
                            prp_Price_WithVAT_Unit_Other    = prp_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithVAT_Unit_Other    = Round(prp_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_Price_WithoutVAT_Unit_Other = prp_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_Price_WithoutVAT_Unit_Other = Round(prp_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // The foreign prices are rebuilt from the discounted default ones.
                        z_Calculating_Prices_To_ForeignCurrency();
                        break;

                    // A new coefficient has been set. The alternative amount is derived from the
                    // base amount, and the base amount is then adjusted so the two agree.
                    case enm_PriceCalculation.set_UnitOther_Coefficient:
                        // The amount from before the adjustment is kept for set_Amount_Unit below,
                        // which scales the undiscounted total from it.
                        lc_Amount_Unit_BeforeSet = prp_Amount_Unit;
                        if (IsUnitOther == false)
                        {
                            prp_Amount_UnitOther                = 0;
                            prp_Price_WithVAT_Unit_Other        = 0;
                            prp_Price_WithoutVAT_Unit_Other     = 0;
                        }
                        else
                        {
                            // Alternative amount = base amount / coefficient: 12 / 6 = 2.
                            prp_Amount_UnitOther = prp_Amount_Unit / UnitOther.Coeficient;
                            // Items that allow only whole alternative units are rounded to 0
                            // decimals with mode Matematical_3; other items to 3 decimals.
                            if (UnitOther.OnlyIntegerAmount == true)
                            {
                                prp_Amount_UnitOther = Round(prp_Amount_UnitOther, 0, enm_RoundType.Matematical_3);
                            }
                            else
                            {
                                prp_Amount_UnitOther = Round(prp_Amount_UnitOther, 3, enm_RoundType.Matematical_1);
                            }

                            // Ensures at least one alternative unit. Example: base 2, coefficient
                            // 6 and whole units give 0.333, which rounds to 0 or 1 and ends as 1
                            // either way, so the base amount becomes 6.
                            if (prp_Amount_UnitOther == 0)
                            {
                                prp_Amount_UnitOther    = 1;
                            }

                            // The base amount is rebuilt from the rounded alternative amount,
                            // rounded to the amount decimals: 1 × 6 = 6.
                            prp_Amount_Unit             = Round(prp_Amount_UnitOther * UnitOther.Coeficient, Convert.ToByte(_DecimalPlace_Amount), enm_RoundType.Matematical_1);
                        }

                        // set_Amount_Unit then rebuilds the prices for the adjusted quantity, in
                        // the currency and price kind last entered.
                        PricesCalculating(enm_PriceCalculation.set_Amount_Unit);

                        break;

                    // Foreign counterpart of set_Price_WithoutVAT_Unit. Totals are built from the
                    // entered foreign net unit price, then the discount is cleared, and the
                    // default prices are converted from the foreign ones.
                    case enm_PriceCalculation.set_FC_Price_WithoutVAT_Unit:
                        prp_FC_Price_WithoutVAT = prp_FC_Price_WithoutVAT_Unit * prp_Amount_Unit;
                        prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        if (prp_VAT_Rate == 0)
                        {
                            prp_FC_Price_WithVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_FC_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_FC_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT_FC + 1));
                        }

                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithVAT_Unit       = 0;
                            prp_FC_Price_WithoutVAT_Unit    = 0;
                        }
                        else
                        {
                            // The foreign gross unit price is re-derived from the foreign gross
                            // total; with no quantity, both foreign unit prices are zeroed.
                            prp_FC_Price_WithVAT_Unit       = Round(prp_FC_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            prp_FC_Price_WithoutVAT_Unit    = Round(prp_FC_Price_WithoutVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Discount cleared; the foreign undiscounted total becomes the foreign
                        // gross total, or 0 with no quantity.
                        prp_Discount                    = 0;
                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithVAT_WithoutDiscount = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;
                        }

                        if (IsUnitOther == false)
                        {
                            prp_FC_Price_WithVAT_Unit_Other     = 0;
                            prp_FC_Price_WithoutVAT_Unit_Other  = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit_Other = prp_FC_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithVAT_Unit_Other = Round(prp_FC_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_FC_Price_WithoutVAT_Unit_Other = prp_FC_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithoutVAT_Unit_Other = Round(prp_FC_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // The foreign currency was edited, so all default-currency prices are
                        // overwritten from it.
                        z_Calculating_Prices_To_DefaultCurrency();

                        break;

                    case enm_PriceCalculation.set_FC_Price_WithoutVAT_Unit_Other:
                        if (IsUnitOther == false)
                        {
                            prp_FC_Price_WithoutVAT_Unit = prp_FC_Price_WithoutVAT_Unit_Other;
                        }
                        else
                        {
                            // Foreign net base-unit price = foreign alternative net price /
                            // coefficient, then rounded to the net unit decimals.
                            prp_FC_Price_WithoutVAT_Unit = prp_FC_Price_WithoutVAT_Unit_Other / UnitOther.Coeficient;
                        }

                        prp_FC_Price_WithoutVAT_Unit = Round(prp_FC_Price_WithoutVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        prp_FC_Price_WithoutVAT = prp_FC_Price_WithoutVAT_Unit * prp_Amount_Unit;
                        prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);

                        if (prp_VAT_Rate == 0)
                        {
                            prp_FC_Price_WithVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            // Foreign gross total from the foreign net total, with the foreign VAT
                            // decimals plus one.
                            prp_FC_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_FC_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT_FC + 1));
                        }

                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithVAT_Unit       = 0;
                            prp_FC_Price_WithoutVAT_Unit    = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit = Round(prp_FC_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Discount cleared; the foreign undiscounted total follows the new foreign
                        // gross total.
                        prp_Discount = 0;
                        prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;

                        // Only the gross foreign alternative-unit price is rebuilt; the entered
                        // net one is kept.
                        if (IsUnitOther == true)
                        {
                            prp_FC_Price_WithVAT_Unit_Other = prp_FC_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithVAT_Unit_Other = Round(prp_FC_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_DefaultCurrency();

                        break;

                    // Foreign counterpart of set_Price_WithVAT_Unit; the total is built from the
                    // entered foreign gross unit price before that price is rounded.
                    case enm_PriceCalculation.set_FC_Price_WithVAT_Unit:
                        prp_FC_Price_WithVAT = prp_FC_Price_WithVAT_Unit * prp_Amount_Unit;
                        prp_FC_Price_WithVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        if (prp_VAT_Rate == 0)
                        {
                            prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_FC_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_FC_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT_FC + 1));
                        }

                        // With no quantity, both foreign unit prices are zeroed and a
                        // missing-quantity message is raised.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithVAT_Unit = 0;
                            prp_FC_Price_WithoutVAT_Unit = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            // The entered foreign gross unit price is rounded now, and the foreign
                            // net unit price is derived from the foreign net total.
                            prp_FC_Price_WithVAT_Unit = Round(prp_FC_Price_WithVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                            prp_FC_Price_WithoutVAT_Unit = Round(prp_FC_Price_WithoutVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        prp_Discount = 0;
                        prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;

                        if (IsUnitOther == false)
                        {
                            prp_FC_Price_WithVAT_Unit_Other     = 0;
                            prp_FC_Price_WithoutVAT_Unit_Other  = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit_Other = prp_FC_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithVAT_Unit_Other = Round(prp_FC_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_FC_Price_WithoutVAT_Unit_Other = prp_FC_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithoutVAT_Unit_Other = Round(prp_FC_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_DefaultCurrency();

                        break;

                    // Foreign net line total entered; the foreign unit prices and the foreign
                    // gross total are derived from it, without the sign and Math.Abs handling used
                    // in the default-currency case.
                    case enm_PriceCalculation.set_FC_Price_WithoutVAT:
                        prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);

                        // A zero quantity zeroes the foreign net unit price and raises a
                        // missing-quantity message. The gross total is still derived.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithoutVAT_Unit = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            prp_FC_Price_WithoutVAT_Unit = Round(prp_FC_Price_WithoutVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        if (prp_VAT_Rate == 0)
                        {
                            prp_FC_Price_WithVAT = Round(prp_FC_Price_WithoutVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_FC_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_FC_Price_WithoutVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithVAT), Convert.ToByte(_DecimalPlace_Price_VAT_FC + 1));
                        }

                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithVAT_Unit = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit = Round(prp_FC_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        // Discount cleared and the foreign undiscounted total set to the foreign
                        // gross total.
                        prp_Discount = 0;
                        prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;

                        if (IsUnitOther == false)
                        {
                            prp_FC_Price_WithVAT_Unit_Other = 0;
                            prp_FC_Price_WithoutVAT_Unit_Other = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit_Other = prp_FC_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithVAT_Unit_Other = Round(prp_FC_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_FC_Price_WithoutVAT_Unit_Other = prp_FC_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithoutVAT_Unit_Other = Round(prp_FC_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_DefaultCurrency();
                        break;

                    // Foreign gross line total entered; foreign net and both foreign unit prices
                    // are derived from it.
                    case enm_PriceCalculation.set_FC_Price_WithVAT:
                        prp_FC_Price_WithVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);

                        // With no quantity, the foreign gross unit price is zeroed and a
                        // missing-quantity message is raised.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithVAT_Unit = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit = Round(prp_FC_Price_WithVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        if (prp_VAT_Rate == 0)
                        {
                            prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            prp_FC_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_FC_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT_FC + 1));
                        }

                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithoutVAT_Unit = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithoutVAT_Unit = Round(prp_FC_Price_WithoutVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        prp_Discount = 0;
                        prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;

                        if (IsUnitOther == false)
                        {
                            prp_FC_Price_WithVAT_Unit_Other = 0;
                            prp_FC_Price_WithoutVAT_Unit_Other = 0;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit_Other = prp_FC_Price_WithVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithVAT_Unit_Other = Round(prp_FC_Price_WithVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                            prp_FC_Price_WithoutVAT_Unit_Other = prp_FC_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithoutVAT_Unit_Other = Round(prp_FC_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_DefaultCurrency();
                        break;

                    // Foreign gross alternative-unit price entered; the foreign base-unit gross
                    // price is derived first by dividing by the coefficient.
                    case enm_PriceCalculation.set_FC_Price_WithVAT_Unit_Other:
                        if (IsUnitOther == false)
                        {
                            prp_FC_Price_WithVAT_Unit = prp_FC_Price_WithVAT_Unit_Other;
                        }
                        else
                        {
                            prp_FC_Price_WithVAT_Unit = prp_FC_Price_WithVAT_Unit_Other / UnitOther.Coeficient;
                        }

                        prp_FC_Price_WithVAT_Unit = Round(prp_FC_Price_WithVAT_Unit, Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit), enm_RoundType.Matematical_1);

                        prp_FC_Price_WithVAT = prp_FC_Price_WithVAT_Unit * prp_Amount_Unit;
                        prp_FC_Price_WithVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);

                        if (prp_VAT_Rate == 0)
                        {
                            prp_FC_Price_WithoutVAT = Round(prp_FC_Price_WithVAT, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        }
                        else
                        {
                            // Net is derived from the foreign gross total with the default VAT
                            // decimals plus one, where the other foreign cases use
                            // _DecimalPlace_Price_VAT_FC.
                            prp_FC_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_FC_Price_WithVAT, prp_VAT_Rate, Convert.ToByte(_DecimalPlace_Price_WithoutVAT), Convert.ToByte(_DecimalPlace_Price_VAT + 1));
                        }

                        // The foreign totals are already set; with no quantity only the foreign
                        // net unit price is zeroed and the message is raised.
                        if (prp_Amount_Unit == 0)
                        {
                            prp_FC_Price_WithoutVAT_Unit = 0;
                            ZalvonoException.Throw("Nie je zadané množstvo.");
                        }
                        else
                        {
                            prp_FC_Price_WithoutVAT_Unit = Round(prp_FC_Price_WithoutVAT / prp_Amount_Unit, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        prp_Discount                        = 0;
                        prp_FC_Price_WithVAT_WithoutDiscount = prp_FC_Price_WithVAT;

                        // Only the net foreign alternative-unit price is rebuilt; the entered
                        // gross one is kept.
                        if (IsUnitOther == true)
                        {
                            prp_FC_Price_WithoutVAT_Unit_Other = prp_FC_Price_WithoutVAT_Unit * UnitOther.Coeficient;
                            prp_FC_Price_WithoutVAT_Unit_Other = Round(prp_FC_Price_WithoutVAT_Unit_Other, Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit), enm_RoundType.Matematical_1);
                        }

                        z_Calculating_Prices_To_DefaultCurrency();

                        break;

                    // Foreign undiscounted gross total entered. It is rounded, routed through
                    // FC_Price_WithVAT, and the saved discount is reapplied. Unlike the
                    // default-currency case, nothing is invoked explicitly when AutoCalculate is
                    // off.
                    case enm_PriceCalculation.set_FC_Price_WithVAT_WithoutDiscount:
                        prp_FC_Price_WithVAT_WithoutDiscount = Round(prp_FC_Price_WithVAT_WithoutDiscount, Convert.ToByte(_DecimalPlace_Price_WithVAT), enm_RoundType.Matematical_1);
                        // Saved before FC_Price_WithVAT, because its recalculation sets
                        // prp_Discount to 0.
                        decimal lc_FC_Discount = prp_Discount;
                        // With AutoCalculate on, this runs set_FC_Price_WithVAT, which clears the
                        // discount and converts the foreign prices into the default ones.
                        FC_Price_WithVAT = prp_FC_Price_WithVAT_WithoutDiscount;
                        if (lc_FC_Discount != 0)
                        {
                            // The Discount setter works on the default-currency fields. It takes
                            // the converted default gross total as the base, and set_Discount then
                            // converts the discounted default prices back into the foreign fields.
                            Discount = lc_FC_Discount;
                        }
                        break;

                    // Any action not listed above, including set_UnitOther_Coefficient's callers
                    // passing an unknown value, is reported through ZalvonoException and leaves all
                    // fields unchanged.
                    default:
                        ZalvonoException.Throw("DocumentItem.PriceCalculating - nepodporovaný parameter enm_PriceCalculation");
                        break;
                }
            }
            catch (Exception ex) { Console.WriteLine("Chyba pri DocumentItem - PriceCalculating " + ex.Message); }
        }

        /// <summary>
        /// Returns the price per unit for the named unit and currency, net or gross by the mode
        /// argument; None reads the gross price. A unit or currency that belongs to neither side is
        /// reported through ZalvonoException and gives 0. A null u_Unit or an unset base unit makes
        /// the first comparison throw; the catch reports it and returns 0.
        /// </summary>
        public decimal PriceGET(string u_Unit, string u_CurrencyCode, enm_Price_UserInput_VATMode u_Price_User_Input_VAT_Mode)
        {
            try {
                ZalvonoException.GetDefault();
                // Unit names compare case-insensitively. An alternative unit with a null name
                // matches no unit, because the null-conditional gives null.
                if (u_Unit.ToLower() != prp_Unit.ToLower() & u_Unit.ToLower() != prp_UnitOther.Name?.ToLower())        { ZalvonoException.Throw("Merná jednotka '" + u_Unit + "' nie je ani základnou a ani alternatívnou mernou jednotkou."); return 0; }
                // A missing code is treated as empty, which selects the default currency below.
                if (u_CurrencyCode == null) { u_CurrencyCode = string.Empty; }
                // The item's own currency code field is normalized here, so this reading call can
                // change the stored code from null to empty.
                if (prp_FC_CurrencyCode == null) { prp_FC_CurrencyCode = string.Empty; }
                // Checked only when a configuration exists and a code was given; otherwise any
                // code passes, and one that differs from the item's foreign code selects the
                // default-currency prices.
                if ((_AppConfiguration != null && u_CurrencyCode != string.Empty) && u_CurrencyCode.ToUpper() != _AppConfiguration.Common.CurrencyCode.ToUpper() && u_CurrencyCode.ToUpper() != prp_FC_CurrencyCode.ToUpper()) { ZalvonoException.Throw("Kód meny '" + u_CurrencyCode + "' nie je ani základný a ani alternatívny kód meny."); return 0; }

                bool lc_Bool_UnitOther  = false;
                // The alternative-unit prices are used only for a real alternative unit
                // (coefficient not 0 or 1) whose name matches ignoring case.
                if(IsUnitOther == true && u_Unit != null && u_Unit != string.Empty && u_Unit.ToLower() == prp_UnitOther.Name.ToLower())
                {
                    lc_Bool_UnitOther = true;
                }

                decimal lc_Price        = 0;
                // The foreign fields are read only when the item has a foreign currency and the
                // requested code equals it ignoring case. An empty code or the default code reads
                // the default-currency fields.
                if(IsForeignCurrency == false || u_CurrencyCode.ToUpper() != prp_FC_CurrencyCode.ToUpper()) {
                    if(lc_Bool_UnitOther == true)
                    {
                        if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            lc_Price = Price_WithoutVAT_Unit_Other;
                        }
                        else {
                            lc_Price = Price_WithVAT_Unit_Other;
                        }
                    }
                    else {
                        if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            lc_Price = Price_WithoutVAT_Unit;
                        }
                        else {
                            lc_Price = Price_WithVAT_Unit;
                        }
                    }
                }
                else
                {
                    if(lc_Bool_UnitOther == true)
                    {
                        if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            lc_Price = FC_Price_WithoutVAT_Unit_Other;
                        }
                        else {
                            lc_Price = FC_Price_WithVAT_Unit_Other;
                        }
                    }
                    else {
                        if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            lc_Price = FC_Price_WithoutVAT_Unit;
                        }
                        else {
                            lc_Price = FC_Price_WithVAT_Unit;
                        }
                    }
                }

                return lc_Price;
            }
            catch(Exception ex) { ZalvonoException.Throw("DocumentItem - PriceGET: " + ex.Message); Console.WriteLine(ex.Message); return 0;  }
        }

        /// <summary>
        /// Sets the default-currency unit price for the base or alternative unit, net or gross by
        /// the mode. Here unit names compare case-sensitively, unlike the overload with a currency
        /// code. An unknown unit is reported but, if Throw returns, the price goes to the base-unit
        /// property.
        /// </summary>
        public void PriceSET(decimal u_Price_Unit, string u_Unit, enm_Price_UserInput_VATMode u_Price_User_Input_VAT_Mode, bool u_PricesCalculate = true)
        {
            try {
                // The caller's AutoCalculate value is saved so it can be restored after the single
                // assignment below.
                bool                                lc_PrC_False        = prp_AutoCalculate;

                // Lets the caller store the price without recalculation by passing false.
                prp_AutoCalculate                   = u_PricesCalculate;

                // The non-short-circuit & evaluates both comparisons; the check only reports and
                // does not stop the method.
                if (u_Unit != this.prp_Unit & u_Unit != this.prp_UnitOther.Name)              { ZalvonoException.Throw("Merná jednotka '" + u_Unit + "' nie je ani základnou a ani alternatívnou mernou jednotkou."); }

                bool    lc_Bool_UnitOther           = false;
                // A name that matches only when the alternative unit is real; with coefficient 0
                // or 1 the base-unit property receives the price even for the alternative unit's
                // name.
                if(IsUnitOther == true && u_Unit != null && u_Unit != string.Empty && u_Unit == prp_UnitOther.Name)    { lc_Bool_UnitOther = true; }
                if(lc_Bool_UnitOther == true) {
                    if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                        Price_WithoutVAT_Unit_Other = u_Price_Unit;
                    }
                    else {
                        Price_WithVAT_Unit_Other = u_Price_Unit;
                    }
                }
                else {
                    if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                        Price_WithoutVAT_Unit = u_Price_Unit;
                    }
                    else {
                        Price_WithVAT_Unit = u_Price_Unit;
                    }
                }

                // Restores the saved AutoCalculate value, so the override lasts for this one
                // assignment only.
                prp_AutoCalculate                   = lc_PrC_False;
                // The price setters already chose the default currency; this repeats it after the
                // flag is restored.
                prp_Price_User_Input_Currency_Mode  = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
            }
            catch(Exception ex) { ZalvonoException.Throw("DocumentItem - PriceSET: " + ex.Message); Console.WriteLine(ex.Message);  }
        }

        /// <summary> Obsluha ceny položky (aj podľa cudzej meny) </summary>
        public void PriceSET(decimal u_Price_Unit, string u_Unit, string u_CurrencyCode, enm_Price_UserInput_VATMode u_Price_User_Input_VAT_Mode, bool u_PricesCalculate = true)
        {
            // Sets a unit price for the named unit and currency, net or gross by the mode. Unit
            // names and codes compare case-insensitively. An unknown unit or code is only
            // reported: if Throw returns, the price is still routed by the rules below.
            // AutoCalculate is overridden for the single assignment and restored afterwards.
            try {
                ZalvonoException.GetDefault();

                bool    lc_PrC_False        = prp_AutoCalculate;
                prp_AutoCalculate           = u_PricesCalculate;

                // Unlike the overload without a currency, this comparison calls ToLower on the
                // alternative unit's name, so that name must not be null.
                if (u_Unit.ToLower() != this.prp_Unit.ToLower() & u_Unit.ToLower() != this.prp_UnitOther.Name.ToLower())             { ZalvonoException.Throw("Merná jednotka '" + u_Unit + "' nie je ani základnou a ani alternatívnou mernou jednotkou."); }
                bool    lc_Bool_UnitOther   = false;
                if (IsUnitOther == true && u_Unit != null && u_Unit != string.Empty && u_Unit.ToLower() == prp_UnitOther.Name.ToLower())    { lc_Bool_UnitOther = true; }
                if(u_CurrencyCode == null) { u_CurrencyCode = string.Empty; }
                // An empty code passes and later selects the default currency; a non-empty code is
                // compared with both the configured and the foreign code ignoring case.
                if(u_CurrencyCode != string.Empty && u_CurrencyCode.ToUpper() != _AppConfiguration.Common.CurrencyCode.ToUpper() & u_CurrencyCode.ToUpper() != prp_FC_CurrencyCode.ToUpper()) { ZalvonoException.Throw("Kód meny '" + u_CurrencyCode + "' nie je ani základný a ani alternatívny kód meny."); }

                // The foreign fields are set only when the item has a foreign currency and the
                // given code equals it. Any other accepted code, including the default one, sets
                // the default-currency prices.
                if(IsForeignCurrency == false || u_CurrencyCode.ToUpper() != prp_FC_CurrencyCode.ToUpper()) 
                {
                    // Set before the assignment; each price setter writes the currency mode again
                    // itself.
                    prp_Price_User_Input_Currency_Mode = enm_Price_UserInput_CurrencyMode.set_Currency_Default;
                    if (lc_Bool_UnitOther == true)
                    {
                        if (u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            Price_WithoutVAT_Unit_Other = u_Price_Unit;
                        }
                        else {
                            Price_WithVAT_Unit_Other = u_Price_Unit;
                        }
                    }
                    else {
                        if (u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            Price_WithoutVAT_Unit = u_Price_Unit;
                        }
                        else {
                            Price_WithVAT_Unit = u_Price_Unit;
                        }
                    }
                }
                else // Cudzia mena
                {
                    // The code names the item's foreign currency, so one of the FC_* setters gets
                    // the price and the default prices are converted from the foreign ones.
                    prp_Price_User_Input_Currency_Mode = enm_Price_UserInput_CurrencyMode.set_Currency_Other;
                    if(lc_Bool_UnitOther == true)
                    {
                        if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            FC_Price_WithoutVAT_Unit_Other = u_Price_Unit;
                        }
                        else {
                            FC_Price_WithVAT_Unit_Other = u_Price_Unit;
                        }
                    }
                    else {
                        if (u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT) {
                            FC_Price_WithoutVAT_Unit = u_Price_Unit;
                        }
                        else {
                            FC_Price_WithVAT_Unit = u_Price_Unit;
                        }
                    }
                }
                // Restores the caller's AutoCalculate value after the single assignment.
                prp_AutoCalculate = lc_PrC_False;
            }
            catch(Exception ex) { ZalvonoException.Throw("DocumentItem - PriceSET: " + ex.Message); Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Funkcia ktorá nastaví množstvo z parametru podľa nastavenia (Variant1: Hodnota [u_Value] je MJ vs Variant2: Hodnota [u_Value] je alternatívna MJ)
        /// </summary>
        /// <param name="u_Value">Vstupná hodnota</param>
        /// <param name="u_Unit">Jednotka hodnoty [u_Value]</param>
        /// <param name="u_CalculateItem">Vykonať kalkuláciu cien položky</param>
        public void Amount_SET(decimal u_Value, string u_Unit, bool u_CalculateItem = true)
        {
            // Sets the quantity in the base or the alternative unit, chosen by name. Amount_Unit
            // gets any name that does not match a real alternative unit, including an unknown one,
            // without a warning. AutoCalculate is overridden by the argument for this one
            // assignment.
            try {
                bool        lc_Bool_UnitOther   = false;
                // The value is rounded to the base amount decimals before the unit is known, so an
                // alternative-unit quantity gets the same rounding.
                u_Value                         = Round(u_Value, Convert.ToByte(_DecimalPlace_Amount), enm_RoundType.Matematical_1);

                bool lc_PrC_False               = prp_AutoCalculate;
                prp_AutoCalculate               = u_CalculateItem;

                // With no real alternative unit, the name is not examined, so a null u_Unit only
                // matters when an alternative unit exists; then ToLower throws and the catch
                // reports it.
                if (IsUnitOther == false)               { lc_Bool_UnitOther = false; }
                else if (u_Unit.ToLower() == prp_UnitOther.Name.ToLower())      { lc_Bool_UnitOther = true; }
                if (lc_Bool_UnitOther == true)                                  { Amount_UnitOther  = u_Value; }
                else                                                            { Amount_Unit       = u_Value; }
            
                // Restores the caller's AutoCalculate value.
                prp_AutoCalculate = lc_PrC_False;
            }
            catch(Exception ex) { ZalvonoException.Throw("DocumentItem - Amount_SET: " + ex.Message); Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Vymaže zľavu na položke
        /// </summary>
        public ZalvonoException DiscountClear()
        {
            // Removes the discount percentage and returns a ZalvonoException result object whose
            // Result is true on success.
            ZalvonoException              ex = ZalvonoException.GetDefault();
            try
            {
                // No discount to remove: success without touching any price.
                if (prp_Discount == 0)
                {
                    ex.Result = true;
                    return ex;
                } ;
                prp_Discount = 0;
                // The current discounted gross total becomes the new undiscounted base. Nothing
                // else is recalculated, so the net, unit and foreign prices keep their discounted
                // values. Example: 100 with 10% is 90; after this call Discount is 0 and the
                // undiscounted total is 90.
                prp_Price_WithVAT_WithoutDiscount = prp_Price_WithVAT;

                ex.Result = true;
            }
            catch(Exception ex2)
            {
                Console.WriteLine(ex2.Message);
                ex.Result = false;
            }
            return ex;
        }

        /// <summary>
        /// Creates a new item through the constructor and copies the fields into it through the
        /// property setters, with recalculation off while copying. On failure the error is reported
        /// and null comes back, as the existing note says.
        /// </summary>
        public DocumentItem Clone(enm_FieldMappingMode u_FieldMappingMode)
        {
            try
            {
                // Initializer assignments run in written order after the constructor. Unqualified
                // names on the right side, such as RecordGUID, ItemCalculateType, VariantName and
                // Price_WithVAT, refer to this item, so they copy just like the this.-qualified
                // ones.
                DocumentItem lc_DocumentItem = new DocumentItem(this._AppConfiguration)
                {
                    RecordGUID                          = RecordGUID,
                    _AutoCalculate                      = false,
                    _DecimalPlace_Amount                = this.prp_DecimalPlace_Amount,
                    _DecimalPlace_Price_VAT             = this.prp_DecimalPlace_Price_VAT,
                    _DecimalPlace_Price_VAT_FC          = this.prp_DecimalPlace_Price_VAT_FC,
                    _DecimalPlace_Price_WithoutVAT      = this.prp_DecimalPlace_Price_WithoutVAT,
                    _DecimalPlace_Price_WithoutVAT_Unit = this.prp_DecimalPlace_Price_WithoutVAT_Unit,
                    _DecimalPlace_Price_WithVAT         = this.prp_DecimalPlace_Price_WithVAT,
                    _DecimalPlace_Price_WithVAT_Unit    = this.prp_DecimalPlace_Price_WithVAT_Unit,
                    ItemCalculateType                   = ItemCalculateType,
                    Amount_Unit                         = this.Amount_Unit,
                    Amount_UnitOther                    = this.Amount_UnitOther,
                    BarCode                             = this.BarCode,
                    CashRegister_Code                   = this.CashRegister_Code,
                    CustomsTariffCode                   = this.CustomsTariffCode,
                    Discount                            = this.Discount,
                    FC_CurrencyCode                     = this.FC_CurrencyCode,
                    FC_ExchangeRate                     = this.FC_ExchangeRate,
                    IDNum_Stock                         = this.IDNum_Stock,
                    IDNum_StockCard                     = this.IDNum_StockCard,
                    IDNum_StockCardVariant              = this.IDNum_StockCardVariant,
                    Name                                = this.Name,
                    Number                              = this.Number,
                    VariantName                         = VariantName,
                    Notice                              = this.Notice,
                    Price_WithoutVAT                    = this.Price_WithoutVAT,
                    Price_WithoutVAT_Unit               = this.Price_WithoutVAT_Unit,
                    Price_WithoutVAT_Unit_Other         = this.Price_WithoutVAT_Unit_Other,
                    Price_WithVAT                       = Price_WithVAT,
                    Price_WithVAT_Unit                  = this.Price_WithVAT_Unit,
                    Price_WithVAT_Unit_Other            = this.Price_WithVAT_Unit_Other,
                    Price_WithVAT_WithoutDiscount       = this.Price_WithVAT_WithoutDiscount,
                    FC_Price_WithoutVAT                 = this.FC_Price_WithoutVAT,
                    FC_Price_WithoutVAT_Unit            = this.FC_Price_WithoutVAT_Unit,
                    FC_Price_WithoutVAT_Unit_Other      = this.FC_Price_WithoutVAT_Unit_Other,
                    FC_Price_WithVAT                    = this.FC_Price_WithVAT,
                    FC_Price_WithVAT_Unit               = this.FC_Price_WithVAT_Unit,
                    FC_Price_WithVAT_Unit_Other         = this.FC_Price_WithVAT_Unit_Other,
                    FC_Price_WithVAT_WithoutDiscount    = this.FC_Price_WithVAT_WithoutDiscount,
                    Unit                                = this.Unit
                };
                // Set after the initializer and without recalculation, since u_PricesCalculate
                // defaults to false. UnitOtherSET stores u_UnitItem.Clone() rather than the
                // source's unit object.
                lc_DocumentItem.UnitOtherSET(UnitOther);
                // AutoCalculate is still false here, so set_VAT_Rate does not run and the copied
                // prices stay as copied.
                lc_DocumentItem.VAT_Rate                            = VAT_Rate;
                // Restored because each price setter in the initializer overwrote both modes. The
                // last one was FC_Price_WithVAT_WithoutDiscount, which would leave gross and
                // foreign currency.
                lc_DocumentItem._Price_UserInput_VATMode            = this._Price_UserInput_VATMode;
                lc_DocumentItem._Price_UserInput_CurrencyMode       = this._Price_UserInput_CurrencyMode;
                // Copied last so that none of the assignments above recalculated.
                // FC_ExchangeAmount and the inverse flag come from the FC_CurrencyCode setter as 1
                // and false, and the foreign VAT decimals as 2.
                lc_DocumentItem._AutoCalculate                      = _AutoCalculate;
                return lc_DocumentItem;
            }
            catch (Exception ex)
            {
                ZalvonoException.Throw("DocumentItem - Clone: " + ex.Message); Console.WriteLine(ex.Message);
            }
            // Null is returned only when copying threw; the error is reported through
            // ZalvonoException.
            return null;
        }

        /// <summary>
        /// Price level choices; GetPriceLevelType produces None never and the percentage members
        /// never, only SellPrice_Max and levels 1 to 4.
        /// </summary>
        public enum enm_PriceLevelType : int {
            None                    = -1,
            [Description("Najvyššia cena")]     SellPrice_Max           = 0,
            [Description("Predajná cena 1")]    SellPrice_1             = 1,
            [Description("Predajná cena 2")]    SellPrice_2             = 2,
            [Description("Predajná cena 3")]    SellPrice_3             = 3,
            [Description("Predajná cena 4")]    SellPrice_4             = 4,
            [Description("Zľava [%]")]          Discount_Percentage     = 8,
            [Description("Navýšenie %")]        Markup_Percentage       = 9
        }

        /// <summary>
        /// Kinds of price a caller can ask for; GetPriceType returns every member except
        /// SellMarkup.
        /// </summary>
        public enum enm_PriceType : int
        {
            Default                             = 0,
            Supply                              = 1,
            LastPurchase                        = 2,
            SellStandard                        = 8,
            SellDiscount                        = 16,
            SellExtended                        = 32,
            SellExtendedAction                  = 64,
            SellLast                            = 256,
            SellMarkup                          = 512
        }

        /// <summary>
        /// Maps levels 1 to 4 to SellPrice_1 to SellPrice_4. Any other byte, including 0, gives
        /// SellPrice_Max.
        /// </summary>
        public enm_PriceLevelType GetPriceLevelType(byte u_PriceLevel)
        {
            try
            {
                return (u_PriceLevel == 1 ? enm_PriceLevelType.SellPrice_1
                    : (u_PriceLevel == 2) ? enm_PriceLevelType.SellPrice_2
                    : (u_PriceLevel == 3) ? enm_PriceLevelType.SellPrice_3
                    : (u_PriceLevel == 4) ? enm_PriceLevelType.SellPrice_4 : enm_PriceLevelType.SellPrice_Max);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return enm_PriceLevelType.SellPrice_Max;
        }

        /// <summary>
        /// Returns the first flag that is true in a fixed priority order, not in parameter order.
        /// For example, u_IsSellStandard and u_IsSellDiscount both true give SellDiscount. No flags
        /// set gives Default.
        /// </summary>
        public enm_PriceType GetPriceType(bool u_IsSupply = false, bool u_LastPurchase = false, bool u_IsSellStandard = false, bool u_IsSellDiscount = false, bool u_IsSellExtended = false, bool u_SellExtendedAction = false, bool u_SellLast = false)
        {
            try
            {
                if (u_IsSupply == true) return enm_PriceType.Supply;
                if (u_LastPurchase == true) return enm_PriceType.LastPurchase;
                // The action flag is checked before the plain extended one, and SellLast before
                // SellDiscount.
                if(u_SellExtendedAction == true) return enm_PriceType.SellExtendedAction;
                if(u_IsSellExtended == true) return enm_PriceType.SellExtended;
                if (u_SellLast == true) return enm_PriceType.SellLast;
                if(u_IsSellDiscount == true) return enm_PriceType.SellDiscount;
                if (u_IsSellStandard == true) return enm_PriceType.SellStandard;

                return enm_PriceType.Default;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return enm_PriceType.Default;
        }

        /// <summary>
        /// Overwrites the seven default-currency price fields from their foreign counterparts.
        /// Amounts, rate and discount are untouched. Each value is rounded with the
        /// default-currency decimal counts.
        /// </summary>
        private void z_Calculating_Prices_To_DefaultCurrency()
        {
            try
            {
                // No foreign currency: nothing to convert, and the default prices stay as they
                // are.
                if (IsForeignCurrency == false) { return; }
                // A zero rate zeroes the foreign prices instead, and the default prices keep their
                // values.
                if (prp_FC_ExchangeRate == 0) { z_FC_Prices_Clear(); return; }

                // The inverse flag decides which direction of Currency.Features conversion turns a
                // foreign value into a default one.
                if (FC_IsInverseExchangeRate == false)
                {
                    // Alternative-unit prices use the unit-price decimal counts, and the
                    // undiscounted total uses the gross line count.
                    prp_Price_WithoutVAT            = Currency.Features.ConvertToDefaultCurrency(prp_FC_Price_WithoutVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT);
                    prp_Price_WithoutVAT_Unit       = Currency.Features.ConvertToDefaultCurrency(prp_FC_Price_WithoutVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_Price_WithoutVAT_Unit_Other = Currency.Features.ConvertToDefaultCurrency(prp_FC_Price_WithoutVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_Price_WithVAT               = Currency.Features.ConvertToDefaultCurrency(prp_FC_Price_WithVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                    prp_Price_WithVAT_Unit          = Currency.Features.ConvertToDefaultCurrency(prp_FC_Price_WithVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_Price_WithVAT_Unit_Other    = Currency.Features.ConvertToDefaultCurrency(prp_FC_Price_WithVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_Price_WithVAT_WithoutDiscount = Currency.Features.ConvertToDefaultCurrency(prp_FC_Price_WithVAT_WithoutDiscount, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                }
                else
                {
                    prp_Price_WithoutVAT            = Currency.Features.ConvertToForeignCurrency(prp_FC_Price_WithoutVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT);
                    prp_Price_WithoutVAT_Unit       = Currency.Features.ConvertToForeignCurrency(prp_FC_Price_WithoutVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_Price_WithoutVAT_Unit_Other = Currency.Features.ConvertToForeignCurrency(prp_FC_Price_WithoutVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_Price_WithVAT               = Currency.Features.ConvertToForeignCurrency(prp_FC_Price_WithVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                    prp_Price_WithVAT_Unit          = Currency.Features.ConvertToForeignCurrency(prp_FC_Price_WithVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_Price_WithVAT_Unit_Other    = Currency.Features.ConvertToForeignCurrency(prp_FC_Price_WithVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_Price_WithVAT_WithoutDiscount = Currency.Features.ConvertToForeignCurrency(prp_FC_Price_WithVAT_WithoutDiscount, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Mirror of z_Calculating_Prices_To_DefaultCurrency: overwrites the seven foreign price
        /// fields from the default ones, with the conversion direction swapped by the inverse flag.
        /// </summary>
        private void z_Calculating_Prices_To_ForeignCurrency()
        {
            try
            {
                if (IsForeignCurrency == false) { return; }
                // As in the other direction, a zero rate zeroes the foreign prices and the rate,
                // rather than converting.
                if (prp_FC_ExchangeRate == 0) { z_FC_Prices_Clear(); return; }

                if (FC_IsInverseExchangeRate == false)
                {
                    // The foreign values are rounded with the default-currency decimal properties,
                    // not with _DecimalPlace_Price_VAT_FC.
                    prp_FC_Price_WithoutVAT                 = Currency.Features.ConvertToForeignCurrency(prp_Price_WithoutVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT);
                    prp_FC_Price_WithoutVAT_Unit            = Currency.Features.ConvertToForeignCurrency(prp_Price_WithoutVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_FC_Price_WithoutVAT_Unit_Other      = Currency.Features.ConvertToForeignCurrency(prp_Price_WithoutVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_FC_Price_WithVAT                    = Currency.Features.ConvertToForeignCurrency(prp_Price_WithVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                    prp_FC_Price_WithVAT_Unit               = Currency.Features.ConvertToForeignCurrency(prp_Price_WithVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_FC_Price_WithVAT_Unit_Other         = Currency.Features.ConvertToForeignCurrency(prp_Price_WithVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_FC_Price_WithVAT_WithoutDiscount    = Currency.Features.ConvertToForeignCurrency(prp_Price_WithVAT_WithoutDiscount, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                }
                else
                {
                    prp_FC_Price_WithoutVAT                 = Currency.Features.ConvertToDefaultCurrency(prp_Price_WithoutVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT);
                    prp_FC_Price_WithoutVAT_Unit            = Currency.Features.ConvertToDefaultCurrency(prp_Price_WithoutVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_FC_Price_WithoutVAT_Unit_Other      = Currency.Features.ConvertToDefaultCurrency(prp_Price_WithoutVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithoutVAT_Unit);
                    prp_FC_Price_WithVAT                    = Currency.Features.ConvertToDefaultCurrency(prp_Price_WithVAT, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                    prp_FC_Price_WithVAT_Unit               = Currency.Features.ConvertToDefaultCurrency(prp_Price_WithVAT_Unit, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_FC_Price_WithVAT_Unit_Other         = Currency.Features.ConvertToDefaultCurrency(prp_Price_WithVAT_Unit_Other, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT_Unit);
                    prp_FC_Price_WithVAT_WithoutDiscount    = Currency.Features.ConvertToDefaultCurrency(prp_Price_WithVAT_WithoutDiscount, prp_FC_ExchangeRate, prp_FC_ExchangeAmount, _DecimalPlace_Price_WithVAT);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Zeroes the exchange rate and the seven foreign price fields. The currency code, exchange
        /// amount and inverse flag keep their values.
        /// </summary>
        private void z_FC_Prices_Clear() {
            try {
                prp_FC_ExchangeRate                    = 0;
                prp_FC_Price_WithoutVAT                 = 0;
                prp_FC_Price_WithoutVAT_Unit            = 0;
                prp_FC_Price_WithoutVAT_Unit_Other      = 0;
                prp_FC_Price_WithVAT                    = 0;
                prp_FC_Price_WithVAT_Unit               = 0;
                prp_FC_Price_WithVAT_Unit_Other         = 0;
                prp_FC_Price_WithVAT_WithoutDiscount    = 0;
            } catch(Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Resets the item data to an empty state by writing fields directly, with no
        /// recalculation. AutoCalculate, the decimal counts, the input modes, Tag and the
        /// configuration keep their values.
        /// </summary>
        public void Clear()
        {
            prp_ItemCalculateType = enm_ItemCalculateTypes.Standard;
            prp_Amount_Unit = 0;
            prp_Amount_UnitOther = 0;
            prp_BarCode = null;
            prp_CashRegister_Code = null;
            prp_CustomsTariffCode = null;
            prp_Discount = 0;
            prp_FC_CurrencyCode = string.Empty;
            prp_FC_ExchangeAmount = 1;
            prp_FC_IsInverseExchangeRate = false;
            prp_FC_ExchangeRate = 0;
            prp_FC_Price_WithoutVAT = 0;
            prp_FC_Price_WithoutVAT_Unit = 0;
            prp_FC_Price_WithoutVAT_Unit_Other = 0;
            prp_FC_Price_WithVAT = 0;
            prp_FC_Price_WithVAT_Unit = 0;
            prp_FC_Price_WithVAT_Unit_Other = 0;
            prp_FC_Price_WithVAT_WithoutDiscount = 0;
            // Left empty, not regenerated; the item has no identifier until the caller assigns
            // one.
            RecordGUID = string.Empty;
            prp_IDNum_Stock = 0;
            prp_IDNum_StockCard = 0;
            prp_IDNum_StockCardVariant = 0;
            prp_Name = null;
            prp_VariantName = null;
            prp_Notice = null;
            prp_Number = null;
            prp_Price_WithoutVAT = 0;
            prp_Price_WithoutVAT_Unit = 0;
            prp_Price_WithoutVAT_Unit_Other = 0;
            prp_Price_WithVAT = 0;
            prp_Price_WithVAT_Unit = 0;
            prp_Price_WithVAT_Unit_Other = 0;
            prp_Price_WithVAT_WithoutDiscount = 0;
            prp_Unit = null;
            // The existing unit object is reset in place rather than replaced, so it never becomes
            // null.
            prp_UnitOther.Clear();
            prp_VAT_Rate = 0;
        }

        /// <summary>
        /// Zeroes the alternative amount and the alternative-unit prices in both currencies and
        /// resets the unit info. The base-unit prices and amount are not recalculated.
        /// </summary>
        public void UnitOtherClear()
        {
            prp_Amount_UnitOther = 0;
            prp_Price_WithoutVAT_Unit_Other = 0;
            prp_Price_WithVAT_Unit_Other = 0;
            UnitOther.Clear();
            prp_FC_Price_WithoutVAT_Unit_Other = 0;
            prp_FC_Price_WithVAT_Unit_Other = 0;
        }

        /// <summary>
        /// Replaces the alternative unit with a copy of the given one, or resets it for null.
        /// Recalculation runs only when u_PricesCalculate is true, and then regardless of
        /// AutoCalculate, through set_UnitOther_Coefficient.
        /// </summary>
        public void UnitOtherSET(DocumentItemUnitInfo u_UnitItem, bool u_PricesCalculate = false)
        {
            // The same-name warning is raised before the assignment, so the unit is still set if
            // Throw returns.
            if(string.IsNullOrWhiteSpace(prp_Unit) == false)
            {
                if(prp_Unit == u_UnitItem?.Name)
                {
                    ZalvonoException.Throw("Varovanie: alternatívna a základná merná jednotka sú rovnaké.");
                }
            }

            // Null resets the current unit object in place; the item keeps a non-null UnitOther.
            if (u_UnitItem == null)
            {
                prp_UnitOther.Clear();
            }
            else
            {
                // A clone is stored instead of the caller's object.
                prp_UnitOther = u_UnitItem.Clone();
            }

            // Adjusts the amounts to the new coefficient and rebuilds the prices through
            // set_Amount_Unit.
            if (u_PricesCalculate == true)
            {
                PricesCalculating(enm_PriceCalculation.set_UnitOther_Coefficient);
            }
        }

        /// <summary>
        /// Sets the alternative unit's name and coefficient directly. A blank name resets the unit
        /// info instead, and with u_PricesCalculate the amounts and prices follow the new
        /// coefficient.
        /// </summary>
        public void UnitOtherSET(string u_UnitOtherName, decimal u_UnitOtherCoeficient, bool u_PricesCalculate = false)
        {
            if (prp_Unit != null && prp_Unit != string.Empty) { 
                if(prp_Unit == u_UnitOtherName)
                {
                    ZalvonoException.Throw("Varovanie: alternatívna a základná merná jednotka sú rovnaké.");
                }
            }

            // Null, empty and whitespace-only names all remove the alternative unit.
            if (string.IsNullOrWhiteSpace(u_UnitOtherName))
            {
                UnitOther.Clear();
            }
            else
            {
                // Writes into the existing unit object instead of replacing it.
                UnitOther.Name                  = u_UnitOtherName;
                UnitOther.Coeficient            = u_UnitOtherCoeficient;
                // PriceCoeficient and OnlyIntegerAmount are reset, so a previous whole-unit rule
                // no longer applies to the new coefficient.
                UnitOther.PriceCoeficient       = 0;
                UnitOther.OnlyIntegerAmount     = false;
            }
            if (u_PricesCalculate == true)
            {
                PricesCalculating(enm_PriceCalculation.set_UnitOther_Coefficient);
            }
        }

        /// <summary>
        /// Sets the alternative unit's name and derives its coefficient from the current amounts.
        /// Both amounts must already be stored. With no real alternative unit yet, assigning
        /// Amount_UnitOther while AutoCalculate is on copies it into Amount_Unit, which makes the
        /// derived coefficient 1.
        /// </summary>
        public void UnitOtherSET(string u_UnitOtherName, bool u_PricesCalculate = false)
        {
            if (prp_Unit != null && prp_Unit != string.Empty)
            {
                if (prp_Unit == u_UnitOtherName)
                {
                    ZalvonoException.Throw("Varovanie: alternatívna a základná merná jednotka sú rovnaké.");
                }
            }

            // The name is stored without a blank check, so a null or empty name is kept as given.
            UnitOther.Name          = u_UnitOtherName;
            UnitOther.Coeficient    = 0;
            // Without an alternative amount the coefficient stays 0, which IsUnitOther treats as
            // no alternative unit, and a warning is raised.
            if (prp_Amount_UnitOther == 0)
            {
                ZalvonoException.Throw("Varovanie: pri nastavení alternatívnej MJ už musí byť množstvo nastavené.");
            }
            else
            {
                // Coefficient = base amount / alternative amount, rounded to 3 decimals: 12 / 2 =
                // 6.
                UnitOther.Coeficient = Convert.ToDecimal(Round(prp_Amount_Unit / prp_Amount_UnitOther, 3, enm_RoundType.Matematical_1));
            }

            if (u_PricesCalculate == true)
            {
                PricesCalculating(enm_PriceCalculation.set_UnitOther_Coefficient);
            }
        }

        /// <summary>
        /// Returns the net unit decimals for the net mode and the gross unit decimals for every
        /// other mode, None included. The starting 3 is always overwritten.
        /// </summary>
        public byte    _DecimalPlacePriceUnitGet(enm_Price_UserInput_VATMode u_Price_User_Input_VAT_Mode)
        {
            byte        lc_DecP             = 3;
            if(u_Price_User_Input_VAT_Mode == enm_Price_UserInput_VATMode.set_price_WithoutVAT)
            {
                lc_DecP = Convert.ToByte(_DecimalPlace_Price_WithoutVAT_Unit);
            }
            else
            {
                lc_DecP = Convert.ToByte(_DecimalPlace_Price_WithVAT_Unit);
            }
            return lc_DecP;
        }

    #region "IStock_Items_DocumentList"
        /// <summary>
        /// Bulk operations on a set of document items: revaluation, markup change, discount, gross
        /// weight and summary info, each returning ZalvonoException. The _Test variants take a ref
        /// struct for the test values.
        /// </summary>
        public interface IStock_Items_DocumentList
        {
            ZalvonoException Items_Revaluation(enm_Revaluation_Mode u_Revaluation_Mode, decimal u_Value_By_Mode);
            ZalvonoException Items_Revaluation_Test(enm_Revaluation_Mode u_Revaluation_Mode, decimal u_Value_By_Mode, ref stc_Items_Revaluation_Test_Values urf_Items_Revaluation_Test_Values);
            ZalvonoException Items_Markup_Change        (decimal u_MarkupCalculationValue, enm_MarkupCalculationMode u_MarkupCalculationMode);
            ZalvonoException Items_Markup_Change_Test   (decimal u_MarkupCalculationValue, enm_MarkupCalculationMode u_MarkupCalculationMode, ref stc_Items_MarkupChange_Test_Values urf_ReturnTestValues);

            ZalvonoException    Items_Set_Discount      (decimal u_Discount, bool u_Test_User_DiscountMax);
            ZalvonoException    Items_GetGrossWeight    (ref decimal urf_GrossWeight);
            ZalvonoException    Items_GetInfo           (ref stc_ItemsInfo urf_ItemsInfo);

            /// <summary>
            /// Markup source and target choices, each member a distinct single bit.
            /// </summary>
            public enum enm_MarkupCalculationMode : byte { None = 0, MarkupFromLastPurchase = 0b0000_0001, MarkupFromSupply = 0b0000_0010, SetPriceLevel=0b0001_0000, SetPriceLevelWithExtendedSalePricing= 0b0010_0000 }
        }
    #endregion

        /// <summary>
        /// Summary values of item data, passed by ref to Items_GetInfo.
        /// </summary>
        public struct stc_ItemsInfo
        {
            public int      IsUnit_Other;
            public int      Accounting_Number;
            public int      Classification;
            public int      VAT_Type;
            public decimal  Price_WithVAT_WithoutDiscount;
            public decimal  Discount_Value;
            public short    MaxTextLenght_Name;
            public short    MaxTextLenght_VariantName;
            public sbyte    DecimalPlace_Amount;
            public sbyte    DecimalPlace_PriceWithoutVAT_Unit;
            public sbyte    DecimalPlace_PriceWithVAT_Unit;
            public sbyte    DecimalPlace_PriceWithVAT;
            /// <summary>
            /// Discount value as a percentage of the undiscounted gross total, rounded to 2
            /// decimals: 10 of 100 gives 10. It is 0 when either value is 0.
            /// </summary>
            public decimal Discount_Percent
            {
                get
                {
                    if (Discount_Value != 0 && Price_WithVAT_WithoutDiscount != 0)
                    {
                        return Solletia.Basic.Numerics.Round((Discount_Value / Price_WithVAT_WithoutDiscount * 100), 2, enm_RoundType.Matematical_1);
                    }
                    return 0;
                }
            }
            /// <summary>
            /// Sets every field to zero; Discount_Percent then reads 0 as well.
            /// </summary>
            public void Clear()
            {
                IsUnit_Other = 0;
                Accounting_Number = 0;
                Classification = 0;
                VAT_Type = 0;
                Price_WithVAT_WithoutDiscount = 0;
                Discount_Value = 0;
                MaxTextLenght_Name = 0;
                MaxTextLenght_VariantName = 0;
                DecimalPlace_Amount = 0;
                DecimalPlace_PriceWithoutVAT_Unit = 0;
                DecimalPlace_PriceWithVAT_Unit = 0;
                DecimalPlace_PriceWithVAT = 0;
            }
        }

        /// <summary>
        /// Totals before and after a markup change plus supply and last-purchase totals, filled
        /// through the ref parameter of Items_Markup_Change_Test.
        /// </summary>
        public struct stc_Items_MarkupChange_Test_Values
        {
            public decimal      Price_Total_Befor_WithoutVAT;
            public decimal      Price_Total_Before_WithVAT;
            public decimal      Price_Total_After_WithoutVAT;
            public decimal      Price_Total_After_WithVAT;
            public decimal      Price_Supply_Total_WithoutVAT;
            public decimal      Price_LastPurchase_Total_WithoutVAT;
        }

        /// <summary>
        /// Total, discount percentage and discount value filled through the ref parameter of
        /// Items_Revaluation_Test.
        /// </summary>
        public struct stc_Items_Revaluation_Test_Values
        {
            public decimal      Price_Total;
            public decimal      Discount_Percento;
            public decimal      Discount_Value;
        }

        //------------------------------------------------//
        //                 ENUM functions                 //
        //------------------------------------------------//
        public enum enm_Revaluation_Mode : byte { None = 0, Percento = 1, Value = 2, EditDiscount = 3, OnlyClearDiscount = 5 }
        public enum enm_Validation_ArePropertiesValuesValid : int { None = 0, Err = 1, Name = 11, Amount = 12, PriceUnit = 13, WrongUnit = 21 }
        /// <summary>
        /// Values for _FieldMappingMode and for Clone's parameter; this class only ever assigns
        /// Default to the field.
        /// </summary>
        public enum enm_FieldMappingMode : int { None = 0, Default = 1, CashRegister_BillOpen=21, CashRegister_BillJournal = 22, CashRegister_Orders = 23, StockCards_ContractsPrices=31, 
                                                 InvoicesIssued=41, InvoicesReceived=42, ReleaseNote=51,ReceiveNote=52, Hotel_ReservationPrices = 61, Hotel_HotelAccounts=62,
                                                 WarrantyServices=71, Orders=96}
        //-----------------------------------------------//
        //                IDISPOSE support               //
        //-----------------------------------------------//
        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Only sets the flag once; later calls do nothing, and there are no managed or unmanaged
        /// resources to release here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {

                disposedValue = true;
            }
        }

        /// <summary>
        /// Follows the usual IDisposable pattern by calling Dispose(true) and asking the runtime
        /// not to finalize the instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
