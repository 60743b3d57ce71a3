#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardGroup", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon.S" +
        "tockCardGroups")]
    public class StockCardGroup {
        
        private bool DisabledField;
        
        private string NameField;
        
        private string NoticeField;
        
        private string StockCardFirstNumberField;
        
        private string StockCardLastUseField;
        
        private string TemplateStockCardNumberField;
        
        private string TemplateStockNameField;
        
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
        public string StockCardFirstNumber {
            get {
                return this.StockCardFirstNumberField;
            }
            set {
                this.StockCardFirstNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockCardLastUse {
            get {
                return this.StockCardLastUseField;
            }
            set {
                this.StockCardLastUseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateStockCardNumber {
            get {
                return this.TemplateStockCardNumberField;
            }
            set {
                this.TemplateStockCardNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateStockName {
            get {
                return this.TemplateStockNameField;
            }
            set {
                this.TemplateStockNameField = value;
            }
        }
    }
}

#pragma warning restore 1591
