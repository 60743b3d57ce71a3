namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfInvoicesIssuedListDataNBim5iJl", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfInvoicesIssuedListDataNBim5iJl {
        
        private InvoicesIssuedListData dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InvoicesIssuedListData data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
