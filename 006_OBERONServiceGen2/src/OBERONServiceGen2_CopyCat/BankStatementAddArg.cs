namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BankStatementAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.B" +
        "ankStatements")]
    public class BankStatementAddArg {
        
        private BankStatement BankStatementField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BankStatement BankStatement {
            get {
                return this.BankStatementField;
            }
            set {
                this.BankStatementField = value;
            }
        }
    }
}
