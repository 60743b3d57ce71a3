#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanyInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Company")]
    public partial class CompanyInfo {
        
        private AddressInfo AddressField;
        
        private string BranchNameField;
        
        private string ContactPersonField;
        
        private string DBGuidField;
        
        private string EmailField;
        
        private string GPS_CoordinatesField;
        
        private string IdentificationNumberField;
        
        private string IdentificationNumber_TAXField;
        
        private string IdentificationNumber_VATField;
        
        private string NameField;
        
        private string PhoneNumberField;
        
        private string WebPageField;
        
        public CompanyInfo() {
            this.AddressField = new AddressInfo();
        }
        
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
        public string ContactPerson {
            get {
                return this.ContactPersonField;
            }
            set {
                this.ContactPersonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DBGuid {
            get {
                return this.DBGuidField;
            }
            set {
                this.DBGuidField = value;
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
        public string GPS_Coordinates {
            get {
                return this.GPS_CoordinatesField;
            }
            set {
                this.GPS_CoordinatesField = value;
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
        public string IdentificationNumber_TAX {
            get {
                return this.IdentificationNumber_TAXField;
            }
            set {
                this.IdentificationNumber_TAXField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificationNumber_VAT {
            get {
                return this.IdentificationNumber_VATField;
            }
            set {
                this.IdentificationNumber_VATField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common")]
    public partial class AddressInfo {
        
        private string CityField;
        
        private string CountryField;
        
        private string PostalCodeField;
        
        private string StreetField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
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
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                this.PostalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Street {
            get {
                return this.StreetField;
            }
            set {
                this.StreetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanySettings", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Company")]
    public partial class CompanySettings {
        
        private AccountingPeriod AccountingPeriodField;
        
        private string CurrencyField;
        
        private CompanySettings.RoundingSettings RoundingField;
        
        private CompanySettings.StockSettings StockField;
        
        private int VATPayerTypeField;
        
        private decimal VATRateLowerField;
        
        private decimal VATRateReduced1Field;
        
        private decimal VATRateReduced2Field;
        
        private decimal VATRateReduced3Field;
        
        private decimal VATRateStandardField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AccountingPeriod AccountingPeriod {
            get {
                return this.AccountingPeriodField;
            }
            set {
                this.AccountingPeriodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                this.CurrencyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompanySettings.RoundingSettings Rounding {
            get {
                return this.RoundingField;
            }
            set {
                this.RoundingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompanySettings.StockSettings Stock {
            get {
                return this.StockField;
            }
            set {
                this.StockField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VATPayerType {
            get {
                return this.VATPayerTypeField;
            }
            set {
                this.VATPayerTypeField = value;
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
        public decimal VATRateReduced1 {
            get {
                return this.VATRateReduced1Field;
            }
            set {
                this.VATRateReduced1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VATRateReduced2 {
            get {
                return this.VATRateReduced2Field;
            }
            set {
                this.VATRateReduced2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VATRateReduced3 {
            get {
                return this.VATRateReduced3Field;
            }
            set {
                this.VATRateReduced3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VATRateStandard {
            get {
                return this.VATRateStandardField;
            }
            set {
                this.VATRateStandardField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.Serialization.DataContractAttribute(Name="CompanySettings.RoundingSettings", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Company")]
        public partial class RoundingSettings {
        
            private int PriceUnitWithVATField;
            
            private int PriceUnitWithoutVATField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public int PriceUnitWithVAT {
                get {
                    return this.PriceUnitWithVATField;
                }
                set {
                    this.PriceUnitWithVATField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public int PriceUnitWithoutVAT {
                get {
                    return this.PriceUnitWithoutVATField;
                }
                set {
                    this.PriceUnitWithoutVATField = value;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.Serialization.DataContractAttribute(Name="CompanySettings.StockSettings", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Company")]
        public partial class StockSettings {
        
            private bool StockCardDifferentVATRateField;
            
            private bool StockCard_Variant_InputRequiredField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool StockCardDifferentVATRate {
                get {
                    return this.StockCardDifferentVATRateField;
                }
                set {
                    this.StockCardDifferentVATRateField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool StockCard_Variant_InputRequired {
                get {
                    return this.StockCard_Variant_InputRequiredField;
                }
                set {
                    this.StockCard_Variant_InputRequiredField = value;
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountingPeriod", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Company")]
    public partial class AccountingPeriod {
        
        private string DateBeginField;
        
        private string DateEndField;
        
        private string NameField;
        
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
        public string DateEnd {
            get {
                return this.DateEndField;
            }
            set {
                this.DateEndField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanyBranch", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Company")]
    public partial class CompanyBranch {
        
        private string BranchNameField;
        
        private string EmailField;
        
        private string NumberField;
        
        private string PhoneNoField;
        
        private bool SendDocumentsField;
        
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
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Stock", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock")]
    public partial class Stock {
        
        private bool CreditLimitCalculateField;
        
        private long IDNumField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CreditLimitCalculate {
            get {
                return this.CreditLimitCalculateField;
            }
            set {
                this.CreditLimitCalculateField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MovementDocumentTypesArgs", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon.MovementDocumentTypes")]
    public partial class MovementDocumentTypesArgs {
        
        private int MovementTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MovementType {
            get {
                return this.MovementTypeField;
            }
            set {
                this.MovementTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MovementDocumentTypeData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon.MovementDocumentTypes")]
    public partial class MovementDocumentTypeData {
        
        private MovementDocumentType[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MovementDocumentType[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }
}

#pragma warning restore 1591
