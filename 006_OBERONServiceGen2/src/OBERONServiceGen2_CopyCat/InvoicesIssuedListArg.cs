namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoicesIssuedListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.Invoic" +
        "esIssued")]
    public class InvoicesIssuedListArg {
        
        private string CompanyBranchNameField;
        
        private LoadSettingsArg LoadSettingsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyBranchName {
            get {
                return this.CompanyBranchNameField;
            }
            set {
                this.CompanyBranchNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoadSettingsArg LoadSettings {
            get {
                return this.LoadSettingsField;
            }
            set {
                this.LoadSettingsField = value;
            }
        }
    }
}
