namespace OBERONServiceGen2 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardFileRepositoryDeleteArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCardFileRepositoryDeleteArg : object {

        private long IDNumFileRepositoryField;

        private long IDNumStockCardField;

        private string StockOrStockGroupNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumFileRepository {
            get {
                return this.IDNumFileRepositoryField;
            }
            set {
                this.IDNumFileRepositoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumStockCard {
            get {
                return this.IDNumStockCardField;
            }
            set {
                this.IDNumStockCardField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockOrStockGroupName {
            get {
                return this.StockOrStockGroupNameField;
            }
            set {
                this.StockOrStockGroupNameField = value;
            }
        }
    }
}
