#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardsListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards" +
        "")]
    public class StockCardsListArg {
        
        private long BusinessPartnerIDNumField;
        
        private bool GetEShopField;
        
        private bool GetExtendedValuesField;
        
        private bool GetFileRepositoryField;
        
        private int GetFileRepositoryBinaryDataModeField;
        
        private bool GetParametersField;
        
        private bool GetSerialNumbersField;
        
        private bool GetVariantsField;
        
        private LoadSettingsArg LoadSettingsField;
        
        private string StockOrStockGroupNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long BusinessPartnerIDNum {
            get {
                return this.BusinessPartnerIDNumField;
            }
            set {
                this.BusinessPartnerIDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetEShop {
            get {
                return this.GetEShopField;
            }
            set {
                this.GetEShopField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetExtendedValues {
            get {
                return this.GetExtendedValuesField;
            }
            set {
                this.GetExtendedValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetFileRepository {
            get {
                return this.GetFileRepositoryField;
            }
            set {
                this.GetFileRepositoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GetFileRepositoryBinaryDataMode {
            get {
                return this.GetFileRepositoryBinaryDataModeField;
            }
            set {
                this.GetFileRepositoryBinaryDataModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetParameters {
            get {
                return this.GetParametersField;
            }
            set {
                this.GetParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetSerialNumbers {
            get {
                return this.GetSerialNumbersField;
            }
            set {
                this.GetSerialNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetVariants {
            get {
                return this.GetVariantsField;
            }
            set {
                this.GetVariantsField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockOrStockGroupName {
            get {
                return this.StockOrStockGroupNameField;
            }
            set {
                this.StockOrStockGroupNameField = value;
            }
        }
    }
}

#pragma warning restore 1591
