namespace OBERONServiceGen2 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardsFindArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCardsFindArg : object {

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="StockCardsFindArg.enm_FindMethod", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
        public enum enm_FindMethod : int {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            IDNum = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            CardNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Barcode = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            CashRegisterCode = 3,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Name = 8,
        }

        private long BusinessPartnerIDNumField;

        private int FindMethodField;

        private string[] FindValuesField;

        private bool GetEShopField;

        private bool GetExtendedValuesField;

        private bool GetFileRepositoryField;

        private long[] GetFileRepositoryBinaryDataFilterIDNumsField;

        private int GetFileRepositoryBinaryDataModeField;

        private bool GetParametersField;

        private bool GetSerialNumbersField;

        private bool GetVariantsField;

        private string StockOrStockGroupNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long BusinessPartnerIDNum {
            get {
                return this.BusinessPartnerIDNumField;
            }
            set {
                this.BusinessPartnerIDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int FindMethod {
            get {
                return this.FindMethodField;
            }
            set {
                this.FindMethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string[] FindValues {
            get {
                return this.FindValuesField;
            }
            set {
                this.FindValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetEShop {
            get {
                return this.GetEShopField;
            }
            set {
                this.GetEShopField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        public long[] GetFileRepositoryBinaryDataFilterIDNums {
            get {
                return this.GetFileRepositoryBinaryDataFilterIDNumsField;
            }
            set {
                this.GetFileRepositoryBinaryDataFilterIDNumsField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GetVariants {
            get {
                return this.GetVariantsField;
            }
            set {
                this.GetVariantsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StockOrStockGroupName {
            get {
                return this.StockOrStockGroupNameField;
            }
            set {
                this.StockOrStockGroupNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfStockCardsFindDatakKbiFbX9", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfStockCardsFindDatakKbiFbX9 : object {

        private StockCardsFindData dataField;

        private string descriptionField;

        private int errNumberField;

        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCardsFindData data {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCardsFindData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.StockCards")]
    public class StockCardsFindData : object {

        private StockCard[] ItemsField;

        private string StockOrStockGroupNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StockCard[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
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
