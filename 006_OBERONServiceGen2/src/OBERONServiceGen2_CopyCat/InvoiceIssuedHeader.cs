namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssuedHeader", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoic" +
        "esIssued")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InvoiceIssued))]
    public class InvoiceIssuedHeader {
        
        private int AccountCodingNumberField;
        
        private enm_BookColumns BookColumnField;
        
        private string BranchNameField;
        
        private DocumentBusinessPartner BusinessPartnerField;
        
        private string DateDeliveryField;
        
        private string DateDocumentField;
        
        private string DateExpirationField;
        
        private string DocumentTextAfterItemsField;

        private string DocumentTextBeforeItemsField;
        
        private string DocumentTextDeliveryNoteField;
        
        private DocumentInvoiceTotal DocumentTotalField;
        
        private string DocumentTypeField;
        
        private string NoticeField;
        
        private string NumberField;
        
        private string NumberOrderField;
        
        private InvoicePaymentInfo PaymentInfoField;
        
        private string PersonRecipientField;
        
        private string PersonRegisteredField;
        
        private DocumentPrices PriceValuesField;
        
        private string RecordGUIDField;
        
        private DocumentShipping ShippingInfoField;
        
        private string SubjectField;
        
        private string UserAddField;
        
        private string UserLastUpdateField;
        
        private string VariableSymbolField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountCodingNumber {
            get {
                return this.AccountCodingNumberField;
            }
            set {
                this.AccountCodingNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public enm_BookColumns BookColumn {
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
        public DocumentBusinessPartner BusinessPartner {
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
        public string DateDocument {
            get {
                return this.DateDocumentField;
            }
            set {
                this.DateDocumentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateExpiration {
            get {
                return this.DateExpirationField;
            }
            set {
                this.DateExpirationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentTextAfterItems {
            get {
                return this.DocumentTextAfterItemsField;
            }
            set {
                this.DocumentTextAfterItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentTextBeforeItems {
            get {
                return this.DocumentTextBeforeItemsField;
            }
            set {
                this.DocumentTextBeforeItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentTextDeliveryNote {
            get {
                return this.DocumentTextDeliveryNoteField;
            }
            set {
                this.DocumentTextDeliveryNoteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentInvoiceTotal DocumentTotal {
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
        public InvoicePaymentInfo PaymentInfo {
            get {
                return this.PaymentInfoField;
            }
            set {
                this.PaymentInfoField = value;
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
        public DocumentPrices PriceValues {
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
        public DocumentShipping ShippingInfo {
            get {
                return this.ShippingInfoField;
            }
            set {
                this.ShippingInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subject {
            get {
                return this.SubjectField;
            }
            set {
                this.SubjectField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VariableSymbol {
            get {
                return this.VariableSymbolField;
            }
            set {
                this.VariableSymbolField = value;
            }
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssuedHeader.InvoicePaymentInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoic" +
            "esIssued")]
        public class InvoicePaymentInfo {
            
            private string BankAccountNumberField;
            
            private string ConstantSymbolField;
            
            private string PaymentMethodField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public string BankAccountNumber {
                get {
                    return this.BankAccountNumberField;
                }
                set {
                    this.BankAccountNumberField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public string ConstantSymbol {
                get {
                    return this.ConstantSymbolField;
                }
                set {
                    this.ConstantSymbolField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public string PaymentMethod {
                get {
                    return this.PaymentMethodField;
                }
                set {
                    this.PaymentMethodField = value;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssuedHeader.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoic" +
            "esIssued")]
        public enum enm_BookColumns {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DateCreate = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentType = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BusinessPartnerName = 6,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_Payment = 1001,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_NotPayment = 1002,
        }
    }
}
