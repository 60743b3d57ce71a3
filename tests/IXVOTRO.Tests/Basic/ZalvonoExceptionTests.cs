/*
 * Checks the ZalvonoException result object (default, OK, error, warning and Throw) and helpers
 * from Solletia.Basic. The helpers covered are Numerics rounding, precision, formatting and the
 * digit test, Strings joining and diacritics removal, and SOAP date conversion.
 */
using System;
using Solletia.Basic;
using Solletia.Basic.Exceptions;
using Xunit;

namespace IXVOTRO.Tests.Basic
{
    public class ZalvonoExceptionTests
    {
        [Fact]
        public void Results_OkErrorAndWarning()
        {
            // A default result reports failure, and GetOK reports success.
            Assert.False(ZalvonoException.GetDefault().Result);
            Assert.True(ZalvonoException.GetOK().Result);

            var inner = new InvalidOperationException("disk full");
            var error = ZalvonoException.Get("Save failed", 9175, ZalvonoException.enm_ExceptionTypes.System, inner);
            Assert.False(error.Result);
            Assert.Equal(9175, error.ErrNumber);
            // GetFullMessage puts the inner exception's message on a new line after its own.
            Assert.Equal("Save failed" + Environment.NewLine + "disk full", error.GetFullMessage());

            // a warning keeps the result and adds its text
            var ok = ZalvonoException.GetOK();
            // SetWarning returns the same object, so calls can be chained. Each call adds its text
            // on a new line and replaces the number, so 13, the last one, remains.
            ok.SetWarning("Totals differ", 12).SetWarning("Rounding", 13);
            Assert.True(ok.Result);
            Assert.True(ok.IsWarning);
            Assert.Equal(13, ok.ErrNumber);
            Assert.Equal("Totals differ" + Environment.NewLine + "Rounding", ok.Message);
        }

        [Fact]
        public void Throw_ReallyThrowsWithTextAndNumber()
        {
            var ex = Assert.Throws<Exception>(() => ZalvonoException.Throw("Not supported.", 7));
            Assert.Equal("Not supported.", ex.Message);
            Assert.Equal(7, ex.Data["ErrNumber"]);
        }

        [Fact]
        public void Numerics_RoundingAndNumberRules()
        {
            Assert.Equal(2.35m, Numerics.Round(2.345m, 2));
            // Matematical_1 rounds -2.5 away from zero to -3, while Matematical_3 gives 3 for 3.9
            // and so does not round up.
            Assert.Equal(-3m, Numerics.Round(-2.5m, 0, Numerics.enm_RoundType.Matematical_1));
            Assert.Equal(3m, Numerics.Round(3.9m, 0, Numerics.enm_RoundType.Matematical_3));
            Assert.Equal(1.25m, 1.245m.Round(2));

            // Precision counts the decimal places after trailing zeros are ignored: 1.250 counts
            // 2.
            Assert.Equal(2, Numerics.GetNumericPrecision(1.250m));
            Assert.Equal(0, Numerics.GetNumericPrecision(6m));
            Assert.Equal("0.50", Numerics.Format_Point(0.5m, 2));

            Assert.True(Numerics.IsNumeric("8581234567890"));
            Assert.False(Numerics.IsNumeric("ABC-12"));
            Assert.False(Numerics.IsNumeric(""));
        }

        [Fact]
        public void Strings_JoinAndDiacritics()
        {
            // The null element is left out of the joined text, while 0 stays.
            Assert.Equal("20, 10, 0", Strings.Convert_From_Array(new object[] { 20, null, 10, 0 }, Strings.enm_StringSeparator_UsingTypes.Standard, ", ", true));
            Assert.Equal("Cucoriedka zlta", Strings.RemoveDiacriticalsEx("Čučoriedka žltá"));
        }

        [Fact]
        public void SoapDates_ReadAndWrite()
        {
            var date = new DateTime(2024, 3, 5, 14, 7, 9);
            Assert.Equal(date, DateAndTime.Convert_DateTime_FromSOAP(DateAndTime.Convert_DateTime_ToSOAP(date), false));
            // Text that is not a SOAP date gives DateTime.MinValue rather than an exception.
            Assert.Equal(DateTime.MinValue, DateAndTime.Convert_DateTime_FromSOAP("not a date", false));
        }
    }
}
