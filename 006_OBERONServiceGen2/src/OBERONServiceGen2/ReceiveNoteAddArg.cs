namespace OBERONServiceGen2 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNot" +
        "es")]
    public partial class ReceiveNoteAddArg {
        
        private ReceiveNote ReceiveNoteField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReceiveNote ReceiveNote {
            get {
                return this.ReceiveNoteField;
            }
            set {
                this.ReceiveNoteField = value;
            }
        }
    }
}
