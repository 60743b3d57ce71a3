namespace OBERONServiceGen2 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardsMarkArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCardsMarkArg : object {

        private int MarkModeField;

        private long[] StockCardIDNumsField;

        private string StockNameField;

        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MarkMode {
            get {
                return this.MarkModeField;
            }
            set {
                this.MarkModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long[] StockCardIDNums {
            get {
                return this.StockCardIDNumsField;
            }
            set {
                this.StockCardIDNumsField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
}
