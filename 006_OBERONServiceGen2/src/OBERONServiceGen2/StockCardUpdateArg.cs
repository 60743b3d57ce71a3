namespace OBERONServiceGen2 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCardUpdateArg : object {

        private StockCard_Header StockCardField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_Header StockCard {
            get {
                return this.StockCardField;
            }
            set {
                this.StockCardField = value;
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
