/*
 * Holds the settings of one foreign currency: code, name, unit amount, rounding decimal places and
 * whether its exchange rate is inverse. A new instance starts as EUR with amount 1 and 2 decimal
 * places. Clear keeps those numbers but sets code and name to null, which
 * PriceEngine.IsForeignCurrency reads as no foreign currency. Clone returns a shallow copy, and
 * PriceEngine keeps that copy so later changes by the caller do not reach it.
 */
using System;


namespace Solletia.OBERON.Shared.Common.Currency
{
    public class cls_ForeignCurrencyInfo
    {
        string prp_Code;
        string prp_Name;
        int prp_Amount;
        sbyte prp_Rounding_DecimalPlace;
        bool prp_InverseExchangeRate;

        public cls_ForeignCurrencyInfo()
        {
            prp_Amount = 1;
            prp_Rounding_DecimalPlace = 2;

            prp_Code = "EUR";
            prp_Name = "Euro";
        }

        public string Code
        {
            get { return prp_Code; }
            set { prp_Code = value; }
        }

        public string Name
        {
            get { return prp_Name; }
            set { prp_Name = value; }
        }

        public int Amount
        {
            get { return prp_Amount; }
            set { prp_Amount = value; }
        }

        public sbyte Rounding_DecimalPlace
        {
            get { return prp_Rounding_DecimalPlace; }
            set { prp_Rounding_DecimalPlace = value; }
        }

        public bool InverseExchangeRate
        {
            get { return prp_InverseExchangeRate; }
            set { prp_InverseExchangeRate = value; }
        }

        public cls_ForeignCurrencyInfo Clone()
        {
            // Every field is a string or a value type, and strings are immutable, so the copy
            // shares nothing changeable with the original.
            return (cls_ForeignCurrencyInfo)this.MemberwiseClone();
        }

        public void Clear()
        {
            try
            {
                Amount = 1;
                Code = null;
                InverseExchangeRate = false;
                Rounding_DecimalPlace = 2;
                Name = null;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
    }
}
