/*
 * Formats a unit's quantity and VAT-inclusive price for display, with the currency code and
 * rounding mode fixed at construction. Show_Price picks a number format from the rounding mode,
 * Show_PriceWithVAT appends the currency code to it, and Show_AmountWithUnit joins the quantity
 * with UnitShow. Each display getter catches formatting errors and returns a fallback text instead
 * of throwing. The class raises no change notifications, so bound views do not refresh when its
 * properties change.
 */
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Linq;

namespace IXVOTRO.Models.Common.StockCard.Units
{
    public class UnitInfoModel
    {
        string CurrencyCode = string.Empty;
        StockCardPriceInfo.enm_PricesRounding Prices_Rounding = StockCardPriceInfo.enm_PricesRounding.Decimal_2;
        /// <summary>
        /// Both settings are read only by the getters below; with the defaults, prices show a euro
        /// sign and two decimals.
        /// </summary>
        public UnitInfoModel(string u_CurrencyCode = "€", StockCardPriceInfo.enm_PricesRounding u_enm_Prices_Rounding = StockCardPriceInfo.enm_PricesRounding.Decimal_2)
        {
            try
            {

                CurrencyCode = u_CurrencyCode;
                Prices_Rounding = u_enm_Prices_Rounding;
            }
            catch (Exception p_ERS)
            {

                Console.WriteLine(p_ERS.Message) ;
            }


         }

        public string Unit { get; set; }
        public decimal PriceWithVAT { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// A null unit returns the fixed text "MJ". A unit whose first character parses as a digit
        /// is bracketed, so "6x" becomes "[6x]", while "kg" and an empty string come back
        /// unchanged.
        /// </summary>
        public string UnitShow {
            get
            {
                try
                {
                    if (Unit == null)
                    {
                        return "MJ";
                    }
                    else if (Unit.Length > 0)
                    {
                        int myNumber = 0; 


                        if (int.TryParse(Unit.First().ToString(), out myNumber))
                        {
                            return "[" + Unit + "]";
                        }
                    }

                }
                catch (Exception p_ERS)
                {
                    Console.WriteLine(p_ERS.ToString());
                }

                return Unit;

            }


        
        }


        /// <summary>
        /// PriceWithVAT 4.5 with the default constructor arguments gives "4.50 €"; if anything
        /// throws, an empty string is returned.
        /// </summary>
        public string Show_PriceWithVAT
        {
            get
            {
                try
                {

                    return String.Format("{0} {1}", Show_Price, CurrencyCode);

                }
                catch (Exception e)
                {
                    return string.Empty;
                }
            }
            
        }


        /// <summary>
        /// Always two decimals, whatever Prices_Rounding is: Amount 2.5 with Unit "kg" gives "2.50
        /// kg", and a null unit gives the fixed text from UnitShow.
        /// </summary>
        public string Show_AmountWithUnit{
            get
            {
                try
                {
                    return string.Format("{0} {1}", Amount.ToString("0.00"), UnitShow);

                }
                catch (Exception e)
                {
                    return string.Empty;
                }
            }
        }
        
        /// <summary>
        /// Chooses the number of decimals from Prices_Rounding, formatting in the current culture.
        /// Decimal_1 turns 3.456 into "3.5", and Decimal_0 turns it into "3". If formatting throws,
        /// the plain ToString result is returned.
        /// </summary>
        public string Show_Price
        {
            get
            {
                try
                {

                    string u_return;
                    switch (Prices_Rounding)
                    {
                        
                       
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_0:
                            u_return = string.Format("{0:0}", PriceWithVAT);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_1:
                            u_return = string.Format("{0:0.0}", PriceWithVAT);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_2:
                            u_return = string.Format("{0:0.00}", PriceWithVAT);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_3:
                            u_return = string.Format("{0:0.000}", PriceWithVAT);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Decimal_4:
                            u_return = string.Format("{0:0.000}", PriceWithVAT);
                            break;
                        // Rounding to 5 cents still shows two decimals, like the two-decimal modes.
                        case StockCardPriceInfo.enm_PricesRounding.Cents_5:
                            u_return = string.Format("{0:0.00}", PriceWithVAT);
                            break;
                        case StockCardPriceInfo.enm_PricesRounding.Cents_5_Up:
                            u_return = string.Format("{0:0.00}", PriceWithVAT);
                            break;
                        // Any unlisted mode falls back to two decimals.
                        default:
                            u_return = string.Format("{0:0.00}", PriceWithVAT);
                            break;
                    }

                    return u_return;

                }
                catch (Exception e)
                {
                    return PriceWithVAT.ToString(); 
                }
            }
        }




    }
}
