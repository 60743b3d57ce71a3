namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartner.enm_BussinesPartner_Vendor_Type", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.Shared.BusinessPartners")]
    public enum BusinessPartnerenm_BussinesPartner_Vendor_Type : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Not_Set = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wholesaler = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retailer = 0,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Devices")]
    public enum DeviceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CashRegister = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FiskalModule = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrinterReceipt = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentTerminal = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BarCodeScanner = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisplayCustomer = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrinterKitchen = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ElectronicScale = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PID = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReader = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttendanceTerminal = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SignaturePad = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorKey = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDA = 12,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Main.enm_BillItemRegisterFlag", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.Devices")]
    public enum Mainenm_BillItemRegisterFlag : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Negative = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Refund = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discount = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Repair = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefundAdvance = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefundVoucher = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_LoginPasswordType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Users")]
    public enum enm_LoginPasswordType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PIN = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hashed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Everyone = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_Parameter.enm_ValueType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.Stock.StockCards")]
    public enum StockCard_Parameterenm_ValueType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumericPrecision1 = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumericPrecision2 = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumericPrecision3 = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_ConditionTypes", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings" +
        "")]
    public enum enm_ConditionTypes : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsEqual = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEqual = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsGreater = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsSmaller = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InRange = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInRange = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contains = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotContains = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartsWith = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EndsWith = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InList = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInList = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EqualAndGreaterThan = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_DataTypes", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings")]
    public enum enm_DataTypes : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decimal = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_SortingDirection", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings")]
    public enum enm_SortingDirection : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Asc = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Desc = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OBERONServiceGen2.IOBERONServiceGen2")]
    public interface IOBERONServiceGen2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Info", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_InfoResponse")]
        ResultValueOfCompanyInfom60_ShwyM Company_Info();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Settings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_SettingsResponse")]
        ResultValueOfCompanySettingsm60_ShwyM Company_Settings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Company_Branch_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Company_Branch_ListResponse")]
        ResultValueOfArrayOfCompanyBranchm60_ShwyM Company_Branch_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Units_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Units_ListResponse")]
        ResultValueOfArrayOfUnitwiZrPO1B Common_Units_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Common_Currency_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Common_Currency_ListResponse")]
        ResultValueOfArrayOfCurrencyInfomk8_P_S9QL Common_Currency_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_FindResponse")]
        ResultValueOfBusinessPartnersFindDataWqcPyoq7 BusinessPartner_Find(BusinessPartnerFindArg businessPartnerFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartners_ListResponse")]
        ResultValueOfBusinessPartnerListDataWqcPyoq7 BusinessPartners_List(BusinessPartnerListArg businessPartnerListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_Branches_BatchUpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE BusinessPartner_Branches_BatchUpdate(BusinessPartnerBranchesBatchUpdateArg businessPartnerBranchesBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfo", ReplyAction="http://tempuri.org/IOBERONServiceGen2/BusinessPartner_CreditLimitInfoResponse")]
        ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 BusinessPartner_CreditLimitInfo(BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ListResponse")]
        ResultValueOfArrayOfStockXrDalMGG Stock_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_MovementDocumentTypes_ListResponse")]
        ResultValueOfMovementDocumentTypeDataWI3S59Fe Stock_MovementDocumentTypes_List(MovementDocumentTypesArgs movementDocumentTypesArgs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_States_ListResponse")]
        ResultValueOfOrdersReceivedStateDatafc5CCFc1 Stock_OrdersReceived_States_List();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListResponse")]
        ResultValueOfStockCardsListDatakKbiFbX9 Stock_StockCards_List(StockCardsListArg stockCardsListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_ListSettingsResponse")]
        ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCards_ListSettings(StockCardsListSettingsArg stockCardsListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_AddResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Add(StockCardUpdateArg stockCardUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCard_UpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_StockCard_Update(StockCardUpdateArg stockCardUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_DeleteResponse")]
        ResultValueOfstring Stock_StockCards_Delete(StockCardsDeleteArg stockCardsDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_FindResponse")]
        ResultValueOfStockCardsFindDatakKbiFbX9 Stock_StockCards_Find(StockCardsFindArg stockCardsFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_Mark", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCards_MarkResponse")]
        ResultValueOfstring Stock_StockCards_Mark(StockCardsMarkArg stockCardsMarkArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListResponse")]
        ResultValueOfStockCardInventoryDataeWjjveDs Stock_StockCardsInventory_List(StockCardInventoryListArg stockCardInventoryListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_ListSettingsResponse")]
        ResultValueOfAvailableBookSettingsoh78P09Q Stock_StockCardsInventory_ListSettings(StockCardInventoryListFilterArg stockCardInventoryListFilterArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_UpdateResponse")]
        ResultValueOfstring Stock_StockCardsInventory_Update(StockCardInventoryUpdateArg stockCardInventoryUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_Find", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_StockCardsInventory_FindResponse")]
        ResultValueOfStockCardInventoryFindDataeWjjveDs Stock_StockCardsInventory_Find(StockCardInventoryFindArg stockCardInventoryFindArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListResponse")]
        ResultValueOfReceiveNotesListDataxzY45Ga7 Stock_ReceiveNotes_List(ReceiveNotesListArg receiveNotesListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNotes_ListSettingsResponse")]
        ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReceiveNotes_ListSettings(ReceiveNotesListSettingsArg receiveNotesListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_GetResponse")]
        ResultValueOfReceiveNotexzY45Ga7 Stock_ReceiveNote_Get(ReceiveNoteGetArg receiveNoteGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_AddResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Add(ReceiveNoteAddArg receiveNoteAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_UpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Update(ReceiveNoteHeader receiveNoteHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Items_BatchUpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_Items_BatchUpdate(ReceiveNoteItemsBatchUpdateArg receiveNoteItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_DeleteResponse")]
        ResultValueOfstring Stock_ReceiveNote_Delete(ReceiveNoteDeleteArg receiveNoteDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReceiveNote_StockInAmountUpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReceiveNote_StockInAmountUpdate(ReceiveNoteStockInAmountUpdateArg receiveNoteStockInAmountUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListResponse")]
        ResultValueOfReleaseNotesListDataYTwCIcBH Stock_ReleaseNotes_List(ReleaseNotesListArg releaseNotesListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNotes_ListSettingsResponse")]
        ResultValueOfAvailableBookSettingsoh78P09Q Stock_ReleaseNotes_ListSettings(ReleaseNotesListSettingsArg releaseNotesListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_GetResponse")]
        ResultValueOfReleaseNoteYTwCIcBH Stock_ReleaseNote_Get(ReleaseNoteGetArg releaseNoteGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_AddResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Add(ReleaseNoteAddArg releaseNoteAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_UpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Update(ReleaseNoteHeader releaseNoteHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Items_BatchUpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_Items_BatchUpdate(ReleaseNoteItemsBatchUpdateArg releaseNoteItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_DeleteResponse")]
        ResultValueOfstring Stock_ReleaseNote_Delete(ReleaseNoteDeleteArg releaseNoteDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ReleaseNote_StockOutAmountUpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListResponse")]
        ResultValueOfOrdersReceivedListDatapHCi6_S9o Stock_OrdersReceived_List(OrdersReceivedListArg ordersReceivedListArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettings", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrdersReceived_ListSettingsResponse")]
        ResultValueOfAvailableBookSettingsoh78P09Q Stock_OrdersReceived_ListSettings(OrdersReceivedListSettingsArg ordersReceivedListSettingsArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Get", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_GetResponse")]
        ResultValueOfOrderReceivedpHCi6_S9o Stock_OrderReceived_Get(OrderReceivedGetArg orderReceivedGetArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Add", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AddResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Add(OrderReceivedAddArg orderReceivedAddArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Update", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_UpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Update(OrderReceivedHeader orderReceivedHeader);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Delete", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_DeleteResponse")]
        ResultValueOfstring Stock_OrderReceived_Delete(OrderReceivedDeleteArg orderReceivedDeleteArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_Items_BatchUpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_Items_BatchUpdate(OrderReceivedItemsBatchUpdateArg orderReceivedItemsBatchUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdate", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_OrderReceived_AmountVerifiedUpdateResponse")]
        ResultValueOfRecordBaseInfoV1UucvcE Stock_OrderReceived_AmountVerifiedUpdate(OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_LoginSalt", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginSaltResponse")]
        ResultValueOfstring User_LoginSalt(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Login", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LoginResponse")]
        ResultValueOfUserInfoTesVf3Nx User_Login(UserLoginArg userLoginArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_IsLogin", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_IsLoginResponse")]
        bool User_IsLogin(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERON", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnOBERONResponse")]
        ResultValueOfArrayOfLoggedUserInfoTesVf3Nx Users_LoggedOnOBERON();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebService", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Users_LoggedOnWebServiceResponse")]
        ResultValueOfArrayOfLoggedWebServiceUserInfoTesVf3Nx Users_LoggedOnWebService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_Logout", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_LogoutResponse")]
        ResultValueOfstring User_Logout(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Ping", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_PingResponse")]
        System.IO.Stream System_Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_Version", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_VersionResponse")]
        Version System_Version();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/System_RefreshCache", ReplyAction="http://tempuri.org/IOBERONServiceGen2/System_RefreshCacheResponse")]
        ResultValueOfstring System_RefreshCache(System_RefreshCacheArg system_RefreshCacheArg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfo", ReplyAction="http://tempuri.org/IOBERONServiceGen2/User_PrivilegesInfoResponse")]
        ResultValueOfPrivilegesInfoV1UucvcE User_PrivilegesInfo(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_List", ReplyAction="http://tempuri.org/IOBERONServiceGen2/Stock_ShippingPackageType_ListResponse")]
        ResultValueOfArrayOfPackageType6h9ASQ1M Stock_ShippingPackageType_List();
    }
}
namespace OBERONServiceGen2_CopyCat {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartner.enm_BussinesPartner_Vendor_Type", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.Shared.BusinessPartners")]
    public enum BusinessPartnerenm_BussinesPartner_Vendor_Type : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Not_Set = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wholesaler = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retailer = 0,
    }
}
