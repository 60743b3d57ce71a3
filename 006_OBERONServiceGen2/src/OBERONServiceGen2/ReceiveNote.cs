namespace OBERONServiceGen2 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteHeader", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReceiveNote))]
    public partial class ReceiveNoteHeader {
        
        private ReceiveNoteHeader.enm_BookColumns BookColumnField;
        
        private string BranchNameField;
        
        private DocumentBusinessPartner BusinessPartnerField;
        
        private string DateDocumentField;
        
        private DocumentTotal DocumentTotalField;
        
        private byte HasAmountStockInField;
        
        private long IDNumField;
        
        private string MovementDocumentTypeField;
        
        private string NoticeField;
        
        private string NumberField;
        
        private string NumberDeliveryNoteField;
        
        private string NumberExternalField;
        
        private string NumberOrderField;
        
        private string PersonRecipientField;
        
        private string PersonRegisteredField;
        
        private DocumentPrices PriceValuesField;
        
        private string RecordGUIDField;
        
        private bool SettledField;
        
        private long StockIDNumField;
        
        private string StockNameField;
        
        private string UserAddField;
        
        private string UserLastUpdateField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ReceiveNoteHeader.enm_BookColumns BookColumn {
            get {
                return this.BookColumnField;
            }
            set {
                this.BookColumnField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BranchName {
            get {
                return this.BranchNameField;
            }
            set {
                this.BranchNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentBusinessPartner BusinessPartner {
            get {
                return this.BusinessPartnerField;
            }
            set {
                this.BusinessPartnerField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateDocument {
            get {
                return this.DateDocumentField;
            }
            set {
                this.DateDocumentField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentTotal DocumentTotal {
            get {
                return this.DocumentTotalField;
            }
            set {
                this.DocumentTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte HasAmountStockIn {
            get {
                return this.HasAmountStockInField;
            }
            set {
                this.HasAmountStockInField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MovementDocumentType {
            get {
                return this.MovementDocumentTypeField;
            }
            set {
                this.MovementDocumentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberDeliveryNote {
            get {
                return this.NumberDeliveryNoteField;
            }
            set {
                this.NumberDeliveryNoteField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberExternal {
            get {
                return this.NumberExternalField;
            }
            set {
                this.NumberExternalField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOrder {
            get {
                return this.NumberOrderField;
            }
            set {
                this.NumberOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonRecipient {
            get {
                return this.PersonRecipientField;
            }
            set {
                this.PersonRecipientField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonRegistered {
            get {
                return this.PersonRegisteredField;
            }
            set {
                this.PersonRegisteredField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentPrices PriceValues {
            get {
                return this.PriceValuesField;
            }
            set {
                this.PriceValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGUID {
            get {
                return this.RecordGUIDField;
            }
            set {
                this.RecordGUIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Settled {
            get {
                return this.SettledField;
            }
            set {
                this.SettledField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long StockIDNum {
            get {
                return this.StockIDNumField;
            }
            set {
                this.StockIDNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserAdd {
            get {
                return this.UserAddField;
            }
            set {
                this.UserAddField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLastUpdate {
            get {
                return this.UserLastUpdateField;
            }
            set {
                this.UserLastUpdateField = value;
            }
        }

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteHeader.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNot" +
            "es")]
        public enum enm_BookColumns {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DocumentNumber = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DateCreate = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            MovementType = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            BusinessPartnerName = 6,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_Settled = 1001,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SpecialFilter_Unsettled = 1002,
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNote", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public partial class ReceiveNote : ReceiveNoteHeader {
        
        private ReceiveNoteItem[] ItemsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReceiveNoteItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNotesListSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNot" +
        "es")]
    public partial class ReceiveNotesListSettingsArg {
        
        private string StockNameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNot" +
        "es")]
    public partial class ReceiveNoteGetArg {
        
        private bool ForeignCurrencyField;
        
        private bool LoadItemsField;
        
        private bool LoadSerialNumbersField;
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForeignCurrency {
            get {
                return this.ForeignCurrencyField;
            }
            set {
                this.ForeignCurrencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadItems {
            get {
                return this.LoadItemsField;
            }
            set {
                this.LoadItemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadSerialNumbers {
            get {
                return this.LoadSerialNumbersField;
            }
            set {
                this.LoadSerialNumbersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfReceiveNotexzY45Ga7", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBER" +
        "ON")]
    public partial class ResultValueOfReceiveNotexzY45Ga7 {
        
        private ReceiveNote dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReceiveNote data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        /// <remarks/>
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
}
