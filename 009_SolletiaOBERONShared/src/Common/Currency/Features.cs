/*
 * Converts amounts between the default and a foreign currency from an exchange rate and a unit
 * amount, rounding to u_Round_Places through Numerics.Round. Both methods return 0 when the value,
 * rate or amount is zero, and also on any exception, after writing its message to the console.
 */
using Solletia.Basic;
using System;

namespace Solletia.OBERON.Shared.Common.Currency
{
    public static class Features
    {
        public static decimal ConvertToDefaultCurrency(decimal u_Value, decimal u_ExchangeRate, int u_Amount, sbyte u_Round_Places = 2)
        {
            try
            {
                if (u_Value == 0)
                {
                    return 0;
                }

                if (u_ExchangeRate == 0)
                {
                    return 0;
                }

                if (u_Amount == 0)
                {
                    return 0;
                }

                // The value is divided by the rate and then multiplied by the amount. For example,
                // value 100, rate 25 and amount 1 give 4. A negative u_Round_Places makes
                // Convert.ToByte throw, so the catch block runs and the method returns 0.
                return Numerics.Round((u_Value / u_ExchangeRate) * u_Amount, Convert.ToByte(u_Round_Places), Numerics.enm_RoundType.Matematical_1);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }


        public static decimal ConvertToForeignCurrency(decimal u_Value, decimal u_ExchangeRate, int u_Amount, sbyte u_Round_Places = 2)
        {
            try
            {
                if (u_Value == 0)
                {
                    return 0;
                }

                if (u_ExchangeRate == 0)
                {
                    return 0;
                }

                if (u_Amount == 0)
                {
                    return 0;
                }

                // The steps run in the opposite order. Value 4, rate 25 and amount 1 give 100, and
                // the earlier zero check on u_Amount keeps this division from throwing.
                return Convert.ToDecimal(Numerics.Round((u_Value * u_ExchangeRate) / u_Amount, Convert.ToByte(u_Round_Places), Numerics.enm_RoundType.Matematical_1));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }
    }
}
