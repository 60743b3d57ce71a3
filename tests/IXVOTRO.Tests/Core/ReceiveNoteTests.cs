using System.Linq;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.ReceiveNotes;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>A receive note saved and loaded back through AppEngine's WebServiceClientOBERON and the OBERON stand-in.</summary>
    [Collection("Core")]
    public class ReceiveNoteTests
    {
        private readonly CoreServerFixture prp_Fixture;

        public ReceiveNoteTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; }

        private AppEngine.AppEngine z_LoggedIn()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result);
            Assert.True(lc_Engine.Login("1234").Result);
            Assert.True(lc_Engine.AppDataLoad(true, true).Result);
            var lc_Settings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.StockSettings;
            lc_Settings.Stock = lc_Engine.RunTimeData.StockFeatures.Stock_List.First(x => x.Name == "Hlavný sklad");
            lc_Settings.Branch = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.First(x => x.BranchName == "Centrála");
            var lc_NoteSettings = lc_Engine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings;
            // The last selected movement type and the list of offered types both name "P-Faktúra".
            lc_NoteSettings.MovementTypeName_LastTimeSelected = "P-Faktúra";
            lc_NoteSettings.ReceiveNoteMovementType_List = new System.Collections.Generic.List<string> { "P-Faktúra" };
            return lc_Engine;
        }

        [Fact]
        public void ReceiveNote_SavedThenLoadedBack_AndAChangedNoticeSaved()
        {
            var lc_Features = z_LoggedIn().RunTimeData.ReceiveNoteFeatures;

            Assert.True(lc_Features.ReceiveNote_New().Result);
            ReceiveNote lc_New = lc_Features.ReceiveNote_Selected;
            lc_New.Notice = "Dodávka skrutiek";
            // ReceiveNote_Add fills this result through ref; its data.Value is the saved note's
            // number, used to find the note in the list.
            OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_Saved = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
            ZalvonoException lc_Result = lc_Features.ReceiveNote_Add(lc_New, ref lc_Saved);
            Assert.True(lc_Result.Result, lc_Result.Message);

            lc_Result = lc_Features.ReceiveNotes_Load();
            Assert.True(lc_Result.Result, lc_Result.Message);
            // Exactly one listed note must carry the saved number, and that entry's RecordGUID is
            // used to load the full note.
            ReceiveNote lc_Listed = Assert.Single(lc_Features.ReceiveNotes, x => x.Document_Number == lc_Saved.data.Value);
            lc_Result = lc_Features.ReceiveNote_Load(lc_Listed.RecordGUID);
            Assert.True(lc_Result.Result, lc_Result.Message);
            ReceiveNote lc_Loaded = lc_Features.ReceiveNote_Selected;
            Assert.Equal("Dodávka skrutiek", lc_Loaded.Notice);
            // The stock name comes back as the one chosen in z_LoggedIn, which shows the saved
            // note took the user settings.
            Assert.Equal("Hlavný sklad", lc_Loaded.StockName);

            lc_Loaded.Notice = "Dodávka skrutiek a matíc";
            // The update reuses the loaded note and the same result object; the reload afterwards
            // reads the changed notice back from the server.
            lc_Result = lc_Features.ReceiveNote_Update(lc_Loaded, ref lc_Saved);
            Assert.True(lc_Result.Result, lc_Result.Message);
            Assert.True(lc_Features.ReceiveNote_Load(lc_Listed.RecordGUID).Result);
            Assert.Equal("Dodávka skrutiek a matíc", lc_Features.ReceiveNote_Selected.Notice);
        }

        [Fact]
        public void ReceiveNote_WhoseServerDateCannotBeRead_IsNotOpenedHalfFilled()
        {
            var lc_Features = z_LoggedIn().RunTimeData.ReceiveNoteFeatures;
            Assert.True(lc_Features.ReceiveNote_New().Result);
            lc_Features.ReceiveNote_Selected.Notice = "Dodávka so slovenským dátumom";
            OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_Saved = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
            Assert.True(lc_Features.ReceiveNote_Add(lc_Features.ReceiveNote_Selected, ref lc_Saved).Result);
            // The stored note is found in the server's store by the saved number, and its date is
            // then overwritten there in a day-first form.
            OBERONServiceGen2.ReceiveNote lc_Stored = prp_Fixture.Server.Store.ReceiveNotes.Single(x => x.Number == lc_Saved.data.Value);
            // the server writes the date as its own culture does; the phone runs in another one
            lc_Stored.DateDocument = "31.12.2026 10:00";
            System.Globalization.CultureInfo lc_Culture = System.Globalization.CultureInfo.CurrentCulture;
            // Under en-US, 31 cannot be read as a month, so the load must return a failure instead
            // of a half-filled note.
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            try
            {
                Assert.False(lc_Features.ReceiveNote_Load(lc_Stored.RecordGUID).Result);
            }
            finally
            {
                // Restored even when the assertion throws, so later tests do not run under en-US.
                System.Globalization.CultureInfo.CurrentCulture = lc_Culture;
            }
        }

        [Fact]
        public void ReceiveNoteItem_FromStockCard_WithNoNoteSelected_ReturnsTheError()
        {
            AppEngine.AppEngine lc_Engine = z_LoggedIn();
            var lc_Config = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration;
            ReceiveNoteItem lc_Item = new ReceiveNoteItem(lc_Config);
            // A fresh engine has no receive note selected, because neither ReceiveNote_New nor
            // ReceiveNote_Load has run on it.
            Assert.Null(lc_Engine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected);
            // From_StockCard must report the missing note as a failed result with a message, not
            // by throwing.
            ZalvonoException lc_Result = lc_Engine.RunTimeData.ReceiveNoteItemFeatures.From_StockCard(Stock.StockTestData.Card(lc_Config), ref lc_Item);
            Assert.False(lc_Result.Result);
            Assert.NotEmpty(lc_Result.Message);

            // the release-note line alike, with no release note selected; the order line with no card
            Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem lc_Out = new Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem(lc_Config);
            Assert.Null(lc_Engine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected);
            lc_Result = lc_Engine.RunTimeData.ReleaseNoteItemFeatures.From_StockCard(Stock.StockTestData.Card(lc_Config), ref lc_Out);
            Assert.False(lc_Result.Result);
            Assert.NotEmpty(lc_Result.Message);
            var lc_Ordered = new Solletia.OBERON.Stock.OrderReceived.OrderReceivedItem(lc_Config);
            // The order line is tried with a null card; it must likewise fail with a message.
            lc_Result = lc_Engine.RunTimeData.OrderReceivedItemFeatures.From_StockCard(null, ref lc_Ordered);
            Assert.False(lc_Result.Result);
            Assert.NotEmpty(lc_Result.Message);
        }

        [Fact]
        public void ReceiveNote_WhoseItemFailsToConvert_IsNotSentAsSaved()
        {
            AppEngine.AppEngine lc_Engine = z_LoggedIn();
            var lc_Features = lc_Engine.RunTimeData.ReceiveNoteFeatures;
            Assert.True(lc_Features.ReceiveNote_New().Result);
            ReceiveNote lc_New = lc_Features.ReceiveNote_Selected;
            lc_New.Notice = "Dodávka bez hodnôt položky";
            // ReceiveNoteItem leaves ItemValues null when it cannot build them: the item's conversion then throws
            lc_New.Items.Add(new ReceiveNoteItem(lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration) { IDNum_StockCard = 102, ItemValues = null });
            OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_Saved = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
            // The failing item must make ReceiveNote_Add return a failure rather than a success.
            Assert.False(lc_Features.ReceiveNote_Add(lc_New, ref lc_Saved).Result);

            Assert.True(lc_Features.ReceiveNotes_Load().Result);
            // The note is looked for by its notice after a fresh list load, which shows nothing
            // reached the server.
            Assert.DoesNotContain(lc_Features.ReceiveNotes, x => x.Notice == "Dodávka bez hodnôt položky");

            // a release note and an order with such a line alike
            var lc_Config = lc_Engine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration;
            var lc_Releases = lc_Engine.RunTimeData.ReleaseNoteFeatures;
            Assert.True(lc_Releases.ReleaseNote_New().Result);
            lc_Releases.ReleaseNote_Selected.Items.Add(new Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem(lc_Config) { IDNum_StockCard = 102, ItemValues = null });
            // The same result object is reused; the release note and the order, each with such a
            // line, must both fail to save.
            Assert.False(lc_Releases.ReleaseNote_Add(lc_Releases.ReleaseNote_Selected, ref lc_Saved).Result);
            var lc_Orders = lc_Engine.RunTimeData.OrderReceivedFeatures;
            Assert.True(lc_Orders.OrderReceived_New().Result);
            lc_Orders.OrderReceived_Selected.Items.Add(new Solletia.OBERON.Stock.OrderReceived.OrderReceivedItem(lc_Config) { IDNum_StockCard = 102, ItemValues = null });
            Assert.False(lc_Orders.OrderReceived_Add(lc_Orders.OrderReceived_Selected, ref lc_Saved).Result);
        }
    }
}
