namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoicesIssuedListData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoic" +
        "esIssued")]
    public class InvoicesIssuedListData {
        
        private bool IsLastPageField;
        
        private InvoiceIssuedHeader[] ItemsField;
        
        private int PageIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastPage {
            get {
                return this.IsLastPageField;
            }
            set {
                this.IsLastPageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InvoiceIssuedHeader[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                this.PageIndexField = value;
            }
        }
    }
}
