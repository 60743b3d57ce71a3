namespace OBERONServiceGen2_CopyCat {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.B" +
        "ankStatements")]
    public class BankStatement {
        
        private string BankAccountForeignField;
        
        private string BankCodeForeignField;
        
        private string BankItemIdentifierField;
        
        private string BankNameForeignField;
        
        private enm_BookColumns BookColumnField;

        private string CurrencyCodeField;

        private string DateTimeTransactionField;
        
        private decimal ExchangeRateField;
        
        private string IBANField;
        
        private string ItemNumberField;

        private string NoticeField;
        
        private decimal PriceField;
        
        private string RecordGUIDField;
        
        private enm_State StateField;
        
        private string StateNoticeField;
        
        private string StatementNumberField;

        private string SymbolConstantField;
        
        private string SymbolSpecificField;

        private string SymbolVariableField;
        
        private enm_TransferType TransferTypeField;
        
        private string UserNoticeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankAccountForeign {
            get {
                return this.BankAccountForeignField;
            }
            set {
                this.BankAccountForeignField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankCodeForeign {
            get {
                return this.BankCodeForeignField;
            }
            set {
                this.BankCodeForeignField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankItemIdentifier {
            get {
                return this.BankItemIdentifierField;
            }
            set {
                this.BankItemIdentifierField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankNameForeign {
            get {
                return this.BankNameForeignField;
            }
            set {
                this.BankNameForeignField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public enm_BookColumns BookColumn {
            get {
                return this.BookColumnField;
            }
            set {
                this.BookColumnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrencyCode {
            get {
                return this.CurrencyCodeField;
            }
            set {
                this.CurrencyCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTimeTransaction {
            get {
                return this.DateTimeTransactionField;
            }
            set {
                this.DateTimeTransactionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ExchangeRate {
            get {
                return this.ExchangeRateField;
            }
            set {
                this.ExchangeRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IBAN {
            get {
                return this.IBANField;
            }
            set {
                this.IBANField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemNumber {
            get {
                return this.ItemNumberField;
            }
            set {
                this.ItemNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Price {
            get {
                return this.PriceField;
            }
            set {
                this.PriceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGUID {
            get {
                return this.RecordGUIDField;
            }
            set {
                this.RecordGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public enm_State State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateNotice {
            get {
                return this.StateNoticeField;
            }
            set {
                this.StateNoticeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatementNumber {
            get {
                return this.StatementNumberField;
            }
            set {
                this.StatementNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolConstant {
            get {
                return this.SymbolConstantField;
            }
            set {
                this.SymbolConstantField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolSpecific {
            get {
                return this.SymbolSpecificField;
            }
            set {
                this.SymbolSpecificField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolVariable {
            get {
                return this.SymbolVariableField;
            }
            set {
                this.SymbolVariableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public enm_TransferType TransferType {
            get {
                return this.TransferTypeField;
            }
            set {
                this.TransferTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserNotice {
            get {
                return this.UserNoticeField;
            }
            set {
                this.UserNoticeField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.B" +
            "ankStatements")]
        public enum enm_BookColumns {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DateTimeTransaction = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BankItemIdentifier = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_TransferType_Credit = 1001,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_TransferType_Debet = 1002,
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement.enm_State", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.B" +
            "ankStatements")]
        public enum enm_State : byte {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BadImport = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Unsettled = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            PaymentInfoOtherEvidence = 3,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Correct = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Error = 1,
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="BankStatement.enm_TransferType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Accounting.B" +
            "ankStatements")]
        public enum enm_TransferType : byte {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Credit = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Debet = 2,
        }
    }
}
