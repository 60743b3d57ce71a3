/*
 * Abstract client for the back-office web service: a derived class supplies the connection state
 * and implements every operation, while this base keeps the AppEngine reference given at
 * construction, builds the endpoint URL from IPAddress and fixes the disposal order. The
 * operations cover session setup (initialize, ping, version, cache refresh, salt and login),
 * company and reference lists, and stock documents (stock cards, receive notes, release notes and
 * received orders), each with list, get or find, update and list-settings calls. Request arguments
 * go in by value, and result types come from the OBERONServiceGen2 namespace.
 */
using OBERONServiceGen2;

using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace IXVOTRO.AppEngine.Communication
{
    /// <summary>
    /// Contract every back-office connection implements. Each operation returns an ZalvonoException
    /// instead of throwing, and hands its payload back through a ref parameter, so callers check
    /// the returned value before using the ref result.
    /// </summary>
    public abstract class WebServiceClientBase : IDisposable
    {
        #region MessageBoxes

        private const string CONST_MSGBOX_ServiceNotInitialize = "WebService nie je inicializovaný.";
        private const string CONST_MSGBOX_ServiceNotReturnData = "WebService nevrátil požadované údaje.";

        #endregion

        #region Fields

        /// <summary>
        /// Engine passed to the constructor. It is protected, so derived clients read it directly,
        /// and _AppEngine returns the same reference to outside callers. It is stored without a
        /// null check.
        /// </summary>
        protected AppEngine lc_AppEngine;

        #endregion

        #region Properties

        public System.Uri URLAddress
        {
            get
            {
                // A null or unparseable IPAddress makes UriBuilder throw. The bare throw rethrows
                // it with its original stack trace, so readers of URLAddress get that exception
                // unchanged.
                try
                {
                    var builder = new UriBuilder(IPAddress);
                    builder.Path = "/data";
                    return builder.Uri;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public abstract bool IsInitialize { get; }

        /// <summary>
        /// URLAddress parses this value, so a derived class must return text that UriBuilder
        /// accepts, or every URLAddress read throws.
        /// </summary>
        public abstract string IPAddress { get; }

        public abstract bool IsSSL { get; }

        public AppEngine _AppEngine { get { return lc_AppEngine; } }

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Only stores the engine and opens no connection. The server address and SSL flag reach a
        /// derived client later, through Initialize.
        /// </summary>
        public WebServiceClientBase(AppEngine appEngine)
        {
            this.lc_AppEngine = appEngine;
        }

        #endregion

        #region Movement Documents

        /// <summary>
        /// Every operation below returns a status and gives back its payload through a ref
        /// parameter. Because it is ref rather than out, the caller's variable must be assigned
        /// before the call, and an implementation may replace it.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_MovementDocument_Types(OBERONServiceGen2.MovementDocumentTypesArgs u_MovementDocument_Types_Args, ref OBERONServiceGen2.ResultValueOfMovementDocumentTypeDataWI3S59Fe urf_ResultValueOfMovementDocument_TypeData);

        #endregion

        #region MANDATORY METHODS

        /// <summary>
        /// Only this operation and Ping deal with an address; the others take none, so they depend
        /// on whatever connection state a derived class keeps after Initialize.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Initialize(string u_OBERONCenter_IPAddress, bool u_IsSSL);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Ping(ref string urf_IPAdress);
        public abstract Solletia.Basic.Exceptions.ZalvonoException VersionInfo(ref OBERONServiceGen2.Version urf_VersionInfo);
        public abstract Solletia.Basic.Exceptions.ZalvonoException System_RefreshCache(OBERONServiceGen2.System_RefreshCacheArg system_RefreshCacheArg, ref OBERONServiceGen2.ResultValueOfstring urf_ResultValueOfstring);
        /// <summary>
        /// GetLoginSalt returns the salt through a ref string. LoginToWebservice and LoginWithPIN
        /// have no ref parameter, so their returned status is their only result.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException GetLoginSalt(string u_UserName, ref string urf_SALT_Value);
        public abstract Solletia.Basic.Exceptions.ZalvonoException LoginToWebservice(string u_DeviceIdentifier, string u_UserName, string u_PasswordHash);
        public abstract Solletia.Basic.Exceptions.ZalvonoException LoginWithPIN(string u_DeviceIdentifier, string u_PINWithHash);
        /// <summary>
        /// The login state comes back in the ref bool, while the return value stays the call
        /// status, so a successful call can still report false.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException User_IsLogin(ref bool urf_UserLogged);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Company_Settings(ref OBERONServiceGen2.CompanySettings urf_CompanySettings);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Company_Info(ref OBERONServiceGen2.CompanyInfo urf_CompanyInfo);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Company_Branch_List(ref OBERONServiceGen2.ResultValueOfArrayOfCompanyBranchm60_ShwyM urf_ResultValueOfArrayOfCompanyBranchm60_ShwyM);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Common_Units_List(ref OBERONServiceGen2.ResultValueOfArrayOfUnitwiZrPO1B urf_ResultValueOfArrayOfUnit);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Common_Currency_List(ref OBERONServiceGen2.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL urf_ResultValueOfArrayOfCurrency);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_List(ref OBERONServiceGen2.ResultValueOfArrayOfStockXrDalMGG urf_ResultValueOfArrayOfStock);
        /// <summary>
        /// Sends raw log data as a Stream and has no ref result, so the returned status is its only
        /// outcome.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException UploadApplicationLog(System.IO.Stream logFileData);

        #endregion

        #region USEFULL

        /// <summary>
        /// Takes the user name as an argument, unlike User_IsLogin, so privileges are asked for a
        /// named user rather than for the session.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException User_PrivilegesInfo(string username, ref OBERONServiceGen2.ResultValueOfPrivilegesInfoV1UucvcE urf_ResultValueOfPrivilegesInfoV1UucvcE);

        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ShippingPackageType_List(ref OBERONServiceGen2.ResultValueOfArrayOfPackageType6h9ASQ1M urf_ResultValueOfArrayOfPackageType6h9ASQ1M);

        #endregion

        #region Stock Cards

        /// <summary>
        /// List wraps its data in a ResultValueOf type. Both Find calls return StockCardsFindData
        /// and StockCardInventoryFindData without that wrapper, and the inventory update returns
        /// ResultValueOfstring.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_StockCards_List(OBERONServiceGen2.StockCardsListArg u_StockCardListArg, ref OBERONServiceGen2.ResultValueOfStockCardsListDatakKbiFbX9 urf_ResultValueOfStockCardData);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_StockCards_Find(OBERONServiceGen2.StockCardsFindArg u_StockCardFindArg, ref OBERONServiceGen2.StockCardsFindData urf_StockCardFindData);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_StockCardsInventory_Find(OBERONServiceGen2.StockCardInventoryFindArg u_StockCardInventoryFindArg, ref OBERONServiceGen2.StockCardInventoryFindData urf_StockCardInventoryFindData);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_StockCardsInventory_Update(OBERONServiceGen2.StockCardInventoryUpdateArg u_StockCardInventoryUpdateArg, ref OBERONServiceGen2.ResultValueOfstring urf_StockCardInventoryUpdateData);

        #endregion

        #region Stock Cards - Settings  

        /// <summary>
        /// All four list-settings operations (stock cards, receive notes, release notes and
        /// received orders) return the same ResultValueOfAvailableBookSettingsoh78P09Q type, so one
        /// handler can read any of them.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_StockCards_ListSettings(OBERONServiceGen2.StockCardsListSettingsArg ListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q);

        #endregion

        #region Stock Cards - Operation Marking

        /// <summary>
        /// Marking returns ResultValueOfstring, as System_RefreshCache does, rather than the record
        /// info that document writes return.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_StockCards_Mark(OBERONServiceGen2.StockCardsMarkArg stockCardsMarkArg, ref OBERONServiceGen2.ResultValueOfstring urf_StockStockCardsMarking);

        #endregion

        #region Stock Card - Operation Update

        /// <summary>
        /// Writes to stock cards, receive notes, release notes and received orders all return
        /// ResultValueOfRecordBaseInfoV1UucvcE. This covers add, header update, batch item update
        /// and amount update.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_StockCard_Update(OBERONServiceGen2.StockCardUpdateArg u_StockCardUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);

        #endregion

        #region Stock ReceivedNotes

        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReceiveNotes_List(OBERONServiceGen2.ReceiveNotesListArg u_ReceiveNotesLoadArg, ref OBERONServiceGen2.ResultValueOfReceiveNotesListDataxzY45Ga7 urf_ReceiveNotes);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReceiveNote_Get(OBERONServiceGen2.ReceiveNoteGetArg u_ReceiveNoteLoadArg, ref OBERONServiceGen2.ResultValueOfReceiveNotexzY45Ga7 urf_ReceiveNote);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReceiveNote_Add(OBERONServiceGen2.ReceiveNoteAddArg u_ReceiveNoteAddArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);
        /// <summary>
        /// Update takes the ReceiveNoteHeader object itself rather than an Arg type, and items
        /// change through the separate Items_BatchUpdate call. Release notes and received orders
        /// follow the same split.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReceiveNote_Update(OBERONServiceGen2.ReceiveNoteHeader u_ReceiveNoteHeader, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReceiveNote_Items_BatchUpdate(OBERONServiceGen2.ReceiveNoteItemsBatchUpdateArg u_ReceiveNoteItemsBatchUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);

        #endregion

        #region Stock ReceivedNotes - Settings   

        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReceiveNotes_ListSettings(OBERONServiceGen2.ReceiveNotesListSettingsArg u_ReceiveNotesListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q);

        #endregion

        #region Stock ReceivedNotes - Operation StockIn

        /// <summary>
        /// Stock-in amounts have their own operation, apart from the batch item update, though both
        /// return the same record info type.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReceiveNote_StockInAmountUpdate(OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg u_ReceiveNoteStockInAmountUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);

        #endregion

        #region Stock ReleaseNotes

        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReleaseNotes_List(OBERONServiceGen2.ReleaseNotesListArg u_ReleaseNotesLoadArg, ref OBERONServiceGen2.ResultValueOfReleaseNotesListDataYTwCIcBH urf_ReleaseNotes);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReleaseNote_Get(OBERONServiceGen2.ReleaseNoteGetArg u_ReleaseNoteLoadArg, ref OBERONServiceGen2.ResultValueOfReleaseNoteYTwCIcBH urf_ReleaseNote);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReleaseNote_Add(OBERONServiceGen2.ReleaseNoteAddArg u_ReleaseNoteAddArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReleaseNote_Update(OBERONServiceGen2.ReleaseNoteHeader u_ReleaseNoteHeader, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReleaseNote_Items_BatchUpdate(OBERONServiceGen2.ReleaseNoteItemsBatchUpdateArg u_ReleaseNoteItemsBatchUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);

        #endregion

        #region Stock ReleaseNotes - Settings   

        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReleaseNotes_ListSettings(OBERONServiceGen2.ReleaseNotesListSettingsArg ListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q);

        #endregion

        #region Stock ReleaseNotes - Operation StockOut

        /// <summary>
        /// The stock-out counterpart of the receive-note stock-in update, with the same result
        /// type.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_ReleaseNote_StockOutAmountUpdate(OBERONServiceGen2.ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);

        #endregion

        #region OrdersReceived

        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrdersReceived_List(OBERONServiceGen2.OrdersReceivedListArg u_OrdersReceivedLoadArg, ref OBERONServiceGen2.ResultValueOfOrdersReceivedListDatapHCi6_S9o urf_OrdersReceived);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrderReceived_Get(OBERONServiceGen2.OrderReceivedGetArg u_OrderReceivedLoadArg, ref OBERONServiceGen2.ResultValueOfOrderReceivedpHCi6_S9o urf_OrderReceived);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrderReceived_Add(OBERONServiceGen2.OrderReceivedAddArg u_OrderReceivedAddArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrderReceived_Update(OBERONServiceGen2.OrderReceivedHeader u_OrderReceivedHeader, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrderReceived_Items_BatchUpdate(OBERONServiceGen2.OrderReceivedItemsBatchUpdateArg u_OrderReceivedItemsBatchUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);

        #endregion

        #region OrdersReceived - Settings   

        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrdersReceived_ListSettings(OBERONServiceGen2.OrdersReceivedListSettingsArg ListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q);
        /// <summary>
        /// The only list here that takes no argument object, so it returns the full set of
        /// received-order states.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrdersReceived_States_List(ref OBERONServiceGen2.ResultValueOfOrdersReceivedStateDatafc5CCFc1 urf_ResultValueOfOrdersReceivedStateData);

        #endregion

        #region OrdersReceived - Operation AmountVerified

        /// <summary>
        /// Verified amounts for received orders go through this dedicated call rather than through
        /// Items_BatchUpdate.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException Stock_OrderReceived_AmountVerifiedUpdate(OBERONServiceGen2.OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE);

        #endregion

        #region BusinessPartners Find WebService

        /// <summary>
        /// The three business partner operations each take their own Arg type and return a distinct
        /// ResultValueOf type for find, list and credit limit.
        /// </summary>
        public abstract Solletia.Basic.Exceptions.ZalvonoException BusinessPartner_Find(OBERONServiceGen2.BusinessPartnerFindArg businessPartnerFindArg, ref OBERONServiceGen2.ResultValueOfBusinessPartnersFindDataWqcPyoq7 urf_ResultValueOfBusinessPartnersFindDataWqcPyoq7);

        #endregion

        #region BusinessPartners List WebService

        public abstract Solletia.Basic.Exceptions.ZalvonoException BusinessPartners_List(OBERONServiceGen2.BusinessPartnerListArg businessPartnerListArg, ref OBERONServiceGen2.ResultValueOfBusinessPartnerListDataWqcPyoq7 urf_ResultValueOfBusinessPartnerListDataWqcPyoq7);

        #endregion

        #region BusinessPartner CreditLimit

        public abstract Solletia.Basic.Exceptions.ZalvonoException BusinessPartner_CreditLimitInfo(OBERONServiceGen2.BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg, ref OBERONServiceGen2.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 urf_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7);

        #endregion

        #region Dispose

        /// <summary>
        /// Public entry point of the dispose pattern. It calls Dispose(true) and then suppresses
        /// finalization. This base declares no finalizer, so Dispose(false) runs only if a derived
        /// class adds one. Repeat calls are not guarded and reach Dispose(bool) each time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Derived clients release their connection resources here when disposing is true, and must
        /// tolerate being called more than once, because Dispose() does not track prior calls.
        /// </summary>
        protected abstract void Dispose(bool disposing);

        #endregion
    }
}
