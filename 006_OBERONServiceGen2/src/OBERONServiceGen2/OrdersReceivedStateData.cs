#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrdersReceivedStateData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCommon" +
        ".OrdersReceivedStates")]
    public class OrdersReceivedStateData {
        
        private OrdersReceivedState[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrdersReceivedState[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }
}

#pragma warning restore 1591
