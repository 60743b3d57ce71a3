using Solletia.Basic.Exceptions;
using Xunit;

namespace IXVOTRO.Tests.Core
{
    /// <summary>The login job through AppEngine: connect, PIN login, company data load, licence check.</summary>
    [Collection("Core")]
    public class LoginTests
    {
        private readonly CoreServerFixture prp_Fixture;

        public LoginTests(CoreServerFixture u_Fixture) { prp_Fixture = u_Fixture; }

        private static void z_LoginAndLoad(AppEngine.AppEngine u_Engine, string u_PIN)
        {
            // Each step is asserted before the next runs, with the step's own Message as the
            // failure text, so a failed run names the first step that refused; Connect is awaited
            // by blocking on Result.
            ZalvonoException lc_Result = u_Engine.Connect().Result;
            Assert.True(lc_Result.Result, lc_Result.Message);
            lc_Result = u_Engine.Login(u_PIN);
            Assert.True(lc_Result.Result, lc_Result.Message);
            lc_Result = u_Engine.AppDataLoad(true, true);
            Assert.True(lc_Result.Result, lc_Result.Message);
            Assert.True(u_Engine.IsLogin && u_Engine.IsAppDataLoad);
        }

        [Fact]
        public void Demo_Pin_LoadsData_UpToTheLicenceCheck_WhichRefuses()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(true, "");
            int lc_LastStep = -1;
            // The handler overwrites the value on every loading event, so after the load it holds
            // the step of the last event raised, not a count of events.
            lc_Engine.AplicationLoading += e => lc_LastStep = (int)e.AplicationLoading;

            z_LoginAndLoad(lc_Engine, "1111");

            // The demo load is expected to report the step value 8 as its last event.
            Assert.Equal(8, lc_LastStep);
            // the demo's order states with their pictures (read as Base64)
            Assert.All(lc_Engine.RunTimeData.OrderReceivedFeatures.OrderReceivedState_List, x => Assert.NotEmpty(x.ImageData));
            // The licence check runs only after a complete load, and a refusal must carry a
            // message for the user.
            ZalvonoException lc_Licence = lc_Engine.LicenceTest();
            Assert.False(lc_Licence.Result);
            Assert.False(string.IsNullOrEmpty(lc_Licence.Message));
        }

        [Fact]
        public void OBERON_PinFromData_LoadsCompanyData_LicenceRefused()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);

            z_LoginAndLoad(lc_Engine, "1234");

            Assert.Equal("skladnik", lc_Engine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.UserName);
            Assert.Contains(lc_Engine.RunTimeData.StockFeatures.Stock_List, x => x.Name == "Hlavný sklad");
            Assert.All(lc_Engine.RunTimeData.OrderReceivedFeatures.OrderReceivedState_List, x => Assert.NotEmpty(x.ImageData));
            Assert.False(lc_Engine.LicenceTest().Result);
        }

        [Fact]
        public void OBERON_WrongPin_GivesTheServersMessage()
        {
            AppEngine.AppEngine lc_Engine = CoreEngine.New(false, prp_Fixture.Server.BaseAddress);
            Assert.True(lc_Engine.Connect().Result.Result);

            // Only Connect precedes the wrong PIN, and the server's message is expected back word
            // for word, with IsLogin left false.
            ZalvonoException lc_Result = lc_Engine.Login("9999");

            Assert.False(lc_Result.Result);
            Assert.Equal("Nesprávny osobný prístupový kód (PIN).", lc_Result.Message);
            Assert.False(lc_Engine.IsLogin);
        }

        [Fact]
        public void CertificateValidators_RefuseASelfSignedCertificate_EvenOfTheAllowedIssuer()
        {
            // A fresh 2048-bit key and a certificate valid from a day ago for 30 days keep the
            // dates in range, so only the self-signing can make a validator refuse it.
            using (System.Security.Cryptography.RSA lc_Key = System.Security.Cryptography.RSA.Create(2048))
            {
                System.Security.Cryptography.X509Certificates.CertificateRequest lc_Request = new System.Security.Cryptography.X509Certificates.CertificateRequest("CN=OBERON", lc_Key, System.Security.Cryptography.HashAlgorithmName.SHA256, System.Security.Cryptography.RSASignaturePadding.Pkcs1);
                using (System.Security.Cryptography.X509Certificates.X509Certificate2 lc_Certificate = lc_Request.CreateSelfSigned(System.DateTimeOffset.Now.AddDays(-1), System.DateTimeOffset.Now.AddDays(30)))
                {
                    // the demo client's validator is the same class in an internal client
                    System.Type lc_Demo = typeof(AppEngine.Communication.WebServiceClientOBERON).Assembly.GetType("IXVOTRO.AppEngine.Communication.WebServiceClientDemo+MyX509CertificateValidator");
                    // Both validators get the same allowed subject; the demo one is built through
                    // Activator because its type is reached only by reflection, and ThrowsAny
                    // accepts any exception type as the refusal.
                    foreach (System.IdentityModel.Selectors.X509CertificateValidator lc_Validator in new[] { new AppEngine.Communication.WebServiceClientOBERON.MyX509CertificateValidator("CN=OBERON"), (System.IdentityModel.Selectors.X509CertificateValidator)System.Activator.CreateInstance(lc_Demo, "CN=OBERON") })
                        Assert.ThrowsAny<System.Exception>(() => lc_Validator.Validate(lc_Certificate));
                }
            }
        }
    }
}
