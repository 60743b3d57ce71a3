namespace OBERONServiceGen2 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
        "atements")]
    public class BankStatement : object {
        private string BankAccountForeignField;
        
        private string BankCodeForeignField;
        
        private string BankItemIdentifierField;
        
        private string BankNameForeignField;
        
        private OBERONServiceGen2.BankStatement.enm_BookColumns BookColumnField;
        
        private string CurrencyCodeField;
        
        private string DateTimeTransactionField;
        
        private decimal ExchangeRateField;
        
        private string IBANField;
        
        private string ItemNumberField;
        
        private string NoticeField;
        
        private decimal PriceField;
        
        private string RecordGUIDField;
        
        private OBERONServiceGen2.BankStatement.enm_State StateField;
        
        private string StateNoticeField;
        
        private string StatementNumberField;
        
        private string SymbolConstantField;
        
        private string SymbolSpecificField;
        
        private string SymbolVariableField;
        
        private OBERONServiceGen2.BankStatement.enm_TransferType TransferTypeField;
        
        private string UserNoticeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankAccountForeign {
            get {
                return this.BankAccountForeignField;
            }
            set {
                this.BankAccountForeignField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankCodeForeign {
            get {
                return this.BankCodeForeignField;
            }
            set {
                this.BankCodeForeignField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankItemIdentifier {
            get {
                return this.BankItemIdentifierField;
            }
            set {
                this.BankItemIdentifierField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankNameForeign {
            get {
                return this.BankNameForeignField;
            }
            set {
                this.BankNameForeignField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public OBERONServiceGen2.BankStatement.enm_BookColumns BookColumn {
            get {
                return this.BookColumnField;
            }
            set {
                this.BookColumnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrencyCode {
            get {
                return this.CurrencyCodeField;
            }
            set {
                this.CurrencyCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTimeTransaction {
            get {
                return this.DateTimeTransactionField;
            }
            set {
                this.DateTimeTransactionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ExchangeRate {
            get {
                return this.ExchangeRateField;
            }
            set {
                this.ExchangeRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IBAN {
            get {
                return this.IBANField;
            }
            set {
                this.IBANField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemNumber {
            get {
                return this.ItemNumberField;
            }
            set {
                this.ItemNumberField = value;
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
        public decimal Price {
            get {
                return this.PriceField;
            }
            set {
                this.PriceField = value;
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
        public OBERONServiceGen2.BankStatement.enm_State State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateNotice {
            get {
                return this.StateNoticeField;
            }
            set {
                this.StateNoticeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatementNumber {
            get {
                return this.StatementNumberField;
            }
            set {
                this.StatementNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolConstant {
            get {
                return this.SymbolConstantField;
            }
            set {
                this.SymbolConstantField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolSpecific {
            get {
                return this.SymbolSpecificField;
            }
            set {
                this.SymbolSpecificField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolVariable {
            get {
                return this.SymbolVariableField;
            }
            set {
                this.SymbolVariableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.BankStatement.enm_TransferType TransferType {
            get {
                return this.TransferTypeField;
            }
            set {
                this.TransferTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserNotice {
            get {
                return this.UserNoticeField;
            }
            set {
                this.UserNoticeField = value;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
            "atements")]
        public enum enm_BookColumns : int {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DateTimeTransaction = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BankItemIdentifier = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_TransferType_Credit = 1001,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_TransferType_Debet = 1002,
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement.enm_State", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
            "atements")]
        public enum enm_State : byte {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BadImport = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Unsettled = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            PaymentInfoOtherEvidence = 3,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Correct = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Error = 1,
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement.enm_TransferType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
            "atements")]
        public enum enm_TransferType : byte {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Credit = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Debet = 2,
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BankStatementsListSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
        "atements")]
    public class BankStatementsListSettingsArg : object {
        private string IBANField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IBAN {
            get {
                return this.IBANField;
            }
            set {
                this.IBANField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BankStatementGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
        "atements")]
    public class BankStatementGetArg : object {
        private string RecordGuidField;
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfBankStatement24KqMasV", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfBankStatement24KqMasV : object {
        private OBERONServiceGen2.BankStatement dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.BankStatement data {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BankStatementAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
        "atements")]
    public class BankStatementAddArg : object {
        private OBERONServiceGen2.BankStatement BankStatementField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.BankStatement BankStatement {
            get {
                return this.BankStatementField;
            }
            set {
                this.BankStatementField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BankStatementDeleteArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.BankSt" +
        "atements")]
    public class BankStatementDeleteArg : object {
        private string RecordGuidField;
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoicesIssuedListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoices" +
        "Issued")]
    public class InvoicesIssuedListArg : object {
        private string CompanyBranchNameField;
        
        private OBERONServiceGen2.LoadSettingsArg LoadSettingsField;
        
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfInvoicesIssuedListDataNBim5iJl", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfInvoicesIssuedListDataNBim5iJl : object {
        private OBERONServiceGen2.InvoicesIssuedListData dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.InvoicesIssuedListData data {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoicesIssuedListData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoices" +
        "Issued")]
    public class InvoicesIssuedListData : object {
        private bool IsLastPageField;
        
        private OBERONServiceGen2.InvoiceIssuedHeader[] ItemsField;
        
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
        public OBERONServiceGen2.InvoiceIssuedHeader[] Items {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssuedHeader", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoices" +
        "Issued")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OBERONServiceGen2.InvoiceIssued))]
    public class InvoiceIssuedHeader : object {
        private int AccountCodingNumberField;
        
        private OBERONServiceGen2.InvoiceIssuedHeader.enm_BookColumns BookColumnField;
        
        private string BranchNameField;
        
        private OBERONServiceGen2.DocumentBusinessPartner BusinessPartnerField;
        
        private string DateDeliveryField;
        
        private string DateDocumentField;
        
        private string DateExpirationField;
        
        private string DocumentTextAfterItemsField;
        
        private string DocumentTextBeforeItemsField;
        
        private string DocumentTextDeliveryNoteField;
        
        private OBERONServiceGen2.DocumentInvoiceTotal DocumentTotalField;
        
        private string DocumentTypeField;
        
        private string NoticeField;
        
        private string NumberField;
        
        private string NumberOrderField;
        
        private OBERONServiceGen2.InvoiceIssuedHeader.InvoicePaymentInfo PaymentInfoField;
        
        private string PersonRecipientField;
        
        private string PersonRegisteredField;
        
        private OBERONServiceGen2.DocumentPrices PriceValuesField;
        
        private string RecordGUIDField;
        
        private OBERONServiceGen2.DocumentShipping ShippingInfoField;
        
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
        public OBERONServiceGen2.InvoiceIssuedHeader.enm_BookColumns BookColumn {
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
        public OBERONServiceGen2.DocumentInvoiceTotal DocumentTotal {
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
        public OBERONServiceGen2.InvoiceIssuedHeader.InvoicePaymentInfo PaymentInfo {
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
        public OBERONServiceGen2.DocumentShipping ShippingInfo {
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
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssuedHeader.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoice" +
            "sIssued")]
        public enum enm_BookColumns : int {
            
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
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssuedHeader.InvoicePaymentInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoice" +
            "sIssued")]
        public class InvoicePaymentInfo : object {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentPrices", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document" +
        "")]
    public class DocumentPrices : object {
        private decimal ExchangeRateField;
        
        private string FCCodeField;
        
        private decimal PriceRoundingField;
        
        private decimal PriceToPayField;
        
        private decimal PriceTotalField;
        
        private decimal PriceVATBaseLowerField;
        
        private decimal PriceVATBaseUpperField;
        
        private decimal PriceVATBaseZeroField;
        
        private decimal PriceVATLowerField;
        
        private decimal PriceVATUpperField;
        
        private decimal VATRateLowerField;
        
        private decimal VATRateUpperField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ExchangeRate {
            get {
                return this.ExchangeRateField;
            }
            set {
                this.ExchangeRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FCCode {
            get {
                return this.FCCodeField;
            }
            set {
                this.FCCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceRounding {
            get {
                return this.PriceRoundingField;
            }
            set {
                this.PriceRoundingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceToPay {
            get {
                return this.PriceToPayField;
            }
            set {
                this.PriceToPayField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceTotal {
            get {
                return this.PriceTotalField;
            }
            set {
                this.PriceTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceVATBaseLower {
            get {
                return this.PriceVATBaseLowerField;
            }
            set {
                this.PriceVATBaseLowerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceVATBaseUpper {
            get {
                return this.PriceVATBaseUpperField;
            }
            set {
                this.PriceVATBaseUpperField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceVATBaseZero {
            get {
                return this.PriceVATBaseZeroField;
            }
            set {
                this.PriceVATBaseZeroField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceVATLower {
            get {
                return this.PriceVATLowerField;
            }
            set {
                this.PriceVATLowerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceVATUpper {
            get {
                return this.PriceVATUpperField;
            }
            set {
                this.PriceVATUpperField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VATRateLower {
            get {
                return this.VATRateLowerField;
            }
            set {
                this.VATRateLowerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VATRateUpper {
            get {
                return this.VATRateUpperField;
            }
            set {
                this.VATRateUpperField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentShipping", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockC" +
        "ommon.Shipping")]
    public class DocumentShipping : object {
        private string CommodityDescriptionField;
        
        private string DeliveryConditionsField;
        
        private OBERONServiceGen2.Place LoadingPlaceField;
        
        private OBERONServiceGen2.Package[] PackagingField;
        
        private string TrackingNumberField;
        
        private string TransportationTechniqueField;
        
        private string TransportationTypeField;
        
        private OBERONServiceGen2.Place UnloadingPlaceField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommodityDescription {
            get {
                return this.CommodityDescriptionField;
            }
            set {
                this.CommodityDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliveryConditions {
            get {
                return this.DeliveryConditionsField;
            }
            set {
                this.DeliveryConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.Place LoadingPlace {
            get {
                return this.LoadingPlaceField;
            }
            set {
                this.LoadingPlaceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.Package[] Packaging {
            get {
                return this.PackagingField;
            }
            set {
                this.PackagingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackingNumber {
            get {
                return this.TrackingNumberField;
            }
            set {
                this.TrackingNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransportationTechnique {
            get {
                return this.TransportationTechniqueField;
            }
            set {
                this.TransportationTechniqueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransportationType {
            get {
                return this.TransportationTypeField;
            }
            set {
                this.TransportationTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.Place UnloadingPlace {
            get {
                return this.UnloadingPlaceField;
            }
            set {
                this.UnloadingPlaceField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssued", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoices" +
        "Issued")]
    public class InvoiceIssued : OBERONServiceGen2.InvoiceIssuedHeader {
        private OBERONServiceGen2.InvoiceIssuedItem[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2.InvoiceIssuedItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Place", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockC" +
        "ommon.Shipping")]
    public class Place : object {
        private string AddressCityField;
        
        private string AddressStreetField;
        
        private string CountryField;
        
        private string CustomsInfoField;
        
        private string DateTimeField;
        
        private string GPSField;
        
        private string NameField;
        
        private string NoticeField;
        
        private string PlaceCodeField;
        
        private string PostCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressCity {
            get {
                return this.AddressCityField;
            }
            set {
                this.AddressCityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressStreet {
            get {
                return this.AddressStreetField;
            }
            set {
                this.AddressStreetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsInfo {
            get {
                return this.CustomsInfoField;
            }
            set {
                this.CustomsInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                this.DateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GPS {
            get {
                return this.GPSField;
            }
            set {
                this.GPSField = value;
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
        public string PlaceCode {
            get {
                return this.PlaceCodeField;
            }
            set {
                this.PlaceCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostCode {
            get {
                return this.PostCodeField;
            }
            set {
                this.PostCodeField = value;
            }
        }
    }
}
