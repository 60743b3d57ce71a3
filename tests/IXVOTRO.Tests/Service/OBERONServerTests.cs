/*
 * Runs the generated SOAP client against a local test server over HTTP. The fixture starts one
 * server for the whole class, and each test builds its own client with short timeouts. Tests that
 * touch data first log in with User_Login and then send the returned session GUID in the
 * "userData" HTTP header, which z_Call attaches. Every test in the class talks to the same server,
 * so whatever one test writes (a new receive note, stocked-in amounts) stays in place for the
 * tests that xunit runs after it, in whatever order it picks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using OBERONServiceGen2;
using Xunit;

namespace IXVOTRO.Tests.Service
{
    /// <summary>The OBERON stand-in on a free 127.0.0.1 port, shared by the tests of this class.</summary>
    public sealed class OBERONServerFixture : IDisposable
    {
        public OBERONServer.OBERONServer Server { get; }

        public OBERONServerFixture()
        {
            // Binding to port 0 lets the operating system pick a free loopback port, which
            // LocalEndpoint reports only after Start. Stopping the probe frees that port so the
            // server can bind it.
            TcpListener lc_Probe = new TcpListener(IPAddress.Loopback, 0);
            lc_Probe.Start();
            int lc_Port = ((IPEndPoint)lc_Probe.LocalEndpoint).Port;
            lc_Probe.Stop();
            Server = OBERONServer.OBERONServer.Start(lc_Port);
        }

        /// <summary>
        /// xunit disposes the fixture once, after the last test of the class, so the server stays
        /// up across all the tests.
        /// </summary>
        public void Dispose() { Server.Dispose(); }
    }

    /// <summary>Through 006's generated client, bound as WebServiceClientOBERON.Initialize binds it (BasicHttpBinding,
    /// address + "/data", the session GUID in the HTTP header "userData").</summary>
    public class OBERONServerTests : IClassFixture<OBERONServerFixture>
    {
        private const string CONST_Stock = "Hlavný sklad";
        private readonly OBERONServerFixture prp_Fixture;

        public OBERONServerTests(OBERONServerFixture u_Fixture) { prp_Fixture = u_Fixture; }

        /// <summary>
        /// The short timeouts make a hung server fail a test within seconds instead of waiting out
        /// the binding defaults. Setting Path replaces any path the base address has with "/data".
        /// </summary>
        private OBERONServiceGen2Client z_Client()
        {
            BasicHttpBinding lc_Binding = new BasicHttpBinding
            {
                OpenTimeout = TimeSpan.FromSeconds(3), CloseTimeout = TimeSpan.FromSeconds(3),
                SendTimeout = TimeSpan.FromSeconds(5), ReceiveTimeout = TimeSpan.FromSeconds(5),
            };
            UriBuilder lc_Address = new UriBuilder(prp_Fixture.Server.BaseAddress) { Path = "/data" };
            return new OBERONServiceGen2Client(lc_Binding, new EndpointAddress(lc_Address.Uri));
        }

        /// <summary>
        /// OperationContextScope makes the client channel's context current, so the header property
        /// is attached only to the messages that u_Call sends inside the scope. The call therefore
        /// has to run inside the using block. Calls made outside z_Call, such as User_Login and
        /// User_IsLogin, go out without the header.
        /// </summary>
        private static T z_Call<T>(OBERONServiceGen2Client u_Client, string u_Guid, Func<T> u_Call)
        {
            using (new OperationContextScope(u_Client.InnerChannel))
            {
                HttpRequestMessageProperty lc_Header = new HttpRequestMessageProperty();
                lc_Header.Headers["userData"] = u_Guid;
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = lc_Header;
                return u_Call();
            }
        }

        /// <summary>
        /// Password carries the hash of the PIN, computed with the same Hash the server's store
        /// exposes, so it can be compared with the store's own value.
        /// </summary>
        private static UserLoginArg z_PinLogin(string u_PIN)
        {
            return new UserLoginArg
            {
                ApplicationName = "IXVOTRO", UserName = "device-1", LoginTag = "device-1", LanguageCode = "sk-SK",
                PasswordType = enm_LoginPasswordType.PIN, Password = OBERONServer.OBERONStore.Hash(u_PIN),
            };
        }

        /// <summary>
        /// The server's description is the assertion message, so a failed login reports the
        /// server's reason.
        /// </summary>
        private string z_Login(OBERONServiceGen2Client u_Client)
        {
            ResultValueOfUserInfoTesVf3Nx lc_Login = u_Client.User_Login(z_PinLogin("1234"));
            Assert.True(lc_Login.result, lc_Login.description);
            return lc_Login.data.GUID;
        }

        [Fact]
        public void Connect_PingAndVersionAnswer()
        {
            using (OBERONServiceGen2Client lc_Client = z_Client())
            {
                // The ping answer comes back as a stream, which is read whole as text and has to
                // equal 127.0.0.1.
                Assert.Equal("127.0.0.1", new StreamReader(lc_Client.System_Ping()).ReadToEnd());
                Assert.Equal("2.4.1", lc_Client.System_Version().OBERONVersion);
            }
        }

        [Fact]
        public void Login_PINFromDataFileGivesSession_WrongPINRefusedWithServerMessage()
        {
            using (OBERONServiceGen2Client lc_Client = z_Client())
            {
                ResultValueOfUserInfoTesVf3Nx lc_Login = lc_Client.User_Login(z_PinLogin("1234"));
                Assert.True(lc_Login.result);
                Assert.Equal("Peter Skladník", lc_Login.data.DocumentName);
                // User_IsLogin takes the GUID as an argument, so no userData header is needed
                // here.
                Assert.True(lc_Client.User_IsLogin(lc_Login.data.GUID));

                ResultValueOfUserInfoTesVf3Nx lc_Wrong = lc_Client.User_Login(z_PinLogin("9999"));
                Assert.False(lc_Wrong.result);
                Assert.Equal("Nesprávny osobný prístupový kód (PIN).", lc_Wrong.description);
                // A freshly generated GUID was never issued by a login, so it must not count as a
                // session.
                Assert.False(lc_Client.User_IsLogin(Guid.NewGuid().ToString()));
            }
        }

        [Fact]
        public void PasswordLogin_UsesTheSaltTheServerGave()
        {
            using (OBERONServiceGen2Client lc_Client = z_Client())
            {
                // The salt is fetched per user name, and the hash input is the salt followed by
                // the plain password. Hashing the same password with a different salt has to be
                // refused, which shows the server checks against the salt it handed out.
                string lc_Salt = lc_Client.User_LoginSalt("predavac").data;
                UserLoginArg lc_Arg = new UserLoginArg { UserName = "predavac", PasswordType = enm_LoginPasswordType.Hashed };
                lc_Arg.Password = OBERONServer.OBERONStore.Hash(lc_Salt + "predaj2026");
                Assert.Equal("predavac", lc_Client.User_Login(lc_Arg).data.UserName);
                lc_Arg.Password = OBERONServer.OBERONStore.Hash("other salt" + "predaj2026");
                Assert.False(lc_Client.User_Login(lc_Arg).result);
            }
        }

        [Fact]
        public void DataOperations_WithoutSession_AreRefused()
        {
            using (OBERONServiceGen2Client lc_Client = z_Client())
            {
                // "no-session" matches no login. The refusal comes back as result false with
                // errNumber 1100, not as a fault exception.
                ResultValueOfArrayOfStockXrDalMGG lc_Stocks = z_Call(lc_Client, "no-session", () => lc_Client.Stock_List());
                Assert.False(lc_Stocks.result);
                Assert.Equal(1100, lc_Stocks.errNumber);
            }
        }

        [Fact]
        public void StockCards_ListAndFindByBarcodeInTheGivenStock()
        {
            using (OBERONServiceGen2Client lc_Client = z_Client())
            {
                string lc_Guid = z_Login(lc_Client);
                // PageIndex 0 with PageSize 2 and an empty Sort gives the first two cards in the
                // order the server lists them. IsLastPage is false because the stock holds more
                // than two cards.
                StockCardsListData lc_List = z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_StockCards_List(new StockCardsListArg
                {
                    StockOrStockGroupName = CONST_Stock, LoadSettings = new LoadSettingsArg { PageIndex = 0, PageSize = 2, Sort = new SortItem[0] },
                })).data;
                Assert.Equal(new[] { "000101", "000102" }, lc_List.Items.Select(x => x.Number));
                Assert.False(lc_List.IsLastPage);

                // The same barcode search runs in a different stock. The match expected there is
                // card 201, so the result depends on the stock name passed.
                StockCardsFindData lc_Found = z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_StockCards_Find(new StockCardsFindArg
                {
                    StockOrStockGroupName = "Predajňa", FindMethod = (int)StockCardsFindArg.enm_FindMethod.Barcode, FindValues = new[] { "8580000000101" },
                })).data;
                Assert.Equal(201, Assert.Single(lc_Found.Items).IDNum);
            }
        }

        [Fact]
        public void ReceiveNote_AddedWithItem_IsListedAndReadBack_AndStockInRaisesTheCard()
        {
            using (OBERONServiceGen2Client lc_Client = z_Client())
            {
                string lc_Guid = z_Login(lc_Client);
                // The note has one item, 100 pieces at 0.06 with VAT, which gives the 6.00 total
                // read back below.
                ReceiveNote lc_Note = new ReceiveNote
                {
                    StockName = CONST_Stock, MovementDocumentType = "P-Faktúra", NumberDeliveryNote = "DL-77",
                    BusinessPartner = new DocumentBusinessPartner { IDNum = 12, Name = "Dodávateľ Kovo a.s.", Address = new Address { City = "Košice" } },
                    Items = new[] { new ReceiveNoteItem { IDNum_StockCard = 102, Number = "000102", Name = "Matica M6", Unit = "ks", Amount = 100, PriceWithVATUnit = 0.06m, VatRate = 23 } },
                };
                // The returned Value is the new document number, which has to begin with PR. It is
                // the key used to pick the note out of the list.
                RecordBaseInfo lc_Added = z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_ReceiveNote_Add(new ReceiveNoteAddArg { ReceiveNote = lc_Note })).data;
                Assert.StartsWith("PR", lc_Added.Value);

                // The two filters are merged with And. The second one carries only a column ID,
                // with no condition type and no values, and the list must still contain the new
                // note.
                ReceiveNotesListData lc_List = z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_ReceiveNotes_List(new ReceiveNotesListArg
                {
                    StockName = CONST_Stock,
                    LoadSettings = new LoadSettingsArg
                    {
                        FiltersMergeTypes = LoadSettingsArg.enm_FiltersMergeTypes.And, PageSize = 50,
                        Filters = new[] { new LoadFilterItem { BookColumnID = 5, ConditionType = enm_ConditionTypes.InList, Values = new[] { "P-Faktúra" } }, new LoadFilterItem { BookColumnID = 2 } },
                    },
                })).data;
                // Single with a predicate requires exactly one listed note with the new number.
                ReceiveNoteHeader lc_Header = Assert.Single(lc_List.Items, x => x.Number == lc_Added.Value);

                // The note is read back by the RecordGUID from the list header. LoadItems true
                // makes the server fill Items.
                ReceiveNote lc_Read = z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_ReceiveNote_Get(new ReceiveNoteGetArg { RecordGuid = lc_Header.RecordGUID, StockName = CONST_Stock, LoadItems = true })).data;
                ReceiveNoteItem lc_Item = Assert.Single(lc_Read.Items);
                // PriceTotal is 100 × 0.06 = 6.00.
                Assert.Equal(("Matica M6", 100m, 6.00m), (lc_Item.Name, lc_Item.Amount, lc_Read.DocumentTotal.PriceTotal));
                // The registering person has to be the logged-in user, the same name the login
                // test reads from DocumentName.
                Assert.Equal("Peter Skladník", lc_Read.PersonRegistered);

                // The whole 100 is stocked in for the item, which is addressed by the IDNum the
                // server gave it on read-back.
                Assert.True(z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_ReceiveNote_StockInAmountUpdate(new ReceiveNoteStockInAmountUpdateArg
                {
                    RecordGuid = lc_Read.RecordGUID, StockName = CONST_Stock,
                    Items = new[] { new ReceiveNoteStockInAmountUpdateArg.StockInAmountItem { IDNum = lc_Item.IDNum, StockInAmount = 100 } },
                })).result);
                ReceiveNote lc_Stocked = z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_ReceiveNote_Get(new ReceiveNoteGetArg { RecordGuid = lc_Read.RecordGUID, StockName = CONST_Stock, LoadItems = true })).data;
                // After the full amount is stocked in, the test expects HasAmountStockIn to read
                // 2.
                Assert.Equal((byte)2, lc_Stocked.HasAmountStockIn);
                // The card amount is read straight from the server's in-memory store rather than
                // through the client. After the 100 is stocked in it has to be 900.
                Assert.Equal(900m, prp_Fixture.Server.Store.StockCards.Single(x => x.IDNum == 102).Amount);
            }
        }

        [Fact]
        public void OrdersList_FiltersMergedWithOr_StatesOrDateCutoff()
        {
            using (OBERONServiceGen2Client lc_Client = z_Client())
            {
                string lc_Guid = z_Login(lc_Client);
                // The lambda builds the same query from one state value and one from-date. Because
                // the filters are merged with Or, an order matches if it meets either condition.
                Func<string, string, OrderReceivedHeader[]> lc_List = (u_State, u_From) => z_Call(lc_Client, lc_Guid, () => lc_Client.Stock_OrdersReceived_List(new OrdersReceivedListArg
                {
                    CompanyBranchName = "Centrála",
                    LoadSettings = new LoadSettingsArg
                    {
                        FiltersMergeTypes = LoadSettingsArg.enm_FiltersMergeTypes.Or, PageSize = 50,
                        Filters = new[]
                        {
                            new LoadFilterItem { BookColumnID = 9, ConditionType = enm_ConditionTypes.InList, Values = new[] { u_State } },
                            new LoadFilterItem { BookColumnID = 2, ConditionType = enm_ConditionTypes.EqualAndGreaterThan, Values = new[] { u_From } },
                        },
                    },
                })).data.Items;
                // With a cutoff far in the future the date filter can add nothing, so the single
                // hit comes from the state value.
                Assert.Single(lc_List("Nová objednávka", "2030-01-01T00:00:00"));
                // The query one line below uses the same state and finds nothing. So this hit
                // comes from the date filter, and EqualAndGreaterThan counts an order stamped
                // exactly at the cutoff.
                Assert.Single(lc_List("Vybavená", "2026-12-10T09:30:00"));
                // Moving the cutoff one second later drops that order, so nothing is left.
                Assert.Empty(lc_List("Vybavená", "2026-12-10T09:30:01"));
            }
        }
    }
}
