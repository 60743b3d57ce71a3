// Stand-in for the OBERON ERP web service's operations (IOBERONServiceGen2): every answer is computed from
// the in-memory OBERONStore and the request. Errors come back as result=false with a description.
// Login: PasswordType PIN sends Password = SHA-256 hex (upper case) of the PIN; Hashed sends SHA-256 hex of
// (salt from User_LoginSalt + password); Standard sends the password itself. The session GUID comes back in
// UserInfo.GUID and goes in the HTTP header "userData" of every later request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using OBERONServiceGen2;

namespace OBERONServer
{
    public sealed class OBERONService : IOBERONServiceGen2
    {
        public const string CONST_MSG_NotLoggedIn = "Používateľ nie je prihlásený.";
        public const int CONST_ERR_NotLoggedIn = 1100;
        public const string CONST_MSG_WrongPIN = "Nesprávny osobný prístupový kód (PIN).";
        private const string CONST_MSG_WrongPassword = "Nesprávne meno alebo heslo.";
        private const int CONST_ERR_Login = 1001;
        private const int CONST_ERR_NotFound = 1300;
        private const int CONST_ERR_Argument = 1200;
        private const string CONST_DateTime = "yyyy-MM-ddTHH:mm:ss";

        private static readonly HashSet<string> prp_WithoutLogin = new HashSet<string>
        {
            "System_Ping", "System_Version", "System_RefreshCache", "User_LoginSalt", "User_Login", "User_IsLogin", "User_Logout",
        };

        private readonly Dictionary<string, OBERONUser> prp_Sessions = new Dictionary<string, OBERONUser>();
        private readonly Dictionary<string, string> prp_Salts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private string prp_RequestGuid;
        private string prp_RemoteAddress;

        public OBERONStore Store { get; }

        public OBERONService(OBERONStore u_Store) { Store = u_Store; }

        #region Request, results
        internal void BeginRequest(string u_UserData, string u_RemoteAddress)
        {
            prp_RequestGuid = u_UserData;
            prp_RemoteAddress = u_RemoteAddress;
        }

        internal bool LoginRequired(string u_Operation) { return !prp_WithoutLogin.Contains(u_Operation); }

        internal bool IsLoggedIn() { return z_User() != null; }

        private OBERONUser z_User()
        {
            return prp_RequestGuid != null && prp_Sessions.TryGetValue(prp_RequestGuid, out OBERONUser lc_User) ? lc_User : null;
        }

        /// <summary>A ResultValueOf* of the given type with result=false.</summary>
        internal static object Error(Type u_ResultType, string u_Description, int u_ErrNumber)
        {
            object lc_Result = Activator.CreateInstance(u_ResultType);
            u_ResultType.GetProperty("description").SetValue(lc_Result, u_Description);
            u_ResultType.GetProperty("errNumber").SetValue(lc_Result, u_ErrNumber);
            return lc_Result;
        }

        private static T Err<T>(string u_Description, int u_ErrNumber = CONST_ERR_Argument) where T : new()
        {
            return (T)Error(typeof(T), u_Description, u_ErrNumber);
        }

        private static T Ok<T>(object u_Data) where T : new()
        {
            T lc_Result = new T();
            typeof(T).GetProperty("data").SetValue(lc_Result, u_Data);
            typeof(T).GetProperty("result").SetValue(lc_Result, true);
            return lc_Result;
        }

        private static string z_Now() { return DateTime.Now.ToString(CONST_DateTime, CultureInfo.InvariantCulture); }
        #endregion

        #region System, users
        public Stream System_Ping() { return new MemoryStream(Encoding.UTF8.GetBytes(prp_RemoteAddress ?? "127.0.0.1")); }

        public OBERONServiceGen2.Version System_Version() { return Store.Version; }

        public ResultValueOfstring System_RefreshCache(System_RefreshCacheArg system_RefreshCacheArg)
        {
            prp_Salts.Clear();
            return Ok<ResultValueOfstring>(z_Now());
        }

        public ResultValueOfstring User_LoginSalt(string userName)
        {
            if (!Store.Users.Any(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase)))
            {
                return Err<ResultValueOfstring>("Používateľ '" + userName + "' neexistuje.", CONST_ERR_Login);
            }
            string lc_Salt = Guid.NewGuid().ToString("N");
            prp_Salts[userName] = lc_Salt;
            return Ok<ResultValueOfstring>(lc_Salt);
        }

        public ResultValueOfUserInfoTesVf3Nx User_Login(UserLoginArg userLoginArg)
        {
            if (userLoginArg == null) return Err<ResultValueOfUserInfoTesVf3Nx>("Chýbajú prihlasovacie údaje.", CONST_ERR_Login);
            OBERONUser lc_User;
            if (userLoginArg.PasswordType == enm_LoginPasswordType.PIN)
            {
                lc_User = Store.Users.FirstOrDefault(x => !string.IsNullOrEmpty(x.PIN) && OBERONStore.Hash(x.PIN) == userLoginArg.Password);
                if (lc_User == null) return Err<ResultValueOfUserInfoTesVf3Nx>(CONST_MSG_WrongPIN, CONST_ERR_Login);
            }
            else
            {
                lc_User = Store.Users.FirstOrDefault(x => string.Equals(x.UserName, userLoginArg.UserName, StringComparison.OrdinalIgnoreCase));
                string lc_Expected = null;
                if (lc_User != null && userLoginArg.PasswordType == enm_LoginPasswordType.Standard)
                {
                    lc_Expected = lc_User.Password;
                }
                else if (lc_User != null && userLoginArg.PasswordType == enm_LoginPasswordType.Hashed && prp_Salts.TryGetValue(lc_User.UserName, out string lc_Salt))
                {
                    lc_Expected = OBERONStore.Hash(lc_Salt + lc_User.Password);
                }
                if (lc_Expected == null || lc_Expected != userLoginArg.Password) return Err<ResultValueOfUserInfoTesVf3Nx>(CONST_MSG_WrongPassword, CONST_ERR_Login);
            }

            string lc_Guid = Guid.NewGuid().ToString();
            prp_Sessions[lc_Guid] = lc_User;
            return Ok<ResultValueOfUserInfoTesVf3Nx>(new UserInfo
            {
                GUID = lc_Guid, UserName = lc_User.UserName, ShortName = lc_User.ShortName, DocumentName = lc_User.DocumentName,
                BranchName = lc_User.BranchName, UserIDNum = lc_User.IDNum,
            });
        }

