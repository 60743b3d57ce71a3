#pragma warning disable 1591

namespace OBERONServiceGen2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Version", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.System")]
    public partial class Version {
        
        private string ApiVersionField;
        
        private string OBERONReleaseDateField;
        
        private string OBERONVersionField;
        
        private string ReleaseDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApiVersion {
            get {
                return this.ApiVersionField;
            }
            set {
                this.ApiVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OBERONReleaseDate {
            get {
                return this.OBERONReleaseDateField;
            }
            set {
                this.OBERONReleaseDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OBERONVersion {
            get {
                return this.OBERONVersionField;
            }
            set {
                this.OBERONVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReleaseDate {
            get {
                return this.ReleaseDateField;
            }
            set {
                this.ReleaseDateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="System_RefreshCacheArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.System")]
    public partial class System_RefreshCacheArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserLoginArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Users")]
    public partial class UserLoginArg {
        
        private string ApplicationNameField;
        
        private string LanguageCodeField;
        
        private string LoginTagField;
        
        private string PasswordField;
        
        private enm_LoginPasswordType PasswordTypeField;
        
        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationName {
            get {
                return this.ApplicationNameField;
            }
            set {
                this.ApplicationNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanguageCode {
            get {
                return this.LanguageCodeField;
            }
            set {
                this.LanguageCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoginTag {
            get {
                return this.LoginTagField;
            }
            set {
                this.LoginTagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public enm_LoginPasswordType PasswordType {
            get {
                return this.PasswordTypeField;
            }
            set {
                this.PasswordTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Users")]
    public partial class UserInfo {
        
        private string BranchNameField;
        
        private string DocumentNameField;
        
        private string GUIDField;
        
        private string ShortNameField;
        
        private long UserIDNumField;
        
        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BranchName {
            get {
                return this.BranchNameField;
            }
            set {
                this.BranchNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentName {
            get {
                return this.DocumentNameField;
            }
            set {
                this.DocumentNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                this.GUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortName {
            get {
                return this.ShortNameField;
            }
            set {
                this.ShortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UserIDNum {
            get {
                return this.UserIDNumField;
            }
            set {
                this.UserIDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoggedUserInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Users")]
    public partial class LoggedUserInfo {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoggedWebServiceUserInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Users")]
    public partial class LoggedWebServiceUserInfo {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrivilegesInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common")]
    public partial class PrivilegesInfo {
        
        private PrivilegesInfo.StockPrivileges StockField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PrivilegesInfo.StockPrivileges Stock {
            get {
                return this.StockField;
            }
            set {
                this.StockField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.Serialization.DataContractAttribute(Name="PrivilegesInfo.StockPrivileges", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common")]
        public partial class StockPrivileges {
        
            private bool StockCard_Amount_Negative_EnabledField;
            
            private bool StockCard_Inventory_ShowAmountEvidenceField;
            
            private bool StockCard_PricesSupply_VisibleField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool StockCard_Amount_Negative_Enabled {
                get {
                    return this.StockCard_Amount_Negative_EnabledField;
                }
                set {
                    this.StockCard_Amount_Negative_EnabledField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool StockCard_Inventory_ShowAmountEvidence {
                get {
                    return this.StockCard_Inventory_ShowAmountEvidenceField;
                }
                set {
                    this.StockCard_Inventory_ShowAmountEvidenceField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool StockCard_PricesSupply_Visible {
                get {
                    return this.StockCard_PricesSupply_VisibleField;
                }
                set {
                    this.StockCard_PricesSupply_VisibleField = value;
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecordBaseInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common")]
    public partial class RecordBaseInfo {
        
        private string InfoField;
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Info {
            get {
                return this.InfoField;
            }
            set {
                this.InfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}

#pragma warning restore 1591
