#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings")]
    public partial class LoadSettingsArg {
        
        private LoadFilterItem[] FiltersField;
        
        private LoadSettingsArg.enm_FiltersMergeTypes FiltersMergeTypesField;
        
        private int PageIndexField;
        
        private int PageSizeField;
        
        private SortItem[] SortField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoadFilterItem[] Filters {
            get {
                return this.FiltersField;
            }
            set {
                this.FiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoadSettingsArg.enm_FiltersMergeTypes FiltersMergeTypes {
            get {
                return this.FiltersMergeTypesField;
            }
            set {
                this.FiltersMergeTypesField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                this.PageSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SortItem[] Sort {
            get {
                return this.SortField;
            }
            set {
                this.SortField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="LoadSettingsArg.enm_FiltersMergeTypes", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings")]
        public enum enm_FiltersMergeTypes : byte {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            And = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Or = 1,
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadFilterItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings")]
    public partial class LoadFilterItem {
        
        private int BookColumnIDField;
        
        private enm_ConditionTypes ConditionTypeField;
        
        private string[] ValuesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BookColumnID {
            get {
                return this.BookColumnIDField;
            }
            set {
                this.BookColumnIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public enm_ConditionTypes ConditionType {
            get {
                return this.ConditionTypeField;
            }
            set {
                this.ConditionTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Values {
            get {
                return this.ValuesField;
            }
            set {
                this.ValuesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings")]
    public partial class SortItem {
        
        private int BookColumnIDField;
        
        private enm_SortingDirection SortingDirectionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BookColumnID {
            get {
                return this.BookColumnIDField;
            }
            set {
                this.BookColumnIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public enm_SortingDirection SortingDirection {
            get {
                return this.SortingDirectionField;
            }
            set {
                this.SortingDirectionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AvailableBookSettings", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSettings")]
    public partial class AvailableBookSettings {
    }
}

#pragma warning restore 1591
