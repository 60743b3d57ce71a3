namespace OBERONServiceGen2 {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class OBERONServiceGen2Client : System.ServiceModel.ClientBase<IOBERONServiceGen2>, IOBERONServiceGen2 {
        
        protected override IOBERONServiceGen2 CreateChannel()
        {
            // The ChannelBase channel below calls BeginInvoke/EndInvoke, which on System.ServiceModel 4.10.3 needs
            // Begin/End operations in the contract; this sync-only contract has none (NullReferenceException in
            // EndInvoke on every call). The channel factory's own channel serves the sync operations.
            return base.CreateChannel();
        }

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
        
        public ResultValueOfPrivilegesInfoV1UucvcE User_PrivilegesInfo(string userName) {
            return base.Channel.User_PrivilegesInfo(userName);
        }
        
        public ResultValueOfArrayOfPackageType6h9ASQ1M Stock_ShippingPackageType_List() {
            return base.Channel.Stock_ShippingPackageType_List();
        }
        
        public ResultValueOfCompanyInfom60_ShwyM Company_Info() {
            return base.Channel.Company_Info();
        }
        
        public ResultValueOfCompanySettingsm60_ShwyM Company_Settings() {
            return base.Channel.Company_Settings();
        }

        public ResultValueOfArrayOfCompanyBranchm60_ShwyM Company_Branch_List() {
            return base.Channel.Company_Branch_List();
        }
        
        public ResultValueOfArrayOfUnitwiZrPO1B Common_Units_List() {
            return base.Channel.Common_Units_List();
        }
        
        public ResultValueOfArrayOfCurrencyInfomk8_P_S9QL Common_Currency_List() {
            return base.Channel.Common_Currency_List();
        }
        
        public ResultValueOfBusinessPartnersFindDataWqcPyoq7 BusinessPartner_Find(BusinessPartnerFindArg businessPartnerFindArg) {
            return base.Channel.BusinessPartner_Find(businessPartnerFindArg);
        }
        
        public ResultValueOfBusinessPartnerListDataWqcPyoq7 BusinessPartners_List(BusinessPartnerListArg businessPartnerListArg) {
            return base.Channel.BusinessPartners_List(businessPartnerListArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Branches_BatchUpdate(BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg) {
            return base.Channel.BusinessPartner_Branches_BatchUpdate(businessPartnerBranchesBatchUpdateArg);
        }
        
        public ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 BusinessPartner_CreditLimitInfo(BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg) {
            return base.Channel.BusinessPartner_CreditLimitInfo(businessPartnerCreditLimitArg);
        }
        
        public ResultValueOfArrayOfStockXrDalMGG Stock_List() {
            return base.Channel.Stock_List();
        }
        
        public ResultValueOfOrdersReceivedStateDatafc5CCFc1 Stock_OrdersReceived_States_List() {
            return base.Channel.Stock_OrdersReceived_States_List();
        }
        
        public ResultValueOfstring Stock_StockCards_Mark(StockCardsMarkArg stockCardsMarkArg) {
            return base.Channel.Stock_StockCards_Mark(stockCardsMarkArg);
        }
        
        public ResultValueOfMovementDocumentTypeDataWI3S59Fe Stock_MovementDocumentTypes_List(MovementDocumentTypesArgs movementDocumentTypesArgs) {
            return base.Channel.Stock_MovementDocumentTypes_List(movementDocumentTypesArgs);
        }
        
        public ResultValueOfStockCardsListDatakKbiFbX9 Stock_StockCards_List(StockCardsListArg stockCardsListArg) {
            return base.Channel.Stock_StockCards_List(stockCardsListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCards_ListSettings(StockCardsListSettingsArg stockCardsListSettingsArg) {
            return base.Channel.Stock_StockCards_ListSettings(stockCardsListSettingsArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Add(StockCardUpdateArg stockCardUpdateArg) {
            return base.Channel.Stock_StockCard_Add(stockCardUpdateArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Update(StockCardUpdateArg stockCardUpdateArg) {
            return base.Channel.Stock_StockCard_Update(stockCardUpdateArg);
        }
        
        public ResultValueOfstring Stock_StockCards_Delete(StockCardsDeleteArg stockCardsDeleteArg) {
            return base.Channel.Stock_StockCards_Delete(stockCardsDeleteArg);
        }
        
        public ResultValueOfStockCardsFindDatakKbiFbX9 Stock_StockCards_Find(StockCardsFindArg stockCardsFindArg) {
            return base.Channel.Stock_StockCards_Find(stockCardsFindArg);
        }
        
        public ResultValueOfStockCardInventoryDataeWjjveDs Stock_StockCardsInventory_List(StockCardInventoryListArg stockCardInventoryListArg) {
            return base.Channel.Stock_StockCardsInventory_List(stockCardInventoryListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCardsInventory_ListSettings(StockCardInventoryListFilterArg stockCardInventoryListFilterArg) {
            return base.Channel.Stock_StockCardsInventory_ListSettings(stockCardInventoryListFilterArg);
        }
        
        public ResultValueOfstring Stock_StockCardsInventory_Update(StockCardInventoryUpdateArg stockCardInventoryUpdateArg) {
            return base.Channel.Stock_StockCardsInventory_Update(stockCardInventoryUpdateArg);
        }
        
        public ResultValueOfStockCardInventoryFindDataeWjjveDs Stock_StockCardsInventory_Find(StockCardInventoryFindArg stockCardInventoryFindArg) {
            return base.Channel.Stock_StockCardsInventory_Find(stockCardInventoryFindArg);
        }
        
        public ResultValueOfReceiveNotesListDataxzY45Ga7 Stock_ReceiveNotes_List(ReceiveNotesListArg receiveNotesListArg) {
            return base.Channel.Stock_ReceiveNotes_List(receiveNotesListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReceiveNotes_ListSettings(ReceiveNotesListSettingsArg receiveNotesListSettingsArg) {
            return base.Channel.Stock_ReceiveNotes_ListSettings(receiveNotesListSettingsArg);
        }
        
        public ResultValueOfReceiveNotexzY45Ga7 Stock_ReceiveNote_Get(ReceiveNoteGetArg receiveNoteGetArg) {
            return base.Channel.Stock_ReceiveNote_Get(receiveNoteGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Add(ReceiveNoteAddArg receiveNoteAddArg) {
            return base.Channel.Stock_ReceiveNote_Add(receiveNoteAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Update(ReceiveNoteHeader receiveNoteHeader) {
            return base.Channel.Stock_ReceiveNote_Update(receiveNoteHeader);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Items_BatchUpdate(ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg) {
            return base.Channel.Stock_ReceiveNote_Items_BatchUpdate(receiveNoteItemsBatchUpdateArg);
        }
        
        public ResultValueOfstring Stock_ReceiveNote_Delete(ReceiveNoteDeleteArg receiveNoteDeleteArg) {
            return base.Channel.Stock_ReceiveNote_Delete(receiveNoteDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_StockInAmountUpdate(ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg) {
            return base.Channel.Stock_ReceiveNote_StockInAmountUpdate(receiveNoteStockInAmountUpdateArg);
        }
        
        public ResultValueOfReleaseNotesListDataYTwCIcBH Stock_ReleaseNotes_List(ReleaseNotesListArg releaseNotesListArg) {
            return base.Channel.Stock_ReleaseNotes_List(releaseNotesListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReleaseNotes_ListSettings(ReleaseNotesListSettingsArg ListSettingsArg) {
            return base.Channel.Stock_ReleaseNotes_ListSettings(ListSettingsArg);
        }
        
        public ResultValueOfReleaseNoteYTwCIcBH Stock_ReleaseNote_Get(ReleaseNoteGetArg releaseNoteGetArg) {
            return base.Channel.Stock_ReleaseNote_Get(releaseNoteGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Add(ReleaseNoteAddArg releaseNoteAddArg) {
            return base.Channel.Stock_ReleaseNote_Add(releaseNoteAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Update(ReleaseNoteHeader releaseNoteHeader) {
            return base.Channel.Stock_ReleaseNote_Update(releaseNoteHeader);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Items_BatchUpdate(ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg) {
            return base.Channel.Stock_ReleaseNote_Items_BatchUpdate(releaseNoteItemsBatchUpdateArg);
        }
        
        public ResultValueOfstring Stock_ReleaseNote_Delete(ReleaseNoteDeleteArg releaseNoteDeleteArg) {
            return base.Channel.Stock_ReleaseNote_Delete(releaseNoteDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg) {
            return base.Channel.Stock_ReleaseNote_StockOutAmountUpdate(releaseNoteStockOutAmountUpdateArg);
        }
        
        public ResultValueOfOrdersReceivedListDatapHCi6_S9o Stock_OrdersReceived_List(OrdersReceivedListArg ordersReceivedListArg) {
            return base.Channel.Stock_OrdersReceived_List(ordersReceivedListArg);
        }
        
        public ResultValueOfAvailableBookSettingsoh78P09Q Stock_OrdersReceived_ListSettings(OrdersReceivedListSettingsArg ordersReceivedListSettingsArg) {
            return base.Channel.Stock_OrdersReceived_ListSettings(ordersReceivedListSettingsArg);
        }
        
        public ResultValueOfOrderReceivedpHCi6_S9o Stock_OrderReceived_Get(OrderReceivedGetArg orderReceivedGetArg) {
            return base.Channel.Stock_OrderReceived_Get(orderReceivedGetArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Add(OrderReceivedAddArg orderReceivedAddArg) {
            return base.Channel.Stock_OrderReceived_Add(orderReceivedAddArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Update(OrderReceivedHeader orderReceivedHeader) {
            return base.Channel.Stock_OrderReceived_Update(orderReceivedHeader);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Items_BatchUpdate(OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg) {
            return base.Channel.Stock_OrderReceived_Items_BatchUpdate(orderReceivedItemsBatchUpdateArg);
        }
        
        public ResultValueOfstring Stock_OrderReceived_Delete(OrderReceivedDeleteArg orderReceivedDeleteArg) {
            return base.Channel.Stock_OrderReceived_Delete(orderReceivedDeleteArg);
        }
        
        public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_AmountVerifiedUpdate(OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg) {
            return base.Channel.Stock_OrderReceived_AmountVerifiedUpdate(orderReceivedAmountVerifiedUpdateArg);
        }
        
        public ResultValueOfstring User_LoginSalt(string userName) {
            return base.Channel.User_LoginSalt(userName);
        }
        
        public ResultValueOfUserInfoTesVf3Nx User_Login(UserLoginArg userLoginArg) {
            return base.Channel.User_Login(userLoginArg);
        }
        
        public bool User_IsLogin(string guid) {
            return base.Channel.User_IsLogin(guid);
        }
        
        public ResultValueOfArrayOfLoggedUserInfoTesVf3Nx Users_LoggedOnOBERON() {
            return base.Channel.Users_LoggedOnOBERON();
        }
        
        public ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx Users_LoggedOnWebService() {
            return base.Channel.Users_LoggedOnWebService();
        }
        
        public ResultValueOfstring User_Logout(string guid) {
            return base.Channel.User_Logout(guid);
        }
        
        public System.IO.Stream System_Ping() {
            return base.Channel.System_Ping();
        }
        
        public Version System_Version() {
            return base.Channel.System_Version();
        }
        
        public ResultValueOfstring System_RefreshCache(System_RefreshCacheArg system_RefreshCacheArg) {
            return base.Channel.System_RefreshCache(system_RefreshCacheArg);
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
                return new System.ServiceModel.EndpointAddress("http://203.0.113.10:22002/data");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OBERONServiceGen2Client.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IOBERONServiceGen2);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OBERONServiceGen2Client.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IOBERONServiceGen2);
        }

        private class OBERONServiceGen2ClientChannel : System.ServiceModel.ClientBase<IOBERONServiceGen2>.ChannelBase<IOBERONServiceGen2>, IOBERONServiceGen2 {
            private object Invoke(object[] args, [System.Runtime.CompilerServices.CallerMemberName()] string methodName = null)
            {
                return EndInvoke(methodName, args, BeginInvoke(methodName, args, null, null));
            }
            
            public OBERONServiceGen2ClientChannel(OBERONServiceGen2Client client) : 
                    base(client) {
            }
            
            public ResultValueOfPrivilegesInfoV1UucvcE User_PrivilegesInfo(string userName) {
                return ((ResultValueOfPrivilegesInfoV1UucvcE)(this.Invoke(new object[] {
                            userName}, "User_PrivilegesInfo")));
            }
            
            public ResultValueOfArrayOfPackageType6h9ASQ1M Stock_ShippingPackageType_List() {
                return ((ResultValueOfArrayOfPackageType6h9ASQ1M)(this.Invoke(new object[0], "Stock_ShippingPackageType_List")));
            }
            
            public ResultValueOfStockCardsFindDatakKbiFbX9 Stock_StockCards_Find(StockCardsFindArg stockCardsFindArg) {
                return ((ResultValueOfStockCardsFindDatakKbiFbX9)(this.Invoke(new object[] {
                            stockCardsFindArg}, "Stock_StockCards_Find")));
            }
            
            public ResultValueOfStockCardsListDatakKbiFbX9 Stock_StockCards_List(StockCardsListArg stockCardsListArg) {
                return ((ResultValueOfStockCardsListDatakKbiFbX9)(this.Invoke(new object[] {
                            stockCardsListArg}, "Stock_StockCards_List")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Add(StockCardUpdateArg stockCardUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            stockCardUpdateArg}, "Stock_StockCard_Add")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Update(StockCardUpdateArg stockCardUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            stockCardUpdateArg}, "Stock_StockCard_Update")));
            }
            
            public ResultValueOfstring Stock_StockCards_Delete(StockCardsDeleteArg stockCardsDeleteArg) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            stockCardsDeleteArg}, "Stock_StockCards_Delete")));
            }
            
            public ResultValueOfstring Stock_StockCards_Mark(StockCardsMarkArg stockCardsMarkArg) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            stockCardsMarkArg}, "Stock_StockCards_Mark")));
            }
            
            public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCards_ListSettings(StockCardsListSettingsArg stockCardsListSettingsArg) {
                return ((ResultValueOfAvailableBookSettingsoh78P09Q)(this.Invoke(new object[] {
                            stockCardsListSettingsArg}, "Stock_StockCards_ListSettings")));
            }
            
            public ResultValueOfStockCardInventoryDataeWjjveDs Stock_StockCardsInventory_List(StockCardInventoryListArg stockCardInventoryListArg) {
                return ((ResultValueOfStockCardInventoryDataeWjjveDs)(this.Invoke(new object[] {
                            stockCardInventoryListArg}, "Stock_StockCardsInventory_List")));
            }
            
            public ResultValueOfStockCardInventoryFindDataeWjjveDs Stock_StockCardsInventory_Find(StockCardInventoryFindArg stockCardInventoryFindArg) {
                return ((ResultValueOfStockCardInventoryFindDataeWjjveDs)(this.Invoke(new object[] {
                            stockCardInventoryFindArg}, "Stock_StockCardsInventory_Find")));
            }
            
            public ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCardsInventory_ListSettings(StockCardInventoryListFilterArg stockCardInventoryListFilterArg) {
                return ((ResultValueOfAvailableBookSettingsoh78P09Q)(this.Invoke(new object[] {
                            stockCardInventoryListFilterArg}, "Stock_StockCardsInventory_ListSettings")));
            }
            
            public ResultValueOfstring Stock_StockCardsInventory_Update(StockCardInventoryUpdateArg stockCardInventoryUpdateArg) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            stockCardInventoryUpdateArg}, "Stock_StockCardsInventory_Update")));
            }
            
            public ResultValueOfOrdersReceivedStateDatafc5CCFc1 Stock_OrdersReceived_States_List() {
                return ((ResultValueOfOrdersReceivedStateDatafc5CCFc1)(this.Invoke(new object[0], "Stock_OrdersReceived_States_List")));
            }
            
            public System.IO.Stream System_Ping() {
                return ((System.IO.Stream)(this.Invoke(new object[0], "System_Ping")));
            }
            
            public ResultValueOfReceiveNotesListDataxzY45Ga7 Stock_ReceiveNotes_List(ReceiveNotesListArg receiveNotesListArg) {
                return ((ResultValueOfReceiveNotesListDataxzY45Ga7)(this.Invoke(new object[] {
                            receiveNotesListArg}, "Stock_ReceiveNotes_List")));
            }
            
            public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReceiveNotes_ListSettings(ReceiveNotesListSettingsArg receiveNotesListSettingsArg) {
                return ((ResultValueOfAvailableBookSettingsoh78P09Q)(this.Invoke(new object[] {
                            receiveNotesListSettingsArg}, "Stock_ReceiveNotes_ListSettings")));
            }
            
            public ResultValueOfReceiveNotexzY45Ga7 Stock_ReceiveNote_Get(ReceiveNoteGetArg receiveNoteGetArg) {
                return ((ResultValueOfReceiveNotexzY45Ga7)(this.Invoke(new object[] {
                            receiveNoteGetArg}, "Stock_ReceiveNote_Get")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Add(ReceiveNoteAddArg receiveNoteAddArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            receiveNoteAddArg}, "Stock_ReceiveNote_Add")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Update(ReceiveNoteHeader receiveNoteHeader) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            receiveNoteHeader}, "Stock_ReceiveNote_Update")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Items_BatchUpdate(ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            receiveNoteItemsBatchUpdateArg}, "Stock_ReceiveNote_Items_BatchUpdate")));
            }
            
            public ResultValueOfstring Stock_ReceiveNote_Delete(ReceiveNoteDeleteArg receiveNoteDeleteArg) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            receiveNoteDeleteArg}, "Stock_ReceiveNote_Delete")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_StockInAmountUpdate(ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            receiveNoteStockInAmountUpdateArg}, "Stock_ReceiveNote_StockInAmountUpdate")));
            }
            
            public ResultValueOfReleaseNotesListDataYTwCIcBH Stock_ReleaseNotes_List(ReleaseNotesListArg releaseNotesListArg) {
                return ((ResultValueOfReleaseNotesListDataYTwCIcBH)(this.Invoke(new object[] {
                            releaseNotesListArg}, "Stock_ReleaseNotes_List")));
            }
            
            public ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReleaseNotes_ListSettings(ReleaseNotesListSettingsArg ListSettingsArg) {
                return ((ResultValueOfAvailableBookSettingsoh78P09Q)(this.Invoke(new object[] {
                            ListSettingsArg}, "Stock_ReleaseNotes_ListSettings")));
            }
            
            public ResultValueOfReleaseNoteYTwCIcBH Stock_ReleaseNote_Get(ReleaseNoteGetArg releaseNoteGetArg) {
                return ((ResultValueOfReleaseNoteYTwCIcBH)(this.Invoke(new object[] {
                            releaseNoteGetArg}, "Stock_ReleaseNote_Get")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Add(ReleaseNoteAddArg releaseNoteAddArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            releaseNoteAddArg}, "Stock_ReleaseNote_Add")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Update(ReleaseNoteHeader releaseNoteHeader) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            releaseNoteHeader}, "Stock_ReleaseNote_Update")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Items_BatchUpdate(ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            releaseNoteItemsBatchUpdateArg}, "Stock_ReleaseNote_Items_BatchUpdate")));
            }
            
            public ResultValueOfstring Stock_ReleaseNote_Delete(ReleaseNoteDeleteArg releaseNoteDeleteArg) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            releaseNoteDeleteArg}, "Stock_ReleaseNote_Delete")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            releaseNoteStockOutAmountUpdateArg}, "Stock_ReleaseNote_StockOutAmountUpdate")));
            }
            
            public ResultValueOfOrdersReceivedListDatapHCi6_S9o Stock_OrdersReceived_List(OrdersReceivedListArg ordersReceivedListArg) {
                return ((ResultValueOfOrdersReceivedListDatapHCi6_S9o)(this.Invoke(new object[] {
                            ordersReceivedListArg}, "Stock_OrdersReceived_List")));
            }
            
            public ResultValueOfAvailableBookSettingsoh78P09Q Stock_OrdersReceived_ListSettings(OrdersReceivedListSettingsArg ListSettingsArg) {
                return ((ResultValueOfAvailableBookSettingsoh78P09Q)(this.Invoke(new object[] {
                            ListSettingsArg}, "Stock_OrdersReceived_ListSettings")));
            }
            
            public ResultValueOfOrderReceivedpHCi6_S9o Stock_OrderReceived_Get(OrderReceivedGetArg orderReceivedGetArg) {
                return ((ResultValueOfOrderReceivedpHCi6_S9o)(this.Invoke(new object[] {
                            orderReceivedGetArg}, "Stock_OrderReceived_Get")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Add(OrderReceivedAddArg orderReceivedAddArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            orderReceivedAddArg}, "Stock_OrderReceived_Add")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Update(OrderReceivedHeader orderReceivedHeader) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            orderReceivedHeader}, "Stock_OrderReceived_Update")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Items_BatchUpdate(OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            orderReceivedItemsBatchUpdateArg}, "Stock_OrderReceived_Items_BatchUpdate")));
            }
            
            public ResultValueOfstring Stock_OrderReceived_Delete(OrderReceivedDeleteArg orderReceivedDeleteArg) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            orderReceivedDeleteArg}, "Stock_OrderReceived_Delete")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_AmountVerifiedUpdate(OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            orderReceivedAmountVerifiedUpdateArg}, "Stock_OrderReceived_AmountVerifiedUpdate")));
            }
            
            public ResultValueOfArrayOfStockXrDalMGG Stock_List() {
                return ((ResultValueOfArrayOfStockXrDalMGG)(this.Invoke(new object[0], "Stock_List")));
            }
            
            public ResultValueOfArrayOfUnitwiZrPO1B Common_Units_List() {
                return ((ResultValueOfArrayOfUnitwiZrPO1B)(this.Invoke(new object[0], "Common_Units_List")));
            }
            
            public ResultValueOfArrayOfCurrencyInfomk8_P_S9QL Common_Currency_List() {
                return ((ResultValueOfArrayOfCurrencyInfomk8_P_S9QL)(this.Invoke(new object[0], "Common_Currency_List")));
            }
            
            public ResultValueOfstring User_LoginSalt(string userName) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            userName}, "User_LoginSalt")));
            }
            
            public ResultValueOfUserInfoTesVf3Nx User_Login(UserLoginArg userLoginArg) {
                return ((ResultValueOfUserInfoTesVf3Nx)(this.Invoke(new object[] {
                            userLoginArg}, "User_Login")));
            }
            
            public ResultValueOfstring User_Logout(string guid) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            guid}, "User_Logout")));
            }
            
            public ResultValueOfCompanyInfom60_ShwyM Company_Info() {
                return ((ResultValueOfCompanyInfom60_ShwyM)(this.Invoke(new object[0], "Company_Info")));
            }
            
            public ResultValueOfCompanySettingsm60_ShwyM Company_Settings() {
                return ((ResultValueOfCompanySettingsm60_ShwyM)(this.Invoke(new object[0], "Company_Settings")));
            }
            
            public ResultValueOfMovementDocumentTypeDataWI3S59Fe Stock_MovementDocumentTypes_List(MovementDocumentTypesArgs movementDocumentTypesArgs) {
                return ((ResultValueOfMovementDocumentTypeDataWI3S59Fe)(this.Invoke(new object[] {
                            movementDocumentTypesArgs}, "Stock_MovementDocumentTypes_List")));
            }
            
            public ResultValueOfBusinessPartnersFindDataWqcPyoq7 BusinessPartner_Find(BusinessPartnerFindArg businessPartnerFindArg) {
                return ((ResultValueOfBusinessPartnersFindDataWqcPyoq7)(this.Invoke(new object[] {
                            businessPartnerFindArg}, "BusinessPartner_Find")));
            }
            
            public ResultValueOfBusinessPartnerListDataWqcPyoq7 BusinessPartners_List(BusinessPartnerListArg businessPartnerListArg) {
                return ((ResultValueOfBusinessPartnerListDataWqcPyoq7)(this.Invoke(new object[] {
                            businessPartnerListArg}, "BusinessPartners_List")));
            }
            
            public ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Branches_BatchUpdate(BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg) {
                return ((ResultValueOfRecordBaseInfoV1UucvcE)(this.Invoke(new object[] {
                            businessPartnerBranchesBatchUpdateArg}, "BusinessPartner_Branches_BatchUpdate")));
            }
            
            public bool User_IsLogin(string guid) {
                return ((bool)(this.Invoke(new object[] {
                            guid}, "User_IsLogin")));
            }
            
            public Version System_Version() {
                return ((Version)(this.Invoke(new object[0], "System_Version")));
            }
            
            public ResultValueOfstring System_RefreshCache(System_RefreshCacheArg system_RefreshCacheArg) {
                return ((ResultValueOfstring)(this.Invoke(new object[] {
                            system_RefreshCacheArg}, "System_RefreshCache")));
            }
            
            public ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 BusinessPartner_CreditLimitInfo(BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg) {
                return ((ResultValueOfBusinessPartnerCreditLimitWqcPyoq7)(this.Invoke(new object[] {
                            businessPartnerCreditLimitArg}, "BusinessPartner_CreditLimitInfo")));
            }
            
            public ResultValueOfArrayOfCompanyBranchm60_ShwyM Company_Branch_List() {
                return ((ResultValueOfArrayOfCompanyBranchm60_ShwyM)(this.Invoke(new object[0], "Company_Branch_List")));
            }
            
            public ResultValueOfArrayOfLoggedUserInfoTesVf3Nx Users_LoggedOnOBERON() {
                return ((ResultValueOfArrayOfLoggedUserInfoTesVf3Nx)(this.Invoke(new object[0], "Users_LoggedOnOBERON")));
            }
            
            public ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx Users_LoggedOnWebService() {
                return ((ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx)(this.Invoke(new object[0], "Users_LoggedOnWebService")));
            }
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IOBERONServiceGen2,
        }
    }
}
