#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCard : StockCard_Header {
        
        private StockCard_FileRepository[] FileRepositoryField;
        
        private StockCard_Parameter[] ParametersField;
        
        private SerialNumber[] SerialNumbersField;
        
        private StockCard_Supplier[] SuppliersField;
        
        private StockCard_Variant[] VariantsField;
        
        private StockCard_eShopData eShopField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_FileRepository[] FileRepository {
            get {
                return this.FileRepositoryField;
            }
            set {
                this.FileRepositoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_Parameter[] Parameters {
            get {
                return this.ParametersField;
            }
            set {
                this.ParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SerialNumber[] SerialNumbers {
            get {
                return this.SerialNumbersField;
            }
            set {
                this.SerialNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_Supplier[] Suppliers {
            get {
                return this.SuppliersField;
            }
            set {
                this.SuppliersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_Variant[] Variants {
            get {
                return this.VariantsField;
            }
            set {
                this.VariantsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_eShopData eShop {
            get {
                return this.eShopField;
            }
            set {
                this.eShopField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_Header", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StockCard))]
    public class StockCard_Header {
        
        private decimal? AmountField;
        
        private int? AvailabilityField;
        
        private string[] BarCodesField;
        
        private string CashRegisterCodeField;
        
        private string CashRegisterCode_LinkedItemField;
        
        private string CashRegisterCommodityGroupField;
        
        private string CatalogField;
        
        private string DateTime_CreatedField;
        
        private string DateTime_LastUpdateField;
        
        private string DateTime_LastUpdateSalePriceField;
        
        private bool FileRepositoryAttachmentsField;
        
        private int? Guarantee_Period_UnitField;
        
        private decimal? Guarantee_Period_ValueField;
        
        private long IDNumField;
        
        private long? IDNum_StockField;
        
        private string ItemColorField;
        
        private string KPField;
        
        private string LocationField;
        
        private string NameField;
        
        private string NumberField;
        
        private StockCardPricesInfo PricesInfoField;
        
        private string SaleDescriptionField;
        
        private StockCard_Header.enm_StockCardSerialNumbersMode SerialNumbersModeField;
        
        private byte? StockCardTypeField;
        
        private string StockGroupField;
        
        private string TextAdditionalField;
        
        private string[] TreeCategoryField;
        
        private string UnitField;
        
        private UnitInfo[] UnitOthersField;
        
        private string Unit_PriceCompareField;
        
        private decimal? Unit_PriceCompare_CoefficientField;
        
        private decimal? Unit_WeightField;
        
        private string Unit_Weight_UnitField;
        
        private long[] UserMarkersField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Amount {
            get {
                return this.AmountField;
            }
            set {
                this.AmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Availability {
            get {
                return this.AvailabilityField;
            }
            set {
                this.AvailabilityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] BarCodes {
            get {
                return this.BarCodesField;
            }
            set {
                this.BarCodesField = value;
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
        public string CashRegisterCode_LinkedItem {
            get {
                return this.CashRegisterCode_LinkedItemField;
            }
            set {
                this.CashRegisterCode_LinkedItemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashRegisterCommodityGroup {
            get {
                return this.CashRegisterCommodityGroupField;
            }
            set {
                this.CashRegisterCommodityGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Catalog {
            get {
                return this.CatalogField;
            }
            set {
                this.CatalogField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTime_Created {
            get {
                return this.DateTime_CreatedField;
            }
            set {
                this.DateTime_CreatedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTime_LastUpdate {
            get {
                return this.DateTime_LastUpdateField;
            }
            set {
                this.DateTime_LastUpdateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTime_LastUpdateSalePrice {
            get {
                return this.DateTime_LastUpdateSalePriceField;
            }
            set {
                this.DateTime_LastUpdateSalePriceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FileRepositoryAttachments {
            get {
                return this.FileRepositoryAttachmentsField;
            }
            set {
                this.FileRepositoryAttachmentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Guarantee_Period_Unit {
            get {
                return this.Guarantee_Period_UnitField;
            }
            set {
                this.Guarantee_Period_UnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Guarantee_Period_Value {
            get {
                return this.Guarantee_Period_ValueField;
            }
            set {
                this.Guarantee_Period_ValueField = value;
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
        public long? IDNum_Stock {
            get {
                return this.IDNum_StockField;
            }
            set {
                this.IDNum_StockField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemColor {
            get {
                return this.ItemColorField;
            }
            set {
                this.ItemColorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KP {
            get {
                return this.KPField;
            }
            set {
                this.KPField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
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
        public string SaleDescription {
            get {
                return this.SaleDescriptionField;
            }
            set {
                this.SaleDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_Header.enm_StockCardSerialNumbersMode SerialNumbersMode {
            get {
                return this.SerialNumbersModeField;
            }
            set {
                this.SerialNumbersModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? StockCardType {
            get {
                return this.StockCardTypeField;
            }
            set {
                this.StockCardTypeField = value;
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
        public string TextAdditional {
            get {
                return this.TextAdditionalField;
            }
            set {
                this.TextAdditionalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] TreeCategory {
            get {
                return this.TreeCategoryField;
            }
            set {
                this.TreeCategoryField = value;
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
        public string Unit_PriceCompare {
            get {
                return this.Unit_PriceCompareField;
            }
            set {
                this.Unit_PriceCompareField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Unit_PriceCompare_Coefficient {
            get {
                return this.Unit_PriceCompare_CoefficientField;
            }
            set {
                this.Unit_PriceCompare_CoefficientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Unit_Weight {
            get {
                return this.Unit_WeightField;
            }
            set {
                this.Unit_WeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unit_Weight_Unit {
            get {
                return this.Unit_Weight_UnitField;
            }
            set {
                this.Unit_Weight_UnitField = value;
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
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_Header.enm_StockCardSerialNumbersMode", Namespace="http://schemas.datacontract.org/2004/07/Ex" +
            "a.OBERON.ServicesGen2.Stock.StockCards")]
        public enum enm_StockCardSerialNumbersMode : byte {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ProductionNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SerialNumber = 2,
        }
    }
}

#pragma warning restore 1591
