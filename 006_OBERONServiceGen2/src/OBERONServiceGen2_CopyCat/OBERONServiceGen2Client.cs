namespace OBERONServiceGen2_CopyCat {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    public class OBERONServiceGen2Client : System.ServiceModel.ClientBase<IOBERONServiceGen2>, IOBERONServiceGen2 {
        
        public OBERONServiceGen2Client() : 
                base(OBERONServiceGen2Client.GetDefaultBinding(), OBERONServiceGen2Client.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IOBERONServiceGen2.ToString();
        }
        
        public OBERONServiceGen2Client(EndpointConfiguration endpointConfiguration) : 
                base(OBERONServiceGen2Client.GetBindingForEndpoint(endpointConfiguration), OBERONServiceGen2Client.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OBERONServiceGen2Client(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OBERONServiceGen2Client.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OBERONServiceGen2Client(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OBERONServiceGen2Client.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OBERONServiceGen2Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public ResultValueOfstring Stock_OrderReceived_Delete(OrderReceivedDeleteArg orderReceivedDeleteArg) {
            return base.Channel.Stock_OrderReceived_Delete(orderReceivedDeleteArg);
        }

        public System.Threading.Tasks.Task<ResultValueOfstring> Stock_OrderReceived_DeleteAsync(OrderReceivedDeleteArg orderReceivedDeleteArg) {
            return base.Channel.Stock_OrderReceived_DeleteAsync(orderReceivedDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_AmountVerifiedUpdate(OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg) {
            return base.Channel.Stock_OrderReceived_AmountVerifiedUpdate(orderReceivedAmountVerifiedUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_AmountVerifiedUpdateAsync(OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg) {
            return base.Channel.Stock_OrderReceived_AmountVerifiedUpdateAsync(orderReceivedAmountVerifiedUpdateArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Items_BatchUpdate(OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg) {
            return base.Channel.Stock_OrderReceived_Items_BatchUpdate(orderReceivedItemsBatchUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_Items_BatchUpdateAsync(OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg) {
            return base.Channel.Stock_OrderReceived_Items_BatchUpdateAsync(orderReceivedItemsBatchUpdateArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q CashRegister_BillJournal_ListSettings(BillJournalListSettingsArg billJournalListSettingsArg) {
            return base.Channel.CashRegister_BillJournal_ListSettings(billJournalListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> CashRegister_BillJournal_ListSettingsAsync(BillJournalListSettingsArg billJournalListSettingsArg) {
            return base.Channel.CashRegister_BillJournal_ListSettingsAsync(billJournalListSettingsArg);
        }
        
        public ResultValueOfBillJournalListDatauaexgdij CashRegister_BillJournal_List(BillJournalListArg billJournalListArg) {
            return base.Channel.CashRegister_BillJournal_List(billJournalListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBillJournalListDatauaexgdij> CashRegister_BillJournal_ListAsync(BillJournalListArg billJournalListArg) {
            return base.Channel.CashRegister_BillJournal_ListAsync(billJournalListArg);
        }
        
        public ResultValueOfBillJournaluaexgdij CashRegister_BillJournal_Get(BillJournalGetArg billJournalGetArg) {
            return base.Channel.CashRegister_BillJournal_Get(billJournalGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBillJournaluaexgdij> CashRegister_BillJournal_GetAsync(BillJournalGetArg billJournalGetArg) {
            return base.Channel.CashRegister_BillJournal_GetAsync(billJournalGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE CashRegister_BillJournal_Add(BillJournalAddArg billJournalAddArg) {
            return base.Channel.CashRegister_BillJournal_Add(billJournalAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> CashRegister_BillJournal_AddAsync(BillJournalAddArg billJournalAddArg) {
            return base.Channel.CashRegister_BillJournal_AddAsync(billJournalAddArg);
        }
        
        public ResultValueOfstring User_LoginSalt(string userName) {
            return base.Channel.User_LoginSalt(userName);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> User_LoginSaltAsync(string userName) {
            return base.Channel.User_LoginSaltAsync(userName);
        }
        
        public ResultValueOfUserInfoTesVf3Nx User_Login(UserLoginArg userLoginArg) {
            return base.Channel.User_Login(userLoginArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfUserInfoTesVf3Nx> User_LoginAsync(UserLoginArg userLoginArg) {
            return base.Channel.User_LoginAsync(userLoginArg);
        }
        
        public bool User_IsLogin(string guid) {
            return base.Channel.User_IsLogin(guid);
        }
        
        public System.Threading.Tasks.Task<bool> User_IsLoginAsync(string guid) {
            return base.Channel.User_IsLoginAsync(guid);
        }
        
        public ResultValueOfPrivilegesInfoV1UucvcE User_PrivilegesInfo(string userName) {
            return base.Channel.User_PrivilegesInfo(userName);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfPrivilegesInfoV1UucvcE> User_PrivilegesInfoAsync(string userName) {
            return base.Channel.User_PrivilegesInfoAsync(userName);
        }
        
        public ResultValueOfstring User_Logout(string guid) {
            return base.Channel.User_Logout(guid);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> User_LogoutAsync(string guid) {
            return base.Channel.User_LogoutAsync(guid);
        }
        
        public ResultValueOfArrayOfLoggedUserInfoTesVf3Nx Users_LoggedOnOBERON() {
            return base.Channel.Users_LoggedOnOBERON();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfLoggedUserInfoTesVf3Nx> Users_LoggedOnOBERONAsync() {
            return base.Channel.Users_LoggedOnOBERONAsync();
        }
        
        public ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx Users_LoggedOnWebService() {
            return base.Channel.Users_LoggedOnWebService();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx> Users_LoggedOnWebServiceAsync() {
            return base.Channel.Users_LoggedOnWebServiceAsync();
        }
        
        public System.IO.Stream System_Ping() {
            return base.Channel.System_Ping();
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> System_PingAsync() {
            return base.Channel.System_PingAsync();
        }
        
        public Version System_Version() {
            return base.Channel.System_Version();
        }
        
        public System.Threading.Tasks.Task<Version> System_VersionAsync() {
            return base.Channel.System_VersionAsync();
        }
        
        public string System_Guid() {
            return base.Channel.System_Guid();
        }
        
        public System.Threading.Tasks.Task<string> System_GuidAsync() {
            return base.Channel.System_GuidAsync();
        }
        
        public ResultValueOfstring System_RefreshCache(System_RefreshCacheArg system_RefreshCacheArg) {
            return base.Channel.System_RefreshCache(system_RefreshCacheArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> System_RefreshCacheAsync(System_RefreshCacheArg system_RefreshCacheArg) {
            return base.Channel.System_RefreshCacheAsync(system_RefreshCacheArg);
        }
        
        public ResultValueOfCompanyInfom60_ShwyM Company_Info() {
            return base.Channel.Company_Info();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfCompanyInfom60_ShwyM> Company_InfoAsync() {
            return base.Channel.Company_InfoAsync();
        }
        
        public ResultValueOfCompanySettingsm60_ShwyM Company_Settings() {
            return base.Channel.Company_Settings();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfCompanySettingsm60_ShwyM> Company_SettingsAsync() {
            return base.Channel.Company_SettingsAsync();
        }
        
        public ResultValueOfArrayOfCompanyBranchm60_ShwyM Company_Branch_List() {
            return base.Channel.Company_Branch_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfCompanyBranchm60_ShwyM> Company_Branch_ListAsync() {
            return base.Channel.Company_Branch_ListAsync();
        }
        
        public ResultValueOfArrayOfUnitwiZrPO1B Common_Units_List() {
            return base.Channel.Common_Units_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfUnitwiZrPO1B> Common_Units_ListAsync() {
            return base.Channel.Common_Units_ListAsync();
        }
        
        public ResultValueOfArrayOfCurrencyInfomk8_P_S9QL Common_Currency_List() {
            return base.Channel.Common_Currency_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfCurrencyInfomk8_P_S9QL> Common_Currency_ListAsync() {
            return base.Channel.Common_Currency_ListAsync();
        }
        
        public ResultValueOfArrayOfBankAccountdVDFTD0Q Common_BankAccounts_List() {
            return base.Channel.Common_BankAccounts_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfBankAccountdVDFTD0Q> Common_BankAccounts_ListAsync() {
            return base.Channel.Common_BankAccounts_ListAsync();
        }
        
        public ResultValueOfArrayOfDevicecuM7mpIO Common_Devices_List(DeviceListArg deviceListArg) {
            return base.Channel.Common_Devices_List(deviceListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfDevicecuM7mpIO> Common_Devices_ListAsync(DeviceListArg deviceListArg) {
            return base.Channel.Common_Devices_ListAsync(deviceListArg);
        }
        
        public ResultValueOfFileRepositoryListDataJ9PCquMz FileRepository_List(FileRepositoryListArg fileRepositoryListArg) {
            return base.Channel.FileRepository_List(fileRepositoryListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfFileRepositoryListDataJ9PCquMz> FileRepository_ListAsync(FileRepositoryListArg fileRepositoryListArg) {
            return base.Channel.FileRepository_ListAsync(fileRepositoryListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q FileRepository_ListSettings() {
            return base.Channel.FileRepository_ListSettings();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> FileRepository_ListSettingsAsync() {
            return base.Channel.FileRepository_ListSettingsAsync();
        }
        
        public ResultValueOfFileRepositoryJ9PCquMz FileRepository_Get(FileRepositoryGetArg fileRepositoryGetArg) {
            return base.Channel.FileRepository_Get(fileRepositoryGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfFileRepositoryJ9PCquMz> FileRepository_GetAsync(FileRepositoryGetArg fileRepositoryGetArg) {
            return base.Channel.FileRepository_GetAsync(fileRepositoryGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE FileRepository_Add(FileRepositoryAddArg fileRepositoryAddArg) {
            return base.Channel.FileRepository_Add(fileRepositoryAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> FileRepository_AddAsync(FileRepositoryAddArg fileRepositoryAddArg) {
            return base.Channel.FileRepository_AddAsync(fileRepositoryAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE FileRepository_Update(FileRepository fileRepositoryHeader) {
            return base.Channel.FileRepository_Update(fileRepositoryHeader);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> FileRepository_UpdateAsync(FileRepository fileRepositoryHeader) {
            return base.Channel.FileRepository_UpdateAsync(fileRepositoryHeader);
        }
        
        public ResultValueOfstring FileRepository_Delete(FileRepositoryDeleteArg fileRepositoryDeleteArg) {
            return base.Channel.FileRepository_Delete(fileRepositoryDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> FileRepository_DeleteAsync(FileRepositoryDeleteArg fileRepositoryDeleteArg) {
            return base.Channel.FileRepository_DeleteAsync(fileRepositoryDeleteArg);
        }
        
        public ResultValueOfBusinessPartnerListDataWqcPyoq7 BusinessPartners_List(BusinessPartnerListArg businessPartnerListArg) {
            return base.Channel.BusinessPartners_List(businessPartnerListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBusinessPartnerListDataWqcPyoq7> BusinessPartners_ListAsync(BusinessPartnerListArg businessPartnerListArg) {
            return base.Channel.BusinessPartners_ListAsync(businessPartnerListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q BusinessPartners_ListSettings() {
            return base.Channel.BusinessPartners_ListSettings();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> BusinessPartners_ListSettingsAsync() {
            return base.Channel.BusinessPartners_ListSettingsAsync();
        }
        
        public ResultValueOfBusinessPartnerWqcPyoq7 BusinessPartner_Get(BusinessPartnerGetArg businessPartnerGetArg) {
            return base.Channel.BusinessPartner_Get(businessPartnerGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBusinessPartnerWqcPyoq7> BusinessPartner_GetAsync(BusinessPartnerGetArg businessPartnerGetArg) {
            return base.Channel.BusinessPartner_GetAsync(businessPartnerGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Add(BusinessPartnerAddArg businessPartnerAddArg) {
            return base.Channel.BusinessPartner_Add(businessPartnerAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> BusinessPartner_AddAsync(BusinessPartnerAddArg businessPartnerAddArg) {
            return base.Channel.BusinessPartner_AddAsync(businessPartnerAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Update(BusinessPartnerHeader businessPartnerHeader) {
            return base.Channel.BusinessPartner_Update(businessPartnerHeader);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> BusinessPartner_UpdateAsync(BusinessPartnerHeader businessPartnerHeader) {
            return base.Channel.BusinessPartner_UpdateAsync(businessPartnerHeader);
        }
        
        public ResultValueOfstring BusinessPartner_Delete(BusinessPartnerDeleteArg businessPartnerDeleteArg) {
            return base.Channel.BusinessPartner_Delete(businessPartnerDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> BusinessPartner_DeleteAsync(BusinessPartnerDeleteArg businessPartnerDeleteArg) {
            return base.Channel.BusinessPartner_DeleteAsync(businessPartnerDeleteArg);
        }
        
        public ResultValueOfBusinessPartnersFindDataWqcPyoq7 BusinessPartner_Find(BusinessPartnerFindArg businessPartnerFindArg) {
            return base.Channel.BusinessPartner_Find(businessPartnerFindArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBusinessPartnersFindDataWqcPyoq7> BusinessPartner_FindAsync(BusinessPartnerFindArg businessPartnerFindArg) {
            return base.Channel.BusinessPartner_FindAsync(businessPartnerFindArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Branches_BatchUpdate(BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg) {
            return base.Channel.BusinessPartner_Branches_BatchUpdate(businessPartnerBranchesBatchUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> BusinessPartner_Branches_BatchUpdateAsync(BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg) {
            return base.Channel.BusinessPartner_Branches_BatchUpdateAsync(businessPartnerBranchesBatchUpdateArg);
        }
        
        public ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 BusinessPartner_CreditLimitInfo(BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg) {
            return base.Channel.BusinessPartner_CreditLimitInfo(businessPartnerCreditLimitArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBusinessPartnerCreditLimitWqcPyoq7> BusinessPartner_CreditLimitInfoAsync(BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg) {
            return base.Channel.BusinessPartner_CreditLimitInfoAsync(businessPartnerCreditLimitArg);
        }
        
        public ResultValueOfArrayOfBusinessPartnerGroupWqcPyoq7 BusinessPartnerGroups_List() {
            return base.Channel.BusinessPartnerGroups_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfBusinessPartnerGroupWqcPyoq7> BusinessPartnerGroups_ListAsync() {
            return base.Channel.BusinessPartnerGroups_ListAsync();
        }
        
        public ResultValueOfBankStatementsListData24KqMasV Accounting_BankStatements_List(BankStatementsListArg bankStatementsListArg) {
            return base.Channel.Accounting_BankStatements_List(bankStatementsListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBankStatementsListData24KqMasV> Accounting_BankStatements_ListAsync(BankStatementsListArg bankStatementsListArg) {
            return base.Channel.Accounting_BankStatements_ListAsync(bankStatementsListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Accounting_BankStatements_ListSettings(BankStatementsListSettingsArg bankStatementsListSettingsArg) {
            return base.Channel.Accounting_BankStatements_ListSettings(bankStatementsListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> Accounting_BankStatements_ListSettingsAsync(BankStatementsListSettingsArg bankStatementsListSettingsArg) {
            return base.Channel.Accounting_BankStatements_ListSettingsAsync(bankStatementsListSettingsArg);
        }
        
        public ResultValueOfBankStatement24KqMasV Accounting_BankStatement_Get(BankStatementGetArg bankStatementGetArg) {
            return base.Channel.Accounting_BankStatement_Get(bankStatementGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfBankStatement24KqMasV> Accounting_BankStatement_GetAsync(BankStatementGetArg bankStatementGetArg) {
            return base.Channel.Accounting_BankStatement_GetAsync(bankStatementGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Accounting_BankStatement_Add(BankStatementAddArg bankStatementAddArg) {
            return base.Channel.Accounting_BankStatement_Add(bankStatementAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Accounting_BankStatement_AddAsync(BankStatementAddArg bankStatementAddArg) {
            return base.Channel.Accounting_BankStatement_AddAsync(bankStatementAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Accounting_BankStatement_Update(BankStatement bankStatement) {
            return base.Channel.Accounting_BankStatement_Update(bankStatement);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Accounting_BankStatement_UpdateAsync(BankStatement bankStatement) {
            return base.Channel.Accounting_BankStatement_UpdateAsync(bankStatement);
        }
        
        public ResultValueOfstring Accounting_BankStatement_Delete(BankStatementDeleteArg bankStatementDeleteArg) {
            return base.Channel.Accounting_BankStatement_Delete(bankStatementDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> Accounting_BankStatement_DeleteAsync(BankStatementDeleteArg bankStatementDeleteArg) {
            return base.Channel.Accounting_BankStatement_DeleteAsync(bankStatementDeleteArg);
        }
        
        public ResultValueOfInvoicesIssuedListDataNBim5iJl InvoicesIssued_List(InvoicesIssuedListArg invoiceIssuedsListArg) {
            return base.Channel.InvoicesIssued_List(invoiceIssuedsListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfInvoicesIssuedListDataNBim5iJl> InvoicesIssued_ListAsync(InvoicesIssuedListArg invoiceIssuedsListArg) {
            return base.Channel.InvoicesIssued_ListAsync(invoiceIssuedsListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q InvoicesIssued_ListSettings(InvoicesIssuedListSettingsArg invoiceIssuedsListSettingsArg) {
            return base.Channel.InvoicesIssued_ListSettings(invoiceIssuedsListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> InvoicesIssued_ListSettingsAsync(InvoicesIssuedListSettingsArg invoiceIssuedsListSettingsArg) {
            return base.Channel.InvoicesIssued_ListSettingsAsync(invoiceIssuedsListSettingsArg);
        }
        
        public ResultValueOfInvoiceIssuedNBim5iJl InvoiceIssued_Get(InvoiceIssuedGetArg invoiceIssuedGetArg) {
            return base.Channel.InvoiceIssued_Get(invoiceIssuedGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfInvoiceIssuedNBim5iJl> InvoiceIssued_GetAsync(InvoiceIssuedGetArg invoiceIssuedGetArg) {
            return base.Channel.InvoiceIssued_GetAsync(invoiceIssuedGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE InvoiceIssued_Add(InvoiceIssuedAddArg invoiceIssuedAddArg) {
            return base.Channel.InvoiceIssued_Add(invoiceIssuedAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> InvoiceIssued_AddAsync(InvoiceIssuedAddArg invoiceIssuedAddArg) {
            return base.Channel.InvoiceIssued_AddAsync(invoiceIssuedAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE InvoiceIssued_Update(InvoiceIssuedHeader invoiceIssuedHeader) {
            return base.Channel.InvoiceIssued_Update(invoiceIssuedHeader);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> InvoiceIssued_UpdateAsync(InvoiceIssuedHeader invoiceIssuedHeader) {
            return base.Channel.InvoiceIssued_UpdateAsync(invoiceIssuedHeader);
        }
        
        public ResultValueOfstring InvoiceIssued_Delete(InvoiceIssuedDeleteArg invoiceIssuedDeleteArg) {
            return base.Channel.InvoiceIssued_Delete(invoiceIssuedDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> InvoiceIssued_DeleteAsync(InvoiceIssuedDeleteArg invoiceIssuedDeleteArg) {
            return base.Channel.InvoiceIssued_DeleteAsync(invoiceIssuedDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE InvoiceIssued_Items_BatchUpdate(InvoiceIssuedItemsBatchUpdateArg invoiceIssuedItemsBatchUpdateArg) {
            return base.Channel.InvoiceIssued_Items_BatchUpdate(invoiceIssuedItemsBatchUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> InvoiceIssued_Items_BatchUpdateAsync(InvoiceIssuedItemsBatchUpdateArg invoiceIssuedItemsBatchUpdateArg) {
            return base.Channel.InvoiceIssued_Items_BatchUpdateAsync(invoiceIssuedItemsBatchUpdateArg);
        }
        
        public ResultValueOfInvoicesReceivedListDataxrb6irqF InvoicesReceived_List(InvoicesReceivedListArg invoiceReceivedsListArg) {
            return base.Channel.InvoicesReceived_List(invoiceReceivedsListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfInvoicesReceivedListDataxrb6irqF> InvoicesReceived_ListAsync(InvoicesReceivedListArg invoiceReceivedsListArg) {
            return base.Channel.InvoicesReceived_ListAsync(invoiceReceivedsListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q InvoicesReceived_ListSettings(InvoicesReceivedListSettingsArg invoiceReceivedsListSettingsArg) {
            return base.Channel.InvoicesReceived_ListSettings(invoiceReceivedsListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> InvoicesReceived_ListSettingsAsync(InvoicesReceivedListSettingsArg invoiceReceivedsListSettingsArg) {
            return base.Channel.InvoicesReceived_ListSettingsAsync(invoiceReceivedsListSettingsArg);
        }
        
        public ResultValueOfInvoiceReceivedxrb6irqF InvoiceReceived_Get(InvoiceReceivedGetArg invoiceReceivedGetArg) {
            return base.Channel.InvoiceReceived_Get(invoiceReceivedGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfInvoiceReceivedxrb6irqF> InvoiceReceived_GetAsync(InvoiceReceivedGetArg invoiceReceivedGetArg) {
            return base.Channel.InvoiceReceived_GetAsync(invoiceReceivedGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE InvoiceReceived_Add(InvoiceReceivedAddArg invoiceReceivedAddArg) {
            return base.Channel.InvoiceReceived_Add(invoiceReceivedAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> InvoiceReceived_AddAsync(InvoiceReceivedAddArg invoiceReceivedAddArg) {
            return base.Channel.InvoiceReceived_AddAsync(invoiceReceivedAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE InvoiceReceived_Update(InvoiceReceivedHeader invoiceReceivedHeader) {
            return base.Channel.InvoiceReceived_Update(invoiceReceivedHeader);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> InvoiceReceived_UpdateAsync(InvoiceReceivedHeader invoiceReceivedHeader) {
            return base.Channel.InvoiceReceived_UpdateAsync(invoiceReceivedHeader);
        }
        
        public ResultValueOfstring InvoiceReceived_Delete(InvoiceReceivedDeleteArg invoiceReceivedDeleteArg) {
            return base.Channel.InvoiceReceived_Delete(invoiceReceivedDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> InvoiceReceived_DeleteAsync(InvoiceReceivedDeleteArg invoiceReceivedDeleteArg) {
            return base.Channel.InvoiceReceived_DeleteAsync(invoiceReceivedDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE InvoiceReceived_Items_BatchUpdate(InvoiceReceivedItemsBatchUpdateArg invoiceReceivedItemsBatchUpdateArg) {
            return base.Channel.InvoiceReceived_Items_BatchUpdate(invoiceReceivedItemsBatchUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> InvoiceReceived_Items_BatchUpdateAsync(InvoiceReceivedItemsBatchUpdateArg invoiceReceivedItemsBatchUpdateArg) {
            return base.Channel.InvoiceReceived_Items_BatchUpdateAsync(invoiceReceivedItemsBatchUpdateArg);
        }
        
        public ResultValueOfArrayOfStockXrDalMGG Stock_List() {
            return base.Channel.Stock_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfStockXrDalMGG> Stock_ListAsync() {
            return base.Channel.Stock_ListAsync();
        }
        
        public ResultValueOfMovementDocumentTypeDataWI3S59Fe Stock_MovementDocumentTypes_List(MovementDocumentTypesArgs movementDocumentTypesArgs) {
            return base.Channel.Stock_MovementDocumentTypes_List(movementDocumentTypesArgs);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfMovementDocumentTypeDataWI3S59Fe> Stock_MovementDocumentTypes_ListAsync(MovementDocumentTypesArgs movementDocumentTypesArgs) {
            return base.Channel.Stock_MovementDocumentTypes_ListAsync(movementDocumentTypesArgs);
        }
        
        public ResultValueOfOrdersReceivedStateDatafc5CCFc1 Stock_OrdersReceived_States_List() {
            return base.Channel.Stock_OrdersReceived_States_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfOrdersReceivedStateDatafc5CCFc1> Stock_OrdersReceived_States_ListAsync() {
            return base.Channel.Stock_OrdersReceived_States_ListAsync();
        }
        
        public ResultValueOfStockCardsGroupDatad0NdWyDV Stock_StockCard_Groups_List() {
            return base.Channel.Stock_StockCard_Groups_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfStockCardsGroupDatad0NdWyDV> Stock_StockCard_Groups_ListAsync() {
            return base.Channel.Stock_StockCard_Groups_ListAsync();
        }
        
        public ResultValueOfArrayOfPackageType6h9ASQ1M Stock_ShippingPackageType_List() {
            return base.Channel.Stock_ShippingPackageType_List();
        }
        
        public System.Threading.Tasks.Task<ResultValueOfArrayOfPackageType6h9ASQ1M> Stock_ShippingPackageType_ListAsync() {
            return base.Channel.Stock_ShippingPackageType_ListAsync();
        }
        
        public ResultValueOfStockCardsListDatakKbiFbX9 Stock_StockCards_List(StockCardsListArg stockCardsListArg) {
            return base.Channel.Stock_StockCards_List(stockCardsListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfStockCardsListDatakKbiFbX9> Stock_StockCards_ListAsync(StockCardsListArg stockCardsListArg) {
            return base.Channel.Stock_StockCards_ListAsync(stockCardsListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCards_ListSettings(StockCardsListSettingsArg stockCardsListSettingsArg) {
            return base.Channel.Stock_StockCards_ListSettings(stockCardsListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> Stock_StockCards_ListSettingsAsync(StockCardsListSettingsArg stockCardsListSettingsArg) {
            return base.Channel.Stock_StockCards_ListSettingsAsync(stockCardsListSettingsArg);
        }
        
        public ResultValueOfStockCardkKbiFbX9 Stock_StockCard_Get(StockCardGetArg stockCardGetArg) {
            return base.Channel.Stock_StockCard_Get(stockCardGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfStockCardkKbiFbX9> Stock_StockCard_GetAsync(StockCardGetArg stockCardGetArg) {
            return base.Channel.Stock_StockCard_GetAsync(stockCardGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Add(StockCardAddArg stockCardAddArg) {
            return base.Channel.Stock_StockCard_Add(stockCardAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCard_AddAsync(StockCardAddArg stockCardAddArg) {
            return base.Channel.Stock_StockCard_AddAsync(stockCardAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Update(StockCardUpdateArg stockCardUpdateArg) {
            return base.Channel.Stock_StockCard_Update(stockCardUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCard_UpdateAsync(StockCardUpdateArg stockCardUpdateArg) {
            return base.Channel.Stock_StockCard_UpdateAsync(stockCardUpdateArg);
        }
        
        public ResultValueOfstring Stock_StockCards_Delete(StockCardsDeleteArg stockCardsDeleteArg) {
            return base.Channel.Stock_StockCards_Delete(stockCardsDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> Stock_StockCards_DeleteAsync(StockCardsDeleteArg stockCardsDeleteArg) {
            return base.Channel.Stock_StockCards_DeleteAsync(stockCardsDeleteArg);
        }
        
        public ResultValueOfStockCardsFindDatakKbiFbX9 Stock_StockCards_Find(StockCardsFindArg stockCardsFindArg) {
            return base.Channel.Stock_StockCards_Find(stockCardsFindArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfStockCardsFindDatakKbiFbX9> Stock_StockCards_FindAsync(StockCardsFindArg stockCardsFindArg) {
            return base.Channel.Stock_StockCards_FindAsync(stockCardsFindArg);
        }
        
        public ResultValueOfstring Stock_StockCards_Mark(StockCardsMarkArg stockCardsMarkArg) {
            return base.Channel.Stock_StockCards_Mark(stockCardsMarkArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> Stock_StockCards_MarkAsync(StockCardsMarkArg stockCardsMarkArg) {
            return base.Channel.Stock_StockCards_MarkAsync(stockCardsMarkArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCards_FileRepository_Add(StockCardFileRepositoryAddArg stockCardFileRepositoryAddArg) {
            return base.Channel.Stock_StockCards_FileRepository_Add(stockCardFileRepositoryAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCards_FileRepository_AddAsync(StockCardFileRepositoryAddArg stockCardFileRepositoryAddArg) {
            return base.Channel.Stock_StockCards_FileRepository_AddAsync(stockCardFileRepositoryAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCards_FileRepository_Update(StockCardFileRepositoryUpdateArg stockCardFileRepositoryUpdateArg) {
            return base.Channel.Stock_StockCards_FileRepository_Update(stockCardFileRepositoryUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_StockCards_FileRepository_UpdateAsync(StockCardFileRepositoryUpdateArg stockCardFileRepositoryUpdateArg) {
            return base.Channel.Stock_StockCards_FileRepository_UpdateAsync(stockCardFileRepositoryUpdateArg);
        }
        
        public ResultValueOfstring Stock_StockCards_FileRepository_Delete(StockCardFileRepositoryDeleteArg fileRepositoryDeleteArg) {
            return base.Channel.Stock_StockCards_FileRepository_Delete(fileRepositoryDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> Stock_StockCards_FileRepository_DeleteAsync(StockCardFileRepositoryDeleteArg fileRepositoryDeleteArg) {
            return base.Channel.Stock_StockCards_FileRepository_DeleteAsync(fileRepositoryDeleteArg);
        }
        
        public ResultValueOfStockCardInventoryDataeWjjveDs Stock_StockCardsInventory_List(StockCardInventoryListArg stockCardInventoryListArg) {
            return base.Channel.Stock_StockCardsInventory_List(stockCardInventoryListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfStockCardInventoryDataeWjjveDs> Stock_StockCardsInventory_ListAsync(StockCardInventoryListArg stockCardInventoryListArg) {
            return base.Channel.Stock_StockCardsInventory_ListAsync(stockCardInventoryListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCardsInventory_ListSettings(StockCardInventoryListFilterArg stockCardInventoryListFilterArg) {
            return base.Channel.Stock_StockCardsInventory_ListSettings(stockCardInventoryListFilterArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> Stock_StockCardsInventory_ListSettingsAsync(StockCardInventoryListFilterArg stockCardInventoryListFilterArg) {
            return base.Channel.Stock_StockCardsInventory_ListSettingsAsync(stockCardInventoryListFilterArg);
        }
        
        public ResultValueOfstring Stock_StockCardsInventory_Update(StockCardInventoryUpdateArg stockCardInventoryUpdateArg) {
            return base.Channel.Stock_StockCardsInventory_Update(stockCardInventoryUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> Stock_StockCardsInventory_UpdateAsync(StockCardInventoryUpdateArg stockCardInventoryUpdateArg) {
            return base.Channel.Stock_StockCardsInventory_UpdateAsync(stockCardInventoryUpdateArg);
        }
        
        public ResultValueOfStockCardInventoryFindDataeWjjveDs Stock_StockCardsInventory_Find(StockCardInventoryFindArg stockCardInventoryFindArg) {
            return base.Channel.Stock_StockCardsInventory_Find(stockCardInventoryFindArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfStockCardInventoryFindDataeWjjveDs> Stock_StockCardsInventory_FindAsync(StockCardInventoryFindArg stockCardInventoryFindArg) {
            return base.Channel.Stock_StockCardsInventory_FindAsync(stockCardInventoryFindArg);
        }
        
        public ResultValueOfStockCardInventoryeWjjveDs Stock_StockCardsInventory_Get(StockCardInventoryGetArg stockCardInventoryGetArg) {
            return base.Channel.Stock_StockCardsInventory_Get(stockCardInventoryGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfStockCardInventoryeWjjveDs> Stock_StockCardsInventory_GetAsync(StockCardInventoryGetArg stockCardInventoryGetArg) {
            return base.Channel.Stock_StockCardsInventory_GetAsync(stockCardInventoryGetArg);
        }
        
        public ResultValueOfReleaseNotesListDataYTwCIcBH Stock_ReleaseNotes_List(ReleaseNotesListArg releaseNotesListArg) {
            return base.Channel.Stock_ReleaseNotes_List(releaseNotesListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfReleaseNotesListDataYTwCIcBH> Stock_ReleaseNotes_ListAsync(ReleaseNotesListArg releaseNotesListArg) {
            return base.Channel.Stock_ReleaseNotes_ListAsync(releaseNotesListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReleaseNotes_ListSettings(ReleaseNotesListSettingsArg releaseNotesListSettingsArg) {
            return base.Channel.Stock_ReleaseNotes_ListSettings(releaseNotesListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> Stock_ReleaseNotes_ListSettingsAsync(ReleaseNotesListSettingsArg releaseNotesListSettingsArg) {
            return base.Channel.Stock_ReleaseNotes_ListSettingsAsync(releaseNotesListSettingsArg);
        }
        
        public ResultValueOfReleaseNoteYTwCIcBH Stock_ReleaseNote_Get(ReleaseNoteGetArg releaseNoteGetArg) {
            return base.Channel.Stock_ReleaseNote_Get(releaseNoteGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfReleaseNoteYTwCIcBH> Stock_ReleaseNote_GetAsync(ReleaseNoteGetArg releaseNoteGetArg) {
            return base.Channel.Stock_ReleaseNote_GetAsync(releaseNoteGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Add(ReleaseNoteAddArg releaseNoteAddArg) {
            return base.Channel.Stock_ReleaseNote_Add(releaseNoteAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_AddAsync(ReleaseNoteAddArg releaseNoteAddArg) {
            return base.Channel.Stock_ReleaseNote_AddAsync(releaseNoteAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Update(ReleaseNoteHeader releaseNoteHeader) {
            return base.Channel.Stock_ReleaseNote_Update(releaseNoteHeader);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_UpdateAsync(ReleaseNoteHeader releaseNoteHeader) {
            return base.Channel.Stock_ReleaseNote_UpdateAsync(releaseNoteHeader);
        }
        
        public ResultValueOfstring Stock_ReleaseNote_Delete(ReleaseNoteDeleteArg releaseNoteDeleteArg) {
            return base.Channel.Stock_ReleaseNote_Delete(releaseNoteDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> Stock_ReleaseNote_DeleteAsync(ReleaseNoteDeleteArg releaseNoteDeleteArg) {
            return base.Channel.Stock_ReleaseNote_DeleteAsync(releaseNoteDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg) {
            return base.Channel.Stock_ReleaseNote_StockOutAmountUpdate(releaseNoteStockOutAmountUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_StockOutAmountUpdateAsync(ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg) {
            return base.Channel.Stock_ReleaseNote_StockOutAmountUpdateAsync(releaseNoteStockOutAmountUpdateArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Items_BatchUpdate(ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg) {
            return base.Channel.Stock_ReleaseNote_Items_BatchUpdate(releaseNoteItemsBatchUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReleaseNote_Items_BatchUpdateAsync(ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg) {
            return base.Channel.Stock_ReleaseNote_Items_BatchUpdateAsync(releaseNoteItemsBatchUpdateArg);
        }
        
        public ResultValueOfReceiveNotesListDataxzY45Ga7 Stock_ReceiveNotes_List(ReceiveNotesListArg receiveNotesListArg) {
            return base.Channel.Stock_ReceiveNotes_List(receiveNotesListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfReceiveNotesListDataxzY45Ga7> Stock_ReceiveNotes_ListAsync(ReceiveNotesListArg receiveNotesListArg) {
            return base.Channel.Stock_ReceiveNotes_ListAsync(receiveNotesListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReceiveNotes_ListSettings(ReceiveNotesListSettingsArg receiveNotesListSettingsArg) {
            return base.Channel.Stock_ReceiveNotes_ListSettings(receiveNotesListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> Stock_ReceiveNotes_ListSettingsAsync(ReceiveNotesListSettingsArg receiveNotesListSettingsArg) {
            return base.Channel.Stock_ReceiveNotes_ListSettingsAsync(receiveNotesListSettingsArg);
        }
        
        public ResultValueOfReceiveNotexzY45Ga7 Stock_ReceiveNote_Get(ReceiveNoteGetArg receiveNoteGetArg) {
            return base.Channel.Stock_ReceiveNote_Get(receiveNoteGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfReceiveNotexzY45Ga7> Stock_ReceiveNote_GetAsync(ReceiveNoteGetArg receiveNoteGetArg) {
            return base.Channel.Stock_ReceiveNote_GetAsync(receiveNoteGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Add(ReceiveNoteAddArg receiveNoteAddArg) {
            return base.Channel.Stock_ReceiveNote_Add(receiveNoteAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_AddAsync(ReceiveNoteAddArg receiveNoteAddArg) {
            return base.Channel.Stock_ReceiveNote_AddAsync(receiveNoteAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Update(ReceiveNoteHeader receiveNoteHeader) {
            return base.Channel.Stock_ReceiveNote_Update(receiveNoteHeader);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_UpdateAsync(ReceiveNoteHeader receiveNoteHeader) {
            return base.Channel.Stock_ReceiveNote_UpdateAsync(receiveNoteHeader);
        }
        
        public ResultValueOfstring Stock_ReceiveNote_Delete(ReceiveNoteDeleteArg receiveNoteDeleteArg) {
            return base.Channel.Stock_ReceiveNote_Delete(receiveNoteDeleteArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfstring> Stock_ReceiveNote_DeleteAsync(ReceiveNoteDeleteArg receiveNoteDeleteArg) {
            return base.Channel.Stock_ReceiveNote_DeleteAsync(receiveNoteDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_StockInAmountUpdate(ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg) {
            return base.Channel.Stock_ReceiveNote_StockInAmountUpdate(receiveNoteStockInAmountUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_StockInAmountUpdateAsync(ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg) {
            return base.Channel.Stock_ReceiveNote_StockInAmountUpdateAsync(receiveNoteStockInAmountUpdateArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Items_BatchUpdate(ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg) {
            return base.Channel.Stock_ReceiveNote_Items_BatchUpdate(receiveNoteItemsBatchUpdateArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_ReceiveNote_Items_BatchUpdateAsync(ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg) {
            return base.Channel.Stock_ReceiveNote_Items_BatchUpdateAsync(receiveNoteItemsBatchUpdateArg);
        }
        
        public ResultValueOfOrdersReceivedListDatapHCi6_S9o Stock_OrdersReceived_List(OrdersReceivedListArg ordersReceivedListArg) {
            return base.Channel.Stock_OrdersReceived_List(ordersReceivedListArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfOrdersReceivedListDatapHCi6_S9o> Stock_OrdersReceived_ListAsync(OrdersReceivedListArg ordersReceivedListArg) {
            return base.Channel.Stock_OrdersReceived_ListAsync(ordersReceivedListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_OrdersReceived_ListSettings(OrdersReceivedListSettingsArg ordersReceivedListSettingsArg) {
            return base.Channel.Stock_OrdersReceived_ListSettings(ordersReceivedListSettingsArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfAvailableBookSettingsoh78P09Q> Stock_OrdersReceived_ListSettingsAsync(OrdersReceivedListSettingsArg ordersReceivedListSettingsArg) {
            return base.Channel.Stock_OrdersReceived_ListSettingsAsync(ordersReceivedListSettingsArg);
        }
        
        public ResultValueOfOrderReceivedpHCi6_S9o Stock_OrderReceived_Get(OrderReceivedGetArg orderReceivedGetArg) {
            return base.Channel.Stock_OrderReceived_Get(orderReceivedGetArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfOrderReceivedpHCi6_S9o> Stock_OrderReceived_GetAsync(OrderReceivedGetArg orderReceivedGetArg) {
            return base.Channel.Stock_OrderReceived_GetAsync(orderReceivedGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Add(OrderReceivedAddArg orderReceivedAddArg) {
            return base.Channel.Stock_OrderReceived_Add(orderReceivedAddArg);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_AddAsync(OrderReceivedAddArg orderReceivedAddArg) {
            return base.Channel.Stock_OrderReceived_AddAsync(orderReceivedAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Update(OrderReceivedHeader orderReceivedHeader) {
            return base.Channel.Stock_OrderReceived_Update(orderReceivedHeader);
        }
        
        public System.Threading.Tasks.Task<ResultValueOfRecordBaseInfoV1UucvcE> Stock_OrderReceived_UpdateAsync(OrderReceivedHeader orderReceivedHeader) {
            return base.Channel.Stock_OrderReceived_UpdateAsync(orderReceivedHeader);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrderReceived_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrderReceived_AmountVerifiedUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_AmountVerifiedUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_AmountVerifiedUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_AmountVerifiedUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrderReceived_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Items_BatchUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Items_BatchUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message CashRegister_BillJournal_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message CashRegister_BillJournal_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message CashRegister_BillJournal_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message CashRegister_BillJournal_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> CashRegister_BillJournal_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.CashRegister_BillJournal_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message User_LoginSalt_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_LoginSalt_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_LoginSalt_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_LoginSalt_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message User_Login_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_Login_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_Login_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_Login_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message User_IsLogin_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_IsLogin_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_IsLogin_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_IsLogin_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message User_PrivilegesInfo_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_PrivilegesInfo_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_PrivilegesInfo_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_PrivilegesInfo_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message User_Logout_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_Logout_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> User_Logout_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.User_Logout_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Users_LoggedOnOBERON_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Users_LoggedOnOBERON_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Users_LoggedOnOBERON_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Users_LoggedOnOBERON_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Users_LoggedOnWebService_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Users_LoggedOnWebService_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Users_LoggedOnWebService_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Users_LoggedOnWebService_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message System_Ping_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_Ping_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_Ping_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_Ping_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message System_Version_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_Version_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_Version_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_Version_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message System_Guid_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_Guid_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_Guid_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_Guid_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message System_RefreshCache_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_RefreshCache_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> System_RefreshCache_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.System_RefreshCache_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Company_Info_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Company_Info_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Company_Info_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Company_Info_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Company_Settings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Company_Settings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Company_Settings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Company_Settings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Company_Branch_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Company_Branch_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Company_Branch_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Company_Branch_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Common_Units_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_Units_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_Units_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_Units_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Common_Currency_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_Currency_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_Currency_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_Currency_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Common_BankAccounts_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_BankAccounts_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_BankAccounts_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_BankAccounts_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Common_Devices_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_Devices_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Common_Devices_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Common_Devices_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message FileRepository_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message FileRepository_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message FileRepository_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message FileRepository_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message FileRepository_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message FileRepository_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> FileRepository_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.FileRepository_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartners_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartners_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartners_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartners_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartners_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartners_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartners_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartners_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartner_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartner_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartner_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartner_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartner_Find_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Find_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Find_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Find_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartner_Branches_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Branches_BatchUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_Branches_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_Branches_BatchUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartner_CreditLimitInfo_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_CreditLimitInfo_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartner_CreditLimitInfo_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartner_CreditLimitInfo_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message BusinessPartnerGroups_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartnerGroups_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> BusinessPartnerGroups_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.BusinessPartnerGroups_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Accounting_BankStatements_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatements_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatements_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatements_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Accounting_BankStatements_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatements_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatements_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatements_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Accounting_BankStatement_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Accounting_BankStatement_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Accounting_BankStatement_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Accounting_BankStatement_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Accounting_BankStatement_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Accounting_BankStatement_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoicesIssued_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesIssued_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesIssued_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesIssued_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoicesIssued_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesIssued_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesIssued_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesIssued_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceIssued_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceIssued_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceIssued_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceIssued_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceIssued_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Items_BatchUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceIssued_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceIssued_Items_BatchUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoicesReceived_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesReceived_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesReceived_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesReceived_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoicesReceived_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesReceived_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoicesReceived_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoicesReceived_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceReceived_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceReceived_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceReceived_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceReceived_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message InvoiceReceived_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Items_BatchUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> InvoiceReceived_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.InvoiceReceived_Items_BatchUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_MovementDocumentTypes_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_MovementDocumentTypes_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_MovementDocumentTypes_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_MovementDocumentTypes_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrdersReceived_States_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrdersReceived_States_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrdersReceived_States_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrdersReceived_States_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCard_Groups_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Groups_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Groups_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Groups_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ShippingPackageType_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ShippingPackageType_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ShippingPackageType_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ShippingPackageType_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCard_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCard_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCard_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCard_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCard_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_Find_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_Find_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_Find_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_Find_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_Mark_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_Mark_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_Mark_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_Mark_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_FileRepository_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_FileRepository_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_FileRepository_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_FileRepository_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_FileRepository_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_FileRepository_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_FileRepository_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_FileRepository_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCards_FileRepository_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_FileRepository_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCards_FileRepository_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCards_FileRepository_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCardsInventory_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCardsInventory_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCardsInventory_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCardsInventory_Find_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_Find_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_Find_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_Find_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_StockCardsInventory_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_StockCardsInventory_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_StockCardsInventory_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNotes_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNotes_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNotes_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNotes_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNotes_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNotes_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNotes_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNotes_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNote_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNote_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNote_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNote_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNote_StockOutAmountUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_StockOutAmountUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_StockOutAmountUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_StockOutAmountUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReleaseNote_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Items_BatchUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReleaseNote_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReleaseNote_Items_BatchUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNotes_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNotes_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNotes_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNotes_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNotes_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNotes_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNotes_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNotes_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNote_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNote_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNote_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Update_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNote_Delete_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Delete_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Delete_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Delete_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNote_StockInAmountUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_StockInAmountUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_StockInAmountUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_StockInAmountUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_ReceiveNote_Items_BatchUpdate_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Items_BatchUpdate_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_ReceiveNote_Items_BatchUpdate_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_ReceiveNote_Items_BatchUpdate_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrdersReceived_List_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrdersReceived_List_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrdersReceived_List_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrdersReceived_List_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrdersReceived_ListSettings_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrdersReceived_ListSettings_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrdersReceived_ListSettings_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrdersReceived_ListSettings_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrderReceived_Get_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Get_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Get_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Get_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrderReceived_Add_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Add_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Add_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Add_preflight_Async(request);
        }
        
        public System.ServiceModel.Channels.Message Stock_OrderReceived_Update_preflight_(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Update_preflight_(request);
        }
        
        public System.Threading.Tasks.Task<System.ServiceModel.Channels.Message> Stock_OrderReceived_Update_preflight_Async(System.ServiceModel.Channels.Message request) {
            return base.Channel.Stock_OrderReceived_Update_preflight_Async(request);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IOBERONServiceGen2)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IOBERONServiceGen2)) {
                return new System.ServiceModel.EndpointAddress("http://203.0.113.10:22012/data");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OBERONServiceGen2Client.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IOBERONServiceGen2);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OBERONServiceGen2Client.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IOBERONServiceGen2);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IOBERONServiceGen2,
        }
    }
}
