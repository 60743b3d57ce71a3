/*
 * Holds document-wide settings: currency, selected stock, price level, the decimal places used for
 * unit prices with and without VAT, and the VAT rate setup. AppConfiguration creates it and passes
 * itself in as owner. The constructor sets both unit-price precisions to 4 and creates an empty
 * VATRatesInfo. CurrencyCodeMark derives a display symbol from CurrencyCode each time it is read,
 * so changing the code changes the symbol at once.
 */
using System;

namespace Solletia.OBERON.ApplicationEnvironment
{
    public class AppConfiguration_Common : IDisposable
    {

        private const string SECTION_NAME = "AppConfiguration_Common";
        /// <summary>
        /// Owner set from the constructor argument; it is null if the caller passed null.
        /// </summary>
        private AppConfiguration _AppConfiguration;
        private string prp_CurrencyCode;
        private string prp_Stock;
        private int prp_StockIDNum;
        private sbyte prp_Document_DecimalPlace_Price_WithoutVAT_Unit;
        private sbyte prp_Document_DecimalPlace_Price_WithVAT_Unit;



        public AppConfiguration_Common(AppConfiguration u_AppConfiguration)
        {

            try
            {
                this._AppConfiguration = u_AppConfiguration;
                // Both unit-price precisions default to 4 places until a caller sets other values.
                prp_Document_DecimalPlace_Price_WithoutVAT_Unit = 4;
                prp_Document_DecimalPlace_Price_WithVAT_Unit = 4;

                // A new VATRatesInfo has VatType VAT_None (enum value 0) and all rates zero, so
                // GetRateList returns just [0] until it is configured.
                this.VATRatesInfo = new VATRatesInfo();
            }
            catch (Exception ex)
            {
                // If this fails, VATRatesInfo stays null and later VAT calls through it will fail.
                Console.WriteLine("AppConfiguration_Common Constructor Error " + ex.Message);
            }

        }



        public VATRatesInfo VATRatesInfo { get; set; }



        public string CurrencyCode
        {
            get
            {
                return prp_CurrencyCode;
            }
            set
            {
                prp_CurrencyCode = value;
            }

        }

        public string CurrencyCodeMark
        {
            get
            {
                // The match is exact and case-sensitive: "EUR" gives "€" and "USD" gives "$", but
                // "usd" is returned as "usd" and a null code returns null.
                if (this.CurrencyCode == "EUR")
                {
                    return "€";
                }
                else if (this.CurrencyCode == "USD")
                {
                    return "$";
                }
                else
                    return CurrencyCode;
            }

        }

        public string Stock
        {
            get
            {
                return prp_Stock;
            }
            set
            {
                prp_Stock = value;
            }

        }

        /// <summary>
        /// Kept separately from the Stock string; this class does not keep the two in step.
        /// </summary>
        public int StockIDNum
        {
            get
            {
                return prp_StockIDNum;
            }
            set
            {
                prp_StockIDNum = value;
            }

        }

        public int PriceLevel { get; set; }

        /// <summary>
        /// sbyte allows -128 to 127, and no range check is made on set.
        /// </summary>
        public sbyte Document_DecimalPlace_Price_WithoutVAT_Unit
        {
            get
            {
                return prp_Document_DecimalPlace_Price_WithoutVAT_Unit;
            }
            set
            {
                prp_Document_DecimalPlace_Price_WithoutVAT_Unit = value;
            }
        }


        public sbyte Document_DecimalPlace_Price_WithVAT_Unit
        {
            get
            {
                return prp_Document_DecimalPlace_Price_WithVAT_Unit;
            }
            set
            {
                prp_Document_DecimalPlace_Price_WithVAT_Unit = value;
            }
        }

        #region "IDisposable Support"
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Releases nothing; it only records that disposal ran.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                }
            }
            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
