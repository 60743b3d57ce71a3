namespace IXVOTRO.Resources.Language
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AppResources_en
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AppResources_en()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXVOTRO.Resources.Language.AppResources.en", typeof(AppResources_en).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string btn_Done { get { return ResourceManager.GetString("btn_Done", resourceCulture); } }
        public static string btn_EditWebServiceManually { get { return ResourceManager.GetString("btn_EditWebServiceManually", resourceCulture); } }
        public static string btn_Next { get { return ResourceManager.GetString("btn_Next", resourceCulture); } }
        public static string btn_Save { get { return ResourceManager.GetString("btn_Save", resourceCulture); } }
        public static string btn_ScanQRCode { get { return ResourceManager.GetString("btn_ScanQRCode", resourceCulture); } }
        public static string btn_SelectLanguage { get { return ResourceManager.GetString("btn_SelectLanguage", resourceCulture); } }
        public static string btn_SendLog { get { return ResourceManager.GetString("btn_SendLog", resourceCulture); } }
        public static string btn_WebService_ShowQRCode { get { return ResourceManager.GetString("btn_WebService_ShowQRCode", resourceCulture); } }
        public static string Entry_IPAddressWebService { get { return ResourceManager.GetString("Entry_IPAddressWebService", resourceCulture); } }
        public static string Entry_LoginName { get { return ResourceManager.GetString("Entry_LoginName", resourceCulture); } }
        public static string Entry_LoginPassword { get { return ResourceManager.GetString("Entry_LoginPassword", resourceCulture); } }
        public static string Entry_PIN { get { return ResourceManager.GetString("Entry_PIN", resourceCulture); } }
        public static string lbl_AboutApp { get { return ResourceManager.GetString("lbl_AboutApp", resourceCulture); } }
        public static string lbl_AddNewItem { get { return ResourceManager.GetString("lbl_AddNewItem", resourceCulture); } }
        public static string lbl_Amount { get { return ResourceManager.GetString("lbl_Amount", resourceCulture); } }
        public static string lbl_IXVOTRO { get { return ResourceManager.GetString("lbl_IXVOTRO", resourceCulture); } }
        public static string lbl_IXVOTRODatePublish { get { return ResourceManager.GetString("lbl_IXVOTRODatePublish", resourceCulture); } }
        public static string lbl_IXVOTROVersion { get { return ResourceManager.GetString("lbl_IXVOTROVersion", resourceCulture); } }
        public static string lbl_IXVOTROVersionWebService { get { return ResourceManager.GetString("lbl_IXVOTROVersionWebService", resourceCulture); } }
        public static string lbl_Bluetooth_Disconnect { get { return ResourceManager.GetString("lbl_Bluetooth_Disconnect", resourceCulture); } }
        public static string lbl_Bluetooth_StatusConnected { get { return ResourceManager.GetString("lbl_Bluetooth_StatusConnected", resourceCulture); } }
        public static string lbl_Bluetooth_StatusDisconnected { get { return ResourceManager.GetString("lbl_Bluetooth_StatusDisconnected", resourceCulture); } }
        public static string lbl_BluetoothScanner { get { return ResourceManager.GetString("lbl_BluetoothScanner", resourceCulture); } }
        public static string lbl_Company { get { return ResourceManager.GetString("lbl_Company", resourceCulture); } }
        public static string lbl_Connect { get { return ResourceManager.GetString("lbl_Connect", resourceCulture); } }
        public static string lbl_Debug { get { return ResourceManager.GetString("lbl_Debug", resourceCulture); } }
        public static string lbl_DocumentItemPrice { get { return ResourceManager.GetString("lbl_DocumentItemPrice", resourceCulture); } }
        public static string lbl_email { get { return ResourceManager.GetString("lbl_email", resourceCulture); } }
        public static string lbl_EmailCapital { get { return ResourceManager.GetString("lbl_EmailCapital", resourceCulture); } }
        public static string lbl_Find { get { return ResourceManager.GetString("lbl_Find", resourceCulture); } }
        public static string lbl_InfoTextConnection { get { return ResourceManager.GetString("lbl_InfoTextConnection", resourceCulture); } }
        public static string lbl_Inventory { get { return ResourceManager.GetString("lbl_Inventory", resourceCulture); } }
        public static string lbl_Inventory_AdditionalInfo { get { return ResourceManager.GetString("lbl_Inventory_AdditionalInfo", resourceCulture); } }
        public static string lbl_Inventory_Amount { get { return ResourceManager.GetString("lbl_Inventory_Amount", resourceCulture); } }
        public static string lbl_Inventory_Barcode { get { return ResourceManager.GetString("lbl_Inventory_Barcode", resourceCulture); } }
        public static string lbl_Inventory_EvidenceAmount { get { return ResourceManager.GetString("lbl_Inventory_EvidenceAmount", resourceCulture); } }
        public static string lbl_Inventory_IncrementalMode { get { return ResourceManager.GetString("lbl_Inventory_IncrementalMode", resourceCulture); } }
        public static string lbl_Inventory_ItemCode { get { return ResourceManager.GetString("lbl_Inventory_ItemCode", resourceCulture); } }
        public static string lbl_Inventory_Physical { get { return ResourceManager.GetString("lbl_Inventory_Physical", resourceCulture); } }
        public static string lbl_Inventory_Price { get { return ResourceManager.GetString("lbl_Inventory_Price", resourceCulture); } }
        public static string lbl_Inventory_PriceCapital { get { return ResourceManager.GetString("lbl_Inventory_PriceCapital", resourceCulture); } }
        public static string lbl_Inventory_SaveCapital { get { return ResourceManager.GetString("lbl_Inventory_SaveCapital", resourceCulture); } }
        public static string lbl_Inventory_SendAfterScan { get { return ResourceManager.GetString("lbl_Inventory_SendAfterScan", resourceCulture); } }
        public static string lbl_Inventory_Settings { get { return ResourceManager.GetString("lbl_Inventory_Settings", resourceCulture); } }
        public static string lbl_Inventory_SuccessUpdate { get { return ResourceManager.GetString("lbl_Inventory_SuccessUpdate", resourceCulture); } }
        public static string lbl_Language { get { return ResourceManager.GetString("lbl_Language", resourceCulture); } }
        public static string lbl_Location { get { return ResourceManager.GetString("lbl_Location", resourceCulture); } }
        public static string lbl_Logout { get { return ResourceManager.GetString("lbl_Logout", resourceCulture); } }
        public static string lbl_NameCapital { get { return ResourceManager.GetString("lbl_NameCapital", resourceCulture); } }
        public static string lbl_OBERONDate { get { return ResourceManager.GetString("lbl_OBERONDate", resourceCulture); } }
        public static string lbl_OBERONVersion { get { return ResourceManager.GetString("lbl_OBERONVersion", resourceCulture); } }
        public static string lbl_OnlineUserGuide { get { return ResourceManager.GetString("lbl_OnlineUserGuide", resourceCulture); } }
        public static string lbl_PageQuickSale { get { return ResourceManager.GetString("lbl_PageQuickSale", resourceCulture); } }
        public static string lbl_phone { get { return ResourceManager.GetString("lbl_phone", resourceCulture); } }
        public static string lbl_Price { get { return ResourceManager.GetString("lbl_Price", resourceCulture); } }
        public static string lbl_PriceCheck { get { return ResourceManager.GetString("lbl_PriceCheck", resourceCulture); } }
        public static string lbl_PriceCheck_Mark { get { return ResourceManager.GetString("lbl_PriceCheck_Mark", resourceCulture); } }
        public static string lbl_PriceCheck_Marked { get { return ResourceManager.GetString("lbl_PriceCheck_Marked", resourceCulture); } }
        public static string lbl_PriceCheck_Unmarked { get { return ResourceManager.GetString("lbl_PriceCheck_Unmarked", resourceCulture); } }
        public static string lbl_PriceWithoutVAT { get { return ResourceManager.GetString("lbl_PriceWithoutVAT", resourceCulture); } }
        public static string lbl_PriceWithVAT { get { return ResourceManager.GetString("lbl_PriceWithVAT", resourceCulture); } }
        public static string lbl_Publisher { get { return ResourceManager.GetString("lbl_Publisher", resourceCulture); } }
        public static string lbl_ReceiveNote { get { return ResourceManager.GetString("lbl_ReceiveNote", resourceCulture); } }
        public static string lbl_ReceiveNotes { get { return ResourceManager.GetString("lbl_ReceiveNotes", resourceCulture); } }
        public static string lbl_ReleaseNote { get { return ResourceManager.GetString("lbl_ReleaseNote", resourceCulture); } }
        public static string lbl_ReleaseNote_FilterSettings { get { return ResourceManager.GetString("lbl_ReleaseNote_FilterSettings", resourceCulture); } }
        public static string lbl_ReleaseNote_Limit { get { return ResourceManager.GetString("lbl_ReleaseNote_Limit", resourceCulture); } }
        public static string lbl_ReleaseNote_ListPage_PriceWithoutVAT { get { return ResourceManager.GetString("lbl_ReleaseNote_ListPage_PriceWithoutVAT", resourceCulture); } }
        public static string lbl_ReleaseNote_ListPage_PriceWithVAT { get { return ResourceManager.GetString("lbl_ReleaseNote_ListPage_PriceWithVAT", resourceCulture); } }
        public static string lbl_ReleaseNote_MovementType { get { return ResourceManager.GetString("lbl_ReleaseNote_MovementType", resourceCulture); } }
        public static string lbl_ReleaseNote_NavigationInfo { get { return ResourceManager.GetString("lbl_ReleaseNote_NavigationInfo", resourceCulture); } }
        public static string lbl_ReleaseNote_New { get { return ResourceManager.GetString("lbl_ReleaseNote_New", resourceCulture); } }
        public static string lbl_ReleaseNote_Period { get { return ResourceManager.GetString("lbl_ReleaseNote_Period", resourceCulture); } }
        public static string lbl_ReleaseNote_Period_1 { get { return ResourceManager.GetString("lbl_ReleaseNote_Period_1", resourceCulture); } }
        public static string lbl_ReleaseNote_Period_10 { get { return ResourceManager.GetString("lbl_ReleaseNote_Period_10", resourceCulture); } }
        public static string lbl_ReleaseNote_Period_365 { get { return ResourceManager.GetString("lbl_ReleaseNote_Period_365", resourceCulture); } }
        public static string lbl_ReleaseNote_Period_All { get { return ResourceManager.GetString("lbl_ReleaseNote_Period_All", resourceCulture); } }
        public static string lbl_ReleaseNote_Period_Month { get { return ResourceManager.GetString("lbl_ReleaseNote_Period_Month", resourceCulture); } }
        public static string lbl_ReleaseNote_PriceUnit_WithoutVAT { get { return ResourceManager.GetString("lbl_ReleaseNote_PriceUnit_WithoutVAT", resourceCulture); } }
        public static string lbl_ReleaseNote_PriceUnit_WithVAT { get { return ResourceManager.GetString("lbl_ReleaseNote_PriceUnit_WithVAT", resourceCulture); } }
        public static string lbl_ReleaseNote_Settings { get { return ResourceManager.GetString("lbl_ReleaseNote_Settings", resourceCulture); } }
        public static string lbl_ReleaseNote_Sort_BusinessPartner { get { return ResourceManager.GetString("lbl_ReleaseNote_Sort_BusinessPartner", resourceCulture); } }
        public static string lbl_ReleaseNote_Sort_Date { get { return ResourceManager.GetString("lbl_ReleaseNote_Sort_Date", resourceCulture); } }
        public static string lbl_ReleaseNote_Sort_Number { get { return ResourceManager.GetString("lbl_ReleaseNote_Sort_Number", resourceCulture); } }
        public static string lbl_ReleaseNote_Sort_Price { get { return ResourceManager.GetString("lbl_ReleaseNote_Sort_Price", resourceCulture); } }
        public static string lbl_ReleaseNote_SortBy { get { return ResourceManager.GetString("lbl_ReleaseNote_SortBy", resourceCulture); } }
        public static string lbl_ReleaseNoteItem { get { return ResourceManager.GetString("lbl_ReleaseNoteItem", resourceCulture); } }
        public static string lbl_ReleaseNoteItem_AdditionalInfo { get { return ResourceManager.GetString("lbl_ReleaseNoteItem_AdditionalInfo", resourceCulture); } }
        public static string lbl_ReleaseNoteItem_Notice { get { return ResourceManager.GetString("lbl_ReleaseNoteItem_Notice", resourceCulture); } }
        public static string lbl_ReleaseNoteItem_NoticePlaceholder { get { return ResourceManager.GetString("lbl_ReleaseNoteItem_NoticePlaceholder", resourceCulture); } }
        public static string lbl_ReleaseNoteMovementTypePicker { get { return ResourceManager.GetString("lbl_ReleaseNoteMovementTypePicker", resourceCulture); } }
        public static string lbl_ReleaseNotes { get { return ResourceManager.GetString("lbl_ReleaseNotes", resourceCulture); } }
        public static string lbl_Save { get { return ResourceManager.GetString("lbl_Save", resourceCulture); } }
        public static string lbl_Search { get { return ResourceManager.GetString("lbl_Search", resourceCulture); } }
        public static string lbl_SearchSettings { get { return ResourceManager.GetString("lbl_SearchSettings", resourceCulture); } }
        public static string lbl_SearchSettings_Automatically { get { return ResourceManager.GetString("lbl_SearchSettings_Automatically", resourceCulture); } }
        public static string lbl_SearchSettings_StockCardNumber { get { return ResourceManager.GetString("lbl_SearchSettings_StockCardNumber", resourceCulture); } }
        public static string lbl_SearchSettings_WeightCode { get { return ResourceManager.GetString("lbl_SearchSettings_WeightCode", resourceCulture); } }
        public static string lbl_SearchStockCard { get { return ResourceManager.GetString("lbl_SearchStockCard", resourceCulture); } }
        public static string lbl_SelectLanguage { get { return ResourceManager.GetString("lbl_SelectLanguage", resourceCulture); } }
        public static string lbl_SerialNumbers { get { return ResourceManager.GetString("lbl_SerialNumbers", resourceCulture); } }
        public static string lbl_SerialNumbers_Entered { get { return ResourceManager.GetString("lbl_SerialNumbers_Entered", resourceCulture); } }
        public static string lbl_SerialNumbers_RequireToEnter { get { return ResourceManager.GetString("lbl_SerialNumbers_RequireToEnter", resourceCulture); } }
        public static string lbl_Settings { get { return ResourceManager.GetString("lbl_Settings", resourceCulture); } }
        public static string lbl_Settings_Demo { get { return ResourceManager.GetString("lbl_Settings_Demo", resourceCulture); } }
        public static string lbl_Settings_DemoMode { get { return ResourceManager.GetString("lbl_Settings_DemoMode", resourceCulture); } }
        public static string lbl_Settings_DeviceID { get { return ResourceManager.GetString("lbl_Settings_DeviceID", resourceCulture); } }
        public static string lbl_Settings_ExitApp { get { return ResourceManager.GetString("lbl_Settings_ExitApp", resourceCulture); } }
        public static string lbl_Settings_User { get { return ResourceManager.GetString("lbl_Settings_User", resourceCulture); } }
        public static string lbl_Settings_WaiterPIN { get { return ResourceManager.GetString("lbl_Settings_WaiterPIN", resourceCulture); } }
        public static string lbl_Stock { get { return ResourceManager.GetString("lbl_Stock", resourceCulture); } }
        public static string lbl_Stockcard { get { return ResourceManager.GetString("lbl_Stockcard", resourceCulture); } }
        public static string lbl_StockCardDetail { get { return ResourceManager.GetString("lbl_StockCardDetail", resourceCulture); } }
        public static string lbl_StockCardLocation { get { return ResourceManager.GetString("lbl_StockCardLocation", resourceCulture); } }
        public static string lbl_StockcardPicker { get { return ResourceManager.GetString("lbl_StockcardPicker", resourceCulture); } }
        public static string lbl_StockGroup { get { return ResourceManager.GetString("lbl_StockGroup", resourceCulture); } }
        public static string lbl_Stockout { get { return ResourceManager.GetString("lbl_Stockout", resourceCulture); } }
        public static string lbl_StockSettings { get { return ResourceManager.GetString("lbl_StockSettings", resourceCulture); } }
        public static string lbl_Table_NewBillOpen { get { return ResourceManager.GetString("lbl_Table_NewBillOpen", resourceCulture); } }
        public static string lbl_Table_NewBillOpenWithName { get { return ResourceManager.GetString("lbl_Table_NewBillOpenWithName", resourceCulture); } }
        public static string lbl_TelephoneCapital { get { return ResourceManager.GetString("lbl_TelephoneCapital", resourceCulture); } }
        public static string lbl_TestConnection { get { return ResourceManager.GetString("lbl_TestConnection", resourceCulture); } }
        public static string lbl_UnitOfMeasure { get { return ResourceManager.GetString("lbl_UnitOfMeasure", resourceCulture); } }
        public static string lbl_UserGuide { get { return ResourceManager.GetString("lbl_UserGuide", resourceCulture); } }
        public static string lbl_VATRate { get { return ResourceManager.GetString("lbl_VATRate", resourceCulture); } }
        public static string lbl_VersionInfo_MInimalVersion { get { return ResourceManager.GetString("lbl_VersionInfo_MInimalVersion", resourceCulture); } }
        public static string lbl_WaiterFoodMenu_PopupShowSideDish { get { return ResourceManager.GetString("lbl_WaiterFoodMenu_PopupShowSideDish", resourceCulture); } }
        public static string lbl_WebService { get { return ResourceManager.GetString("lbl_WebService", resourceCulture); } }
        public static string lbl_WebService_QRCode { get { return ResourceManager.GetString("lbl_WebService_QRCode", resourceCulture); } }
        public static string lbl_WelcomeMessage { get { return ResourceManager.GetString("lbl_WelcomeMessage", resourceCulture); } }
        public static string msg_Connection_DeviceOFF { get { return ResourceManager.GetString("msg_Connection_DeviceOFF", resourceCulture); } }
        public static string msg_Connection_Timeout { get { return ResourceManager.GetString("msg_Connection_Timeout", resourceCulture); } }
        public static string msg_ConnectionInitializeUnspecifiedIP { get { return ResourceManager.GetString("msg_ConnectionInitializeUnspecifiedIP", resourceCulture); } }
        public static string msg_ConnectToWebservice_LLS_ErrorVersion { get { return ResourceManager.GetString("msg_ConnectToWebservice_LLS_ErrorVersion", resourceCulture); } }
        public static string msg_ConnectToWebservice_OK { get { return ResourceManager.GetString("msg_ConnectToWebservice_OK", resourceCulture); } }
        public static string msg_English { get { return ResourceManager.GetString("msg_English", resourceCulture); } }
        public static string msg_LanguageChanged { get { return ResourceManager.GetString("msg_LanguageChanged", resourceCulture); } }
        public static string msg_LoadDataCommon_ErrorTimeout { get { return ResourceManager.GetString("msg_LoadDataCommon_ErrorTimeout", resourceCulture); } }
        public static string msg_LoadingScreen_Finilizing { get { return ResourceManager.GetString("msg_LoadingScreen_Finilizing", resourceCulture); } }
        public static string msg_LoadingScreen_LoadSettings { get { return ResourceManager.GetString("msg_LoadingScreen_LoadSettings", resourceCulture); } }
        public static string msg_LoadingScreen_ObjectInitializing { get { return ResourceManager.GetString("msg_LoadingScreen_ObjectInitializing", resourceCulture); } }
        public static string msg_LoadingScreen_StartupInitializing { get { return ResourceManager.GetString("msg_LoadingScreen_StartupInitializing", resourceCulture); } }
        public static string msg_LoadingScreen_StockCards { get { return ResourceManager.GetString("msg_LoadingScreen_StockCards", resourceCulture); } }
        public static string msg_Login_PIN_Required { get { return ResourceManager.GetString("msg_Login_PIN_Required", resourceCulture); } }
        public static string msg_LogoutValidation { get { return ResourceManager.GetString("msg_LogoutValidation", resourceCulture); } }
        public static string msg_Notify_OffLine { get { return ResourceManager.GetString("msg_Notify_OffLine", resourceCulture); } }
        public static string msg_Notify_OnLine { get { return ResourceManager.GetString("msg_Notify_OnLine", resourceCulture); } }
        public static string msg_QRCodeValidation_EmptyString { get { return ResourceManager.GetString("msg_QRCodeValidation_EmptyString", resourceCulture); } }
        public static string msg_QRCodeValidation_InvalidFormat { get { return ResourceManager.GetString("msg_QRCodeValidation_InvalidFormat", resourceCulture); } }
        public static string msg_QRCodeValidation_NoParameters { get { return ResourceManager.GetString("msg_QRCodeValidation_NoParameters", resourceCulture); } }
        public static string msg_Setting_QRCode_ReadNoWaiter { get { return ResourceManager.GetString("msg_Setting_QRCode_ReadNoWaiter", resourceCulture); } }
        public static string msg_Slovak { get { return ResourceManager.GetString("msg_Slovak", resourceCulture); } }
        public static string msg_Title_ConnectToWebservice { get { return ResourceManager.GetString("msg_Title_ConnectToWebservice", resourceCulture); } }
        public static string msg_Title_UploadLogs { get { return ResourceManager.GetString("msg_Title_UploadLogs", resourceCulture); } }
        public static string msg_WaiterLogin_WrongPIN { get { return ResourceManager.GetString("msg_WaiterLogin_WrongPIN", resourceCulture); } }
        public static string msg_WaiterSettings_TerminalNotAvailable { get { return ResourceManager.GetString("msg_WaiterSettings_TerminalNotAvailable", resourceCulture); } }
        public static string msg_WaiterSettings_TerminalNotAvailableOniOS { get { return ResourceManager.GetString("msg_WaiterSettings_TerminalNotAvailableOniOS", resourceCulture); } }
        public static string msgBox_Close { get { return ResourceManager.GetString("msgBox_Close", resourceCulture); } }
        public static string msgbox_FeatureNotAllowed { get { return ResourceManager.GetString("msgbox_FeatureNotAllowed", resourceCulture); } }
        public static string msgBox_No { get { return ResourceManager.GetString("msgBox_No", resourceCulture); } }
        public static string msgBox_Yes { get { return ResourceManager.GetString("msgBox_Yes", resourceCulture); } }
        public static string plh_Search { get { return ResourceManager.GetString("plh_Search", resourceCulture); } }
        public static string switch_FileLoggingEnabled { get { return ResourceManager.GetString("switch_FileLoggingEnabled", resourceCulture); } }
        public static string switch_SecureConnection { get { return ResourceManager.GetString("switch_SecureConnection", resourceCulture); } }
        public static string UploadLogs_LogIsEmpty { get { return ResourceManager.GetString("UploadLogs_LogIsEmpty", resourceCulture); } }
        public static string UploadLogs_LogSendOK { get { return ResourceManager.GetString("UploadLogs_LogSendOK", resourceCulture); } }
        public static string UploadLogs_SendLogQuestion { get { return ResourceManager.GetString("UploadLogs_SendLogQuestion", resourceCulture); } }
    }
}
