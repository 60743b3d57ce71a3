namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteHeader", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OBERONServiceGen2_CopyCat.ReceiveNote))]
    public class ReceiveNoteHeader {
        
        private OBERONServiceGen2_CopyCat.ReceiveNoteHeader.enm_BookColumns BookColumnField;
        
        private string BranchNameField;
        
        private OBERONServiceGen2_CopyCat.DocumentBusinessPartner BusinessPartnerField;
        
        private string DateDocumentField;
        
        private OBERONServiceGen2_CopyCat.DocumentTotal DocumentTotalField;
        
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
        
        private OBERONServiceGen2_CopyCat.DocumentPrices PriceValuesField;
        
        private string RecordGUIDField;
        
        private bool SettledField;
        
        private long StockIDNumField;
        
        private string StockNameField;
        
        private string UserAddField;
        
        private string UserLastUpdateField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public OBERONServiceGen2_CopyCat.ReceiveNoteHeader.enm_BookColumns BookColumn {
            get {
                return this.BookColumnField;
            }
            set {
                this.BookColumnField = value;
            }
        }
        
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
        public OBERONServiceGen2_CopyCat.DocumentBusinessPartner BusinessPartner {
            get {
                return this.BusinessPartnerField;
            }
            set {
                this.BusinessPartnerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateDocument {
            get {
                return this.DateDocumentField;
            }
            set {
                this.DateDocumentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.DocumentTotal DocumentTotal {
            get {
                return this.DocumentTotalField;
            }
            set {
                this.DocumentTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte HasAmountStockIn {
            get {
                return this.HasAmountStockInField;
            }
            set {
                this.HasAmountStockInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNum {
            get {
                return this.IDNumField;
            }
            set {
                this.IDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MovementDocumentType {
            get {
                return this.MovementDocumentTypeField;
            }
            set {
                this.MovementDocumentTypeField = value;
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
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberDeliveryNote {
            get {
                return this.NumberDeliveryNoteField;
            }
            set {
                this.NumberDeliveryNoteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberExternal {
            get {
                return this.NumberExternalField;
            }
            set {
                this.NumberExternalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOrder {
            get {
                return this.NumberOrderField;
            }
            set {
                this.NumberOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonRecipient {
            get {
                return this.PersonRecipientField;
            }
            set {
                this.PersonRecipientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonRegistered {
            get {
                return this.PersonRegisteredField;
            }
            set {
                this.PersonRegisteredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.DocumentPrices PriceValues {
            get {
                return this.PriceValuesField;
            }
            set {
                this.PriceValuesField = value;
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
        public bool Settled {
            get {
                return this.SettledField;
            }
            set {
                this.SettledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long StockIDNum {
            get {
                return this.StockIDNumField;
            }
            set {
                this.StockIDNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserAdd {
            get {
                return this.UserAddField;
            }
            set {
                this.UserAddField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLastUpdate {
            get {
                return this.UserLastUpdateField;
            }
            set {
                this.UserLastUpdateField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteHeader.enm_BookColumns", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNote", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public class ReceiveNote : OBERONServiceGen2_CopyCat.ReceiveNoteHeader {
        
        private OBERONServiceGen2_CopyCat.ReceiveNoteItem[] ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.ReceiveNoteItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNotesListSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public class ReceiveNotesListSettingsArg {
        
        private string StockNameField;
        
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public class ReceiveNoteGetArg {
        
        private bool ForeignCurrencyField;
        
        private bool LoadItemsField;
        
        private bool LoadSerialNumbersField;
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForeignCurrency {
            get {
                return this.ForeignCurrencyField;
            }
            set {
                this.ForeignCurrencyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadItems {
            get {
                return this.LoadItemsField;
            }
            set {
                this.LoadItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadSerialNumbers {
            get {
                return this.LoadSerialNumbersField;
            }
            set {
                this.LoadSerialNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
            }
        }
        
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfReceiveNotexzY45Ga7", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfReceiveNotexzY45Ga7 {
        
        private OBERONServiceGen2_CopyCat.ReceiveNote dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.ReceiveNote data {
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public class ReceiveNoteAddArg {
        
        private OBERONServiceGen2_CopyCat.ReceiveNote ReceiveNoteField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.ReceiveNote ReceiveNote {
            get {
                return this.ReceiveNoteField;
            }
            set {
                this.ReceiveNoteField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteDeleteArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public class ReceiveNoteDeleteArg {
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
            }
        }
        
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteStockInAmountUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public class ReceiveNoteStockInAmountUpdateArg {
        
        private ReceiveNoteStockInAmountUpdateArg.StockInAmountItem[] ItemsField;
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReceiveNoteStockInAmountUpdateArg.StockInAmountItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockName {
            get {
                return this.StockNameField;
            }
            set {
                this.StockNameField = value;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteStockInAmountUpdateArg.StockInAmountItem", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
        public class StockInAmountItem {
            
            private long IDNumField;
            
            private decimal StockInAmountField;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public long IDNum {
                get {
                    return this.IDNumField;
                }
                set {
                    this.IDNumField = value;
                }
            }
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public decimal StockInAmount {
                get {
                    return this.StockInAmountField;
                }
                set {
                    this.StockInAmountField = value;
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveNoteItemsBatchUpdateArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Stock.ReceiveNotes")]
    public class ReceiveNoteItemsBatchUpdateArg {
        
        private OBERONServiceGen2_CopyCat.ReceiveNoteItem[] ItemsField;
        
        private string RecordGuidField;
        
        private string StockNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OBERONServiceGen2_CopyCat.ReceiveNoteItem[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordGuid {
            get {
                return this.RecordGuidField;
            }
            set {
                this.RecordGuidField = value;
            }
        }
        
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
}
