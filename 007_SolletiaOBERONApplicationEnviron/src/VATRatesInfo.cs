/*
 * Holds the VAT registration type and up to four configured rates, and answers several questions
 * about them. It gives the list of rates a document may use and checks whether a given rate is
 * allowed. It also gives the level a rate belongs to and builds captions for the reduced rates.
 * GetRateList builds the allowed list from VatType and the non-zero rates. TestVATRate checks a
 * value against that list and reports the outcome in a ZalvonoException through Result and
 * Message. Throughout, a rate of zero means "not configured". Most methods catch exceptions and
 * return a fallback instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Solletia.OBERON.ApplicationEnvironment
{
    public class VATRatesInfo
    {

        /// <summary>
        /// The default value of this enum is VAT_None (0), not NotDefined (-1), so an unset VatType
        /// behaves as a non-payer.
        /// </summary>
        public enum enm_VAT_Type
        {
            [Description("Neznáme")]
            NotDefined = -1,
            [Description("Neplatiteľ DPH")]
            VAT_None = 0,
            [Description("Mesačný platiteľ DPH")]
            Monthly = 1,
            [Description("Štvrťročný platiteľ DPH")]
            Quarterly = 2,
            [Description("Neplatiteľ DPH (len registrovaný)")]
            VAT_None_OnlyRegistration = 9,
        }
        /// <summary>
        /// Values 1 to 4 follow the order in which GetRateVATLevel checks the configured rates.
        /// </summary>
        public enum enm_VAT_Level
        {
            [Description("Bez DPH (nulová sadzba)")]
            VAT_Zero = 0,
            [Description("Základná sadzba")]
            VAT_Standard = 1,
            [Description("Znížená sadzba 1")]
            VAT_Reduced1 = 2,
            [Description("Znížená sadzba 2")]
            VAT_Reduced2 = 3,
            [Description("Znížená sadzba 3")]
            VAT_Reduced3 = 4
        }




        /// <summary>
        /// For VAT_None the result is just [0]. Otherwise the non-zero rates come in the order
        /// standard, reduced 1 to 3, with 0 put first for VAT_None_OnlyRegistration, last for
        /// Monthly and Quarterly, and left out for NotDefined. Example: with rates 20 and 10 and
        /// the others 0, Monthly gives [20, 10, 0], VAT_None_OnlyRegistration gives [0, 20, 10] and
        /// NotDefined gives [20, 10]. Equal configured rates appear twice.
        /// </summary>
        public List<decimal> GetRateList(enm_VAT_Type u_VATType)
        {
            List<decimal> l_Result = new List<decimal>();

            try
            {
                if (u_VATType == enm_VAT_Type.VAT_None)
                    l_Result.Add(0);
                else
                {
                    if (u_VATType == enm_VAT_Type.VAT_None_OnlyRegistration)
                       l_Result.Add(0);

                    // A zero rate counts as unconfigured and is skipped.
                    if (RateStandard != 0)
                        l_Result.Add(Convert.ToDecimal(RateStandard));

                    if (RateReduced1 != 0)
                        l_Result.Add(Convert.ToDecimal(RateReduced1));

                    if (RateReduced2 != 0)
                        l_Result.Add(Convert.ToDecimal(RateReduced2));


                    if (RateReduced3 != 0)
                        l_Result.Add(Convert.ToDecimal(RateReduced3));

                    // The non-short-circuit | gives the same result here as ||.
                    if (u_VATType == enm_VAT_Type.Monthly | u_VATType == enm_VAT_Type.Quarterly)
                        l_Result.Add(0);

                }
            }
            catch (Exception)
            {
            }


            return l_Result;
        }

        /// <summary>
        /// Same logic as the overload above but uses the stored VatType; TestVATRate relies on this
        /// one, so both should be kept alike.
        /// </summary>
        public System.Collections.Generic.List<decimal> GetRateList()
        {
            List<decimal> l_Result = new List<decimal>();

            try
            {

                if (this.VatType == enm_VAT_Type.VAT_None)
                    l_Result.Add(0);
                else
                {
                    if (this.VatType == enm_VAT_Type.VAT_None_OnlyRegistration)
                        l_Result.Add(0);

                    if (RateStandard != 0)
                        l_Result.Add(Convert.ToDecimal(RateStandard));

                    if (RateReduced1 != 0)
                        l_Result.Add(Convert.ToDecimal(RateReduced1));

                    if (RateReduced2 != 0)
                        l_Result.Add(Convert.ToDecimal(RateReduced2));


                    if (RateReduced3 != 0)
                        l_Result.Add(Convert.ToDecimal(RateReduced3));

                    if (this.VatType == enm_VAT_Type.Monthly | this.VatType == enm_VAT_Type.Quarterly)
                        l_Result.Add(0);


                }
            }
            catch (Exception)
            {
            }

          

            
                return l_Result;
            
        }

        /// <summary>
        /// Starts from the default result marked Warning, with Result still unset. Result becomes
        /// true only on the path that reaches the end of the try block. Each rejection returns
        /// early with a Slovak message naming the rate.
        /// </summary>
        public Solletia.Basic.Exceptions.ZalvonoException TestVATRate(decimal u_Value, bool u_IsOneStopShop = false)
        {
            Solletia.Basic.Exceptions.ZalvonoException l_Result = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            l_Result.ExceptionType = Solletia.Basic.Exceptions.ZalvonoException.enm_ExceptionTypes.Warning;

            try
            {
                // For a non-payer, any non-zero value is rejected, and zero falls through to
                // success.
                if (this.VatType == enm_VAT_Type.VAT_None)
                {
                    if (u_Value != 0)
                    {
                        string l_Message = "Sadzbu DPH '{0}' nie je možné použiť, účtovná jednotka je neplatiteľ DPH (je možné použiť len nulovú sadzbu DPH).";

                        try
                        {
                            l_Message = string.Format(l_Message, u_Value);
                        }
                        catch (Exception)
                        {
                            l_Message = string.Format(l_Message, u_Value);
                        }
                        l_Result.Message = l_Message;

                        return l_Result;
                    }
                }
                else
                {
                    // For every other type, including NotDefined, zero is accepted at once through
                    // GetOK without checking the rate list.
                    if (u_Value == 0)
                    {
                        l_Result = Solletia.Basic.Exceptions.ZalvonoException.GetOK();
                        return l_Result;
                    }


                    if (u_Value < 0)
                    {
                        string l_Message = "Sadzba DPH '{0}' nemôže byť záporné číslo.";

                        try
                        {
                            l_Message = string.Format(l_Message, u_Value);
                        }
                        catch (Exception)
                        {
                            l_Message = string.Format(l_Message, u_Value);
                        }

                        l_Result.Message = l_Message;
                        return l_Result;
                    }

                    // Zero and negative values are already handled, so only the configured
                    // non-zero rates decide the result. Example: with rates 20 and 10, the value
                    // 15 is rejected, and the message lists the allowed rates separated by ", ".
                    List<decimal> l_RatesList = this.GetRateList();

                    if (!l_RatesList.Contains(u_Value))
                    {
                        string l_Message = "Nesprávna daňová sadzba DPH '{0}', podľa nastavení sadzieb DPH v doklade je možné použiť len '{1}'.";

                        l_Message = string.Format(l_Message, u_Value, Solletia.Basic.Strings.Convert_From_Array(l_RatesList.Cast<object>(), Solletia.Basic.Strings.enm_StringSeparator_UsingTypes.Standard, ", ", true));

                        l_Result.Message = l_Message;
                        // Only this rejection sets an error number, so callers can tell a wrong
                        // rate apart from the other warnings.
                        l_Result.ErrNumber = Convert.ToInt32(Solletia.Basic.Exceptions.enm_ErrNumbers.en_VATRates_TestDocumentRate);

                        return l_Result;
                    }
                }

                l_Result.Result = true;
                // Success is shown by Result being true; ExceptionType stays Warning on this path
                // too.
                l_Result.ExceptionType = Solletia.Basic.Exceptions.ZalvonoException.enm_ExceptionTypes.Warning;
            }
            catch (Exception ex)
            {
                // An unexpected failure replaces the whole result with one that carries the error
                // text and the caught exception.
                l_Result = Solletia.Basic.Exceptions.ZalvonoException.Get("TestVATRate error: " + ex.Message, ex);
            }

            return l_Result;
        }

        /// <summary>
        /// Zero maps to VAT_Zero and each configured rate to its own level (standard, reduced1-3).
        /// Unknown rates of 14 or less map to VAT_Reduced1, and unknown rates above 14 map to
        /// VAT_Standard. Example: 23 when no rate is 23 gives VAT_Standard.
        /// </summary>
        public enm_VAT_Level GetRateVATLevel(decimal u_VAT_Rate)
        {
            try
            {
                // Zero is checked first, so an unconfigured rate of 0 can never match its level.
                // When two configured rates are equal, the earlier check wins: standard, then
                // reduced 1, 2 and 3.
                if (u_VAT_Rate == 0)
                    return enm_VAT_Level.VAT_Zero;
                else if (u_VAT_Rate == this.RateStandard)
                    return enm_VAT_Level.VAT_Standard;
                else if (u_VAT_Rate == this.RateReduced1)
                    return enm_VAT_Level.VAT_Reduced1;
                else if (u_VAT_Rate == this.RateReduced2)
                    return enm_VAT_Level.VAT_Reduced2;
                else if (u_VAT_Rate == this.RateReduced3)
                    return enm_VAT_Level.VAT_Reduced3;
                else if (u_VAT_Rate > 14)
                    return enm_VAT_Level.VAT_Standard;
                else
                    return enm_VAT_Level.VAT_Reduced1;
            }
            catch (Exception)
            {
                // Any failure is reported as the standard level.
                return enm_VAT_Level.VAT_Standard;
            }
        }





        /// <summary>
        /// Zero shows as "-". Otherwise Convert.ToString uses the current culture, so 10.5 may show
        /// as "10,5".
        /// </summary>
        public string GetReducedRate1Caption()
        {
            try
            {
                if (this.RateReduced1 == 0)
                    return "-";
                else
                    return Convert.ToString(this.RateReduced1);
            }
            catch (Exception)
            {
                return "-";
            }
        }

        public string GetReducedRate2Caption()
        {
            try
            {
                if (this.RateReduced2 == 0)
                    return "-";
                else
                    return Convert.ToString(this.RateReduced2);
            }
            catch (Exception)
            {
                return "-";
            }
        }

        public string GetReducedRate3Caption()
        {
            try
            {
                if (this.RateReduced3 == 0)
                    return "-";
                else
                    return Convert.ToString(this.RateReduced3);
            }
            catch (Exception)
            {
                return "-";
            }
        }

        /// <summary>
        /// Shows the reduced rate 1 caption only when reduced rates 2 and 3 are both zero. Example:
        /// rates 10, 0, 0 give "10", all zero give "-", and any non-zero rate 2 or 3 gives "X".
        /// </summary>
        public string GetReducedRateAllCaption()
        {
            try
            {
                if (this.RateReduced2 == 0 & this.RateReduced3 == 0)
                    return this.GetReducedRate1Caption();
                else
                    return "X";
            }
            catch (Exception)
            {
                return "X";
            }
        }

        public VATRatesInfo Clone()
        {
            // Every property here is a value type (DateTime, enum, decimal), so the memberwise
            // copy shares no state with the original.
            return (VATRatesInfo)this.MemberwiseClone();
        }

        /// <summary>
        /// Compares only VatType and the four main rates. Two objects that differ only in DateFrom
        /// or RateAccommondation count as equal, and a null argument gives false.
        /// </summary>
        public bool EqualsRates(VATRatesInfo u_VATRatesInfo)
        {
            try
            {
                if (u_VATRatesInfo == null)
                    return false;

                if (!VatType.Equals(u_VATRatesInfo.VatType)) return false;
                if (RateStandard != u_VATRatesInfo.RateStandard) return false;
                if (RateReduced1 != u_VATRatesInfo.RateReduced1) return false;
                if (RateReduced2 != u_VATRatesInfo.RateReduced2) return false;
                if (RateReduced3 != u_VATRatesInfo.RateReduced3) return false;

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public DateTime DateFrom { get; set; }
        public enm_VAT_Type VatType { get; set; }
        public decimal RateStandard { get; set; }
        public decimal RateReduced1 { get; set; }
        public decimal RateReduced2 { get; set; }
        public decimal RateReduced3 { get; set; }
        public decimal RateAccommondation { get; set; }

    }
}
