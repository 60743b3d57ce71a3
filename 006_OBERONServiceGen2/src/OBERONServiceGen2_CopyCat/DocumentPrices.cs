namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentPrices", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Do" +
        "cument")]
    public class DocumentPrices {
        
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
}