        public bool User_IsLogin(string guid) { return guid != null && prp_Sessions.ContainsKey(guid); }

        public ResultValueOfstring User_Logout(string guid)
        {
            return guid != null && prp_Sessions.Remove(guid) ? Ok<ResultValueOfstring>(guid) : Err<ResultValueOfstring>(CONST_MSG_NotLoggedIn, CONST_ERR_NotLoggedIn);
        }

        public ResultValueOfArrayOfLoggedUserInfoTesVf3Nx Users_LoggedOnOBERON()
        {
            return Err<ResultValueOfArrayOfLoggedUserInfoTesVf3Nx>("Operáciu zástupný server neposkytuje.");
        }

        public ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx Users_LoggedOnWebService()
        {
            return Err<ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx>("Operáciu zástupný server neposkytuje.");
        }

        public ResultValueOfPrivilegesInfoV1UucvcE User_PrivilegesInfo(string userName)
        {
            OBERONUser lc_User = Store.Users.FirstOrDefault(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
            return lc_User == null
                ? Err<ResultValueOfPrivilegesInfoV1UucvcE>("Používateľ '" + userName + "' neexistuje.", CONST_ERR_NotFound)
                : Ok<ResultValueOfPrivilegesInfoV1UucvcE>(new PrivilegesInfo { Stock = lc_User.Privileges ?? new PrivilegesInfo.StockPrivileges() });
        }
        #endregion

        #region Company, common lists
        public ResultValueOfCompanyInfom60_ShwyM Company_Info() { return Ok<ResultValueOfCompanyInfom60_ShwyM>(Store.Company); }

        public ResultValueOfCompanySettingsm60_ShwyM Company_Settings() { return Ok<ResultValueOfCompanySettingsm60_ShwyM>(Store.CompanySettings); }

        public ResultValueOfArrayOfCompanyBranchm60_ShwyM Company_Branch_List() { return Ok<ResultValueOfArrayOfCompanyBranchm60_ShwyM>(Store.Branches.ToArray()); }

        public ResultValueOfArrayOfUnitwiZrPO1B Common_Units_List() { return Ok<ResultValueOfArrayOfUnitwiZrPO1B>(Store.Units.ToArray()); }

        public ResultValueOfArrayOfCurrencyInfomk8_P_S9QL Common_Currency_List() { return Ok<ResultValueOfArrayOfCurrencyInfomk8_P_S9QL>(Store.Currencies.ToArray()); }

        public ResultValueOfArrayOfStockXrDalMGG Stock_List() { return Ok<ResultValueOfArrayOfStockXrDalMGG>(Store.Stocks.ToArray()); }

        public ResultValueOfArrayOfPackageType6h9ASQ1M Stock_ShippingPackageType_List() { return Ok<ResultValueOfArrayOfPackageType6h9ASQ1M>(Store.PackageTypes.ToArray()); }

        public ResultValueOfOrdersReceivedStateDatafc5CCFc1 Stock_OrdersReceived_States_List()
        {
            return Ok<ResultValueOfOrdersReceivedStateDatafc5CCFc1>(new OrdersReceivedStateData { Items = Store.OrderStates.ToArray() });
        }

        /// <summary>The types' MovementType and Circulation are the numbers of 009's MovementDocument_Type enums (0 receipt,
        /// 1 release, 2 transfer, 3 invoice received; circulation 0 partner, 1 stocks). The app asks with MovementType 0 for
        /// all types (StockFeatures.Shared_MovementDocument_AllTypes) and sorts them into receipt and release types itself;
        /// another value gives only the types of that movement.</summary>
        public ResultValueOfMovementDocumentTypeDataWI3S59Fe Stock_MovementDocumentTypes_List(MovementDocumentTypesArgs movementDocumentTypesArgs)
        {
            int lc_Type = movementDocumentTypesArgs?.MovementType ?? 0;
            return Ok<ResultValueOfMovementDocumentTypeDataWI3S59Fe>(new MovementDocumentTypeData
            {
                Items = Store.MovementDocumentTypes.Where(x => lc_Type == 0 || x.MovementType == lc_Type).ToArray(),
            });
        }

        private ResultValueOfAvailableBookSettingsoh78P09Q z_BookSettings(string u_StockName)
        {
            return u_StockName != null && Store.FindStock(u_StockName) == null
                ? Err<ResultValueOfAvailableBookSettingsoh78P09Q>("Sklad '" + u_StockName + "' neexistuje.", CONST_ERR_NotFound)
                : Ok<ResultValueOfAvailableBookSettingsoh78P09Q>(new AvailableBookSettings());
        }
        #endregion

        #region Business partners
        /// <summary>FindMethod as BusinessPartnerFeatures sends it: 0 IDNum, 1 identification number, 2 card (barcode), 8 name contains, 9 name.</summary>
        public ResultValueOfBusinessPartnersFindDataWqcPyoq7 BusinessPartner_Find(BusinessPartnerFindArg businessPartnerFindArg)
        {
            if (businessPartnerFindArg == null) return Err<ResultValueOfBusinessPartnersFindDataWqcPyoq7>("Chýba hľadaná hodnota.");
            string lc_Value = (businessPartnerFindArg.FindValue ?? string.Empty).Trim();
            Func<BusinessPartner, bool> lc_Match;
            switch (businessPartnerFindArg.FindMethod)
            {
                case 0: lc_Match = x => x.IDNum.ToString(CultureInfo.InvariantCulture) == lc_Value; break;
                case 1: lc_Match = x => x.IdentificationNumber == lc_Value; break;
                case 2: lc_Match = x => x.LSCardNumber == lc_Value; break;
                case 8: lc_Match = x => (x.Name ?? string.Empty).IndexOf(lc_Value, StringComparison.OrdinalIgnoreCase) >= 0; break;
                case 9: lc_Match = x => string.Equals(x.Name, lc_Value, StringComparison.OrdinalIgnoreCase); break;
                default: return Err<ResultValueOfBusinessPartnersFindDataWqcPyoq7>("Neznámy spôsob hľadania " + businessPartnerFindArg.FindMethod + ".");
            }
            BusinessPartner[] lc_Found = Store.BusinessPartners.Where(lc_Match).Select(x =>
            {
                BusinessPartner lc_Copy = OBERONStore.CopyAs<BusinessPartner>(x);
                if (!businessPartnerFindArg.GetBranches) lc_Copy.Branches = null;
                return lc_Copy;
            }).ToArray();
            return Ok<ResultValueOfBusinessPartnersFindDataWqcPyoq7>(new BusinessPartnersFindData { Items = lc_Found });
        }

        public ResultValueOfBusinessPartnerListDataWqcPyoq7 BusinessPartners_List(BusinessPartnerListArg businessPartnerListArg)
        {
            List<BusinessPartnerHeader> lc_Page = OBERONStore.LoadPage(Store.BusinessPartners.Select(x => OBERONStore.CopyAs<BusinessPartnerHeader>(x)),
                businessPartnerListArg?.LoadSettings, (x, c) => c == 1 ? x.IdentificationNumber : x.Name, out bool lc_IsLast);
            return Ok<ResultValueOfBusinessPartnerListDataWqcPyoq7>(new BusinessPartnerListData
            {
                Items = lc_Page.ToArray(), PageIndex = businessPartnerListArg?.LoadSettings?.PageIndex ?? 0, IsLastPage = lc_IsLast,
            });
        }

        public ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Branches_BatchUpdate(BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg)
        {
            return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Operáciu zástupný server neposkytuje.");
        }

        /// <summary>The allowed value is the partner's credit limit; the turnover is the total of its release notes.</summary>
        public ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 BusinessPartner_CreditLimitInfo(BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg)
        {
            BusinessPartner lc_Partner = Store.BusinessPartners.FirstOrDefault(x => x.IdentificationNumber == businessPartnerCreditLimitArg?.IdentificationNumber);
            if (lc_Partner == null) return Err<ResultValueOfBusinessPartnerCreditLimitWqcPyoq7>("Obchodný partner neexistuje.", CONST_ERR_NotFound);
            decimal lc_Turnover = Store.ReleaseNotes.Where(x => x.BusinessPartner?.IDNum == lc_Partner.IDNum).Sum(x => x.DocumentTotal?.PriceTotal ?? 0);
            return Ok<ResultValueOfBusinessPartnerCreditLimitWqcPyoq7>(new BusinessPartnerCreditLimit
            {
                BusinessPartnerName = lc_Partner.Name, AllowedValue = lc_Partner.CreditLimit, Turnover_StockReleaseNotes = lc_Turnover,
                IsExceeded = lc_Partner.CreditLimit > 0 && lc_Turnover > lc_Partner.CreditLimit,
            });
        }
        #endregion

        #region Stock cards, inventory
        public ResultValueOfStockCardsListDatakKbiFbX9 Stock_StockCards_List(StockCardsListArg stockCardsListArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardsListArg?.StockOrStockGroupName);
            if (lc_Stock == null) return Err<ResultValueOfStockCardsListDatakKbiFbX9>("Sklad '" + stockCardsListArg?.StockOrStockGroupName + "' neexistuje.", CONST_ERR_NotFound);
            List<StockCard> lc_Page = OBERONStore.LoadPage(Store.CardsOf(lc_Stock), stockCardsListArg.LoadSettings,
                (x, c) => c == 1 ? x.Number : c == 2 ? (x.BarCodes ?? new string[0]).FirstOrDefault() : x.Name, out bool lc_IsLast);
            return Ok<ResultValueOfStockCardsListDatakKbiFbX9>(new StockCardsListData
            {
                Items = lc_Page.ToArray(), PageIndex = stockCardsListArg.LoadSettings?.PageIndex ?? 0, IsLastPage = lc_IsLast, StockOrStockGroupName = lc_Stock.Name,
            });
        }

        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCards_ListSettings(StockCardsListSettingsArg stockCardsListSettingsArg)
        {
            return z_BookSettings(stockCardsListSettingsArg?.StockName);
        }

