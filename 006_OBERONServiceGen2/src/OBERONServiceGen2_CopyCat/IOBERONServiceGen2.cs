namespace OBERONServiceGen2_CopyCat {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OBERONServiceGen2_CopyCat.IOBERONServiceGen2")]
    public interface IOBERONServiceGen2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Stock_OrderReceived_Delete(OBERONServiceGen2_CopyCat.OrderReceivedDeleteArg orderReceivedDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Stock_OrderReceived_DeleteAsync(OBERONServiceGen2_CopyCat.OrderReceivedDeleteArg orderReceivedDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_AmountVerifiedUpdate(OBERONServiceGen2_CopyCat.OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_AmountVerifiedUpdateAsync(OBERONServiceGen2_CopyCat.OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Items_BatchUpdate(OBERONServiceGen2_CopyCat.OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_Items_BatchUpdateAsync(OBERONServiceGen2_CopyCat.OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q CashRegister_BillJournal_ListSettings(OBERONServiceGen2_CopyCat.BillJournalListSettingsArg billJournalListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> CashRegister_BillJournal_ListSettingsAsync(OBERONServiceGen2_CopyCat.BillJournalListSettingsArg billJournalListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBillJournalListDatauaexgdij CashRegister_BillJournal_List(OBERONServiceGen2_CopyCat.BillJournalListArg billJournalListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBillJournalListDatauaexgdij> CashRegister_BillJournal_ListAsync(OBERONServiceGen2_CopyCat.BillJournalListArg billJournalListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBillJournaluaexgdij CashRegister_BillJournal_Get(OBERONServiceGen2_CopyCat.BillJournalGetArg billJournalGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBillJournaluaexgdij> CashRegister_BillJournal_GetAsync(OBERONServiceGen2_CopyCat.BillJournalGetArg billJournalGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE CashRegister_BillJournal_Add(OBERONServiceGen2_CopyCat.BillJournalAddArg billJournalAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> CashRegister_BillJournal_AddAsync(OBERONServiceGen2_CopyCat.BillJournalAddArg billJournalAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_LoginSalt", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginSaltResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring User_LoginSalt(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_LoginSalt", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginSaltResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> User_LoginSaltAsync(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Login", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfUserInfoTesVf3Nx User_Login(OBERONServiceGen2_CopyCat.UserLoginArg userLoginArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Login", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfUserInfoTesVf3Nx> User_LoginAsync(OBERONServiceGen2_CopyCat.UserLoginArg userLoginArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_IsLogin", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_IsLoginResponse")]
        bool User_IsLogin(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_IsLogin", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_IsLoginResponse")]
        System.Threading.Tasks.Task<bool> User_IsLoginAsync(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfo", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfoResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfPrivilegesInfoV1UucvcE User_PrivilegesInfo(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfo", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfoResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfPrivilegesInfoV1UucvcE> User_PrivilegesInfoAsync(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Logout", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LogoutResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring User_Logout(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Logout", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LogoutResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> User_LogoutAsync(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERON", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERONResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfLoggedUserInfoTesVf3Nx Users_LoggedOnOBERON();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERON", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERONResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfLoggedUserInfoTesVf3Nx> Users_LoggedOnOBERONAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebService", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebServiceResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx Users_LoggedOnWebService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebService", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebServiceResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx> Users_LoggedOnWebServiceAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Ping", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_PingResponse")]
        System.IO.Stream System_Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Ping", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_PingResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> System_PingAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Version", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_VersionResponse")]
        OBERONServiceGen2_CopyCat.Version System_Version();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Version", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_VersionResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.Version> System_VersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Guid", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_GuidResponse")]
        string System_Guid();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Guid", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_GuidResponse")]
        System.Threading.Tasks.Task<string> System_GuidAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_RefreshCache", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_RefreshCacheResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring System_RefreshCache(OBERONServiceGen2_CopyCat.System_RefreshCacheArg system_RefreshCacheArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_RefreshCache", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_RefreshCacheResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> System_RefreshCacheAsync(OBERONServiceGen2_CopyCat.System_RefreshCacheArg system_RefreshCacheArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Info", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_InfoResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfCompanyInfom60_ShwyM Company_Info();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Info", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_InfoResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfCompanyInfom60_ShwyM> Company_InfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Settings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_SettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfCompanySettingsm60_ShwyM Company_Settings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Settings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_SettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfCompanySettingsm60_ShwyM> Company_SettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Branch_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_Branch_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfCompanyBranchm60_ShwyM Company_Branch_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Branch_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_Branch_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfCompanyBranchm60_ShwyM> Company_Branch_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Units_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Units_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfUnitwiZrPO1B Common_Units_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Units_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Units_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfUnitwiZrPO1B> Common_Units_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Currency_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Currency_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL Common_Currency_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Currency_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Currency_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL> Common_Currency_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfBankAccountdVDFTD0Q Common_BankAccounts_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfBankAccountdVDFTD0Q> Common_BankAccounts_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Devices_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Devices_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfDevicecuM7mpIO Common_Devices_List(OBERONServiceGen2_CopyCat.DeviceListArg deviceListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Devices_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Devices_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfDevicecuM7mpIO> Common_Devices_ListAsync(OBERONServiceGen2_CopyCat.DeviceListArg deviceListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfFileRepositoryListDataJ9PCquMz FileRepository_List(OBERONServiceGen2_CopyCat.FileRepositoryListArg fileRepositoryListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfFileRepositoryListDataJ9PCquMz> FileRepository_ListAsync(OBERONServiceGen2_CopyCat.FileRepositoryListArg fileRepositoryListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q FileRepository_ListSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> FileRepository_ListSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfFileRepositoryJ9PCquMz FileRepository_Get(OBERONServiceGen2_CopyCat.FileRepositoryGetArg fileRepositoryGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfFileRepositoryJ9PCquMz> FileRepository_GetAsync(OBERONServiceGen2_CopyCat.FileRepositoryGetArg fileRepositoryGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE FileRepository_Add(OBERONServiceGen2_CopyCat.FileRepositoryAddArg fileRepositoryAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> FileRepository_AddAsync(OBERONServiceGen2_CopyCat.FileRepositoryAddArg fileRepositoryAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE FileRepository_Update(OBERONServiceGen2_CopyCat.FileRepository fileRepositoryHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> FileRepository_UpdateAsync(OBERONServiceGen2_CopyCat.FileRepository fileRepositoryHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring FileRepository_Delete(OBERONServiceGen2_CopyCat.FileRepositoryDeleteArg fileRepositoryDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> FileRepository_DeleteAsync(OBERONServiceGen2_CopyCat.FileRepositoryDeleteArg fileRepositoryDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnerListDataWqcPyoq7 BusinessPartners_List(OBERONServiceGen2_CopyCat.BusinessPartnerListArg businessPartnerListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnerListDataWqcPyoq7> BusinessPartners_ListAsync(OBERONServiceGen2_CopyCat.BusinessPartnerListArg businessPartnerListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q BusinessPartners_ListSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> BusinessPartners_ListSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnerWqcPyoq7 BusinessPartner_Get(OBERONServiceGen2_CopyCat.BusinessPartnerGetArg businessPartnerGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnerWqcPyoq7> BusinessPartner_GetAsync(OBERONServiceGen2_CopyCat.BusinessPartnerGetArg businessPartnerGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Add(OBERONServiceGen2_CopyCat.BusinessPartnerAddArg businessPartnerAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> BusinessPartner_AddAsync(OBERONServiceGen2_CopyCat.BusinessPartnerAddArg businessPartnerAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Update(OBERONServiceGen2_CopyCat.BusinessPartnerHeader businessPartnerHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> BusinessPartner_UpdateAsync(OBERONServiceGen2_CopyCat.BusinessPartnerHeader businessPartnerHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring BusinessPartner_Delete(OBERONServiceGen2_CopyCat.BusinessPartnerDeleteArg businessPartnerDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> BusinessPartner_DeleteAsync(OBERONServiceGen2_CopyCat.BusinessPartnerDeleteArg businessPartnerDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_FindResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnersFindDataWqcPyoq7 BusinessPartner_Find(OBERONServiceGen2_CopyCat.BusinessPartnerFindArg businessPartnerFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_FindResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnersFindDataWqcPyoq7> BusinessPartner_FindAsync(OBERONServiceGen2_CopyCat.BusinessPartnerFindArg businessPartnerFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Branches_BatchUpdate(OBERONServiceGen2_CopyCat.BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> BusinessPartner_Branches_BatchUpdateAsync(OBERONServiceGen2_CopyCat.BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfo", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfoResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 BusinessPartner_CreditLimitInfo(OBERONServiceGen2_CopyCat.BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfo", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfoResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7> BusinessPartner_CreditLimitInfoAsync(OBERONServiceGen2_CopyCat.BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfBusinessPartnerGroupWqcPyoq7 BusinessPartnerGroups_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfBusinessPartnerGroupWqcPyoq7> BusinessPartnerGroups_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBankStatementsListData24KqMasV Accounting_BankStatements_List(OBERONServiceGen2_CopyCat.BankStatementsListArg bankStatementsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBankStatementsListData24KqMasV> Accounting_BankStatements_ListAsync(OBERONServiceGen2_CopyCat.BankStatementsListArg bankStatementsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q Accounting_BankStatements_ListSettings(OBERONServiceGen2_CopyCat.BankStatementsListSettingsArg bankStatementsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> Accounting_BankStatements_ListSettingsAsync(OBERONServiceGen2_CopyCat.BankStatementsListSettingsArg bankStatementsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfBankStatement24KqMasV Accounting_BankStatement_Get(OBERONServiceGen2_CopyCat.BankStatementGetArg bankStatementGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfBankStatement24KqMasV> Accounting_BankStatement_GetAsync(OBERONServiceGen2_CopyCat.BankStatementGetArg bankStatementGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Accounting_BankStatement_Add(OBERONServiceGen2_CopyCat.BankStatementAddArg bankStatementAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Accounting_BankStatement_AddAsync(OBERONServiceGen2_CopyCat.BankStatementAddArg bankStatementAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Accounting_BankStatement_Update(OBERONServiceGen2_CopyCat.BankStatement bankStatement);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Accounting_BankStatement_UpdateAsync(OBERONServiceGen2_CopyCat.BankStatement bankStatement);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Accounting_BankStatement_Delete(OBERONServiceGen2_CopyCat.BankStatementDeleteArg bankStatementDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Accounting_BankStatement_DeleteAsync(OBERONServiceGen2_CopyCat.BankStatementDeleteArg bankStatementDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfInvoicesIssuedListDataNBim5iJl InvoicesIssued_List(OBERONServiceGen2_CopyCat.InvoicesIssuedListArg invoiceIssuedsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfInvoicesIssuedListDataNBim5iJl> InvoicesIssued_ListAsync(OBERONServiceGen2_CopyCat.InvoicesIssuedListArg invoiceIssuedsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q InvoicesIssued_ListSettings(OBERONServiceGen2_CopyCat.InvoicesIssuedListSettingsArg invoiceIssuedsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> InvoicesIssued_ListSettingsAsync(OBERONServiceGen2_CopyCat.InvoicesIssuedListSettingsArg invoiceIssuedsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfInvoiceIssuedNBim5iJl InvoiceIssued_Get(OBERONServiceGen2_CopyCat.InvoiceIssuedGetArg invoiceIssuedGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfInvoiceIssuedNBim5iJl> InvoiceIssued_GetAsync(OBERONServiceGen2_CopyCat.InvoiceIssuedGetArg invoiceIssuedGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE InvoiceIssued_Add(OBERONServiceGen2_CopyCat.InvoiceIssuedAddArg invoiceIssuedAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> InvoiceIssued_AddAsync(OBERONServiceGen2_CopyCat.InvoiceIssuedAddArg invoiceIssuedAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE InvoiceIssued_Update(OBERONServiceGen2_CopyCat.InvoiceIssuedHeader invoiceIssuedHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> InvoiceIssued_UpdateAsync(OBERONServiceGen2_CopyCat.InvoiceIssuedHeader invoiceIssuedHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring InvoiceIssued_Delete(OBERONServiceGen2_CopyCat.InvoiceIssuedDeleteArg invoiceIssuedDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> InvoiceIssued_DeleteAsync(OBERONServiceGen2_CopyCat.InvoiceIssuedDeleteArg invoiceIssuedDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE InvoiceIssued_Items_BatchUpdate(OBERONServiceGen2_CopyCat.InvoiceIssuedItemsBatchUpdateArg invoiceIssuedItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> InvoiceIssued_Items_BatchUpdateAsync(OBERONServiceGen2_CopyCat.InvoiceIssuedItemsBatchUpdateArg invoiceIssuedItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfInvoicesReceivedListDataxrb6irqF InvoicesReceived_List(OBERONServiceGen2_CopyCat.InvoicesReceivedListArg invoiceReceivedsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfInvoicesReceivedListDataxrb6irqF> InvoicesReceived_ListAsync(OBERONServiceGen2_CopyCat.InvoicesReceivedListArg invoiceReceivedsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q InvoicesReceived_ListSettings(OBERONServiceGen2_CopyCat.InvoicesReceivedListSettingsArg invoiceReceivedsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> InvoicesReceived_ListSettingsAsync(OBERONServiceGen2_CopyCat.InvoicesReceivedListSettingsArg invoiceReceivedsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfInvoiceReceivedxrb6irqF InvoiceReceived_Get(OBERONServiceGen2_CopyCat.InvoiceReceivedGetArg invoiceReceivedGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfInvoiceReceivedxrb6irqF> InvoiceReceived_GetAsync(OBERONServiceGen2_CopyCat.InvoiceReceivedGetArg invoiceReceivedGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE InvoiceReceived_Add(OBERONServiceGen2_CopyCat.InvoiceReceivedAddArg invoiceReceivedAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> InvoiceReceived_AddAsync(OBERONServiceGen2_CopyCat.InvoiceReceivedAddArg invoiceReceivedAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE InvoiceReceived_Update(OBERONServiceGen2_CopyCat.InvoiceReceivedHeader invoiceReceivedHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> InvoiceReceived_UpdateAsync(OBERONServiceGen2_CopyCat.InvoiceReceivedHeader invoiceReceivedHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring InvoiceReceived_Delete(OBERONServiceGen2_CopyCat.InvoiceReceivedDeleteArg invoiceReceivedDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> InvoiceReceived_DeleteAsync(OBERONServiceGen2_CopyCat.InvoiceReceivedDeleteArg invoiceReceivedDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE InvoiceReceived_Items_BatchUpdate(OBERONServiceGen2_CopyCat.InvoiceReceivedItemsBatchUpdateArg invoiceReceivedItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> InvoiceReceived_Items_BatchUpdateAsync(OBERONServiceGen2_CopyCat.InvoiceReceivedItemsBatchUpdateArg invoiceReceivedItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfStockXrDalMGG Stock_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfStockXrDalMGG> Stock_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfMovementDocumentTypeDataWI3S59Fe Stock_MovementDocumentTypes_List(OBERONServiceGen2_CopyCat.MovementDocumentTypesArgs movementDocumentTypesArgs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfMovementDocumentTypeDataWI3S59Fe> Stock_MovementDocumentTypes_ListAsync(OBERONServiceGen2_CopyCat.MovementDocumentTypesArgs movementDocumentTypesArgs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfOrdersReceivedStateDatafc5CCFc1 Stock_OrdersReceived_States_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfOrdersReceivedStateDatafc5CCFc1> Stock_OrdersReceived_States_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfStockCardsGroupDatad0NdWyDV Stock_StockCard_Groups_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfStockCardsGroupDatad0NdWyDV> Stock_StockCard_Groups_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfArrayOfPackageType6h9ASQ1M Stock_ShippingPackageType_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfArrayOfPackageType6h9ASQ1M> Stock_ShippingPackageType_ListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfStockCardsListDatakKbiFbX9 Stock_StockCards_List(OBERONServiceGen2_CopyCat.StockCardsListArg stockCardsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfStockCardsListDatakKbiFbX9> Stock_StockCards_ListAsync(OBERONServiceGen2_CopyCat.StockCardsListArg stockCardsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCards_ListSettings(OBERONServiceGen2_CopyCat.StockCardsListSettingsArg stockCardsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> Stock_StockCards_ListSettingsAsync(OBERONServiceGen2_CopyCat.StockCardsListSettingsArg stockCardsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfStockCardkKbiFbX9 Stock_StockCard_Get(OBERONServiceGen2_CopyCat.StockCardGetArg stockCardGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfStockCardkKbiFbX9> Stock_StockCard_GetAsync(OBERONServiceGen2_CopyCat.StockCardGetArg stockCardGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Add(OBERONServiceGen2_CopyCat.StockCardAddArg stockCardAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCard_AddAsync(OBERONServiceGen2_CopyCat.StockCardAddArg stockCardAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Update(OBERONServiceGen2_CopyCat.StockCardUpdateArg stockCardUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCard_UpdateAsync(OBERONServiceGen2_CopyCat.StockCardUpdateArg stockCardUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Stock_StockCards_Delete(OBERONServiceGen2_CopyCat.StockCardsDeleteArg stockCardsDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Stock_StockCards_DeleteAsync(OBERONServiceGen2_CopyCat.StockCardsDeleteArg stockCardsDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FindResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfStockCardsFindDatakKbiFbX9 Stock_StockCards_Find(OBERONServiceGen2_CopyCat.StockCardsFindArg stockCardsFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FindResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfStockCardsFindDatakKbiFbX9> Stock_StockCards_FindAsync(OBERONServiceGen2_CopyCat.StockCardsFindArg stockCardsFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Mark", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_MarkResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Stock_StockCards_Mark(OBERONServiceGen2_CopyCat.StockCardsMarkArg stockCardsMarkArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Mark", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_MarkResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Stock_StockCards_MarkAsync(OBERONServiceGen2_CopyCat.StockCardsMarkArg stockCardsMarkArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCards_FileRepository_Add(OBERONServiceGen2_CopyCat.StockCardFileRepositoryAddArg stockCardFileRepositoryAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCards_FileRepository_AddAsync(OBERONServiceGen2_CopyCat.StockCardFileRepositoryAddArg stockCardFileRepositoryAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCards_FileRepository_Update(OBERONServiceGen2_CopyCat.StockCardFileRepositoryUpdateArg stockCardFileRepositoryUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCards_FileRepository_UpdateAsync(OBERONServiceGen2_CopyCat.StockCardFileRepositoryUpdateArg stockCardFileRepositoryUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Stock_StockCards_FileRepository_Delete(OBERONServiceGen2_CopyCat.StockCardFileRepositoryDeleteArg fileRepositoryDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Stock_StockCards_FileRepository_DeleteAsync(OBERONServiceGen2_CopyCat.StockCardFileRepositoryDeleteArg fileRepositoryDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfStockCardInventoryDataeWjjveDs Stock_StockCardsInventory_List(OBERONServiceGen2_CopyCat.StockCardInventoryListArg stockCardInventoryListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfStockCardInventoryDataeWjjveDs> Stock_StockCardsInventory_ListAsync(OBERONServiceGen2_CopyCat.StockCardInventoryListArg stockCardInventoryListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCardsInventory_ListSettings(OBERONServiceGen2_CopyCat.StockCardInventoryListFilterArg stockCardInventoryListFilterArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> Stock_StockCardsInventory_ListSettingsAsync(OBERONServiceGen2_CopyCat.StockCardInventoryListFilterArg stockCardInventoryListFilterArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Stock_StockCardsInventory_Update(OBERONServiceGen2_CopyCat.StockCardInventoryUpdateArg stockCardInventoryUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Stock_StockCardsInventory_UpdateAsync(OBERONServiceGen2_CopyCat.StockCardInventoryUpdateArg stockCardInventoryUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_FindResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfStockCardInventoryFindDataeWjjveDs Stock_StockCardsInventory_Find(OBERONServiceGen2_CopyCat.StockCardInventoryFindArg stockCardInventoryFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_FindResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfStockCardInventoryFindDataeWjjveDs> Stock_StockCardsInventory_FindAsync(OBERONServiceGen2_CopyCat.StockCardInventoryFindArg stockCardInventoryFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfStockCardInventoryeWjjveDs Stock_StockCardsInventory_Get(OBERONServiceGen2_CopyCat.StockCardInventoryGetArg stockCardInventoryGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfStockCardInventoryeWjjveDs> Stock_StockCardsInventory_GetAsync(OBERONServiceGen2_CopyCat.StockCardInventoryGetArg stockCardInventoryGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfReleaseNotesListDataYTwCIcBH Stock_ReleaseNotes_List(OBERONServiceGen2_CopyCat.ReleaseNotesListArg releaseNotesListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfReleaseNotesListDataYTwCIcBH> Stock_ReleaseNotes_ListAsync(OBERONServiceGen2_CopyCat.ReleaseNotesListArg releaseNotesListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReleaseNotes_ListSettings(OBERONServiceGen2_CopyCat.ReleaseNotesListSettingsArg releaseNotesListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> Stock_ReleaseNotes_ListSettingsAsync(OBERONServiceGen2_CopyCat.ReleaseNotesListSettingsArg releaseNotesListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfReleaseNoteYTwCIcBH Stock_ReleaseNote_Get(OBERONServiceGen2_CopyCat.ReleaseNoteGetArg releaseNoteGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfReleaseNoteYTwCIcBH> Stock_ReleaseNote_GetAsync(OBERONServiceGen2_CopyCat.ReleaseNoteGetArg releaseNoteGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Add(OBERONServiceGen2_CopyCat.ReleaseNoteAddArg releaseNoteAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_AddAsync(OBERONServiceGen2_CopyCat.ReleaseNoteAddArg releaseNoteAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Update(OBERONServiceGen2_CopyCat.ReleaseNoteHeader releaseNoteHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_UpdateAsync(OBERONServiceGen2_CopyCat.ReleaseNoteHeader releaseNoteHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Stock_ReleaseNote_Delete(OBERONServiceGen2_CopyCat.ReleaseNoteDeleteArg releaseNoteDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Stock_ReleaseNote_DeleteAsync(OBERONServiceGen2_CopyCat.ReleaseNoteDeleteArg releaseNoteDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_StockOutAmountUpdate(OBERONServiceGen2_CopyCat.ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_StockOutAmountUpdateAsync(OBERONServiceGen2_CopyCat.ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Items_BatchUpdate(OBERONServiceGen2_CopyCat.ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_Items_BatchUpdateAsync(OBERONServiceGen2_CopyCat.ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfReceiveNotesListDataxzY45Ga7 Stock_ReceiveNotes_List(OBERONServiceGen2_CopyCat.ReceiveNotesListArg receiveNotesListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfReceiveNotesListDataxzY45Ga7> Stock_ReceiveNotes_ListAsync(OBERONServiceGen2_CopyCat.ReceiveNotesListArg receiveNotesListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReceiveNotes_ListSettings(OBERONServiceGen2_CopyCat.ReceiveNotesListSettingsArg receiveNotesListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> Stock_ReceiveNotes_ListSettingsAsync(OBERONServiceGen2_CopyCat.ReceiveNotesListSettingsArg receiveNotesListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfReceiveNotexzY45Ga7 Stock_ReceiveNote_Get(OBERONServiceGen2_CopyCat.ReceiveNoteGetArg receiveNoteGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfReceiveNotexzY45Ga7> Stock_ReceiveNote_GetAsync(OBERONServiceGen2_CopyCat.ReceiveNoteGetArg receiveNoteGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Add(OBERONServiceGen2_CopyCat.ReceiveNoteAddArg receiveNoteAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_AddAsync(OBERONServiceGen2_CopyCat.ReceiveNoteAddArg receiveNoteAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Update(OBERONServiceGen2_CopyCat.ReceiveNoteHeader receiveNoteHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_UpdateAsync(OBERONServiceGen2_CopyCat.ReceiveNoteHeader receiveNoteHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_DeleteResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfstring Stock_ReceiveNote_Delete(OBERONServiceGen2_CopyCat.ReceiveNoteDeleteArg receiveNoteDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_DeleteResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfstring> Stock_ReceiveNote_DeleteAsync(OBERONServiceGen2_CopyCat.ReceiveNoteDeleteArg receiveNoteDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_StockInAmountUpdate(OBERONServiceGen2_CopyCat.ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_StockInAmountUpdateAsync(OBERONServiceGen2_CopyCat.ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Items_BatchUpdate(OBERONServiceGen2_CopyCat.ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_Items_BatchUpdateAsync(OBERONServiceGen2_CopyCat.ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfOrdersReceivedListDatapHCi6_S9o Stock_OrdersReceived_List(OBERONServiceGen2_CopyCat.OrdersReceivedListArg ordersReceivedListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfOrdersReceivedListDatapHCi6_S9o> Stock_OrdersReceived_ListAsync(OBERONServiceGen2_CopyCat.OrdersReceivedListArg ordersReceivedListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettingsResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q Stock_OrdersReceived_ListSettings(OBERONServiceGen2_CopyCat.OrdersReceivedListSettingsArg ordersReceivedListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettingsResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfAvailableBookSettingsoh78P09Q> Stock_OrdersReceived_ListSettingsAsync(OBERONServiceGen2_CopyCat.OrdersReceivedListSettingsArg ordersReceivedListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_GetResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfOrderReceivedpHCi6_S9o Stock_OrderReceived_Get(OBERONServiceGen2_CopyCat.OrderReceivedGetArg orderReceivedGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_GetResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfOrderReceivedpHCi6_S9o> Stock_OrderReceived_GetAsync(OBERONServiceGen2_CopyCat.OrderReceivedGetArg orderReceivedGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AddResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Add(OBERONServiceGen2_CopyCat.OrderReceivedAddArg orderReceivedAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AddResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_AddAsync(OBERONServiceGen2_CopyCat.OrderReceivedAddArg orderReceivedAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_UpdateResponse")]
        OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Update(OBERONServiceGen2_CopyCat.OrderReceivedHeader orderReceivedHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_UpdateResponse")]
        System.Threading.Tasks.Task<OBERONServiceGen2_CopyCat.ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_UpdateAsync(OBERONServiceGen2_CopyCat.OrderReceivedHeader orderReceivedHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrderReceived_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrderReceived_AmountVerifiedUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_AmountVerifiedUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrderReceived_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message CashRegister_BillJournal_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message CashRegister_BillJournal_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message CashRegister_BillJournal_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message CashRegister_BillJournal_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/CashRegister_BillJournal_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_LoginSalt_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginSaltResponse_preflight_")]
        System.ServiceModel.Channels.Message User_LoginSalt_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_LoginSalt_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginSaltResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_LoginSalt_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Login_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginResponse_preflight_")]
        System.ServiceModel.Channels.Message User_Login_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Login_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_Login_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_IsLogin_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_IsLoginResponse_preflight_")]
        System.ServiceModel.Channels.Message User_IsLogin_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_IsLogin_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_IsLoginResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_IsLogin_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfo_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfoResponse_preflight_")]
        System.ServiceModel.Channels.Message User_PrivilegesInfo_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfo_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfoResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_PrivilegesInfo_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Logout_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LogoutResponse_preflight_")]
        System.ServiceModel.Channels.Message User_Logout_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Logout_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LogoutResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_Logout_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERON_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERONResponse_preflight_")]
        System.ServiceModel.Channels.Message Users_LoggedOnOBERON_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERON_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERONResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Users_LoggedOnOBERON_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebService_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebServiceResponse_preflight_")]
        System.ServiceModel.Channels.Message Users_LoggedOnWebService_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebService_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebServiceResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Users_LoggedOnWebService_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Ping_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_PingResponse_preflight_")]
        System.ServiceModel.Channels.Message System_Ping_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Ping_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_PingResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_Ping_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Version_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_VersionResponse_preflight_")]
        System.ServiceModel.Channels.Message System_Version_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Version_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_VersionResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_Version_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Guid_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_GuidResponse_preflight_")]
        System.ServiceModel.Channels.Message System_Guid_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Guid_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_GuidResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_Guid_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_RefreshCache_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_RefreshCacheResponse_preflight_")]
        System.ServiceModel.Channels.Message System_RefreshCache_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_RefreshCache_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_RefreshCacheResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_RefreshCache_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Info_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_InfoResponse_preflight_")]
        System.ServiceModel.Channels.Message Company_Info_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Info_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_InfoResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Company_Info_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Settings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_SettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message Company_Settings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Settings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_SettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Company_Settings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Branch_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_Branch_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Company_Branch_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Branch_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_Branch_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Company_Branch_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Units_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Units_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Common_Units_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Units_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Units_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_Units_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Currency_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Currency_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Common_Currency_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Currency_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Currency_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_Currency_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Common_BankAccounts_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_BankAccounts_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_BankAccounts_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Devices_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Devices_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Common_Devices_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Devices_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Devices_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_Devices_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message FileRepository_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message FileRepository_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message FileRepository_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message FileRepository_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message FileRepository_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message FileRepository_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/FileRepository_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/FileRepository_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartners_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartners_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartners_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartners_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartner_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartner_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartner_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartner_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Find_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_FindResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartner_Find_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Find_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_FindResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Find_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartner_Branches_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Branches_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfo_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfoResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartner_CreditLimitInfo_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfo_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfoResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_CreditLimitInfo_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message BusinessPartnerGroups_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartnerGroups_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartnerGroups_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Accounting_BankStatements_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatements_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message Accounting_BankStatements_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatements_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatements_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message Accounting_BankStatement_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message Accounting_BankStatement_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Accounting_BankStatement_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message Accounting_BankStatement_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Accounting_BankStatement_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoicesIssued_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesIssued_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoicesIssued_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesIssued_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesIssued_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceIssued_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceIssued_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceIssued_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceIssued_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceIssued_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceIssued_Items_BatchUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoicesReceived_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesReceived_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoicesReceived_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoicesReceived_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesReceived_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceReceived_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceReceived_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceReceived_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceReceived_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message InvoiceReceived_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/InvoiceReceived_Items_BatchUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_MovementDocumentTypes_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_MovementDocumentTypes_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrdersReceived_States_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrdersReceived_States_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCard_Groups_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Groups_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Groups_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ShippingPackageType_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ShippingPackageType_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCard_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCard_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCard_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Find_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FindResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_Find_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Find_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FindResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_Find_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Mark_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_MarkResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_Mark_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Mark_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_MarkResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_Mark_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_FileRepository_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_FileRepository_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_FileRepository_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_FileRepository_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCards_FileRepository_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FileRepository_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_FileRepository_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCardsInventory_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCardsInventory_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCardsInventory_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Find_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_FindResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCardsInventory_Find_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Find_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_FindResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_Find_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_StockCardsInventory_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNotes_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNotes_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNotes_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNotes_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNote_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNote_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNote_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNote_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNote_StockOutAmountUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_StockOutAmountUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReleaseNote_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNotes_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNotes_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNotes_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNotes_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNote_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNote_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNote_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Update_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_DeleteResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNote_Delete_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Delete_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_DeleteResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Delete_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNote_StockInAmountUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_StockInAmountUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_ReceiveNote_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdate_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrdersReceived_List_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_List_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrdersReceived_List_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettingsResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrdersReceived_ListSettings_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettings_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettingsResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrdersReceived_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_GetResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrderReceived_Get_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Get_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_GetResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Get_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AddResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrderReceived_Add_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Add_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AddResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Add_preflight_Async(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_UpdateResponse_preflight_")]
        System.ServiceModel.Channels.Message Stock_OrderReceived_Update_preflight_(System.ServiceModel.Channels.Message request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Update_preflight_", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_UpdateResponse_preflight_")]
        System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Update_preflight_Async(System.ServiceModel.Channels.Message request);
    }
}
