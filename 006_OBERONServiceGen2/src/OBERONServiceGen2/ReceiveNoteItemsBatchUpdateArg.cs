namespace OBERONServiceGen2 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteItemsBatchUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNot" +
        "es")]
    public partial class ReceiveNoteItemsBatchUpdateArg {
        
        private ReceiveNoteItem[] ItemsField;
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReceiveNoteItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
            }
        }
        
        /// <remarks/>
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
