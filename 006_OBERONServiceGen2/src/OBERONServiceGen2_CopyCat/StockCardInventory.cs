namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCardsInvent" +
        "ory")]
    public class StockCardInventoryListArg : object {
        
        private long BusinessPartnerIDNumField;
        
        private int FindMethodField;
        
        private string[] FindValuesField;
        
        private bool GetSmallImagesField;
        
        private LoadSettingsArg LoadSettingsField;
        
        private long Price_LevelField;
        
        private string StockOrStockGroupNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long BusinessPartnerIDNum {
            get {
                return this.BusinessPartnerIDNumField;
            }
            set {
                this.BusinessPartnerIDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int FindMethod {
            get {
                return this.FindMethodField;
            }
            set {
                this.FindMethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string[] FindValues {
            get {
                return this.FindValuesField;
            }
            set {
                this.FindValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetSmallImages {
            get {
                return this.GetSmallImagesField;
            }
            set {
                this.GetSmallImagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoadSettingsArg LoadSettings {
            get {
                return this.LoadSettingsField;
            }
            set {
                this.LoadSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Price_Level {
            get {
                return this.Price_LevelField;
            }
            set {
                this.Price_LevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StockOrStockGroupName {
            get {
                return this.StockOrStockGroupNameField;
            }
            set {
                this.StockOrStockGroupNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfStockCardInventoryDataeWjjveDs", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfStockCardInventoryDataeWjjveDs : object {
        
        private StockCardInventoryData dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCardInventoryData data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCardsInventory" +
        "")]
    public class StockCardInventoryData : object {
        
        private bool AmountEvidenceShowField;
        
        private string DateBeginField;
        
        private StockCardInventory[] ItemsField;
        
        private int PageCountField;
        
        private int PageIndexField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AmountEvidenceShow {
            get {
                return this.AmountEvidenceShowField;
            }
            set {
                this.AmountEvidenceShowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateBegin {
            get {
                return this.DateBeginField;
            }
            set {
                this.DateBeginField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCardInventory[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageCount {
            get {
                return this.PageCountField;
            }
            set {
                this.PageCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                this.PageIndexField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventory", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCardsInvent" +
        "ory")]
    public class StockCardInventory : object {
        
        private decimal AmountDeficitField;
        
        private decimal AmountEvidenceField;
        
        private decimal AmountEvidenceActualField;
        
        private decimal AmountPhysicalField;
        
        private bool AmountPhysicalIsSetField;
        
        private decimal AmountPhysicalPreviousField;
        
        private decimal AmountSurplusField;
        
        private string BarCodeField;
        
        private string CardNumberField;
        
        private string CashRegisterCodeField;
        
        private string CatalogNumberField;
        
        private string DateTime_LastUpdate_InventoryField;
        
        private long IDNumField;
        
        private byte[] ImageSmallField;
        
        private string ImageSmallTypeField;
        
        private string LocationField;
        
        private string NameField;
        
        private StockCardPricesInfo PricesInfoField;
        
        private string ProductGroupField;
        
        private string StockGroupField;
        
        private long StockIDNumField;
        
        private string StockNameField;
        
        private string TextAdditionalField;
        
        private string UnitField;
        
        private UnitInfo[] UnitOthersField;
        
        private bool Unit_CalculationField;
        
        private long[] UserMarkersField;
        
        private StockCardInventoryVariantItem[] VariantsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountDeficit {
            get {
                return this.AmountDeficitField;
            }
            set {
                this.AmountDeficitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountEvidence {
            get {
                return this.AmountEvidenceField;
            }
            set {
                this.AmountEvidenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountEvidenceActual {
            get {
                return this.AmountEvidenceActualField;
            }
            set {
                this.AmountEvidenceActualField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountPhysical {
            get {
                return this.AmountPhysicalField;
            }
            set {
                this.AmountPhysicalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AmountPhysicalIsSet {
            get {
                return this.AmountPhysicalIsSetField;
            }
            set {
                this.AmountPhysicalIsSetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountPhysicalPrevious {
            get {
                return this.AmountPhysicalPreviousField;
            }
            set {
                this.AmountPhysicalPreviousField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountSurplus {
            get {
                return this.AmountSurplusField;
            }
            set {
                this.AmountSurplusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BarCode {
            get {
                return this.BarCodeField;
            }
            set {
                this.BarCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNumber {
            get {
                return this.CardNumberField;
            }
            set {
                this.CardNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashRegisterCode {
            get {
                return this.CashRegisterCodeField;
            }
            set {
                this.CashRegisterCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CatalogNumber {
            get {
                return this.CatalogNumberField;
            }
            set {
                this.CatalogNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTime_LastUpdate_Inventory {
            get {
                return this.DateTime_LastUpdate_InventoryField;
            }
            set {
                this.DateTime_LastUpdate_InventoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ImageSmall {
            get {
                return this.ImageSmallField;
            }
            set {
                this.ImageSmallField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageSmallType {
            get {
                return this.ImageSmallTypeField;
            }
            set {
                this.ImageSmallTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCardPricesInfo PricesInfo {
            get {
                return this.PricesInfoField;
            }
            set {
                this.PricesInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductGroup {
            get {
                return this.ProductGroupField;
            }
            set {
                this.ProductGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockGroup {
            get {
                return this.StockGroupField;
            }
            set {
                this.StockGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long StockIDNum {
            get {
                return this.StockIDNumField;
            }
            set {
                this.StockIDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextAdditional {
            get {
                return this.TextAdditionalField;
            }
            set {
                this.TextAdditionalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unit {
            get {
                return this.UnitField;
            }
            set {
                this.UnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnitInfo[] UnitOthers {
            get {
                return this.UnitOthersField;
            }
            set {
                this.UnitOthersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Unit_Calculation {
            get {
                return this.Unit_CalculationField;
            }
            set {
                this.Unit_CalculationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long[] UserMarkers {
            get {
                return this.UserMarkersField;
            }
            set {
                this.UserMarkersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCardInventoryVariantItem[] Variants {
            get {
                return this.VariantsField;
            }
            set {
                this.VariantsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryVariantItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCardsInvento" +
        "ry")]
    public class StockCardInventoryVariantItem : object {
        
        private decimal AmountDifferenceField;
        
        private decimal AmountEvidenceField;
        
        private decimal AmountPhysicalField;
        
        private bool AmountPhysicalIsSetField;
        
        private decimal AmountPhysicalPreviousField;
        
        private string BarcodeField;
        
        private bool DisabledField;
        
        private long IDNumField;
        
        private string NameField;
        
        private long SortOrderField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountDifference {
            get {
                return this.AmountDifferenceField;
            }
            set {
                this.AmountDifferenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountEvidence {
            get {
                return this.AmountEvidenceField;
            }
            set {
                this.AmountEvidenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountPhysical {
            get {
                return this.AmountPhysicalField;
            }
            set {
                this.AmountPhysicalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AmountPhysicalIsSet {
            get {
                return this.AmountPhysicalIsSetField;
            }
            set {
                this.AmountPhysicalIsSetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountPhysicalPrevious {
            get {
                return this.AmountPhysicalPreviousField;
            }
            set {
                this.AmountPhysicalPreviousField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Barcode {
            get {
                return this.BarcodeField;
            }
            set {
                this.BarcodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Disabled {
            get {
                return this.DisabledField;
            }
            set {
                this.DisabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryListFilterArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCardsInventory" +
        "")]
    public class StockCardInventoryListFilterArg : object {
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCardsInvento" +
        "ry")]
    public class StockCardInventoryUpdateArg : object {
        
        private bool IncrementField;
        
        private StockCardInventory StockCardInventoryItemField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Increment {
            get {
                return this.IncrementField;
            }
            set {
                this.IncrementField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StockCardInventory StockCardInventoryItem {
            get {
                return this.StockCardInventoryItemField;
            }
            set {
                this.StockCardInventoryItemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
    }
}
