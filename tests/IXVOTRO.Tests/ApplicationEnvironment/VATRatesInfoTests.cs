/*
 * Exercises VATRatesInfo with one fixed rate set (23, 19, 5, 0), built by a helper that varies
 * only the payer type. The tests cover which rates each type lists, how a rate maps to a VAT level
 * and how TestVATRate answers. TestVATRate returns a ZalvonoException that carries the outcome in
 * Result, Message and ErrNumber instead of throwing.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.ApplicationEnvironment;
using Xunit;
using static Solletia.OBERON.ApplicationEnvironment.VATRatesInfo;

namespace IXVOTRO.Tests.ApplicationEnvironment
{
    public class VATRatesInfoTests
    {
        /// <summary>
        /// Builds a new instance on every call, so a test that changes a rate, as the level test
        /// does, leaves the others untouched.
        /// </summary>
        static VATRatesInfo Rates(enm_VAT_Type u_Type) => new VATRatesInfo
        {
            VatType = u_Type, RateStandard = 23m, RateReduced1 = 19m, RateReduced2 = 5m, RateReduced3 = 0m,
        };

        [Fact]
        public void RateList_DependsOnThePayerType()
        {
            Assert.Equal(new[] { 23m, 19m, 5m, 0m }, Rates(enm_VAT_Type.Monthly).GetRateList());
            Assert.Equal(new[] { 23m, 19m, 5m, 0m }, Rates(enm_VAT_Type.Quarterly).GetRateList());
            Assert.Equal(new[] { 0m }, Rates(enm_VAT_Type.VAT_None).GetRateList());
            // For VAT_None_OnlyRegistration the zero rate comes first, and RateReduced3, also 0,
            // is not listed a second time.
            Assert.Equal(new[] { 0m, 23m, 19m, 5m }, Rates(enm_VAT_Type.VAT_None_OnlyRegistration).GetRateList());
            // the overload takes the type from its argument, not from VatType
            Assert.Equal(new[] { 0m }, Rates(enm_VAT_Type.Monthly).GetRateList(enm_VAT_Type.VAT_None));
        }

        [Fact]
        public void RateVATLevel_GivesEachConfiguredRateItsOwnLevel()
        {
            VATRatesInfo lc_Rates = Rates(enm_VAT_Type.Monthly);
            // RateReduced3 is set to 10 so that each of the five levels maps from a distinct rate;
            // left at 0, it would equal the zero rate.
            lc_Rates.RateReduced3 = 10m;
            Assert.Equal(enm_VAT_Level.VAT_Zero, lc_Rates.GetRateVATLevel(0m));
            Assert.Equal(enm_VAT_Level.VAT_Standard, lc_Rates.GetRateVATLevel(23m));
            Assert.Equal(enm_VAT_Level.VAT_Reduced1, lc_Rates.GetRateVATLevel(19m));
            Assert.Equal(enm_VAT_Level.VAT_Reduced2, lc_Rates.GetRateVATLevel(5m));
            Assert.Equal(enm_VAT_Level.VAT_Reduced3, lc_Rates.GetRateVATLevel(10m));
            // rates that are not configured: above 14 standard, else reduced 1
            Assert.Equal(enm_VAT_Level.VAT_Standard, lc_Rates.GetRateVATLevel(20m));
            Assert.Equal(enm_VAT_Level.VAT_Reduced1, lc_Rates.GetRateVATLevel(7m));
        }

        [Fact]
        public void TestVATRate_AcceptsOnlyTheRatesOfThePayerType()
        {
            Assert.True(Rates(enm_VAT_Type.Monthly).TestVATRate(19m).Result);
            Assert.True(Rates(enm_VAT_Type.Monthly).TestVATRate(0m).Result);
            Assert.True(Rates(enm_VAT_Type.VAT_None).TestVATRate(0m).Result);

            ZalvonoException lc_NonPayer = Rates(enm_VAT_Type.VAT_None).TestVATRate(23m);
            Assert.False(lc_NonPayer.Result);
            Assert.Contains("neplatiteľ DPH", lc_NonPayer.Message);

            // A negative rate fails even for a monthly payer.
            Assert.False(Rates(enm_VAT_Type.Monthly).TestVATRate(-5m).Result);

            ZalvonoException lc_Unknown = Rates(enm_VAT_Type.Monthly).TestVATRate(20m);
            Assert.False(lc_Unknown.Result);
            Assert.Equal((int)enm_ErrNumbers.en_VATRates_TestDocumentRate, lc_Unknown.ErrNumber);
            // The message lists the payer type's allowed rates in order, joined by a comma and a
            // space.
            Assert.Contains("'23, 19, 5, 0'", lc_Unknown.Message);
        }
    }
}
