#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentBusinessPartner", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document")]
    public partial class DocumentBusinessPartner {
        
        private Address AddressField;
        
        private string BranchNameField;
        
        private string EmailField;
        
        private long IDNumField;
        
        private string IdentificationNumberField;
        
        private string IdentificationNumberTaxField;
        
        private string IdentificationNumberVatField;
        
        private string NameField;
        
        private string PersonField;
        
        private string PhoneNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Address Address {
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
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Person {
            get {
                return this.PersonField;
            }
            set {
                this.PersonField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document")]
    public partial class Address {
        
        private string CityField;
        
        private string Postal_CodeField;
        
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
        public string Postal_Code {
            get {
                return this.Postal_CodeField;
            }
            set {
                this.Postal_CodeField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentTotal", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document")]
    public partial class DocumentTotal {
        
        private string FCCodeField;
        
        private decimal PriceTotalField;
        
        private decimal RoundingField;
        
        private DocumentTotal.VatRateValues VatRatesField;
        
        private DocumentTotal.VatTotalValues VatTotalsField;
        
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
        public decimal PriceTotal {
            get {
                return this.PriceTotalField;
            }
            set {
                this.PriceTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Rounding {
            get {
                return this.RoundingField;
            }
            set {
                this.RoundingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentTotal.VatRateValues VatRates {
            get {
                return this.VatRatesField;
            }
            set {
                this.VatRatesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentTotal.VatTotalValues VatTotals {
            get {
                return this.VatTotalsField;
            }
            set {
                this.VatTotalsField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.Serialization.DataContractAttribute(Name="DocumentTotal.VatRateValues", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document")]
        public partial class VatRateValues {
        
            private decimal R1Field;
            
            private decimal R2Field;
            
            private decimal R3Field;
            
            private decimal StandardField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal R1 {
                get {
                    return this.R1Field;
                }
                set {
                    this.R1Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal R2 {
                get {
                    return this.R2Field;
                }
                set {
                    this.R2Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal R3 {
                get {
                    return this.R3Field;
                }
                set {
                    this.R3Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal Standard {
                get {
                    return this.StandardField;
                }
                set {
                    this.StandardField = value;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.Serialization.DataContractAttribute(Name="DocumentTotal.VatTotalValues", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document")]
        public partial class VatTotalValues {
        
            private decimal BaseR1Field;
            
            private decimal BaseR2Field;
            
            private decimal BaseR3Field;
            
            private decimal BaseStandardField;
            
            private decimal BaseZeroField;
            
            private decimal VatR1Field;
            
            private decimal VatR2Field;
            
            private decimal VatR3Field;
            
            private decimal VatStandardField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal BaseR1 {
                get {
                    return this.BaseR1Field;
                }
                set {
                    this.BaseR1Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal BaseR2 {
                get {
                    return this.BaseR2Field;
                }
                set {
                    this.BaseR2Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal BaseR3 {
                get {
                    return this.BaseR3Field;
                }
                set {
                    this.BaseR3Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal BaseStandard {
                get {
                    return this.BaseStandardField;
                }
                set {
                    this.BaseStandardField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal BaseZero {
                get {
                    return this.BaseZeroField;
                }
                set {
                    this.BaseZeroField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal VatR1 {
                get {
                    return this.VatR1Field;
                }
                set {
                    this.VatR1Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal VatR2 {
                get {
                    return this.VatR2Field;
                }
                set {
                    this.VatR2Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal VatR3 {
                get {
                    return this.VatR3Field;
                }
                set {
                    this.VatR3Field = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal VatStandard {
                get {
                    return this.VatStandardField;
                }
                set {
                    this.VatStandardField = value;
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentInvoiceTotal", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document")]
    public partial class DocumentInvoiceTotal {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Document_ItemUnitInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Document")]
    public partial class Document_ItemUnitInfo {
        
        private decimal CoeficientField;
        
        private string NameField;
        
        private bool OnlyIntegerAmountField;
        
        private decimal PriceCoeficientField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Coeficient {
            get {
                return this.CoeficientField;
            }
            set {
                this.CoeficientField = value;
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
        public bool OnlyIntegerAmount {
            get {
                return this.OnlyIntegerAmountField;
            }
            set {
                this.OnlyIntegerAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceCoeficient {
            get {
                return this.PriceCoeficientField;
            }
            set {
                this.PriceCoeficientField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SerialNumberItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.SerialNumbers")]
    public partial class SerialNumberItem {
        
        private decimal AmountField;
        
        private string DateProductionField;
        
        private string DateWarrantedInField;
        
        private string DateWarrantedOutField;
        
        private string SerialNumberField;
        
        private string UnitField;
        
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
        public string DateProduction {
            get {
                return this.DateProductionField;
            }
            set {
                this.DateProductionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateWarrantedIn {
            get {
                return this.DateWarrantedInField;
            }
            set {
                this.DateWarrantedInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateWarrantedOut {
            get {
                return this.DateWarrantedOutField;
            }
            set {
                this.DateWarrantedOutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Package", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon.ShippingPackageType")]
    public partial class Package {
        
        private string DimensionsField;
        
        private string GUIDField;
        
        private string NoticeField;
        
        private string PackageTypeField;
        
        private int QuantityField;
        
        private decimal WeightTotalField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dimensions {
            get {
                return this.DimensionsField;
            }
            set {
                this.DimensionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                this.GUIDField = value;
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
        public string PackageType {
            get {
                return this.PackageTypeField;
            }
            set {
                this.PackageTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quantity {
            get {
                return this.QuantityField;
            }
            set {
                this.QuantityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal WeightTotal {
            get {
                return this.WeightTotalField;
            }
            set {
                this.WeightTotalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public partial class ReceiveNoteItem {
        
        private decimal AmountField;
        
        private decimal AmountStockInField;
        
        private decimal AmountUnitOtherField;
        
        private string BarCodeField;
        
        private string CashRegisterCodeField;
        
        private decimal DiscountPercentField;
        
        private bool ForeignCurrencyField;
        
        private long IDNumField;
        
        private long IDNum_StockField;
        
        private long IDNum_StockCardField;
        
        private long IDNum_StockCardVariantField;
        
        private string NameField;
        
        private string NoticeField;
        
        private string NumberField;
        
        private decimal PriceWithVATField;
        
        private decimal PriceWithVATUnitField;
        
        private decimal PriceWithVATWithoutDiscountField;
        
        private decimal PriceWithVATWithoutDiscount_UnitField;
        
        private decimal PriceWithoutVATField;
        
        private decimal PriceWithoutVATUnitField;
        
        private SerialNumberItem[] SerialNumbersField;
        
        private string UnitField;
        
        private Document_ItemUnitInfo UnitOtherField;
        
        private string VariantNameField;
        
        private decimal VatRateField;
        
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
        public decimal AmountStockIn {
            get {
                return this.AmountStockInField;
            }
            set {
                this.AmountStockInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountUnitOther {
            get {
                return this.AmountUnitOtherField;
            }
            set {
                this.AmountUnitOtherField = value;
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
        public string CashRegisterCode {
            get {
                return this.CashRegisterCodeField;
            }
            set {
                this.CashRegisterCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiscountPercent {
            get {
                return this.DiscountPercentField;
            }
            set {
                this.DiscountPercentField = value;
            }
        }
        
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
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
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
        public long IDNum_StockCard {
            get {
                return this.IDNum_StockCardField;
            }
            set {
                this.IDNum_StockCardField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum_StockCardVariant {
            get {
                return this.IDNum_StockCardVariantField;
            }
            set {
                this.IDNum_StockCardVariantField = value;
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
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVAT {
            get {
                return this.PriceWithVATField;
            }
            set {
                this.PriceWithVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATUnit {
            get {
                return this.PriceWithVATUnitField;
            }
            set {
                this.PriceWithVATUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATWithoutDiscount {
            get {
                return this.PriceWithVATWithoutDiscountField;
            }
            set {
                this.PriceWithVATWithoutDiscountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATWithoutDiscount_Unit {
            get {
                return this.PriceWithVATWithoutDiscount_UnitField;
            }
            set {
                this.PriceWithVATWithoutDiscount_UnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithoutVAT {
            get {
                return this.PriceWithoutVATField;
            }
            set {
                this.PriceWithoutVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithoutVATUnit {
            get {
                return this.PriceWithoutVATUnitField;
            }
            set {
                this.PriceWithoutVATUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SerialNumberItem[] SerialNumbers {
            get {
                return this.SerialNumbersField;
            }
            set {
                this.SerialNumbersField = value;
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
        public Document_ItemUnitInfo UnitOther {
            get {
                return this.UnitOtherField;
            }
            set {
                this.UnitOtherField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VariantName {
            get {
                return this.VariantNameField;
            }
            set {
                this.VariantNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VatRate {
            get {
                return this.VatRateField;
            }
            set {
                this.VatRateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReleaseNoteItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReleaseNotes")]
    public partial class ReleaseNoteItem {
        
        private decimal AmountField;
        
        private decimal AmountStockOutField;
        
        private decimal AmountUnitOtherField;
        
        private string BarCodeField;
        
        private string CashRegisterCodeField;
        
        private decimal DiscountPercentField;
        
        private bool ForeignCurrencyField;
        
        private long IDNumField;
        
        private long IDNum_StockField;
        
        private long IDNum_StockCardField;
        
        private long IDNum_StockCardVariantField;
        
        private string NameField;
        
        private string NoticeField;
        
        private string NumberField;
        
        private decimal PriceWithVATField;
        
        private decimal PriceWithVATUnitField;
        
        private decimal PriceWithVATWithoutDiscountField;
        
        private decimal PriceWithVATWithoutDiscount_UnitField;
        
        private decimal PriceWithoutVATField;
        
        private decimal PriceWithoutVATUnitField;
        
        private SerialNumberItem[] SerialNumbersField;
        
        private string UnitField;
        
        private Document_ItemUnitInfo UnitOtherField;
        
        private string VariantNameField;
        
        private decimal VatRateField;
        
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
        public decimal AmountStockOut {
            get {
                return this.AmountStockOutField;
            }
            set {
                this.AmountStockOutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountUnitOther {
            get {
                return this.AmountUnitOtherField;
            }
            set {
                this.AmountUnitOtherField = value;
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
        public string CashRegisterCode {
            get {
                return this.CashRegisterCodeField;
            }
            set {
                this.CashRegisterCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiscountPercent {
            get {
                return this.DiscountPercentField;
            }
            set {
                this.DiscountPercentField = value;
            }
        }
        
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
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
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
        public long IDNum_StockCard {
            get {
                return this.IDNum_StockCardField;
            }
            set {
                this.IDNum_StockCardField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum_StockCardVariant {
            get {
                return this.IDNum_StockCardVariantField;
            }
            set {
                this.IDNum_StockCardVariantField = value;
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
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVAT {
            get {
                return this.PriceWithVATField;
            }
            set {
                this.PriceWithVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATUnit {
            get {
                return this.PriceWithVATUnitField;
            }
            set {
                this.PriceWithVATUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATWithoutDiscount {
            get {
                return this.PriceWithVATWithoutDiscountField;
            }
            set {
                this.PriceWithVATWithoutDiscountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATWithoutDiscount_Unit {
            get {
                return this.PriceWithVATWithoutDiscount_UnitField;
            }
            set {
                this.PriceWithVATWithoutDiscount_UnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithoutVAT {
            get {
                return this.PriceWithoutVATField;
            }
            set {
                this.PriceWithoutVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithoutVATUnit {
            get {
                return this.PriceWithoutVATUnitField;
            }
            set {
                this.PriceWithoutVATUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SerialNumberItem[] SerialNumbers {
            get {
                return this.SerialNumbersField;
            }
            set {
                this.SerialNumbersField = value;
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
        public Document_ItemUnitInfo UnitOther {
            get {
                return this.UnitOtherField;
            }
            set {
                this.UnitOtherField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VariantName {
            get {
                return this.VariantNameField;
            }
            set {
                this.VariantNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VatRate {
            get {
                return this.VatRateField;
            }
            set {
                this.VatRateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public partial class OrderReceivedItem {
        
        private decimal AmountField;
        
        private decimal AmountUnitOtherField;
        
        private decimal AmountVerifiedField;
        
        private bool AmountVerifiedIsSetField;
        
        private string BarCodeField;
        
        private string CashRegisterCodeField;
        
        private decimal DiscountPercentField;
        
        private bool ForeignCurrencyField;
        
        private long IDNumField;
        
        private long IDNum_StockField;
        
        private long IDNum_StockCardField;
        
        private long IDNum_StockCardVariantField;
        
        private string NameField;
        
        private string NoticeField;
        
        private string NumberField;
        
        private decimal PriceWithVATField;
        
        private decimal PriceWithVATUnitField;
        
        private decimal PriceWithVATWithoutDiscountField;
        
        private decimal PriceWithVATWithoutDiscount_UnitField;
        
        private decimal PriceWithoutVATField;
        
        private decimal PriceWithoutVATUnitField;
        
        private string UnitField;
        
        private Document_ItemUnitInfo UnitOtherField;
        
        private string VariantNameField;
        
        private decimal VatRateField;
        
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
        public decimal AmountUnitOther {
            get {
                return this.AmountUnitOtherField;
            }
            set {
                this.AmountUnitOtherField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountVerified {
            get {
                return this.AmountVerifiedField;
            }
            set {
                this.AmountVerifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AmountVerifiedIsSet {
            get {
                return this.AmountVerifiedIsSetField;
            }
            set {
                this.AmountVerifiedIsSetField = value;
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
        public string CashRegisterCode {
            get {
                return this.CashRegisterCodeField;
            }
            set {
                this.CashRegisterCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiscountPercent {
            get {
                return this.DiscountPercentField;
            }
            set {
                this.DiscountPercentField = value;
            }
        }
        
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
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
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
        public long IDNum_StockCard {
            get {
                return this.IDNum_StockCardField;
            }
            set {
                this.IDNum_StockCardField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum_StockCardVariant {
            get {
                return this.IDNum_StockCardVariantField;
            }
            set {
                this.IDNum_StockCardVariantField = value;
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
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVAT {
            get {
                return this.PriceWithVATField;
            }
            set {
                this.PriceWithVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATUnit {
            get {
                return this.PriceWithVATUnitField;
            }
            set {
                this.PriceWithVATUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATWithoutDiscount {
            get {
                return this.PriceWithVATWithoutDiscountField;
            }
            set {
                this.PriceWithVATWithoutDiscountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithVATWithoutDiscount_Unit {
            get {
                return this.PriceWithVATWithoutDiscount_UnitField;
            }
            set {
                this.PriceWithVATWithoutDiscount_UnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithoutVAT {
            get {
                return this.PriceWithoutVATField;
            }
            set {
                this.PriceWithoutVATField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceWithoutVATUnit {
            get {
                return this.PriceWithoutVATUnitField;
            }
            set {
                this.PriceWithoutVATUnitField = value;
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
        public Document_ItemUnitInfo UnitOther {
            get {
                return this.UnitOtherField;
            }
            set {
                this.UnitOtherField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VariantName {
            get {
                return this.VariantNameField;
            }
            set {
                this.VariantNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VatRate {
            get {
                return this.VatRateField;
            }
            set {
                this.VatRateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceIssuedItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.InvoicesIssued")]
    public partial class InvoiceIssuedItem {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedItemsBatchUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public partial class OrderReceivedItemsBatchUpdateArg {
        
        private OrderReceivedItem[] ItemsField;
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrderReceivedItem[] Items {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedAmountVerifiedUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public partial class OrderReceivedAmountVerifiedUpdateArg {
        
        private OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem[] ItemsField;
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem[] Items {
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
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedAmountVerifiedUpdateArg.AmountVerifiedItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
        public partial class AmountVerifiedItem {
        
            private decimal AmountVerifiedField;
            
            private long IDNumField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal AmountVerified {
                get {
                    return this.AmountVerifiedField;
                }
                set {
                    this.AmountVerifiedField = value;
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
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderReceivedDeleteArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.OrdersReceived")]
    public partial class OrderReceivedDeleteArg {
        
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
}

#pragma warning restore 1591
