namespace OBERONServiceGen2 {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryFindArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCard" +
        "sInventory")]
    public class StockCardInventoryFindArg {
        
        private int FindMethodField;

        private string FindValueField;

        private bool GetSmallImagesField;

        private bool GetVariantsField;

        private string StockOrStockGroupNameField;
        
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
        public string FindValue {
            get {
                return this.FindValueField;
            }
            set {
                this.FindValueField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetVariants {
            get {
                return this.GetVariantsField;
            }
            set {
                this.GetVariantsField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfStockCardInventoryFindDataeWjjveDs", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfStockCardInventoryFindDataeWjjveDs {
        
        private OBERONServiceGen2.StockCardInventoryFindData dataField;

        private string descriptionField;

        private int errNumberField;

        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.StockCardInventoryFindData data {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryFindData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCard" +
        "sInventory")]
    public class StockCardInventoryFindData {
        
        private bool AmountEvidenceShowField;

        private string DateBeginField;

        private OBERONServiceGen2.StockCardInventory[] ItemsField;

        private string StockOrStockGroupNameField;
        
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
        public OBERONServiceGen2.StockCardInventory[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockOrStockGroupName {
            get {
                return this.StockOrStockGroupNameField;
            }
            set {
                this.StockOrStockGroupNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardInventoryGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCard" +
        "sInventory")]
    public class StockCardInventoryGetArg {
        
        private bool GetSmallImagesField;

        private bool GetVariantsField;

        private long IDNumStockField;

        private long IDNumStockCardField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetSmallImages {
            get {
                return this.GetSmallImagesField;
            }
            set {
                this.GetSmallImagesField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfStockCardInventoryeWjjveDs", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfStockCardInventoryeWjjveDs {
        
        private OBERONServiceGen2.StockCardInventory dataField;

        private string descriptionField;

        private int errNumberField;

        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.StockCardInventory data {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNotesListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes")]
    public class ReleaseNotesListArg {
        
        private string CompanyBranchNameField;

        private OBERONServiceGen2.LoadSettingsArg LoadSettingsField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyBranchName {
            get {
                return this.CompanyBranchNameField;
            }
            set {
                this.CompanyBranchNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.LoadSettingsArg LoadSettings {
            get {
                return this.LoadSettingsField;
            }
            set {
                this.LoadSettingsField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfReleaseNotesListDataYTwCIcBH", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfReleaseNotesListDataYTwCIcBH {
        
        private OBERONServiceGen2.ReleaseNotesListData dataField;

        private string descriptionField;

        private int errNumberField;

        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReleaseNotesListData data {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNotesListData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes")]
    public class ReleaseNotesListData {
        
        private bool IsLastPageField;

        private OBERONServiceGen2.ReleaseNoteHeader[] ItemsField;

        private int PageIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastPage {
            get {
                return this.IsLastPageField;
            }
            set {
                this.IsLastPageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReleaseNoteHeader[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteHeader", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OBERONServiceGen2.ReleaseNote))]
    public class ReleaseNoteHeader {
        
        private ReleaseNoteHeader.enm_BookColumns BookColumnField;

        private string BranchNameField;

        private OBERONServiceGen2.DocumentBusinessPartner BusinessPartnerField;

        private string DateDocumentField;

        private byte DocumentDestination_TypeField;

        private OBERONServiceGen2.DocumentTotal DocumentTotalField;

        private byte HasAmountStockOutField;

        private long IDNumField;

        private string MovementDocumentTypeField;

        private string NoticeField;

        private string NumberField;

        private string NumberOrderField;

        private string PersonRecipientField;

        private string PersonRegisteredField;

        private OBERONServiceGen2.DocumentPrices PriceValuesField;

        private string RecordGUIDField;

        private bool SettledField;

        private OBERONServiceGen2.DocumentShipping ShippingInfoField;

        private long StockIDNumField;

        private string StockNameField;

        private string UserAddField;

        private string UserLastUpdateField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ReleaseNoteHeader.enm_BookColumns BookColumn {
            get {
                return this.BookColumnField;
            }
            set {
                this.BookColumnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BranchName {
            get {
                return this.BranchNameField;
            }
            set {
                this.BranchNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.DocumentBusinessPartner BusinessPartner {
            get {
                return this.BusinessPartnerField;
            }
            set {
                this.BusinessPartnerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateDocument {
            get {
                return this.DateDocumentField;
            }
            set {
                this.DateDocumentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte DocumentDestination_Type {
            get {
                return this.DocumentDestination_TypeField;
            }
            set {
                this.DocumentDestination_TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.DocumentTotal DocumentTotal {
            get {
                return this.DocumentTotalField;
            }
            set {
                this.DocumentTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte HasAmountStockOut {
            get {
                return this.HasAmountStockOutField;
            }
            set {
                this.HasAmountStockOutField = value;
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
        public string MovementDocumentType {
            get {
                return this.MovementDocumentTypeField;
            }
            set {
                this.MovementDocumentTypeField = value;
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
        public string NumberOrder {
            get {
                return this.NumberOrderField;
            }
            set {
                this.NumberOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonRecipient {
            get {
                return this.PersonRecipientField;
            }
            set {
                this.PersonRecipientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonRegistered {
            get {
                return this.PersonRegisteredField;
            }
            set {
                this.PersonRegisteredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.DocumentPrices PriceValues {
            get {
                return this.PriceValuesField;
            }
            set {
                this.PriceValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGUID {
            get {
                return this.RecordGUIDField;
            }
            set {
                this.RecordGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Settled {
            get {
                return this.SettledField;
            }
            set {
                this.SettledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.DocumentShipping ShippingInfo {
            get {
                return this.ShippingInfoField;
            }
            set {
                this.ShippingInfoField = value;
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
        public string UserAdd {
            get {
                return this.UserAddField;
            }
            set {
                this.UserAddField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLastUpdate {
            get {
                return this.UserLastUpdateField;
            }
            set {
                this.UserLastUpdateField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteHeader.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
            "")]
        public enum enm_BookColumns : int {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DateCreate = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            MovementType = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BusinessPartnerName = 6,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_Settled = 1001,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_Unsettled = 1002,
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNote", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    public class ReleaseNote : OBERONServiceGen2.ReleaseNoteHeader {
        
        private OBERONServiceGen2.ReleaseNoteItem[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReleaseNoteItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNotesListSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    public class ReleaseNotesListSettingsArg {
        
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    public class ReleaseNoteGetArg {
        
        private bool ForeignCurrencyField;

        private bool LoadItemsField;

        private bool LoadSerialNumbersField;

        private bool LoadShippingInfoField;

        private string RecordGuidField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForeignCurrency {
            get {
                return this.ForeignCurrencyField;
            }
            set {
                this.ForeignCurrencyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadItems {
            get {
                return this.LoadItemsField;
            }
            set {
                this.LoadItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadSerialNumbers {
            get {
                return this.LoadSerialNumbersField;
            }
            set {
                this.LoadSerialNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadShippingInfo {
            get {
                return this.LoadShippingInfoField;
            }
            set {
                this.LoadShippingInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfReleaseNoteYTwCIcBH", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfReleaseNoteYTwCIcBH {
        
        private OBERONServiceGen2.ReleaseNote dataField;

        private string descriptionField;

        private int errNumberField;

        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReleaseNote data {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    public class ReleaseNoteAddArg {
        
        private OBERONServiceGen2.ReleaseNote ReleaseNoteField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReleaseNote ReleaseNote {
            get {
                return this.ReleaseNoteField;
            }
            set {
                this.ReleaseNoteField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteDeleteArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    public class ReleaseNoteDeleteArg {
        
        private string RecordGuidField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteStockOutAmountUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    public class ReleaseNoteStockOutAmountUpdateArg {
        
        private ReleaseNoteStockOutAmountUpdateArg.StockOutAmountItem[] ItemsField;

        private string RecordGuidField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReleaseNoteStockOutAmountUpdateArg.StockOutAmountItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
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
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteStockOutAmountUpdateArg.StockOutAmountItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
            "")]
        public class StockOutAmountItem {
            
            private long IDNumField;

            private decimal StockOutAmountField;
            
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
            public decimal StockOutAmount {
                get {
                    return this.StockOutAmountField;
                }
                set {
                    this.StockOutAmountField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteItemsBatchUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes" +
        "")]
    public class ReleaseNoteItemsBatchUpdateArg {
        
        private OBERONServiceGen2.ReleaseNoteItem[] ItemsField;

        private string RecordGuidField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReleaseNoteItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNotesListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes" +
        "")]
    public class ReceiveNotesListArg {
        
        private string CompanyBranchNameField;

        private OBERONServiceGen2.LoadSettingsArg LoadSettingsField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyBranchName {
            get {
                return this.CompanyBranchNameField;
            }
            set {
                this.CompanyBranchNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.LoadSettingsArg LoadSettings {
            get {
                return this.LoadSettingsField;
            }
            set {
                this.LoadSettingsField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfReceiveNotesListDataxzY45Ga7", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfReceiveNotesListDataxzY45Ga7 {
        
        private OBERONServiceGen2.ReceiveNotesListData dataField;

        private string descriptionField;

        private int errNumberField;

        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReceiveNotesListData data {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNotesListData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes" +
        "")]
    public class ReceiveNotesListData {
        
        private bool IsLastPageField;

        private OBERONServiceGen2.ReceiveNoteHeader[] ItemsField;

        private int PageIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastPage {
            get {
                return this.IsLastPageField;
            }
            set {
                this.IsLastPageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.ReceiveNoteHeader[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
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
    }
}
