namespace IXVOTRO.Resources.Language {
    /// <summary>
    ///   Třída prostředku se silnými typy pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována nástrojem StronglyTypedResourceBuilder
    // class pomocí nástroje, například ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a poté znovu spusťte ResGen
    // pomocí argumentu /str nebo znovu sestavte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Vrací z mezipaměti použitou instanci ResourceManager třídy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXVOTRO.Resources.Language.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy prostředků se silnými typy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string btn_Connect {
            get {
                return ResourceManager.GetString("btn_Connect", resourceCulture);
            }
        }
        
        public static string btn_Done {
            get {
                return ResourceManager.GetString("btn_Done", resourceCulture);
            }
        }
        
        public static string btn_EditWebServiceManually {
            get {
                return ResourceManager.GetString("btn_EditWebServiceManually", resourceCulture);
            }
        }
        
        public static string btn_Next {
            get {
                return ResourceManager.GetString("btn_Next", resourceCulture);
            }
        }
        
        public static string btn_Save {
            get {
                return ResourceManager.GetString("btn_Save", resourceCulture);
            }
        }
        
        public static string btn_ScanQRCode {
            get {
                return ResourceManager.GetString("btn_ScanQRCode", resourceCulture);
            }
        }
        
        public static string btn_SelectLanguage {
            get {
                return ResourceManager.GetString("btn_SelectLanguage", resourceCulture);
            }
        }
        
        public static string btn_SendLog {
            get {
                return ResourceManager.GetString("btn_SendLog", resourceCulture);
            }
        }
        
        public static string btn_SetAndStockIn {
            get {
                return ResourceManager.GetString("btn_SetAndStockIn", resourceCulture);
            }
        }
        
        public static string btn_SetAndStockOut {
            get {
                return ResourceManager.GetString("btn_SetAndStockOut", resourceCulture);
            }
        }
        
        public static string btn_SetAndVerify {
            get {
                return ResourceManager.GetString("btn_SetAndVerify", resourceCulture);
            }
        }
        
        public static string btn_Stock_AddNonStockItem {
            get {
                return ResourceManager.GetString("btn_Stock_AddNonStockItem", resourceCulture);
            }
        }
        
        public static string btn_StockIn {
            get {
                return ResourceManager.GetString("btn_StockIn", resourceCulture);
            }
        }
        
        public static string btn_StockOut {
            get {
                return ResourceManager.GetString("btn_StockOut", resourceCulture);
            }
        }
        
        public static string btn_VerifyAmount {
            get {
                return ResourceManager.GetString("btn_VerifyAmount", resourceCulture);
            }
        }
        
        public static string btn_WebService_ShowQRCode {
            get {
                return ResourceManager.GetString("btn_WebService_ShowQRCode", resourceCulture);
            }
        }
        
        public static string common_CardType_Collection {
            get {
                return ResourceManager.GetString("common_CardType_Collection", resourceCulture);
            }
        }
        
        public static string common_CardType_NotSet {
            get {
                return ResourceManager.GetString("common_CardType_NotSet", resourceCulture);
            }
        }
        
        public static string common_CardType_Product {
            get {
                return ResourceManager.GetString("common_CardType_Product", resourceCulture);
            }
        }
        
        public static string common_CardType_Recipe {
            get {
                return ResourceManager.GetString("common_CardType_Recipe", resourceCulture);
            }
        }
        
        public static string common_CardType_ReturnablePackaging {
            get {
                return ResourceManager.GetString("common_CardType_ReturnablePackaging", resourceCulture);
            }
        }
        
        public static string common_CardType_Service {
            get {
                return ResourceManager.GetString("common_CardType_Service", resourceCulture);
            }
        }
        
        public static string common_CardType_Simple {
            get {
                return ResourceManager.GetString("common_CardType_Simple", resourceCulture);
            }
        }
        
        public static string common_SalesDiscount_Always {
            get {
                return ResourceManager.GetString("common_SalesDiscount_Always", resourceCulture);
            }
        }
        
        public static string common_SalesDiscount_Ask {
            get {
                return ResourceManager.GetString("common_SalesDiscount_Ask", resourceCulture);
            }
        }
        
        public static string common_SalesDiscount_Never {
            get {
                return ResourceManager.GetString("common_SalesDiscount_Never", resourceCulture);
            }
        }
        
        public static string common_SalesDiscount_NotSet {
            get {
                return ResourceManager.GetString("common_SalesDiscount_NotSet", resourceCulture);
            }
        }
        
        public static string common_SellingPriceCreation_Fixed_Price {
            get {
                return ResourceManager.GetString("common_SellingPriceCreation_Fixed_Price", resourceCulture);
            }
        }
        
        public static string common_SellingPriceCreation_Markup_Percentage {
            get {
                return ResourceManager.GetString("common_SellingPriceCreation_Markup_Percentage", resourceCulture);
            }
        }
        
        public static string common_SellingPriceCreation_Markup_Value {
            get {
                return ResourceManager.GetString("common_SellingPriceCreation_Markup_Value", resourceCulture);
            }
        }
        
        public static string common_SellingPriceCreation_NotSet {
            get {
                return ResourceManager.GetString("common_SellingPriceCreation_NotSet", resourceCulture);
            }
        }
        
        public static string common_SellingPriceCreation_RecomendedPrice {
            get {
                return ResourceManager.GetString("common_SellingPriceCreation_RecomendedPrice", resourceCulture);
            }
        }
        
        public static string common_State {
            get {
                return ResourceManager.GetString("common_State", resourceCulture);
            }
        }
        
        public static string common_Waranty_day {
            get {
                return ResourceManager.GetString("common_Waranty_day", resourceCulture);
            }
        }
        
        public static string common_Waranty_days {
            get {
                return ResourceManager.GetString("common_Waranty_days", resourceCulture);
            }
        }
        
        public static string common_Waranty_days_less6 {
            get {
                return ResourceManager.GetString("common_Waranty_days_less6", resourceCulture);
            }
        }
        
        public static string common_Waranty_lifetime {
            get {
                return ResourceManager.GetString("common_Waranty_lifetime", resourceCulture);
            }
        }
        
        public static string common_Waranty_month {
            get {
                return ResourceManager.GetString("common_Waranty_month", resourceCulture);
            }
        }
        
        public static string common_Waranty_months {
            get {
                return ResourceManager.GetString("common_Waranty_months", resourceCulture);
            }
        }
        
        public static string common_Waranty_months_less5 {
            get {
                return ResourceManager.GetString("common_Waranty_months_less5", resourceCulture);
            }
        }
        
        public static string common_Waranty_not_specified {
            get {
                return ResourceManager.GetString("common_Waranty_not_specified", resourceCulture);
            }
        }
        
        public static string common_Waranty_year {
            get {
                return ResourceManager.GetString("common_Waranty_year", resourceCulture);
            }
        }
        
        public static string common_Waranty_years {
            get {
                return ResourceManager.GetString("common_Waranty_years", resourceCulture);
            }
        }
        
        public static string common_Waranty_years_less5 {
            get {
                return ResourceManager.GetString("common_Waranty_years_less5", resourceCulture);
            }
        }
        
        public static string Entry_IPAddressWebService {
            get {
                return ResourceManager.GetString("Entry_IPAddressWebService", resourceCulture);
            }
        }
        
        public static string Entry_LoginName {
            get {
                return ResourceManager.GetString("Entry_LoginName", resourceCulture);
            }
        }
        
        public static string Entry_LoginPassword {
            get {
                return ResourceManager.GetString("Entry_LoginPassword", resourceCulture);
            }
        }
        
        public static string Entry_PIN {
            get {
                return ResourceManager.GetString("Entry_PIN", resourceCulture);
            }
        }
        
        public static string ErrorMessage_StockCardDetail_StockIteNotOnStore {
            get {
                return ResourceManager.GetString("ErrorMessage_StockCardDetail_StockIteNotOnStore", resourceCulture);
            }
        }
        
        public static string lbl_DocumentFilterView_AllBranches {
            get {
                return ResourceManager.GetString("lbl_DocumentFilterView_AllBranches", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNoteMovementTypePicker {
            get {
                return ResourceManager.GetString("lbl_ReceiveNoteMovementTypePicker", resourceCulture);
            }
        }
        
        public static string lbl_AboutApp {
            get {
                return ResourceManager.GetString("lbl_AboutApp", resourceCulture);
            }
        }
        
        public static string lbl_AddNewItem {
            get {
                return ResourceManager.GetString("lbl_AddNewItem", resourceCulture);
            }
        }
        
        public static string lbl_Amount {
            get {
                return ResourceManager.GetString("lbl_Amount", resourceCulture);
            }
        }
        
        public static string lbl_IXVOTRO {
            get {
                return ResourceManager.GetString("lbl_IXVOTRO", resourceCulture);
            }
        }
        
        public static string lbl_IXVOTRODatePublish {
            get {
                return ResourceManager.GetString("lbl_IXVOTRODatePublish", resourceCulture);
            }
        }
        
        public static string lbl_IXVOTROVersion {
            get {
                return ResourceManager.GetString("lbl_IXVOTROVersion", resourceCulture);
            }
        }
        
        public static string lbl_IXVOTROVersionWebService {
            get {
                return ResourceManager.GetString("lbl_IXVOTROVersionWebService", resourceCulture);
            }
        }
        
        public static string lbl_Barcode {
            get {
                return ResourceManager.GetString("lbl_Barcode", resourceCulture);
            }
        }
        
        public static string lbl_Bluetooth_Disconnect {
            get {
                return ResourceManager.GetString("lbl_Bluetooth_Disconnect", resourceCulture);
            }
        }
        
        public static string lbl_Bluetooth_StatusConnected {
            get {
                return ResourceManager.GetString("lbl_Bluetooth_StatusConnected", resourceCulture);
            }
        }
        
        public static string lbl_Bluetooth_StatusDisconnected {
            get {
                return ResourceManager.GetString("lbl_Bluetooth_StatusDisconnected", resourceCulture);
            }
        }
        
        public static string lbl_BluetoothScanner {
            get {
                return ResourceManager.GetString("lbl_BluetoothScanner", resourceCulture);
            }
        }
        
        public static string lbl_Common_AmountEvidence {
            get {
                return ResourceManager.GetString("lbl_Common_AmountEvidence", resourceCulture);
            }
        }
        
        public static string lbl_Common_Branch {
            get {
                return ResourceManager.GetString("lbl_Common_Branch", resourceCulture);
            }
        }
        
        public static string lbl_Common_BranchSettings {
            get {
                return ResourceManager.GetString("lbl_Common_BranchSettings", resourceCulture);
            }
        }
        
        public static string lbl_Common_Description {
            get {
                return ResourceManager.GetString("lbl_Common_Description", resourceCulture);
            }
        }
        
        public static string lbl_Common_Dimensions {
            get {
                return ResourceManager.GetString("lbl_Common_Dimensions", resourceCulture);
            }
        }
        
        public static string lbl_Common_PackageEdit {
            get {
                return ResourceManager.GetString("lbl_Common_PackageEdit", resourceCulture);
            }
        }
        
        public static string lbl_Common_PackageNew {
            get {
                return ResourceManager.GetString("lbl_Common_PackageNew", resourceCulture);
            }
        }
        
        public static string lbl_Common_PackageType {
            get {
                return ResourceManager.GetString("lbl_Common_PackageType", resourceCulture);
            }
        }
        
        public static string lbl_Common_Shipping {
            get {
                return ResourceManager.GetString("lbl_Common_Shipping", resourceCulture);
            }
        }
        
        public static string lbl_Common_Weight {
            get {
                return ResourceManager.GetString("lbl_Common_Weight", resourceCulture);
            }
        }
        
        public static string lbl_Company {
            get {
                return ResourceManager.GetString("lbl_Company", resourceCulture);
            }
        }
        
        public static string lbl_Connect {
            get {
                return ResourceManager.GetString("lbl_Connect", resourceCulture);
            }
        }
        
        public static string lbl_DateProduction {
            get {
                return ResourceManager.GetString("lbl_DateProduction", resourceCulture);
            }
        }
        
        public static string lbl_DateWarrantyIn {
            get {
                return ResourceManager.GetString("lbl_DateWarrantyIn", resourceCulture);
            }
        }
        
        public static string lbl_DateWarrantyOut {
            get {
                return ResourceManager.GetString("lbl_DateWarrantyOut", resourceCulture);
            }
        }
        
        public static string lbl_Debug {
            get {
                return ResourceManager.GetString("lbl_Debug", resourceCulture);
            }
        }
        
        public static string lbl_DocumentItem_PriceSelect {
            get {
                return ResourceManager.GetString("lbl_DocumentItem_PriceSelect", resourceCulture);
            }
        }
        
        public static string lbl_DocumentItemPrice {
            get {
                return ResourceManager.GetString("lbl_DocumentItemPrice", resourceCulture);
            }
        }
        
        public static string lbl_email {
            get {
                return ResourceManager.GetString("lbl_email", resourceCulture);
            }
        }
        
        public static string lbl_EmailCapital {
            get {
                return ResourceManager.GetString("lbl_EmailCapital", resourceCulture);
            }
        }
        
        public static string lbl_Find {
            get {
                return ResourceManager.GetString("lbl_Find", resourceCulture);
            }
        }
        
        public static string lbl_FindBy {
            get {
                return ResourceManager.GetString("lbl_FindBy", resourceCulture);
            }
        }
        
        public static string lbl_ForeignCurrency {
            get {
                return ResourceManager.GetString("lbl_ForeignCurrency", resourceCulture);
            }
        }
        
        public static string lbl_InfoTextConnection {
            get {
                return ResourceManager.GetString("lbl_InfoTextConnection", resourceCulture);
            }
        }
        
        public static string lbl_Inventory {
            get {
                return ResourceManager.GetString("lbl_Inventory", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_AdditionalInfo {
            get {
                return ResourceManager.GetString("lbl_Inventory_AdditionalInfo", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_Amount {
            get {
                return ResourceManager.GetString("lbl_Inventory_Amount", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_Barcode {
            get {
                return ResourceManager.GetString("lbl_Inventory_Barcode", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_DateofLastChange {
            get {
                return ResourceManager.GetString("lbl_Inventory_DateofLastChange", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_EvidenceAmount {
            get {
                return ResourceManager.GetString("lbl_Inventory_EvidenceAmount", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_IncrementalMode {
            get {
                return ResourceManager.GetString("lbl_Inventory_IncrementalMode", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_ItemCode {
            get {
                return ResourceManager.GetString("lbl_Inventory_ItemCode", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_Physical {
            get {
                return ResourceManager.GetString("lbl_Inventory_Physical", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_Price {
            get {
                return ResourceManager.GetString("lbl_Inventory_Price", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_PriceCapital {
            get {
                return ResourceManager.GetString("lbl_Inventory_PriceCapital", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_SaveCapital {
            get {
                return ResourceManager.GetString("lbl_Inventory_SaveCapital", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_SendAfterScan {
            get {
                return ResourceManager.GetString("lbl_Inventory_SendAfterScan", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_Settings {
            get {
                return ResourceManager.GetString("lbl_Inventory_Settings", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_SuccessUpdate {
            get {
                return ResourceManager.GetString("lbl_Inventory_SuccessUpdate", resourceCulture);
            }
        }
        
        public static string lbl_Inventory_VariantsSuccessUpdate {
            get {
                return ResourceManager.GetString("lbl_Inventory_VariantsSuccessUpdate", resourceCulture);
            }
        }
        
        public static string lbl_Language {
            get {
                return ResourceManager.GetString("lbl_Language", resourceCulture);
            }
        }
        
        public static string lbl_Location {
            get {
                return ResourceManager.GetString("lbl_Location", resourceCulture);
            }
        }
        
        public static string lbl_Logout {
            get {
                return ResourceManager.GetString("lbl_Logout", resourceCulture);
            }
        }
        
        public static string lbl_Name {
            get {
                return ResourceManager.GetString("lbl_Name", resourceCulture);
            }
        }
        
        public static string lbl_NameCapital {
            get {
                return ResourceManager.GetString("lbl_NameCapital", resourceCulture);
            }
        }
        
        public static string lbl_NO {
            get {
                return ResourceManager.GetString("lbl_NO", resourceCulture);
            }
        }
        
        public static string lbl_OBERONDate {
            get {
                return ResourceManager.GetString("lbl_OBERONDate", resourceCulture);
            }
        }
        
        public static string lbl_OBERONVersion {
            get {
                return ResourceManager.GetString("lbl_OBERONVersion", resourceCulture);
            }
        }
        
        public static string lbl_OnlineUserGuide {
            get {
                return ResourceManager.GetString("lbl_OnlineUserGuide", resourceCulture);
            }
        }
        
        public static string lbl_Order {
            get {
                return ResourceManager.GetString("lbl_Order", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived {
            get {
                return ResourceManager.GetString("lbl_OrderReceived", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived_FastVerifyMode {
            get {
                return ResourceManager.GetString("lbl_OrderReceived_FastVerifyMode", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived_NumberExternal {
            get {
                return ResourceManager.GetString("lbl_OrderReceived_NumberExternal", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived_SaveSuccess {
            get {
                return ResourceManager.GetString("lbl_OrderReceived_SaveSuccess", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived_Settings {
            get {
                return ResourceManager.GetString("lbl_OrderReceived_Settings", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived_ShippingType {
            get {
                return ResourceManager.GetString("lbl_OrderReceived_ShippingType", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived_ShowVerifiedItems {
            get {
                return ResourceManager.GetString("lbl_OrderReceived_ShowVerifiedItems", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceived_States {
            get {
                return ResourceManager.GetString("lbl_OrderReceived_States", resourceCulture);
            }
        }
        
        public static string lbl_OrderReceivedItem {
            get {
                return ResourceManager.GetString("lbl_OrderReceivedItem", resourceCulture);
            }
        }
        
        public static string lbl_OrdersReceived {
            get {
                return ResourceManager.GetString("lbl_OrdersReceived", resourceCulture);
            }
        }
        
        public static string lbl_PageQuickSale {
            get {
                return ResourceManager.GetString("lbl_PageQuickSale", resourceCulture);
            }
        }
        
        public static string lbl_phone {
            get {
                return ResourceManager.GetString("lbl_phone", resourceCulture);
            }
        }
        
        public static string lbl_Pick {
            get {
                return ResourceManager.GetString("lbl_Pick", resourceCulture);
            }
        }
        
        public static string lbl_Price {
            get {
                return ResourceManager.GetString("lbl_Price", resourceCulture);
            }
        }
        
        public static string lbl_PriceCheck {
            get {
                return ResourceManager.GetString("lbl_PriceCheck", resourceCulture);
            }
        }
        
        public static string lbl_PriceCheck_Mark {
            get {
                return ResourceManager.GetString("lbl_PriceCheck_Mark", resourceCulture);
            }
        }
        
        public static string lbl_PriceCheck_Marked {
            get {
                return ResourceManager.GetString("lbl_PriceCheck_Marked", resourceCulture);
            }
        }
        
        public static string lbl_PriceCheck_PreferredPrice {
            get {
                return ResourceManager.GetString("lbl_PriceCheck_PreferredPrice", resourceCulture);
            }
        }
        
        public static string lbl_PriceCheck_Unmarked {
            get {
                return ResourceManager.GetString("lbl_PriceCheck_Unmarked", resourceCulture);
            }
        }
        
        public static string lbl_PriceWithoutVAT {
            get {
                return ResourceManager.GetString("lbl_PriceWithoutVAT", resourceCulture);
            }
        }
        
        public static string lbl_PriceWithVAT {
            get {
                return ResourceManager.GetString("lbl_PriceWithVAT", resourceCulture);
            }
        }
        
        public static string lbl_ProductionNumber {
            get {
                return ResourceManager.GetString("lbl_ProductionNumber", resourceCulture);
            }
        }
        
        public static string lbl_ProductionNumberAvailableList {
            get {
                return ResourceManager.GetString("lbl_ProductionNumberAvailableList", resourceCulture);
            }
        }
        
        public static string lbl_ProductionNumbers {
            get {
                return ResourceManager.GetString("lbl_ProductionNumbers", resourceCulture);
            }
        }
        
        public static string lbl_Publisher {
            get {
                return ResourceManager.GetString("lbl_Publisher", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_Entry_DeliveryNoteNumber {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_Entry_DeliveryNoteNumber", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_Entry_ExternalDocument {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_Entry_ExternalDocument", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_Entry_OrderNumber {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_Entry_OrderNumber", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_FastStockInMode {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_FastStockInMode", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_Label_DeliveryNoteNumber {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_Label_DeliveryNoteNumber", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_Label_ExternalDocument {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_Label_ExternalDocument", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_Label_OrderNumber {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_Label_OrderNumber", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_SaveSuccess {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_SaveSuccess", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_Settings {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_Settings", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNote_ShowVerifiedItems {
            get {
                return ResourceManager.GetString("lbl_ReceiveNote_ShowVerifiedItems", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNoteItem {
            get {
                return ResourceManager.GetString("lbl_ReceiveNoteItem", resourceCulture);
            }
        }
        
        public static string lbl_ReceiveNotes {
            get {
                return ResourceManager.GetString("lbl_ReceiveNotes", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Bill {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Bill", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_FastStockOutMode {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_FastStockOutMode", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_FilterSettings {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_FilterSettings", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_IntoStock {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_IntoStock", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Items {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Items", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Limit {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Limit", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_ListPage_PriceWithoutVAT {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_ListPage_PriceWithoutVAT", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_ListPage_PriceWithVAT {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_ListPage_PriceWithVAT", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_MovementType {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_MovementType", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_NavigationInfo {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_NavigationInfo", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_New {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_New", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_NumberOrder {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_NumberOrder", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Period {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Period", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Period_1 {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Period_1", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Period_10 {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Period_10", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Period_365 {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Period_365", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Period_All {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Period_All", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Period_Month {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Period_Month", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_PriceUnit_WithoutVAT {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_PriceUnit_WithoutVAT", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_PriceUnit_WithVAT {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_PriceUnit_WithVAT", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_SaveSuccess {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_SaveSuccess", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Settings {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Settings", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_ShowVerifiedItems {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_ShowVerifiedItems", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Sort_BusinessPartner {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Sort_BusinessPartner", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Sort_Date {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Sort_Date", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Sort_Number {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Sort_Number", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_Sort_Price {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_Sort_Price", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNote_SortBy {
            get {
                return ResourceManager.GetString("lbl_ReleaseNote_SortBy", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNoteItem {
            get {
                return ResourceManager.GetString("lbl_ReleaseNoteItem", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNoteItem_AdditionalInfo {
            get {
                return ResourceManager.GetString("lbl_ReleaseNoteItem_AdditionalInfo", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNoteItem_Notice {
            get {
                return ResourceManager.GetString("lbl_ReleaseNoteItem_Notice", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNoteItem_NoticePlaceholder {
            get {
                return ResourceManager.GetString("lbl_ReleaseNoteItem_NoticePlaceholder", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNoteMovementTypePicker {
            get {
                return ResourceManager.GetString("lbl_ReleaseNoteMovementTypePicker", resourceCulture);
            }
        }
        
        public static string lbl_ReleaseNotes {
            get {
                return ResourceManager.GetString("lbl_ReleaseNotes", resourceCulture);
            }
        }
        
        public static string lbl_Save {
            get {
                return ResourceManager.GetString("lbl_Save", resourceCulture);
            }
        }
        
        public static string lbl_Search {
            get {
                return ResourceManager.GetString("lbl_Search", resourceCulture);
            }
        }
        
        public static string lbl_SearchSettings {
            get {
                return ResourceManager.GetString("lbl_SearchSettings", resourceCulture);
            }
        }
        
        public static string lbl_SearchSettings_Automatically {
            get {
                return ResourceManager.GetString("lbl_SearchSettings_Automatically", resourceCulture);
            }
        }
        
        public static string lbl_SearchSettings_StockCardNumber {
            get {
                return ResourceManager.GetString("lbl_SearchSettings_StockCardNumber", resourceCulture);
            }
        }
        
        public static string lbl_SearchSettings_WeightCode {
            get {
                return ResourceManager.GetString("lbl_SearchSettings_WeightCode", resourceCulture);
            }
        }
        
        public static string lbl_SearchStockCard {
            get {
                return ResourceManager.GetString("lbl_SearchStockCard", resourceCulture);
            }
        }
        
        public static string lbl_SelectLanguage {
            get {
                return ResourceManager.GetString("lbl_SelectLanguage", resourceCulture);
            }
        }
        
        public static string lbl_SerialNumber {
            get {
                return ResourceManager.GetString("lbl_SerialNumber", resourceCulture);
            }
        }
        
        public static string lbl_SerialNumberAvailableList {
            get {
                return ResourceManager.GetString("lbl_SerialNumberAvailableList", resourceCulture);
            }
        }
        
        public static string lbl_SerialNumbers {
            get {
                return ResourceManager.GetString("lbl_SerialNumbers", resourceCulture);
            }
        }
        
        public static string lbl_SerialNumbers_Entered {
            get {
                return ResourceManager.GetString("lbl_SerialNumbers_Entered", resourceCulture);
            }
        }
        
        public static string lbl_SerialNumbers_RequireToEnter {
            get {
                return ResourceManager.GetString("lbl_SerialNumbers_RequireToEnter", resourceCulture);
            }
        }
        
        public static string lbl_Settings {
            get {
                return ResourceManager.GetString("lbl_Settings", resourceCulture);
            }
        }
        
        public static string lbl_Settings_Ascending {
            get {
                return ResourceManager.GetString("lbl_Settings_Ascending", resourceCulture);
            }
        }
        
        public static string lbl_Settings_Demo {
            get {
                return ResourceManager.GetString("lbl_Settings_Demo", resourceCulture);
            }
        }
        
        public static string lbl_Settings_DemoMode {
            get {
                return ResourceManager.GetString("lbl_Settings_DemoMode", resourceCulture);
            }
        }
        
        public static string lbl_Settings_Descending {
            get {
                return ResourceManager.GetString("lbl_Settings_Descending", resourceCulture);
            }
        }
        
        public static string lbl_Settings_DeviceID {
            get {
                return ResourceManager.GetString("lbl_Settings_DeviceID", resourceCulture);
            }
        }
        
        public static string lbl_Settings_DocumentItemSort {
            get {
                return ResourceManager.GetString("lbl_Settings_DocumentItemSort", resourceCulture);
            }
        }
        
        public static string lbl_Settings_ExitApp {
            get {
                return ResourceManager.GetString("lbl_Settings_ExitApp", resourceCulture);
            }
        }
        
        public static string lbl_Settings_ExtendedItemLayout {
            get {
                return ResourceManager.GetString("lbl_Settings_ExtendedItemLayout", resourceCulture);
            }
        }
        
        public static string lbl_Settings_SortOrder {
            get {
                return ResourceManager.GetString("lbl_Settings_SortOrder", resourceCulture);
            }
        }
        
        public static string lbl_Settings_User {
            get {
                return ResourceManager.GetString("lbl_Settings_User", resourceCulture);
            }
        }
        
        public static string lbl_Settings_WaiterPIN {
            get {
                return ResourceManager.GetString("lbl_Settings_WaiterPIN", resourceCulture);
            }
        }
        
        public static string lbl_Stock {
            get {
                return ResourceManager.GetString("lbl_Stock", resourceCulture);
            }
        }
        
        public static string lbl_Stock_EditNonStockItem {
            get {
                return ResourceManager.GetString("lbl_Stock_EditNonStockItem", resourceCulture);
            }
        }
        
        public static string lbl_Stockcard {
            get {
                return ResourceManager.GetString("lbl_Stockcard", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_CardType {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_CardType", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_CurrentQuantity {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_CurrentQuantity", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_Location {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_Location", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_Name {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_Name", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_Number {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_Number", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_ProductionClassification {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_ProductionClassification", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_RecomendedPrice {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_RecomendedPrice", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_StockGroup {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_StockGroup", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_SupplementaryText {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_SupplementaryText", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Detail_UnitOfMeasure {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Detail_UnitOfMeasure", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Documents_Empty_Description {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Documents_Empty_Description", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Documents_Empty_Documents {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Documents_Empty_Documents", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Documents_Empty_Title {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Documents_Empty_Title", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_ConversionFactor {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_ConversionFactor", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_DescriptionForSelling {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_DescriptionForSelling", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_DescriptionForSelling_Description {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_DescriptionForSelling_Description", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_ItemColorHex {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_ItemColorHex", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_RegistrationDate {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_RegistrationDate", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_UnitOfMeasuresForPriceComparison {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_UnitOfMeasuresForPriceComparison", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_UnitOfMeasuresWeight {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_UnitOfMeasuresWeight", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_OtherDetails_Waranty {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_OtherDetails_Waranty", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_AdditionalCharge {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_AdditionalCharge", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_BuyVATRate {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_BuyVATRate", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_Price {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_Price", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_PriceWithouthVAT {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_PriceWithouthVAT", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_PriceWithVAT {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_PriceWithVAT", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_RecomendedPrice {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_RecomendedPrice", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_SalesDiscounts {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_SalesDiscounts", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_SellingPriceCreation {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_SellingPriceCreation", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Price_VATRate {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Price_VATRate", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Variants_Amount {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Variants_Amount", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Variants_Barcode {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Variants_Barcode", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Variants_Empty_Description {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Variants_Empty_Description", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Variants_Empty_Title {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Variants_Empty_Title", resourceCulture);
            }
        }
        
        public static string lbl_StockCardDetail_Variants_Empty_Variants {
            get {
                return ResourceManager.GetString("lbl_StockCardDetail_Variants_Empty_Variants", resourceCulture);
            }
        }
        
        public static string lbl_StockCardLocation {
            get {
                return ResourceManager.GetString("lbl_StockCardLocation", resourceCulture);
            }
        }
        
        public static string lbl_StockCardLocation_LowerCase {
            get {
                return ResourceManager.GetString("lbl_StockCardLocation_LowerCase", resourceCulture);
            }
        }
        
        public static string lbl_StockcardPicker {
            get {
                return ResourceManager.GetString("lbl_StockcardPicker", resourceCulture);
            }
        }
        
        public static string lbl_StockDocumentFind {
            get {
                return ResourceManager.GetString("lbl_StockDocumentFind", resourceCulture);
            }
        }
        
        public static string lbl_StockDocumentItemPicker {
            get {
                return ResourceManager.GetString("lbl_StockDocumentItemPicker", resourceCulture);
            }
        }
        
        public static string lbl_StockGroup {
            get {
                return ResourceManager.GetString("lbl_StockGroup", resourceCulture);
            }
        }
        
        public static string lbl_StockIn {
            get {
                return ResourceManager.GetString("lbl_StockIn", resourceCulture);
            }
        }
        
        public static string lbl_StockIn_Popup_Alert {
            get {
                return ResourceManager.GetString("lbl_StockIn_Popup_Alert", resourceCulture);
            }
        }
        
        public static string lbl_StockIn_Popup_Amount {
            get {
                return ResourceManager.GetString("lbl_StockIn_Popup_Amount", resourceCulture);
            }
        }
        
        public static string lbl_Stockout {
            get {
                return ResourceManager.GetString("lbl_Stockout", resourceCulture);
            }
        }
        
        public static string lbl_StockOut_Popup_Alert {
            get {
                return ResourceManager.GetString("lbl_StockOut_Popup_Alert", resourceCulture);
            }
        }
        
        public static string lbl_StockOut_Popup_Amount {
            get {
                return ResourceManager.GetString("lbl_StockOut_Popup_Amount", resourceCulture);
            }
        }
        
        public static string lbl_StockSettings {
            get {
                return ResourceManager.GetString("lbl_StockSettings", resourceCulture);
            }
        }
        
        public static string lbl_Table_NewBillOpen {
            get {
                return ResourceManager.GetString("lbl_Table_NewBillOpen", resourceCulture);
            }
        }
        
        public static string lbl_Table_NewBillOpenWithName {
            get {
                return ResourceManager.GetString("lbl_Table_NewBillOpenWithName", resourceCulture);
            }
        }
        
        public static string lbl_TelephoneCapital {
            get {
                return ResourceManager.GetString("lbl_TelephoneCapital", resourceCulture);
            }
        }
        
        public static string lbl_TestConnection {
            get {
                return ResourceManager.GetString("lbl_TestConnection", resourceCulture);
            }
        }
        
        public static string lbl_UnitOfMeasure {
            get {
                return ResourceManager.GetString("lbl_UnitOfMeasure", resourceCulture);
            }
        }
        
        public static string lbl_UserGuide {
            get {
                return ResourceManager.GetString("lbl_UserGuide", resourceCulture);
            }
        }
        
        public static string lbl_VATRate {
            get {
                return ResourceManager.GetString("lbl_VATRate", resourceCulture);
            }
        }
        
        public static string lbl_Verify_Popup_Alert {
            get {
                return ResourceManager.GetString("lbl_Verify_Popup_Alert", resourceCulture);
            }
        }
        
        public static string lbl_VerifyAmount {
            get {
                return ResourceManager.GetString("lbl_VerifyAmount", resourceCulture);
            }
        }
        
        public static string lbl_VersionInfo_MInimalVersion {
            get {
                return ResourceManager.GetString("lbl_VersionInfo_MInimalVersion", resourceCulture);
            }
        }
        
        public static string lbl_WaiterFoodMenu_PopupShowSideDish {
            get {
                return ResourceManager.GetString("lbl_WaiterFoodMenu_PopupShowSideDish", resourceCulture);
            }
        }
        
        public static string lbl_WebService {
            get {
                return ResourceManager.GetString("lbl_WebService", resourceCulture);
            }
        }
        
        public static string lbl_WebService_QRCode {
            get {
                return ResourceManager.GetString("lbl_WebService_QRCode", resourceCulture);
            }
        }
        
        public static string lbl_WelcomeMessage {
            get {
                return ResourceManager.GetString("lbl_WelcomeMessage", resourceCulture);
            }
        }
        
        public static string lbl_YES {
            get {
                return ResourceManager.GetString("lbl_YES", resourceCulture);
            }
        }
        
        public static string msg_Connection_DeviceOFF {
            get {
                return ResourceManager.GetString("msg_Connection_DeviceOFF", resourceCulture);
            }
        }
        
        public static string msg_Connection_Timeout {
            get {
                return ResourceManager.GetString("msg_Connection_Timeout", resourceCulture);
            }
        }
        
        public static string msg_Connection_XMLBug {
            get {
                return ResourceManager.GetString("msg_Connection_XMLBug", resourceCulture);
            }
        }
        
        public static string msg_ConnectionInitializeUnspecifiedIP {
            get {
                return ResourceManager.GetString("msg_ConnectionInitializeUnspecifiedIP", resourceCulture);
            }
        }
        
        public static string msg_ConnectToWebservice_LLS_ErrorVersion {
            get {
                return ResourceManager.GetString("msg_ConnectToWebservice_LLS_ErrorVersion", resourceCulture);
            }
        }
        
        public static string msg_ConnectToWebservice_OK {
            get {
                return ResourceManager.GetString("msg_ConnectToWebservice_OK", resourceCulture);
            }
        }
        
        public static string msg_English {
            get {
                return ResourceManager.GetString("msg_English", resourceCulture);
            }
        }
        
        public static string msg_LanguageChanged {
            get {
                return ResourceManager.GetString("msg_LanguageChanged", resourceCulture);
            }
        }
        
        public static string msg_LoadDataCommon_ErrorTimeout {
            get {
                return ResourceManager.GetString("msg_LoadDataCommon_ErrorTimeout", resourceCulture);
            }
        }
        
        public static string msg_LoadingScreen_Finilizing {
            get {
                return ResourceManager.GetString("msg_LoadingScreen_Finilizing", resourceCulture);
            }
        }
        
        public static string msg_LoadingScreen_LoadSettings {
            get {
                return ResourceManager.GetString("msg_LoadingScreen_LoadSettings", resourceCulture);
            }
        }
        
        public static string msg_LoadingScreen_ObjectInitializing {
            get {
                return ResourceManager.GetString("msg_LoadingScreen_ObjectInitializing", resourceCulture);
            }
        }
        
        public static string msg_LoadingScreen_StartupInitializing {
            get {
                return ResourceManager.GetString("msg_LoadingScreen_StartupInitializing", resourceCulture);
            }
        }
        
        public static string msg_LoadingScreen_StockCards {
            get {
                return ResourceManager.GetString("msg_LoadingScreen_StockCards", resourceCulture);
            }
        }
        
        public static string msg_Login_PIN_Required {
            get {
                return ResourceManager.GetString("msg_Login_PIN_Required", resourceCulture);
            }
        }
        
        public static string msg_LogoutValidation {
            get {
                return ResourceManager.GetString("msg_LogoutValidation", resourceCulture);
            }
        }
        
        public static string msg_Notify_OffLine {
            get {
                return ResourceManager.GetString("msg_Notify_OffLine", resourceCulture);
            }
        }
        
        public static string msg_Notify_OnLine {
            get {
                return ResourceManager.GetString("msg_Notify_OnLine", resourceCulture);
            }
        }
        
        public static string msg_OrderReceived_GoBack {
            get {
                return ResourceManager.GetString("msg_OrderReceived_GoBack", resourceCulture);
            }
        }
        
        public static string msg_QRCodeValidation_EmptyString {
            get {
                return ResourceManager.GetString("msg_QRCodeValidation_EmptyString", resourceCulture);
            }
        }
        
        public static string msg_QRCodeValidation_InvalidFormat {
            get {
                return ResourceManager.GetString("msg_QRCodeValidation_InvalidFormat", resourceCulture);
            }
        }
        
        public static string msg_QRCodeValidation_NoParameters {
            get {
                return ResourceManager.GetString("msg_QRCodeValidation_NoParameters", resourceCulture);
            }
        }
        
        public static string msg_ReceiveNote_GoBack {
            get {
                return ResourceManager.GetString("msg_ReceiveNote_GoBack", resourceCulture);
            }
        }
        
        public static string msg_ReleaseNote_GoBack {
            get {
                return ResourceManager.GetString("msg_ReleaseNote_GoBack", resourceCulture);
            }
        }
        
        public static string msg_SerializationException {
            get {
                return ResourceManager.GetString("msg_SerializationException", resourceCulture);
            }
        }
        
        public static string msg_Setting_QRCode_ReadNoWaiter {
            get {
                return ResourceManager.GetString("msg_Setting_QRCode_ReadNoWaiter", resourceCulture);
            }
        }
        
        public static string msg_Slovak {
            get {
                return ResourceManager.GetString("msg_Slovak", resourceCulture);
            }
        }
        
        public static string msg_Title_ConnectToWebservice {
            get {
                return ResourceManager.GetString("msg_Title_ConnectToWebservice", resourceCulture);
            }
        }
        
        public static string msg_Title_UploadLogs {
            get {
                return ResourceManager.GetString("msg_Title_UploadLogs", resourceCulture);
            }
        }
        
        public static string msg_WaiterLogin_WrongPIN {
            get {
                return ResourceManager.GetString("msg_WaiterLogin_WrongPIN", resourceCulture);
            }
        }
        
        public static string msg_WaiterSettings_TerminalNotAvailable {
            get {
                return ResourceManager.GetString("msg_WaiterSettings_TerminalNotAvailable", resourceCulture);
            }
        }
        
        public static string msg_WaiterSettings_TerminalNotAvailableOniOS {
            get {
                return ResourceManager.GetString("msg_WaiterSettings_TerminalNotAvailableOniOS", resourceCulture);
            }
        }
        
        public static string msgBox_Close {
            get {
                return ResourceManager.GetString("msgBox_Close", resourceCulture);
            }
        }
        
        public static string msgbox_FeatureNotAllowed {
            get {
                return ResourceManager.GetString("msgbox_FeatureNotAllowed", resourceCulture);
            }
        }
        
        public static string msgBox_No {
            get {
                return ResourceManager.GetString("msgBox_No", resourceCulture);
            }
        }
        
        public static string msgBox_Yes {
            get {
                return ResourceManager.GetString("msgBox_Yes", resourceCulture);
            }
        }
        
        public static string plh_Search {
            get {
                return ResourceManager.GetString("plh_Search", resourceCulture);
            }
        }
        
        public static string switch_FileLoggingEnabled {
            get {
                return ResourceManager.GetString("switch_FileLoggingEnabled", resourceCulture);
            }
        }
        
        public static string switch_SecureConnection {
            get {
                return ResourceManager.GetString("switch_SecureConnection", resourceCulture);
            }
        }
        
        public static string UploadLogs_LogIsEmpty {
            get {
                return ResourceManager.GetString("UploadLogs_LogIsEmpty", resourceCulture);
            }
        }
        
        public static string UploadLogs_LogSendOK {
            get {
                return ResourceManager.GetString("UploadLogs_LogSendOK", resourceCulture);
            }
        }
        
        public static string UploadLogs_SendLogQuestion {
            get {
                return ResourceManager.GetString("UploadLogs_SendLogQuestion", resourceCulture);
            }
        }
    }
}
