#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerFindArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartnerFindArg {
        
        private int FindMethodField;
        
        private string FindValueField;
        
        private bool GetBranchesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FindMethod {
            get {
                return this.FindMethodField;
            }
            set {
                this.FindMethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FindValue {
            get {
                return this.FindValueField;
            }
            set {
                this.FindValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetBranches {
            get {
                return this.GetBranchesField;
            }
            set {
                this.GetBranchesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerCreditLimitArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartnerCreditLimitArg {
        
        private string IdentificationNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificationNumber {
            get {
                return this.IdentificationNumberField;
            }
            set {
                this.IdentificationNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerBranchesBatchUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartnerBranchesBatchUpdateArg {
        
        private long IDNumBusinessPartnerField;
        
        private BusinessPartnerBranch[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumBusinessPartner {
            get {
                return this.IDNumBusinessPartnerField;
            }
            set {
                this.IDNumBusinessPartnerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BusinessPartnerBranch[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnersFindData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartnersFindData {
        
        private BusinessPartner[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BusinessPartner[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerHeader", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartnerHeader {
        
        private long IDNumField;
        
        private string IdentificationNumberField;
        
        private string NameField;
        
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
        public string IdentificationNumber {
            get {
                return this.IdentificationNumberField;
            }
            set {
                this.IdentificationNumberField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartner", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartner {
        
        private AddressInfo AddressField;
        
        private BusinessPartnerBranch[] BranchesField;
        
        private string ContactField;
        
        private decimal CreditLimitField;
        
        private string CustomsOfficeNumberSBLField;
        
        private BusinessPartnerenm_BussinesPartner_Vendor_Type CustomsOfficeVendorTypeField;
        
        private string EmailField;
        
        private long IDNumField;
        
        private string IdentificationNumberField;
        
        private string IdentificationNumberTaxField;
        
        private string IdentificationNumberVatField;
        
        private string LSCardNumberField;
        
        private decimal LSDiscountPercentField;
        
        private string LSExpirationDateField;
        
        private byte LSPriceLevelField;
        
        private decimal LSTotalPointsField;
        
        private string NameField;
        
        private string[] PartnerGroupsField;
        
        private string PhoneNumberField;
        
        private string WebPageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddressInfo Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BusinessPartnerBranch[] Branches {
            get {
                return this.BranchesField;
            }
            set {
                this.BranchesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contact {
            get {
                return this.ContactField;
            }
            set {
                this.ContactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CreditLimit {
            get {
                return this.CreditLimitField;
            }
            set {
                this.CreditLimitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsOfficeNumberSBL {
            get {
                return this.CustomsOfficeNumberSBLField;
            }
            set {
                this.CustomsOfficeNumberSBLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BusinessPartnerenm_BussinesPartner_Vendor_Type CustomsOfficeVendorType {
            get {
                return this.CustomsOfficeVendorTypeField;
            }
            set {
                this.CustomsOfficeVendorTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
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
        public string IdentificationNumber {
            get {
                return this.IdentificationNumberField;
            }
            set {
                this.IdentificationNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificationNumberTax {
            get {
                return this.IdentificationNumberTaxField;
            }
            set {
                this.IdentificationNumberTaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificationNumberVat {
            get {
                return this.IdentificationNumberVatField;
            }
            set {
                this.IdentificationNumberVatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LSCardNumber {
            get {
                return this.LSCardNumberField;
            }
            set {
                this.LSCardNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal LSDiscountPercent {
            get {
                return this.LSDiscountPercentField;
            }
            set {
                this.LSDiscountPercentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LSExpirationDate {
            get {
                return this.LSExpirationDateField;
            }
            set {
                this.LSExpirationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte LSPriceLevel {
            get {
                return this.LSPriceLevelField;
            }
            set {
                this.LSPriceLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal LSTotalPoints {
            get {
                return this.LSTotalPointsField;
            }
            set {
                this.LSTotalPointsField = value;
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
        public string[] PartnerGroups {
            get {
                return this.PartnerGroupsField;
            }
            set {
                this.PartnerGroupsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                this.PhoneNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebPage {
            get {
                return this.WebPageField;
            }
            set {
                this.WebPageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerBranch", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartnerBranch {
        
        private AddressInfo AddressField;
        
        private string BranchNameField;
        
        private string CaptionField;
        
        private bool DefaultBranchField;
        
        private string EmailField;
        
        private long IDNumBusinessPartnerField;
        
        private bool IsDisabledField;
        
        private string PhoneNoField;
        
        private bool SendDocumentsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddressInfo Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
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
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DefaultBranch {
            get {
                return this.DefaultBranchField;
            }
            set {
                this.DefaultBranchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumBusinessPartner {
            get {
                return this.IDNumBusinessPartnerField;
            }
            set {
                this.IDNumBusinessPartnerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisabled {
            get {
                return this.IsDisabledField;
            }
            set {
                this.IsDisabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNo {
            get {
                return this.PhoneNoField;
            }
            set {
                this.PhoneNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SendDocuments {
            get {
                return this.SendDocumentsField;
            }
            set {
                this.SendDocumentsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerCreditLimit", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public partial class BusinessPartnerCreditLimit {
        
        private decimal AllowedValueField;
        
        private string BusinessPartnerNameField;
        
        private decimal InvoiceIssued_ExpirationDaysField;
        
        private bool IsExceededField;
        
        private decimal Turnover_InvoiceIssued_ExpirationPaidField;
        
        private decimal Turnover_InvoiceIssued_ExpirationUnpaidTotalField;
        
        private decimal Turnover_InvoiceIssued_Expiration_TotalField;
        
        private decimal Turnover_InvoiceIssued_TotalField;
        
        private decimal Turnover_InvoiceIssued_UnpaidField;
        
        private decimal Turnover_StockReleaseNotesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AllowedValue {
            get {
                return this.AllowedValueField;
            }
            set {
                this.AllowedValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BusinessPartnerName {
            get {
                return this.BusinessPartnerNameField;
            }
            set {
                this.BusinessPartnerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal InvoiceIssued_ExpirationDays {
            get {
                return this.InvoiceIssued_ExpirationDaysField;
            }
            set {
                this.InvoiceIssued_ExpirationDaysField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsExceeded {
            get {
                return this.IsExceededField;
            }
            set {
                this.IsExceededField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Turnover_InvoiceIssued_ExpirationPaid {
            get {
                return this.Turnover_InvoiceIssued_ExpirationPaidField;
            }
            set {
                this.Turnover_InvoiceIssued_ExpirationPaidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Turnover_InvoiceIssued_ExpirationUnpaidTotal {
            get {
                return this.Turnover_InvoiceIssued_ExpirationUnpaidTotalField;
            }
            set {
                this.Turnover_InvoiceIssued_ExpirationUnpaidTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Turnover_InvoiceIssued_Expiration_Total {
            get {
                return this.Turnover_InvoiceIssued_Expiration_TotalField;
            }
            set {
                this.Turnover_InvoiceIssued_Expiration_TotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Turnover_InvoiceIssued_Total {
            get {
                return this.Turnover_InvoiceIssued_TotalField;
            }
            set {
                this.Turnover_InvoiceIssued_TotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Turnover_InvoiceIssued_Unpaid {
            get {
                return this.Turnover_InvoiceIssued_UnpaidField;
            }
            set {
                this.Turnover_InvoiceIssued_UnpaidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Turnover_StockReleaseNotes {
            get {
                return this.Turnover_StockReleaseNotesField;
            }
            set {
                this.Turnover_StockReleaseNotesField = value;
            }
        }
    }
}

#pragma warning restore 1591
