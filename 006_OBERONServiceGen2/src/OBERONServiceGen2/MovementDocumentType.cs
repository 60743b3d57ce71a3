#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MovementDocumentType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon" +
        ".MovementDocumentTypes")]
    public class MovementDocumentType {
        
        private bool Check_CreditLimitField;
        
        private bool Check_SettledField;
        
        private int CirculationField;
        
        private bool DocumentItemsWithoutVATField;
        
        private bool ForeignCurrencyField;
        
        private decimal Markup_PercentageField;
        
        private int MovementTypeField;
        
        private string NameField;
        
        private string NoticeField;
        
        private MovementDocumentType.enm_PriceTypes Price_TypeField;
        
        private bool RequiredCustomsTariffCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Check_CreditLimit {
            get {
                return this.Check_CreditLimitField;
            }
            set {
                this.Check_CreditLimitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Check_Settled {
            get {
                return this.Check_SettledField;
            }
            set {
                this.Check_SettledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Circulation {
            get {
                return this.CirculationField;
            }
            set {
                this.CirculationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentItemsWithoutVAT {
            get {
                return this.DocumentItemsWithoutVATField;
            }
            set {
                this.DocumentItemsWithoutVATField = value;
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
        public decimal Markup_Percentage {
            get {
                return this.Markup_PercentageField;
            }
            set {
                this.Markup_PercentageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MovementType {
            get {
                return this.MovementTypeField;
            }
            set {
                this.MovementTypeField = value;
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
        public MovementDocumentType.enm_PriceTypes Price_Type {
            get {
                return this.Price_TypeField;
            }
            set {
                this.Price_TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequiredCustomsTariffCode {
            get {
                return this.RequiredCustomsTariffCodeField;
            }
            set {
                this.RequiredCustomsTariffCodeField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="MovementDocumentType.enm_PriceTypes", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon" +
            ".MovementDocumentTypes")]
        public enum enm_PriceTypes {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Automatic = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SellPrice_1 = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SellPrice_2 = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SellPrice_3 = 3,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SellPrice_4 = 4,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Markup_Percentage = 5,
        }
    }
}

#pragma warning restore 1591
