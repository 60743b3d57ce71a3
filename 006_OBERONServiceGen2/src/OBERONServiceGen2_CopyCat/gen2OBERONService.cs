namespace OBERONServiceGen2_CopyCat {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardPricesInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Sto" +
        "ckCards")]
    public partial class StockCardPricesInfo {
        
        private System.Nullable<byte> DiscountApplyModeField;
        
        private System.Nullable<decimal> DiscountMaxPercentoField;
        
        private System.Nullable<byte> PriceCalculationTypeField;

        private System.Nullable<decimal> PriceInActionDiscountField;
        
        private System.Nullable<decimal> PriceInActionPriceWithVATWithoutDiscountField;
        
        private System.Nullable<decimal> PriceInActionPriceWithoutVATWithoutDiscountField;
        
        private string PriceInActionTextField;
        
        private System.Nullable<decimal> PriceInActionWithVATField;
        
        private System.Nullable<decimal> PriceInActionWithoutVATField;
        
        private System.Nullable<decimal> PriceLastPurchaseField;

        private System.Nullable<decimal> PriceSupplyField;
        
        private System.Nullable<decimal> PriceWithVAT1Field;
        
        private System.Nullable<decimal> PriceWithVAT2Field;
        
        private System.Nullable<decimal> PriceWithVAT3Field;
        
        private System.Nullable<decimal> PriceWithVAT4Field;
        
        private decimal PriceWithVATRecommendedField;

        private System.Nullable<decimal> PriceWithoutVAT1Field;
        
        private System.Nullable<decimal> PriceWithoutVAT2Field;
        
        private System.Nullable<decimal> PriceWithoutVAT3Field;
        
        private System.Nullable<decimal> PriceWithoutVAT4Field;
        
        private System.Nullable<byte> PricesRoundingField;

        private System.Nullable<decimal> VATRateField;
        
        private System.Nullable<decimal> VATRateonSupplyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> DiscountApplyMode {
            get {
                return this.DiscountApplyModeField;
            }
            set {
                this.DiscountApplyModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> DiscountMaxPercento {
            get {
                return this.DiscountMaxPercentoField;
            }
            set {
                this.DiscountMaxPercentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> PriceCalculationType {
            get {
                return this.PriceCalculationTypeField;
            }
            set {
                this.PriceCalculationTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceInActionDiscount {
            get {
                return this.PriceInActionDiscountField;
            }
            set {
                this.PriceInActionDiscountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceInActionPriceWithVATWithoutDiscount {
            get {
                return this.PriceInActionPriceWithVATWithoutDiscountField;
            }
            set {
                this.PriceInActionPriceWithVATWithoutDiscountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceInActionPriceWithoutVATWithoutDiscount {
            get {
                return this.PriceInActionPriceWithoutVATWithoutDiscountField;
            }
            set {
                this.PriceInActionPriceWithoutVATWithoutDiscountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceInActionText {
            get {
                return this.PriceInActionTextField;
            }
            set {
                this.PriceInActionTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceInActionWithVAT {
            get {
                return this.PriceInActionWithVATField;
            }
            set {
                this.PriceInActionWithVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceInActionWithoutVAT {
            get {
                return this.PriceInActionWithoutVATField;
            }
            set {
                this.PriceInActionWithoutVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceLastPurchase {
            get {
                return this.PriceLastPurchaseField;
            }
            set {
                this.PriceLastPurchaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceSupply {
            get {
                return this.PriceSupplyField;
            }
            set {
                this.PriceSupplyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithVAT1 {
            get {
                return this.PriceWithVAT1Field;
            }
            set {
                this.PriceWithVAT1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithVAT2 {
            get {
                return this.PriceWithVAT2Field;
            }
            set {
                this.PriceWithVAT2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithVAT3 {
            get {
                return this.PriceWithVAT3Field;
            }
            set {
                this.PriceWithVAT3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithVAT4 {
            get {
                return this.PriceWithVAT4Field;
            }
            set {
                this.PriceWithVAT4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATRecommended {
            get {
                return this.PriceWithVATRecommendedField;
            }
            set {
                this.PriceWithVATRecommendedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithoutVAT1 {
            get {
                return this.PriceWithoutVAT1Field;
            }
            set {
                this.PriceWithoutVAT1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithoutVAT2 {
            get {
                return this.PriceWithoutVAT2Field;
            }
            set {
                this.PriceWithoutVAT2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithoutVAT3 {
            get {
                return this.PriceWithoutVAT3Field;
            }
            set {
                this.PriceWithoutVAT3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithoutVAT4 {
            get {
                return this.PriceWithoutVAT4Field;
            }
            set {
                this.PriceWithoutVAT4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> PricesRounding {
            get {
                return this.PricesRoundingField;
            }
            set {
                this.PricesRoundingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> VATRate {
            get {
                return this.VATRateField;
            }
            set {
                this.VATRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> VATRateonSupply {
            get {
                return this.VATRateonSupplyField;
            }
            set {
                this.VATRateonSupplyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards" +
        "")]
    public partial class UnitInfo {
        
        private bool OnlyIntegerAmountField;
        
        private System.Nullable<byte> PackageModeField;
        
        private string PackageStockCardNumberField;
        
        private System.Nullable<decimal> PriceCoeficientField;
        
        private System.Nullable<decimal> PriceWithVATField;
        
        private System.Nullable<decimal> PriceWithVAT_CoeficientField;
        
        private System.Nullable<decimal> UnitCoeficientField;
        
        private System.Nullable<byte> UnitMovementTypeField;
        
        private string UnitNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OnlyIntegerAmount {
            get {
                return this.OnlyIntegerAmountField;
            }
            set {
                this.OnlyIntegerAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> PackageMode {
            get {
                return this.PackageModeField;
            }
            set {
                this.PackageModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PackageStockCardNumber {
            get {
                return this.PackageStockCardNumberField;
            }
            set {
                this.PackageStockCardNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceCoeficient {
            get {
                return this.PriceCoeficientField;
            }
            set {
                this.PriceCoeficientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithVAT {
            get {
                return this.PriceWithVATField;
            }
            set {
                this.PriceWithVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PriceWithVAT_Coeficient {
            get {
                return this.PriceWithVAT_CoeficientField;
            }
            set {
                this.PriceWithVAT_CoeficientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> UnitCoeficient {
            get {
                return this.UnitCoeficientField;
            }
            set {
                this.UnitCoeficientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> UnitMovementType {
            get {
                return this.UnitMovementTypeField;
            }
            set {
                this.UnitMovementTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitName {
            get {
                return this.UnitNameField;
            }
            set {
                this.UnitNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_eShopData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Sto" +
        "ckCards")]
    public partial class StockCard_eShopData {
        
        private string DeliveryTermField;
        
        private string DeliveryTermOnZeroAmountField;
        
        private string DescriptionField;
        
        private decimal DiscountField;

        private string DiscountValidToDateField;
        
        private string ExtendedDescriptionField;
        
        private bool IsNewField;

        private string NameField;
        
        private string ProducerField;
        
        private bool SaleOutField;

        private string WWWField;
        
        private bool _ShowField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliveryTerm {
            get {
                return this.DeliveryTermField;
            }
            set {
                this.DeliveryTermField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliveryTermOnZeroAmount {
            get {
                return this.DeliveryTermOnZeroAmountField;
            }
            set {
                this.DeliveryTermOnZeroAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Discount {
            get {
                return this.DiscountField;
            }
            set {
                this.DiscountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiscountValidToDate {
            get {
                return this.DiscountValidToDateField;
            }
            set {
                this.DiscountValidToDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExtendedDescription {
            get {
                return this.ExtendedDescriptionField;
            }
            set {
                this.ExtendedDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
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
        public string Producer {
            get {
                return this.ProducerField;
            }
            set {
                this.ProducerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SaleOut {
            get {
                return this.SaleOutField;
            }
            set {
                this.SaleOutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WWW {
            get {
                return this.WWWField;
            }
            set {
                this.WWWField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool _Show {
            get {
                return this._ShowField;
            }
            set {
                this._ShowField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_FileRepository", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Sto" +
        "ckCards")]
    public partial class StockCard_FileRepository {
        
        private byte[] BinaryDataField;

        private string BinaryDataHashField;

        private string DateTimeLastUpdateField;

        private string FileExtensionField;

        private string FileNameField;

        private long IDNumFileRepositoryField;

        private long IDNumStockField;

        private long IDNumStockCardField;

        private bool IsDefaultImageField;

        private string NameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] BinaryData {
            get {
                return this.BinaryDataField;
            }
            set {
                this.BinaryDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BinaryDataHash {
            get {
                return this.BinaryDataHashField;
            }
            set {
                this.BinaryDataHashField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTimeLastUpdate {
            get {
                return this.DateTimeLastUpdateField;
            }
            set {
                this.DateTimeLastUpdateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileExtension {
            get {
                return this.FileExtensionField;
            }
            set {
                this.FileExtensionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumFileRepository {
            get {
                return this.IDNumFileRepositoryField;
            }
            set {
                this.IDNumFileRepositoryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStock {
            get {
                return this.IDNumStockField;
            }
            set {
                this.IDNumStockField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStockCard {
            get {
                return this.IDNumStockCardField;
            }
            set {
                this.IDNumStockCardField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefaultImage {
            get {
                return this.IsDefaultImageField;
            }
            set {
                this.IsDefaultImageField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_Parameter", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Sto" +
        "ckCards")]
    public partial class StockCard_Parameter {
        
        private string DateTime_LastUpdateField;

        private long IDField;

        private long IDNumStockField;

        private long IDNumStockCardField;

        private string NameField;

        private string NoticeField;

        private string ParameterUnitField;

        private long SortOrderField;

        private decimal ValueNumericField;

        private string ValueStringField;

        private StockCard_Parameterenm_ValueType ValueTypeField;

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
        public long ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStock {
            get {
                return this.IDNumStockField;
            }
            set {
                this.IDNumStockField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStockCard {
            get {
                return this.IDNumStockCardField;
            }
            set {
                this.IDNumStockCardField = value;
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
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParameterUnit {
            get {
                return this.ParameterUnitField;
            }
            set {
                this.ParameterUnitField = value;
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ValueNumeric {
            get {
                return this.ValueNumericField;
            }
            set {
                this.ValueNumericField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValueString {
            get {
                return this.ValueStringField;
            }
            set {
                this.ValueStringField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_Parameterenm_ValueType ValueType {
            get {
                return this.ValueTypeField;
            }
            set {
                this.ValueTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SerialNumber", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Ser" +
        "ialNumbers")]
    public partial class SerialNumber {
        
        private decimal AmountField;
        
        private string Date_ProductionField;
        
        private string Date_Warranted_InField;
        
        private string Date_Warranted_OutField;

        private long IDNum_StockField;

        private long IDNum_Stock_CardField;

        private string NoticeField;

        private string NumberField;

        private string StockCard_NameField;

        private string StockCard_NumberField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                this.AmountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Date_Production {
            get {
                return this.Date_ProductionField;
            }
            set {
                this.Date_ProductionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Date_Warranted_In {
            get {
                return this.Date_Warranted_InField;
            }
            set {
                this.Date_Warranted_InField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Date_Warranted_Out {
            get {
                return this.Date_Warranted_OutField;
            }
            set {
                this.Date_Warranted_OutField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum_Stock {
            get {
                return this.IDNum_StockField;
            }
            set {
                this.IDNum_StockField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum_Stock_Card {
            get {
                return this.IDNum_Stock_CardField;
            }
            set {
                this.IDNum_Stock_CardField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockCard_Name {
            get {
                return this.StockCard_NameField;
            }
            set {
                this.StockCard_NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockCard_Number {
            get {
                return this.StockCard_NumberField;
            }
            set {
                this.StockCard_NumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_Supplier", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Sto" +
        "ckCards")]
    public partial class StockCard_Supplier {
        
        private long IDNumStockField;
        
        private long IDNumStockCardField;
        
        private string NoticeField;
        
        private string StockCard_CatalogField;
        
        private string StockCard_NameField;
        
        private string SubSupplier_BranchNameField;
        
        private string SubSupplier_IdentificationNumberField;
        
        private string SubSupplier_NameField;
        
        private string SupplierBranchNameField;
        
        private string SupplierIdentificationNumberField;
        
        private string SupplierNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStock {
            get {
                return this.IDNumStockField;
            }
            set {
                this.IDNumStockField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStockCard {
            get {
                return this.IDNumStockCardField;
            }
            set {
                this.IDNumStockCardField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockCard_Catalog {
            get {
                return this.StockCard_CatalogField;
            }
            set {
                this.StockCard_CatalogField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockCard_Name {
            get {
                return this.StockCard_NameField;
            }
            set {
                this.StockCard_NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubSupplier_BranchName {
            get {
                return this.SubSupplier_BranchNameField;
            }
            set {
                this.SubSupplier_BranchNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubSupplier_IdentificationNumber {
            get {
                return this.SubSupplier_IdentificationNumberField;
            }
            set {
                this.SubSupplier_IdentificationNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubSupplier_Name {
            get {
                return this.SubSupplier_NameField;
            }
            set {
                this.SubSupplier_NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplierBranchName {
            get {
                return this.SupplierBranchNameField;
            }
            set {
                this.SupplierBranchNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplierIdentificationNumber {
            get {
                return this.SupplierIdentificationNumberField;
            }
            set {
                this.SupplierIdentificationNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplierName {
            get {
                return this.SupplierNameField;
            }
            set {
                this.SupplierNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_Variant", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Sto" +
        "ckCards")]
    public partial class StockCard_Variant {
        
        private decimal AmountField;

        private decimal AmountMaximalField;

        private decimal AmountMinimalField;

        private long[] AttributesField;

        private string BarcodeField;

        private string CatalogNumberField;

        private string DateTime_LastUpdateField;

        private bool DisabledField;

        private string NameField;

        private string NoticeField;

        private long SortOrderField;

        private long IDNumField;

        private long IDNumSourceField;

        private long IDNumStockField;

        private long IDNumStockCardField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                this.AmountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountMaximal {
            get {
                return this.AmountMaximalField;
            }
            set {
                this.AmountMaximalField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountMinimal {
            get {
                return this.AmountMinimalField;
            }
            set {
                this.AmountMinimalField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long[] Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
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
        public string CatalogNumber {
            get {
                return this.CatalogNumberField;
            }
            set {
                this.CatalogNumberField = value;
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
        public bool Disabled {
            get {
                return this.DisabledField;
            }
            set {
                this.DisabledField = value;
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
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public long IDNumSource {
            get {
                return this.IDNumSourceField;
            }
            set {
                this.IDNumSourceField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public long IDNumStock {
            get {
                return this.IDNumStockField;
            }
            set {
                this.IDNumStockField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public long IDNumStockCard {
            get {
                return this.IDNumStockCardField;
            }
            set {
                this.IDNumStockCardField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardsListSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.Servi" +
        "cesGen2.Stock.StockCards")]
    public partial class StockCardsListSettingsArg {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stoc" +
        "k.StockCards")]
    public partial class StockCardGetArg {
        
        private bool GetEShopField;
        
        private bool GetExtendedValuesField;
        
        private bool GetFileRepositoryField;
        
        private long[] GetFileRepositoryBinaryDataFilterIDNumsField;
        
        private int GetFileRepositoryBinaryDataModeField;
        
        private bool GetParametersField;
        
        private bool GetSerialNumbersField;
        
        private bool GetVariantsField;
        

        private long IDNumStockField;
        
        private long IDNumStockCardField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetEShop {
            get {
                return this.GetEShopField;
            }
            set {
                this.GetEShopField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetExtendedValues {
            get {
                return this.GetExtendedValuesField;
            }
            set {
                this.GetExtendedValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetFileRepository {
            get {
                return this.GetFileRepositoryField;
            }
            set {
                this.GetFileRepositoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long[] GetFileRepositoryBinaryDataFilterIDNums {
            get {
                return this.GetFileRepositoryBinaryDataFilterIDNumsField;
            }
            set {
                this.GetFileRepositoryBinaryDataFilterIDNumsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GetFileRepositoryBinaryDataMode {
            get {
                return this.GetFileRepositoryBinaryDataModeField;
            }
            set {
                this.GetFileRepositoryBinaryDataModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetParameters {
            get {
                return this.GetParametersField;
            }
            set {
                this.GetParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetSerialNumbers {
            get {
                return this.GetSerialNumbersField;
            }
            set {
                this.GetSerialNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetVariants {
            get {
                return this.GetVariantsField;
            }
            set {
                this.GetVariantsField = value;
            }
        }
        

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStock {
            get {
                return this.IDNumStockField;
            }
            set {
                this.IDNumStockField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStockCard {
            get {
                return this.IDNumStockCardField;
            }
            set {
                this.IDNumStockCardField = value;
            }
        }
    }
}
