using System.Collections.Generic;
using System.Threading;
using IXVOTRO.Helpers.InputRecognize;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>The hardware-scanner recognizer: text that arrives fast (a scanner types it) and is longer than five
    /// characters is reported once as a scanned code; short codes and hand typing are not.</summary>
    [Collection("Timing")]
    public class InputRecognizerTests
    {
        /// <summary>The field's text as it grows, u_MsPerChar apart; a scanner's burst (u_Burst) comes as one change: typed
        /// character by character, a stall of the typing thread under load is a real pause, which ends a code. Text set
        /// from code (u_SetOnly) comes as one change too.</summary>
        private static List<string> z_Type(string u_Text, int u_MsPerChar, bool u_Burst = false, bool u_SetOnly = false)
        {
            List<string> lc_Scanned = new List<string>();
            InputRecognizer lc_Recognizer = new InputRecognizer(new AppEngine.AppEngine());
            lc_Recognizer._BarcodeScanned += e => { lock (lc_Scanned) lc_Scanned.Add(e.Barcode); };
            for (int i = u_Burst || u_SetOnly ? u_Text.Length : 1; i <= u_Text.Length; i++)
            {
                lc_Recognizer.Set_Input(u_Text.Substring(0, i), u_SetOnly);
                Thread.Sleep(u_MsPerChar);
            }
            // the timer reports on a pool thread, which a busy pool runs late: a code to come is waited for
            SpinWait.SpinUntil(() => { lock (lc_Scanned) return lc_Scanned.Count > 0; }, u_Burst ? 30000 : 400);
            lock (lc_Scanned) return new List<string>(lc_Scanned);
        }

        [Fact]
        public void FastLongInput_IsReportedOnceAsAScannedCode()
        {
            Assert.Equal(new[] { "8580000000101" }, z_Type("8580000000101", 20, true));
        }

        [Fact]
        public void ShortCodes_AndHandTyping_AreNotReported()
        {
            Assert.Empty(z_Type("12345", 2));
            Assert.Empty(z_Type("8580000000101", 130));
        }

        [Fact]
        public void LongTextSetFromCode_IsNotReported()
        {
            Assert.Empty(z_Type("8580000000101", 100, u_SetOnly: true));
        }
    }

    /// <summary>The recognizer times the typing against a pool timer, and a tick late by over a second takes a scanner's
    /// burst for hand typing: its tests run alone, after the others, so no other test's load delays a tick.</summary>
    [CollectionDefinition("Timing", DisableParallelization = true)]
    public class TimingCollection { }
}
