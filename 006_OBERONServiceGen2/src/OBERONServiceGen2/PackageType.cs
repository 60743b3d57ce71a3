#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon.S" +
        "hippingPackageType")]
    public class PackageType {
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
}

#pragma warning restore 1591