        public ResultValueOfStockCardsFindDatakKbiFbX9 Stock_StockCards_Find(StockCardsFindArg stockCardsFindArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardsFindArg?.StockOrStockGroupName);
            if (lc_Stock == null) return Err<ResultValueOfStockCardsFindDatakKbiFbX9>("Sklad '" + stockCardsFindArg?.StockOrStockGroupName + "' neexistuje.", CONST_ERR_NotFound);
            string[] lc_Values = stockCardsFindArg.FindValues ?? new string[0];
            return Ok<ResultValueOfStockCardsFindDatakKbiFbX9>(new StockCardsFindData
            {
                StockOrStockGroupName = lc_Stock.Name,
                Items = Store.CardsOf(lc_Stock).Where(x => lc_Values.Any(v => OBERONStore.CardMatches(x, stockCardsFindArg.FindMethod, v))).ToArray(),
            });
        }

        /// <summary>MarkMode 0 removes the user's marker from the cards, any other value sets it.</summary>
        public ResultValueOfstring Stock_StockCards_Mark(StockCardsMarkArg stockCardsMarkArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardsMarkArg?.StockName);
            if (lc_Stock == null) return Err<ResultValueOfstring>("Sklad '" + stockCardsMarkArg?.StockName + "' neexistuje.", CONST_ERR_NotFound);
            long lc_Marker = z_User().IDNum;
            List<StockCard> lc_Cards = Store.CardsOf(lc_Stock).Where(x => (stockCardsMarkArg.StockCardIDNums ?? new long[0]).Contains(x.IDNum)).ToList();
            foreach (StockCard lc_Card in lc_Cards)
            {
                IEnumerable<long> lc_Markers = (lc_Card.UserMarkers ?? new long[0]).Where(m => m != lc_Marker);
                lc_Card.UserMarkers = (stockCardsMarkArg.MarkMode == 0 ? lc_Markers : lc_Markers.Append(lc_Marker)).ToArray();
            }
            return Ok<ResultValueOfstring>(lc_Cards.Count.ToString(CultureInfo.InvariantCulture));
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Add(StockCardUpdateArg stockCardUpdateArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardUpdateArg?.StockName);
            if (lc_Stock == null || stockCardUpdateArg.StockCard == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Sklad '" + stockCardUpdateArg?.StockName + "' neexistuje.", CONST_ERR_NotFound);
            StockCard lc_Card = OBERONStore.CopyAs<StockCard>(stockCardUpdateArg.StockCard);
            lc_Card.IDNum = Store.NextIDNum();
            lc_Card.IDNum_Stock = lc_Stock.IDNum;
            lc_Card.DateTime_Created = lc_Card.DateTime_LastUpdate = z_Now();
            Store.StockCards.Add(lc_Card);
            return Ok<ResultValueOfRecordBaseInfoV1UucvcE>(new RecordBaseInfo { Value = lc_Card.Number, Info = lc_Card.IDNum.ToString(CultureInfo.InvariantCulture) });
        }

        /// <summary>The header values sent replace those of the card with the same IDNum in that stock.</summary>
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Update(StockCardUpdateArg stockCardUpdateArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardUpdateArg?.StockName);
            StockCard lc_Card = lc_Stock == null || stockCardUpdateArg.StockCard == null ? null : Store.CardsOf(lc_Stock).FirstOrDefault(x => x.IDNum == stockCardUpdateArg.StockCard.IDNum);
            if (lc_Card == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Skladová karta neexistuje.", CONST_ERR_NotFound);
            foreach (var lc_Property in typeof(StockCard_Header).GetProperties().Where(p => p.CanWrite))
            {
                // Fields the client leaves out (null) stay as they are: the app sends a card with its identity and
                // the changed fields only (barcodes, location).
                object lc_Value = lc_Property.GetValue(stockCardUpdateArg.StockCard);
                if (lc_Value != null) lc_Property.SetValue(lc_Card, lc_Value);
            }
            lc_Card.IDNum_Stock = lc_Stock.IDNum;
            lc_Card.DateTime_LastUpdate = z_Now();
            return Ok<ResultValueOfRecordBaseInfoV1UucvcE>(new RecordBaseInfo { Value = lc_Card.Number, Info = lc_Card.IDNum.ToString(CultureInfo.InvariantCulture) });
        }

        public ResultValueOfstring Stock_StockCards_Delete(StockCardsDeleteArg stockCardsDeleteArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardsDeleteArg?.StockName);
            if (lc_Stock == null) return Err<ResultValueOfstring>("Sklad '" + stockCardsDeleteArg?.StockName + "' neexistuje.", CONST_ERR_NotFound);
            int lc_Count = Store.StockCards.RemoveAll(x => x.IDNum_Stock == lc_Stock.IDNum && (stockCardsDeleteArg.StockCardIDNum ?? new long[0]).Contains(x.IDNum));
            return Ok<ResultValueOfstring>(lc_Count.ToString(CultureInfo.InvariantCulture));
        }

        private StockCardInventory z_Inventory(Stock u_Stock, StockCard u_Card)
        {
            bool lc_IsSet = Store.InventoryAmounts.TryGetValue(u_Stock.IDNum + "/" + u_Card.IDNum, out decimal lc_Physical);
            decimal lc_Evidence = u_Card.Amount ?? 0;
            return new StockCardInventory
            {
                IDNum = u_Card.IDNum, CardNumber = u_Card.Number, Name = u_Card.Name, BarCode = (u_Card.BarCodes ?? new string[0]).FirstOrDefault(),
                CashRegisterCode = u_Card.CashRegisterCode, CatalogNumber = u_Card.Catalog, Location = u_Card.Location, StockGroup = u_Card.StockGroup,
                TextAdditional = u_Card.TextAdditional, Unit = u_Card.Unit, UnitOthers = u_Card.UnitOthers, PricesInfo = u_Card.PricesInfo,
                UserMarkers = u_Card.UserMarkers, StockIDNum = u_Stock.IDNum, StockName = u_Stock.Name,
                AmountEvidence = lc_Evidence, AmountEvidenceActual = lc_Evidence, AmountPhysical = lc_Physical, AmountPhysicalIsSet = lc_IsSet,
                AmountDeficit = lc_IsSet && lc_Physical < lc_Evidence ? lc_Evidence - lc_Physical : 0,
                AmountSurplus = lc_IsSet && lc_Physical > lc_Evidence ? lc_Physical - lc_Evidence : 0,
                Variants = u_Card.Variants?.Select(v => new StockCardInventoryVariantItem
                {
                    IDNum = v.IDNum, Name = v.Name, Barcode = v.Barcode, SortOrder = v.SortOrder, Disabled = v.Disabled, AmountEvidence = v.Amount,
                    AmountPhysicalIsSet = Store.InventoryAmounts.TryGetValue(u_Stock.IDNum + "/" + u_Card.IDNum + "/" + v.IDNum, out decimal lc_Counted), AmountPhysical = lc_Counted,
                }).ToArray(),
            };
        }

        public ResultValueOfStockCardInventoryFindDataeWjjveDs Stock_StockCardsInventory_Find(StockCardInventoryFindArg stockCardInventoryFindArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardInventoryFindArg?.StockOrStockGroupName);
            if (lc_Stock == null) return Err<ResultValueOfStockCardInventoryFindDataeWjjveDs>("Sklad '" + stockCardInventoryFindArg?.StockOrStockGroupName + "' neexistuje.", CONST_ERR_NotFound);
            return Ok<ResultValueOfStockCardInventoryFindDataeWjjveDs>(new StockCardInventoryFindData
            {
                StockOrStockGroupName = lc_Stock.Name, AmountEvidenceShow = z_User().Privileges?.StockCard_Inventory_ShowAmountEvidence ?? false,
                DateBegin = Store.CompanySettings?.AccountingPeriod?.DateBegin,
                Items = Store.CardsOf(lc_Stock).Where(x => OBERONStore.CardMatches(x, stockCardInventoryFindArg.FindMethod, stockCardInventoryFindArg.FindValue))
                    .Select(x => z_Inventory(lc_Stock, x)).ToArray(),
            });
        }

        /// <summary>Stores the counted amount of a card; Increment adds it to the amount counted before.</summary>
        public ResultValueOfstring Stock_StockCardsInventory_Update(StockCardInventoryUpdateArg stockCardInventoryUpdateArg)
        {
            Stock lc_Stock = Store.FindStock(stockCardInventoryUpdateArg?.StockName);
            StockCardInventory lc_Item = stockCardInventoryUpdateArg?.StockCardInventoryItem;
            if (lc_Stock == null || lc_Item == null || !Store.CardsOf(lc_Stock).Any(x => x.IDNum == lc_Item.IDNum))
            {
                return Err<ResultValueOfstring>("Skladová karta v sklade '" + stockCardInventoryUpdateArg?.StockName + "' neexistuje.", CONST_ERR_NotFound);
            }
            string lc_Key = lc_Stock.IDNum + "/" + lc_Item.IDNum;
            Store.InventoryAmounts.TryGetValue(lc_Key, out decimal lc_Before);
            Store.InventoryAmounts[lc_Key] = (stockCardInventoryUpdateArg.Increment ? lc_Before : 0) + lc_Item.AmountPhysical;
            // The variants sent are counted each under "stock IDNum/card IDNum/variant IDNum"; the card's count is then their sum.
            foreach (StockCardInventoryVariantItem lc_Variant in lc_Item.Variants ?? new StockCardInventoryVariantItem[0])
            {
                Store.InventoryAmounts.TryGetValue(lc_Key + "/" + lc_Variant.IDNum, out decimal lc_VariantBefore);
                Store.InventoryAmounts[lc_Key + "/" + lc_Variant.IDNum] = (stockCardInventoryUpdateArg.Increment ? lc_VariantBefore : 0) + lc_Variant.AmountPhysical;
                Store.InventoryAmounts[lc_Key] = Store.InventoryAmounts.Where(x => x.Key.StartsWith(lc_Key + "/", StringComparison.Ordinal)).Sum(x => x.Value);
            }
            return Ok<ResultValueOfstring>(Store.InventoryAmounts[lc_Key].ToString(CultureInfo.InvariantCulture));
        }

        public ResultValueOfStockCardInventoryDataeWjjveDs Stock_StockCardsInventory_List(StockCardInventoryListArg stockCardInventoryListArg)
        {
            return Err<ResultValueOfStockCardInventoryDataeWjjveDs>("Operáciu zástupný server neposkytuje.");
        }

        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCardsInventory_ListSettings(StockCardInventoryListFilterArg stockCardInventoryListFilterArg)
        {
            return z_BookSettings(stockCardInventoryListFilterArg?.StockName);
        }
        #endregion

        #region Documents (receive notes, release notes, orders received)
        /// <summary>Book column of a document header as the filters address it: 1 number, 2 date, 5 movement/document type, 6 partner, 9 order state.</summary>
        private static string z_Column(dynamic u_Header, int u_Column, bool u_IsOrder)
        {
            switch (u_Column)
            {
                case 1: return u_Header.Number;
                case 2: return u_IsOrder ? u_Header.DateTimeEvidence : u_Header.DateDocument;
                case 5: return u_IsOrder ? u_Header.DocumentType : u_Header.MovementDocumentType;
                case 6: return u_Header.BusinessPartner?.Name;
                case 9: return u_IsOrder ? u_Header.OrderState : null;
                default: return null;
            }
        }

        /// <summary>The branch the app offers for all branches (StockFeatures.CONST_DefaultBranch): no branch filter.</summary>
        private const string CONST_AllBranches = "*** Všetky prevádzky ***";

        private List<THeader> z_List<TDoc, THeader>(List<TDoc> u_Book, string u_StockName, string u_BranchName, LoadSettingsArg u_Settings, bool u_IsOrder, out bool urf_IsLast)
            where THeader : new()
        {
            IEnumerable<TDoc> lc_Docs = u_Book.Where(d =>
                (u_StockName == null || string.Equals((string)((dynamic)d).StockName, u_StockName, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(u_BranchName) || u_BranchName == CONST_AllBranches || string.Equals((string)((dynamic)d).BranchName, u_BranchName, StringComparison.OrdinalIgnoreCase)))
                .OrderByDescending(d => (long)((dynamic)d).IDNum);
            return OBERONStore.LoadPage(lc_Docs, u_Settings, (d, c) => z_Column(d, c, u_IsOrder), out urf_IsLast)
                .Select(d => OBERONStore.CopyAs<THeader>(d)).ToList();
        }

        private TDoc z_Find<TDoc>(List<TDoc> u_Book, string u_RecordGuid)
        {
            return u_Book.FirstOrDefault(d => (string)((dynamic)d).RecordGUID == u_RecordGuid);
        }

        private static RecordBaseInfo z_RecordInfo(dynamic u_Doc)
        {
            return new RecordBaseInfo { Value = u_Doc.Number, Info = u_Doc.RecordGUID };
        }

        /// <summary>New IDNums for new items, line prices from unit price and amount, and the document total (in the
        /// document's own currency, else the company's).</summary>
        private void z_Compute(dynamic u_Doc)
        {
            decimal lc_Total = 0;
            DocumentTotal.VatTotalValues lc_Vat = new DocumentTotal.VatTotalValues();
            CompanySettings lc_Settings = Store.CompanySettings;
            foreach (dynamic lc_Item in (IEnumerable)u_Doc.Items ?? new object[0])
            {
                if (lc_Item.IDNum == 0) lc_Item.IDNum = Store.NextIDNum();
                decimal lc_Discount = 1 - (decimal)lc_Item.DiscountPercent / 100m;
                if (lc_Item.PriceWithVAT == 0) lc_Item.PriceWithVAT = Math.Round((decimal)lc_Item.PriceWithVATUnit * (decimal)lc_Item.Amount * lc_Discount, 2);
                decimal lc_Base = Math.Round((decimal)lc_Item.PriceWithVAT / (1 + (decimal)lc_Item.VatRate / 100m), 2);
                if (lc_Item.PriceWithoutVAT == 0) lc_Item.PriceWithoutVAT = lc_Base;
                lc_Total += (decimal)lc_Item.PriceWithVAT;
                decimal lc_Rate = lc_Item.VatRate;
                if (lc_Rate == 0) lc_Vat.BaseZero += lc_Base;
                else if (lc_Rate == lc_Settings.VATRateReduced1) { lc_Vat.BaseR1 += lc_Base; lc_Vat.VatR1 += lc_Item.PriceWithVAT - lc_Base; }
                else if (lc_Rate == lc_Settings.VATRateReduced2) { lc_Vat.BaseR2 += lc_Base; lc_Vat.VatR2 += lc_Item.PriceWithVAT - lc_Base; }
                else if (lc_Rate == lc_Settings.VATRateReduced3) { lc_Vat.BaseR3 += lc_Base; lc_Vat.VatR3 += lc_Item.PriceWithVAT - lc_Base; }
                else { lc_Vat.BaseStandard += lc_Base; lc_Vat.VatStandard += lc_Item.PriceWithVAT - lc_Base; }
            }
            u_Doc.DocumentTotal = new DocumentTotal
            {
                PriceTotal = lc_Total, FCCode = u_Doc.DocumentTotal?.FCCode ?? lc_Settings.Currency, VatTotals = lc_Vat,
                VatRates = new DocumentTotal.VatRateValues { Standard = lc_Settings.VATRateStandard, R1 = lc_Settings.VATRateReduced1, R2 = lc_Settings.VATRateReduced2, R3 = lc_Settings.VATRateReduced3 },
            };
        }

        /// <summary>Stores a new document: IDNum, GUID, the next number of its series, stock, author, totals.</summary>
        private ResultValueOfRecordBaseInfoV1UucvcE z_Add<TDoc>(List<TDoc> u_Book, TDoc u_Doc, string u_Prefix, bool u_IsOrder)
        {
            if (u_Doc == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Doklad je prázdny.");
            dynamic lc_Doc = u_Doc;
            OBERONUser lc_User = z_User();
            if (!u_IsOrder)
            {
                Stock lc_Stock = Store.FindStock(lc_Doc.StockName);
                if (lc_Stock == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Sklad '" + lc_Doc.StockName + "' neexistuje.", CONST_ERR_NotFound);
                lc_Doc.StockIDNum = lc_Stock.IDNum;
                if (string.IsNullOrEmpty(lc_Doc.DateDocument)) lc_Doc.DateDocument = z_Now();
            }
            else if (string.IsNullOrEmpty(lc_Doc.DateTimeEvidence))
            {
                lc_Doc.DateTimeEvidence = z_Now();
            }
            lc_Doc.IDNum = Store.NextIDNum();
            lc_Doc.RecordGUID = Guid.NewGuid().ToString();
            lc_Doc.Number = u_Prefix + DateTime.Now.Year.ToString(CultureInfo.InvariantCulture) + (u_Book.Count + 1).ToString("00000", CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(lc_Doc.BranchName)) lc_Doc.BranchName = lc_User.BranchName;
            lc_Doc.UserAdd = lc_User.UserName;
            lc_Doc.PersonRegistered = lc_User.DocumentName;
            z_Compute(lc_Doc);
            u_Book.Add(u_Doc);
            return Ok<ResultValueOfRecordBaseInfoV1UucvcE>(z_RecordInfo(lc_Doc));
        }

        /// <summary>The header values sent replace the stored ones; identity, number, items and totals stay.</summary>
        private ResultValueOfRecordBaseInfoV1UucvcE z_Update<TDoc, THeader>(List<TDoc> u_Book, THeader u_Header)
        {
            dynamic lc_Doc = u_Header == null ? null : z_Find(u_Book, (string)((dynamic)u_Header).RecordGUID);
            if (lc_Doc == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Doklad neexistuje.", CONST_ERR_NotFound);
            string[] lc_Keep = { "IDNum", "RecordGUID", "Number", "DocumentTotal", "StockIDNum", "UserAdd", "HasAmountStockIn", "HasAmountStockOut" };
            foreach (var lc_Property in typeof(THeader).GetProperties().Where(p => p.CanWrite && !lc_Keep.Contains(p.Name)))
            {
                lc_Property.SetValue(lc_Doc, lc_Property.GetValue(u_Header));
            }
            lc_Doc.UserLastUpdate = z_User().UserName;
            return Ok<ResultValueOfRecordBaseInfoV1UucvcE>(z_RecordInfo(lc_Doc));
        }

        /// <summary>The items sent become the document's items.</summary>
        private ResultValueOfRecordBaseInfoV1UucvcE z_ItemsUpdate<TDoc>(List<TDoc> u_Book, string u_RecordGuid, object u_Items)
        {
            dynamic lc_Doc = z_Find(u_Book, u_RecordGuid);
            if (lc_Doc == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Doklad neexistuje.", CONST_ERR_NotFound);
            lc_Doc.Items = (dynamic)u_Items;
            z_Compute(lc_Doc);
            lc_Doc.UserLastUpdate = z_User().UserName;
            return Ok<ResultValueOfRecordBaseInfoV1UucvcE>(z_RecordInfo(lc_Doc));
        }

        /// <summary>Sets the stocked amount of items (AmountStockIn/AmountStockOut), moves the cards' stock amount by the
        /// difference (u_Sign +1 in, -1 out) and sets the header's state 0 none, 1 part, 2 all.</summary>
        private ResultValueOfRecordBaseInfoV1UucvcE z_StockAmountUpdate<TDoc>(List<TDoc> u_Book, string u_RecordGuid, IEnumerable<(long IDNum, decimal Amount)> u_Items, string u_Field, int u_Sign)
        {
            dynamic lc_Doc = z_Find(u_Book, u_RecordGuid);
            if (lc_Doc == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Doklad neexistuje.", CONST_ERR_NotFound);
            List<object> lc_Items = ((IEnumerable)lc_Doc.Items ?? new object[0]).Cast<object>().ToList();
            foreach ((long IDNum, decimal Amount) lc_Change in u_Items)
            {
                object lc_Item = lc_Items.FirstOrDefault(x => ((dynamic)x).IDNum == lc_Change.IDNum);
                if (lc_Item == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Položka " + lc_Change.IDNum + " na doklade neexistuje.", CONST_ERR_NotFound);
                var lc_Property = lc_Item.GetType().GetProperty(u_Field);
                decimal lc_Delta = lc_Change.Amount - (decimal)lc_Property.GetValue(lc_Item);
                lc_Property.SetValue(lc_Item, lc_Change.Amount);
                StockCard lc_Card = Store.StockCards.FirstOrDefault(x => x.IDNum == ((dynamic)lc_Item).IDNum_StockCard);
                if (lc_Card != null) lc_Card.Amount = (lc_Card.Amount ?? 0) + u_Sign * lc_Delta;
            }
            int lc_Done = lc_Items.Count(x => (decimal)x.GetType().GetProperty(u_Field).GetValue(x) >= (decimal)((dynamic)x).Amount);
            int lc_Started = lc_Items.Count(x => (decimal)x.GetType().GetProperty(u_Field).GetValue(x) != 0);
            byte lc_State = (byte)(lc_Items.Count > 0 && lc_Done == lc_Items.Count ? 2 : lc_Started > 0 ? 1 : 0);
            lc_Doc.GetType().GetProperty(u_Sign > 0 ? "HasAmountStockIn" : "HasAmountStockOut").SetValue(lc_Doc, lc_State);
            return Ok<ResultValueOfRecordBaseInfoV1UucvcE>(z_RecordInfo(lc_Doc));
        }

        private ResultValueOfstring z_Delete<TDoc>(List<TDoc> u_Book, string u_RecordGuid)
        {
            TDoc lc_Doc = z_Find(u_Book, u_RecordGuid);
            if (lc_Doc == null) return Err<ResultValueOfstring>("Doklad neexistuje.", CONST_ERR_NotFound);
            u_Book.Remove(lc_Doc);
            return Ok<ResultValueOfstring>((string)((dynamic)lc_Doc).Number);
        }

        /// <summary>A copy of the stored document, without items unless asked for.</summary>
        private T z_Get<T>(T u_Doc, bool u_LoadItems) where T : new()
        {
            T lc_Copy = OBERONStore.CopyAs<T>(u_Doc);
            if (!u_LoadItems) ((dynamic)lc_Copy).Items = null;
            return lc_Copy;
        }

        public ResultValueOfReceiveNotesListDataxzY45Ga7 Stock_ReceiveNotes_List(ReceiveNotesListArg receiveNotesListArg)
        {
            if (Store.FindStock(receiveNotesListArg?.StockName) == null) return Err<ResultValueOfReceiveNotesListDataxzY45Ga7>("Sklad '" + receiveNotesListArg?.StockName + "' neexistuje.", CONST_ERR_NotFound);
            List<ReceiveNoteHeader> lc_Page = z_List<ReceiveNote, ReceiveNoteHeader>(Store.ReceiveNotes, receiveNotesListArg.StockName, receiveNotesListArg.CompanyBranchName, receiveNotesListArg.LoadSettings, false, out bool lc_IsLast);
            return Ok<ResultValueOfReceiveNotesListDataxzY45Ga7>(new ReceiveNotesListData { Items = lc_Page.ToArray(), PageIndex = receiveNotesListArg.LoadSettings?.PageIndex ?? 0, IsLastPage = lc_IsLast });
        }

        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReceiveNotes_ListSettings(ReceiveNotesListSettingsArg receiveNotesListSettingsArg)
        {
            return z_BookSettings(receiveNotesListSettingsArg?.StockName);
        }

        public ResultValueOfReceiveNotexzY45Ga7 Stock_ReceiveNote_Get(ReceiveNoteGetArg receiveNoteGetArg)
        {
            ReceiveNote lc_Doc = z_Find(Store.ReceiveNotes, receiveNoteGetArg?.RecordGuid);
            return lc_Doc == null
                ? Err<ResultValueOfReceiveNotexzY45Ga7>("Príjemka neexistuje.", CONST_ERR_NotFound)
                : Ok<ResultValueOfReceiveNotexzY45Ga7>(z_Get(lc_Doc, receiveNoteGetArg.LoadItems));
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Add(ReceiveNoteAddArg receiveNoteAddArg)
        {
            return z_Add(Store.ReceiveNotes, receiveNoteAddArg?.ReceiveNote, "PR", false);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Update(ReceiveNoteHeader receiveNoteHeader)
        {
            return z_Update(Store.ReceiveNotes, receiveNoteHeader);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Items_BatchUpdate(ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg)
        {
            return z_ItemsUpdate(Store.ReceiveNotes, receiveNoteItemsBatchUpdateArg?.RecordGuid, receiveNoteItemsBatchUpdateArg?.Items);
        }

        public ResultValueOfstring Stock_ReceiveNote_Delete(ReceiveNoteDeleteArg receiveNoteDeleteArg)
        {
            return z_Delete(Store.ReceiveNotes, receiveNoteDeleteArg?.RecordGuid);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_StockInAmountUpdate(ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg)
        {
            return z_StockAmountUpdate(Store.ReceiveNotes, receiveNoteStockInAmountUpdateArg?.RecordGuid,
                (receiveNoteStockInAmountUpdateArg?.Items ?? new ReceiveNoteStockInAmountUpdateArg.StockInAmountItem[0]).Select(x => (x.IDNum, x.StockInAmount)), "AmountStockIn", +1);
        }

        public ResultValueOfReleaseNotesListDataYTwCIcBH Stock_ReleaseNotes_List(ReleaseNotesListArg releaseNotesListArg)
        {
            if (Store.FindStock(releaseNotesListArg?.StockName) == null) return Err<ResultValueOfReleaseNotesListDataYTwCIcBH>("Sklad '" + releaseNotesListArg?.StockName + "' neexistuje.", CONST_ERR_NotFound);
            List<ReleaseNoteHeader> lc_Page = z_List<ReleaseNote, ReleaseNoteHeader>(Store.ReleaseNotes, releaseNotesListArg.StockName, releaseNotesListArg.CompanyBranchName, releaseNotesListArg.LoadSettings, false, out bool lc_IsLast);
            return Ok<ResultValueOfReleaseNotesListDataYTwCIcBH>(new ReleaseNotesListData { Items = lc_Page.ToArray(), PageIndex = releaseNotesListArg.LoadSettings?.PageIndex ?? 0, IsLastPage = lc_IsLast });
        }

        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReleaseNotes_ListSettings(ReleaseNotesListSettingsArg releaseNotesListSettingsArg)
        {
            return z_BookSettings(releaseNotesListSettingsArg?.StockName);
        }

        public ResultValueOfReleaseNoteYTwCIcBH Stock_ReleaseNote_Get(ReleaseNoteGetArg releaseNoteGetArg)
        {
            ReleaseNote lc_Doc = z_Find(Store.ReleaseNotes, releaseNoteGetArg?.RecordGuid);
            return lc_Doc == null
                ? Err<ResultValueOfReleaseNoteYTwCIcBH>("Výdajka neexistuje.", CONST_ERR_NotFound)
                : Ok<ResultValueOfReleaseNoteYTwCIcBH>(z_Get(lc_Doc, releaseNoteGetArg.LoadItems));
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Add(ReleaseNoteAddArg releaseNoteAddArg)
        {
            return z_Add(Store.ReleaseNotes, releaseNoteAddArg?.ReleaseNote, "VY", false);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Update(ReleaseNoteHeader releaseNoteHeader)
        {
            return z_Update(Store.ReleaseNotes, releaseNoteHeader);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Items_BatchUpdate(ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg)
        {
            return z_ItemsUpdate(Store.ReleaseNotes, releaseNoteItemsBatchUpdateArg?.RecordGuid, releaseNoteItemsBatchUpdateArg?.Items);
        }

        public ResultValueOfstring Stock_ReleaseNote_Delete(ReleaseNoteDeleteArg releaseNoteDeleteArg)
        {
            return z_Delete(Store.ReleaseNotes, releaseNoteDeleteArg?.RecordGuid);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg)
        {
            return z_StockAmountUpdate(Store.ReleaseNotes, releaseNoteStockOutAmountUpdateArg?.RecordGuid,
                (releaseNoteStockOutAmountUpdateArg?.Items ?? new ReleaseNoteStockOutAmountUpdateArg.StockOutAmountItem[0]).Select(x => (x.IDNum, x.StockOutAmount)), "AmountStockOut", -1);
        }

        public ResultValueOfOrdersReceivedListDatapHCi6_S9o Stock_OrdersReceived_List(OrdersReceivedListArg ordersReceivedListArg)
        {
            List<OrderReceivedHeader> lc_Page = z_List<OrderReceived, OrderReceivedHeader>(Store.OrdersReceived, null, ordersReceivedListArg?.CompanyBranchName, ordersReceivedListArg?.LoadSettings, true, out bool lc_IsLast);
            return Ok<ResultValueOfOrdersReceivedListDatapHCi6_S9o>(new OrdersReceivedListData { Items = lc_Page.ToArray(), PageIndex = ordersReceivedListArg?.LoadSettings?.PageIndex ?? 0, IsLastPage = lc_IsLast });
        }

        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_OrdersReceived_ListSettings(OrdersReceivedListSettingsArg ordersReceivedListSettingsArg)
        {
            return z_BookSettings(null);
        }

        public ResultValueOfOrderReceivedpHCi6_S9o Stock_OrderReceived_Get(OrderReceivedGetArg orderReceivedGetArg)
        {
            OrderReceived lc_Doc = z_Find(Store.OrdersReceived, orderReceivedGetArg?.RecordGuid);
            return lc_Doc == null
                ? Err<ResultValueOfOrderReceivedpHCi6_S9o>("Objednávka neexistuje.", CONST_ERR_NotFound)
                : Ok<ResultValueOfOrderReceivedpHCi6_S9o>(z_Get(lc_Doc, orderReceivedGetArg.LoadItems));
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Add(OrderReceivedAddArg orderReceivedAddArg)
        {
            return z_Add(Store.OrdersReceived, orderReceivedAddArg?.OrderReceived, "OP", true);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Update(OrderReceivedHeader orderReceivedHeader)
        {
            return z_Update(Store.OrdersReceived, orderReceivedHeader);
        }

        public ResultValueOfstring Stock_OrderReceived_Delete(OrderReceivedDeleteArg orderReceivedDeleteArg)
        {
            return z_Delete(Store.OrdersReceived, orderReceivedDeleteArg?.RecordGuid);
        }

        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Items_BatchUpdate(OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg)
        {
            return z_ItemsUpdate(Store.OrdersReceived, orderReceivedItemsBatchUpdateArg?.RecordGuid, orderReceivedItemsBatchUpdateArg?.Items);
        }

        /// <summary>Sets the verified (prepared) amount of the order's items.</summary>
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_AmountVerifiedUpdate(OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg)
        {
            OrderReceived lc_Doc = z_Find(Store.OrdersReceived, orderReceivedAmountVerifiedUpdateArg?.RecordGuid);
            if (lc_Doc == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Objednávka neexistuje.", CONST_ERR_NotFound);
            foreach (OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem lc_Change in orderReceivedAmountVerifiedUpdateArg.Items ?? new OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem[0])
            {
                OrderReceivedItem lc_Item = (lc_Doc.Items ?? new OrderReceivedItem[0]).FirstOrDefault(x => x.IDNum == lc_Change.IDNum);
                if (lc_Item == null) return Err<ResultValueOfRecordBaseInfoV1UucvcE>("Položka " + lc_Change.IDNum + " na objednávke neexistuje.", CONST_ERR_NotFound);
                lc_Item.AmountVerified = lc_Change.AmountVerified;
                lc_Item.AmountVerifiedIsSet = true;
            }
            lc_Doc.UserLastUpdate = z_User().UserName;
            return Ok<ResultValueOfRecordBaseInfoV1UucvcE>(z_RecordInfo(lc_Doc));
        }
        #endregion
    }
}
