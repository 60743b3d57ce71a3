#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrdersReceivedState", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon.Or" +
        "dersReceivedStates")]
    public class OrdersReceivedState {
        
        private string ColorField;
        
        private string DescriptionField;
        
        private string ImageDataField;
        
        private string NameField;
        
        private string NameEShopField;
        
        private string NoticeField;
        
        private int NumberField;
        
        private int NumberEShopField;
        
        private int StateBaseField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Color {
            get {
                return this.ColorField;
            }
            set {
                this.ColorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageData {
            get {
                return this.ImageDataField;
            }
            set {
                this.ImageDataField = value;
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
        public string NameEShop {
            get {
                return this.NameEShopField;
            }
            set {
                this.NameEShopField = value;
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
        public int Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberEShop {
            get {
                return this.NumberEShopField;
            }
            set {
                this.NumberEShopField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StateBase {
            get {
                return this.StateBaseField;
            }
            set {
                this.StateBaseField = value;
            }
        }
    }
}

#pragma warning restore 1591
