/*
 * Runs two AppEngine jobs on a demo engine. The first switches the UI language, which must change
 * the AppResources texts and be saved so that a newly built engine loads it. The second is the
 * file log, which records a tracked error only while FileLoggingStopTime lies ahead at the time
 * ToggleFileLogger runs.
 */
using System;
using System.IO;
using System.Linq;
using IXVOTRO.Resources.Language;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>The language switch and the file log, through AppEngine.</summary>
    [Collection("Core")]
    public class EngineJobsTests
    {
        [Fact]
        public void LanguageSwitch_ChangesTheTexts_AndIsSaved()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(true, "");
            var lc_User = lc_Engine.AppConfigurationIXVOTRO.UserSettings;
            Assert.NotNull(lc_User.Language_UI);

            lc_User.SetLanguage(lc_Engine.AppConfigurationIXVOTRO.SupportLanguages.First(x => x.CI == "en"));
            Assert.Equal("PIN required.", AppResources.msg_Login_PIN_Required);
            // A second engine built by CoreEngine.New loads the saved settings, so its language
            // shows that SetLanguage saved the choice.
            Assert.Equal("en", CoreEngine.New(true, "").AppConfigurationIXVOTRO.UserSettings.LanguageCI_UI);

            // Sets Slovak again, so later tests in the collection read Slovak texts.
            lc_User.SetLanguage(lc_Engine.AppConfigurationIXVOTRO.SupportLanguages.First(x => x.CI == "sk"));
            Assert.Equal("Zadajte PIN.", AppResources.msg_Login_PIN_Required);
        }

        [Fact]
        public void FileLog_WritesErrorsOnlyWhileSwitchedOn()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(true, "");
            // Unique markers let the search over the shared log files find exactly these two
            // entries, whatever earlier runs left there.
            string lc_On = "on-" + Guid.NewGuid().ToString("N"), lc_Off = "off-" + Guid.NewGuid().ToString("N");

            lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = DateTime.Now.AddHours(1);
            lc_Engine.ToggleFileLogger();
            lc_Engine.TrackError(new InvalidOperationException("x"), System.Diagnostics.TraceEventType.Error, 3, lc_On);
            lc_Engine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = DateTime.MinValue;
            lc_Engine.ToggleFileLogger();
            lc_Engine.TrackError(new InvalidOperationException("y"), System.Diagnostics.TraceEventType.Error, 3, lc_Off);

            string lc_Log = string.Concat(new DirectoryInfo(lc_Engine.LogDirectory).GetFiles("*IXVOTROAppLog*").Select(f => File.ReadAllText(f.FullName)));
            Assert.Contains(lc_On, lc_Log);
            Assert.DoesNotContain(lc_Off, lc_Log);
        }
    }
}
