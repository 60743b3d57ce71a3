namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrdersReceivedListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public class OrdersReceivedListArg {
        
        private string CompanyBranchNameField;
        
        private OBERONServiceGen2_CopyCat.LoadSettingsArg LoadSettingsField;
        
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
        public OBERONServiceGen2_CopyCat.LoadSettingsArg LoadSettings {
            get {
                return this.LoadSettingsField;
            }
            set {
                this.LoadSettingsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfOrdersReceivedListDatapHCi6_S9o", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfOrdersReceivedListDatapHCi6_S9o {
        
        private OBERONServiceGen2_CopyCat.OrdersReceivedListData dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.OrdersReceivedListData data {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OrdersReceivedListData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public class OrdersReceivedListData {
        
        private bool IsLastPageField;
        
        private OBERONServiceGen2_CopyCat.OrderReceivedHeader[] ItemsField;
        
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
        public OBERONServiceGen2_CopyCat.OrderReceivedHeader[] Items {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedHeader", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OBERONServiceGen2_CopyCat.OrderReceived))]
    public class OrderReceivedHeader {
        
        private OBERONServiceGen2_CopyCat.OrderReceivedHeader.enm_BookColumns BookColumnField;
        
        private string BranchNameField;
        
        private OBERONServiceGen2_CopyCat.DocumentBusinessPartner BusinessPartnerField;
        
        private string DateDeliveryField;
        
        private string DateReservationField;
        
        private string DateTimeEvidenceField;
        
        private OBERONServiceGen2_CopyCat.DocumentTotal DocumentTotalField;
        
        private string DocumentTypeField;
        
        private long IDNumField;
        
        private string NoticeField;
        
        private string NumberField;
        
        private string NumberExternalField;
        
        private string NumberVariableField;
        
        private string OrderStateField;
        
        private string PersonOrderedField;
        
        private string PersonRegisteredField;
        
        private OBERONServiceGen2_CopyCat.DocumentPrices PriceValuesField;
        
        private string RecordGUIDField;
        
        private OBERONServiceGen2_CopyCat.DocumentShipping ShippingInfoField;
        
        private string UserAddField;
        
        private string UserLastUpdateField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public OBERONServiceGen2_CopyCat.OrderReceivedHeader.enm_BookColumns BookColumn {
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
        public OBERONServiceGen2_CopyCat.DocumentBusinessPartner BusinessPartner {
            get {
                return this.BusinessPartnerField;
            }
            set {
                this.BusinessPartnerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateDelivery {
            get {
                return this.DateDeliveryField;
            }
            set {
                this.DateDeliveryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateReservation {
            get {
                return this.DateReservationField;
            }
            set {
                this.DateReservationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTimeEvidence {
            get {
                return this.DateTimeEvidenceField;
            }
            set {
                this.DateTimeEvidenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.DocumentTotal DocumentTotal {
            get {
                return this.DocumentTotalField;
            }
            set {
                this.DocumentTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentType {
            get {
                return this.DocumentTypeField;
            }
            set {
                this.DocumentTypeField = value;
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
        public string NumberExternal {
            get {
                return this.NumberExternalField;
            }
            set {
                this.NumberExternalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberVariable {
            get {
                return this.NumberVariableField;
            }
            set {
                this.NumberVariableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderState {
            get {
                return this.OrderStateField;
            }
            set {
                this.OrderStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonOrdered {
            get {
                return this.PersonOrderedField;
            }
            set {
                this.PersonOrderedField = value;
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
        public OBERONServiceGen2_CopyCat.DocumentPrices PriceValues {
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
        public OBERONServiceGen2_CopyCat.DocumentShipping ShippingInfo {
            get {
                return this.ShippingInfoField;
            }
            set {
                this.ShippingInfoField = value;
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
        [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedHeader.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
        public enum enm_BookColumns {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DateTimeCreate = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentType = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BusinessPartnerName = 6,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            OrderState = 9,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_Settled = 1001,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_Unsettled = 1002,
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceived", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public class OrderReceived : OBERONServiceGen2_CopyCat.OrderReceivedHeader {
        
        private OBERONServiceGen2_CopyCat.OrderReceivedItem[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.OrderReceivedItem[] Items {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OrdersReceivedListSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public class OrdersReceivedListSettingsArg {
        
        private string CompanyBranchNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyBranchName {
            get {
                return this.CompanyBranchNameField;
            }
            set {
                this.CompanyBranchNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public class OrderReceivedGetArg {
        
        private bool ForeignCurrencyField;
        
        private bool LoadItemsField;
        
        private bool LoadShippingInfoField;
        
        private string RecordGuidField;
        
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
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfOrderReceivedpHCi6_S9o", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfOrderReceivedpHCi6_S9o {
        
        private OBERONServiceGen2_CopyCat.OrderReceived dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.OrderReceived data {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public class OrderReceivedAddArg {
        
        private OBERONServiceGen2_CopyCat.OrderReceived OrderReceivedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.OrderReceived OrderReceived {
            get {
                return this.OrderReceivedField;
            }
            set {
                this.OrderReceivedField = value;
            }
        }
    }
}
