namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentShipping", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.S" +
        "tockCommon.Shipping")]
    public class DocumentShipping {
        
        private string CommodityDescriptionField;
        
        private string DeliveryConditionsField;
        
        private Place LoadingPlaceField;
        
        private Package[] PackagingField;
        
        private string TrackingNumberField;
        
        private string TransportationTechniqueField;
        
        private string TransportationTypeField;
        
        private Place UnloadingPlaceField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommodityDescription {
            get {
                return this.CommodityDescriptionField;
            }
            set {
                this.CommodityDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliveryConditions {
            get {
                return this.DeliveryConditionsField;
            }
            set {
                this.DeliveryConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Place LoadingPlace {
            get {
                return this.LoadingPlaceField;
            }
            set {
                this.LoadingPlaceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Package[] Packaging {
            get {
                return this.PackagingField;
            }
            set {
                this.PackagingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackingNumber {
            get {
                return this.TrackingNumberField;
            }
            set {
                this.TrackingNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransportationTechnique {
            get {
                return this.TransportationTechniqueField;
            }
            set {
                this.TransportationTechniqueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransportationType {
            get {
                return this.TransportationTypeField;
            }
            set {
                this.TransportationTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Place UnloadingPlace {
            get {
                return this.UnloadingPlaceField;
            }
            set {
                this.UnloadingPlaceField = value;
            }
        }
    }
}
