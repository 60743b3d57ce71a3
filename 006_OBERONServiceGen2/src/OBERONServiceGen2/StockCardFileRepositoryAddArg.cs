namespace OBERONServiceGen2 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardFileRepositoryAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCardFileRepositoryAddArg : object {

        private StockCard_FileRepository FileRepositoryField;

        private bool ImageAutoResizeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard_FileRepository FileRepository {
            get {
                return this.FileRepositoryField;
            }
            set {
                this.FileRepositoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ImageAutoResize {
            get {
                return this.ImageAutoResizeField;
            }
            set {
                this.ImageAutoResizeField = value;
            }
        }
    }
}
