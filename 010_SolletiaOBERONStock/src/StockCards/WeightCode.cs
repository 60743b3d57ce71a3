/*
 * Carries the cash register code and weight text from a weighed-item code, and converts a numeric
 * weight into a quantity.
 */
using System;

namespace Solletia.OBERON.Stock.StockCards
{
    public class WeightCode
    {
        public WeightCode()
        {
        }

        public string CashRegisterCode { get; set;}

        public string Weight { get; set; }
        

        /// <summary>
        /// A weight of -1 gives 1. The unit "kg" divides by 1000, so 1250 becomes 1.25. The unit
        /// "g", a null unit and any other unit, including "KG" because matching is case-sensitive,
        /// return the weight unchanged.
        /// </summary>
        public decimal SetAmount_FromWeightCode(decimal u_Weight, string u_Unit)
        {
            decimal tmp_Result = decimal.One;

            try
            {
                if (u_Weight == decimal.MinusOne)
                {
                    tmp_Result = decimal.One;
                    return tmp_Result;
                }

                switch (u_Unit)
                {
                    case "g":
                        tmp_Result = u_Weight;
                        break;
                    case "kg":
                        tmp_Result = u_Weight / 1000;
                        break;
                    default:
                        tmp_Result = u_Weight;
                        break;
                }

                return tmp_Result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return tmp_Result;
        }
    }
}
