namespace OBERONServiceGen2 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardsDeleteArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCardsDeleteArg : object {

        private long[] StockCardIDNumField;

        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long[] StockCardIDNum {
            get {
                return this.StockCardIDNumField;
            }
            set {
                this.StockCardIDNumField = value;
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
