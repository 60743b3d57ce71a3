namespace OBERONServiceGen2 {
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// Reply wrapper whose data is an array of Unit. Its contract Name, including the suffix, and
    /// its Namespace must match the reply XML exactly, or the serializer does not map the XML onto
    /// this class. No DataMember sets Order, so members are written in ordinal name order: data,
    /// description, errNumber, result. Nothing ties the four values together, so a reply may carry
    /// result false with data filled, or result true with data null; callers have to check each
    /// value. DebuggerStepThrough makes the debugger step over these accessors rather than into
    /// them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfArrayOfUnitwiZrPO1B", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfArrayOfUnitwiZrPO1B : object {
        
        /// <summary>
        /// Null when the reply omits data or sends it as nil, and an empty array when the element
        /// is present with no Unit children; code that reads data.Length has to handle both.
        /// </summary>
        private global::OBERONServiceGen2.Unit[] dataField;
        
        /// <summary>
        /// Stored as sent; null when the element is absent.
        /// </summary>
        private string descriptionField;
        
        /// <summary>
        /// Plain int with no codes defined in this code. An absent element leaves it at 0, so a 0
        /// alone does not show that the service sent a code.
        /// </summary>
        private int errNumberField;
        
        /// <summary>
        /// Defaults to false when the element is missing, so an incomplete reply reads the same as
        /// one that reports false.
        /// </summary>
        private bool resultField;
        
        /// <summary>
        /// Default DataMember settings apply: the element name is the property name, the member is
        /// optional (IsRequired false), and null or zero values are still written (EmitDefaultValue
        /// true). Renaming this property renames the XML element and breaks the match with the
        /// service's messages.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.Unit[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <summary>
        /// Value types like this int are always written, even at 0, because EmitDefaultValue is
        /// left at true.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <summary>
    /// Record carried in the Unit reply array. Members are written in the order IsTimeUnit, Name,
    /// Notice, OnlyIntegerAmount. The serializer creates instances without running a constructor
    /// and fills them through the setters, so a missing element leaves its field at null or false,
    /// and any field initializer added here would not run on received objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Unit", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Units")]
    public class Unit : object {
        
        /// <summary>
        /// False both when the service sends false and when the element is missing.
        /// </summary>
        private bool IsTimeUnitField;
        
        private string NameField;
        
        private string NoticeField;
        
        /// <summary>
        /// Only a stored flag; nothing in these classes rounds or checks any amount against it.
        /// </summary>
        private bool OnlyIntegerAmountField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTimeUnit {
            get {
                return this.IsTimeUnitField;
            }
            set {
                this.IsTimeUnitField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool OnlyIntegerAmount {
            get {
                return this.OnlyIntegerAmountField;
            }
            set {
                this.OnlyIntegerAmountField = value;
            }
        }
    }
    
    /// <summary>
    /// Same four-member reply shape as the Unit reply, differing only in the element type of data.
    /// The reply classes share no base type or interface, so code that handles replies generically
    /// has to treat each class on its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfArrayOfCurrencyInfomk8_P_S9QL", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfArrayOfCurrencyInfomk8_P_S9QL : object {
        
        /// <summary>
        /// Null when absent or nil, empty when present without CurrencyInfo children.
        /// </summary>
        private global::OBERONServiceGen2.CurrencyInfo[] dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.CurrencyInfo[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <summary>
    /// Currency record; members are written in the order Amount, Code, InverseExchangeRate, Name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CurrencyInfo", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Currency")]
    public class CurrencyInfo : object {
        
        /// <summary>
        /// 32-bit signed; a number in the XML beyond int.MaxValue, such as 3000000000, makes
        /// deserialization fail rather than wrap around.
        /// </summary>
        private int AmountField;
        
        /// <summary>
        /// Held as text with no check of length or format.
        /// </summary>
        private string CodeField;
        
        /// <summary>
        /// Stored as given; no code in these classes computes with it.
        /// </summary>
        private bool InverseExchangeRateField;
        
        private string NameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Amount {
            get {
                return this.AmountField;
            }
            set {
                this.AmountField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool InverseExchangeRate {
            get {
                return this.InverseExchangeRateField;
            }
            set {
                this.InverseExchangeRateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    /// <summary>
    /// Reply wrapper for an array of BankAccount, with the same data, description, errNumber,
    /// result layout and the same null and default behaviour as the other reply wrappers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfArrayOfBankAccountdVDFTD0Q", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfArrayOfBankAccountdVDFTD0Q : object {
        
        private global::OBERONServiceGen2.BankAccount[] dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.BankAccount[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <summary>
    /// Bank account record. With no Order set, members are written by ordinal name comparison:
    /// ActiveToDate, Branch, Caption, ChartOfAccount, IBAN, IsForeignCurrency, Name, SWIFT. IBAN
    /// sorts before IsForeignCurrency because 'B' (66) is lower than 's' (115); renaming either
    /// property can change this order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BankAccount", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BankAccounts")]
    public class BankAccount : object {
        
        /// <summary>
        /// Kept as text, so no date parsing or time-zone conversion happens on the way in;
        /// comparing or sorting by it needs parsing in the caller in whatever format the service
        /// sends.
        /// </summary>
        private string ActiveToDateField;
        
        private string BranchField;
        
        private string CaptionField;
        
        /// <summary>
        /// Plain int; 0 both when sent as 0 and when the element is missing.
        /// </summary>
        private int ChartOfAccountField;
        
        /// <summary>
        /// Held exactly as sent; no checksum or format check is done here.
        /// </summary>
        private string IBANField;
        
        /// <summary>
        /// False both when sent false and when absent.
        /// </summary>
        private bool IsForeignCurrencyField;
        
        private string NameField;
        
        /// <summary>
        /// Stored as text with no length or format check.
        /// </summary>
        private string SWIFTField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ActiveToDate {
            get {
                return this.ActiveToDateField;
            }
            set {
                this.ActiveToDateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Branch {
            get {
                return this.BranchField;
            }
            set {
                this.BranchField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ChartOfAccount {
            get {
                return this.ChartOfAccountField;
            }
            set {
                this.ChartOfAccountField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IBAN {
            get {
                return this.IBANField;
            }
            set {
                this.IBANField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsForeignCurrency {
            get {
                return this.IsForeignCurrencyField;
            }
            set {
                this.IsForeignCurrencyField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SWIFT {
            get {
                return this.SWIFTField;
            }
            set {
                this.SWIFTField = value;
            }
        }
    }
    
    /// <summary>
    /// Request argument with a single DeviceType member. Wrapping the value in a class gives it a
    /// named element inside the request, and any member added here adds an element to every request
    /// built from this class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DeviceListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Devices")]
    public class DeviceListArg : object {
        
        /// <summary>
        /// Written even when left at its default, because EmitDefaultValue is not turned off.
        /// </summary>
        private DeviceType DeviceTypeField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DeviceType DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }
    }
    
    /// <summary>
    /// Reply wrapper for an array of Device, with the same four members and default behaviour as
    /// the other reply wrappers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfArrayOfDevicecuM7mpIO", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfArrayOfDevicecuM7mpIO : object {
        
        private global::OBERONServiceGen2.Device[] dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.Device[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <summary>
    /// Device record, written in the order DeviceModelName, DeviceType, Name, Notice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Device", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.Devices")]
    public class Device : object {
        
        private string DeviceModelNameField;
        
        /// <summary>
        /// The same DeviceType type is used in DeviceListArg, so changing that type alters both the
        /// request argument and these returned records.
        /// </summary>
        private DeviceType DeviceTypeField;
        
        private string NameField;
        
        private string NoticeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceModelName {
            get {
                return this.DeviceModelNameField;
            }
            set {
                this.DeviceModelNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DeviceType DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Notice {
            get {
                return this.NoticeField;
            }
            set {
                this.NoticeField = value;
            }
        }
    }
    
    /// <summary>
    /// Request argument holding only a LoadSettingsArg. BusinessPartnerListArg uses the same
    /// LoadSettingsArg type, so a change to it affects both list requests.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FileRepositoryListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.FileRepository")]
    public class FileRepositoryListArg : object {
        
        /// <summary>
        /// If left null it is written as a nil element rather than omitted, since EmitDefaultValue
        /// stays true.
        /// </summary>
        private LoadSettingsArg LoadSettingsField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LoadSettingsArg LoadSettings {
            get {
                return this.LoadSettingsField;
            }
            set {
                this.LoadSettingsField = value;
            }
        }
    }
    
    /// <summary>
    /// Unlike the array replies, data here is a single FileRepositoryListData page object, or null
    /// when absent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfFileRepositoryListDataJ9PCquMz", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfFileRepositoryListDataJ9PCquMz : object {
        
        private global::OBERONServiceGen2.FileRepositoryListData dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.FileRepositoryListData data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <summary>
    /// One page of FileRepository items, written in the order IsLastPage, Items, PageIndex. The
    /// class does not check that the three values agree; for example, an empty Items with
    /// IsLastPage false is accepted as is.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FileRepositoryListData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.FileRepository")]
    public class FileRepositoryListData : object {
        
        /// <summary>
        /// False when absent, which reads the same as an explicit false.
        /// </summary>
        private bool IsLastPageField;
        
        /// <summary>
        /// Null when absent or nil; otherwise holds however many items the service put on this
        /// page.
        /// </summary>
        private global::OBERONServiceGen2.FileRepository[] ItemsField;
        
        /// <summary>
        /// 0 both when the service sends 0 and when the element is missing.
        /// </summary>
        private int PageIndexField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastPage {
            get {
                return this.IsLastPageField;
            }
            set {
                this.IsLastPageField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.FileRepository[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                this.PageIndexField = value;
            }
        }
    }
    
    /// <summary>
    /// File record. Members are written in ordinal name order: BinaryData, BinaryDataHash,
    /// DateTimeLastUpdate, Description, FileExtension, FileName, IDNumFileRepository, ItemType,
    /// Name. IDNumFileRepository comes before ItemType because 'D' (68) is lower than 't' (116).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FileRepository", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.FileRepository")]
    public class FileRepository : object {
        
        /// <summary>
        /// Serialized as base64 text, about 4 characters for every 3 bytes, so a 3,000,000-byte
        /// file becomes about 4,000,000 characters in the message. The setter stores the caller's
        /// array itself, so changing its bytes afterwards changes what is sent.
        /// </summary>
        private byte[] BinaryDataField;
        
        /// <summary>
        /// Stored beside BinaryData as plain text; nothing here computes or compares it, so it can
        /// disagree with the bytes.
        /// </summary>
        private string BinaryDataHashField;
        
        /// <summary>
        /// Text, not DateTime, so no parsing or time-zone handling happens here.
        /// </summary>
        private string DateTimeLastUpdateField;
        
        private string DescriptionField;
        
        /// <summary>
        /// Kept separate from FileName; nothing here joins the two or checks that they match.
        /// </summary>
        private string FileExtensionField;
        
        private string FileNameField;
        
        /// <summary>
        /// 64-bit; 0 when the element is missing, because no constructor or initializer sets
        /// another value.
        /// </summary>
        private long IDNumFileRepositoryField;
        
        /// <summary>
        /// Starts as NotSet, the member whose value is 0, when the serializer gets no ItemType
        /// element.
        /// </summary>
        private FileRepository.enm_ItemType ItemTypeField;
        
        private string NameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] BinaryData {
            get {
                return this.BinaryDataField;
            }
            set {
                this.BinaryDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BinaryDataHash {
            get {
                return this.BinaryDataHashField;
            }
            set {
                this.BinaryDataHashField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DateTimeLastUpdate {
            get {
                return this.DateTimeLastUpdateField;
            }
            set {
                this.DateTimeLastUpdateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FileExtension {
            get {
                return this.FileExtensionField;
            }
            set {
                this.FileExtensionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumFileRepository {
            get {
                return this.IDNumFileRepositoryField;
            }
            set {
                this.IDNumFileRepositoryField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FileRepository.enm_ItemType ItemType {
            get {
                return this.ItemTypeField;
            }
            set {
                this.ItemTypeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// The contract name includes the outer class name, matching the nested declaration. Each
        /// EnumMember is written by its name, so PDF travels as the text PDF and not as 5. A value
        /// outside the five named members, such as (enm_ItemType)3, fails to serialize, and an
        /// incoming name not listed here makes the message fail to deserialize.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="FileRepository.enm_ItemType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.FileRepository")]
        public enum enm_ItemType : int {
            
            /// <summary>
            /// Being 0, this is the value of any ItemType field that was never set.
            /// </summary>
            [global::System.Runtime.Serialization.EnumMemberAttribute()]
            NotSet = 0,
            
            [global::System.Runtime.Serialization.EnumMemberAttribute()]
            Other = 1,
            
            [global::System.Runtime.Serialization.EnumMemberAttribute()]
            Picture = 2,
            
            /// <summary>
            /// The gaps between 2, 5 and 8 do not show on the wire, which carries names; the
            /// numbers matter only to casts and stored ints inside this program.
            /// </summary>
            [global::System.Runtime.Serialization.EnumMemberAttribute()]
            PDF = 5,
            
            [global::System.Runtime.Serialization.EnumMemberAttribute()]
            XML = 8,
        }
    }
    
    /// <summary>
    /// Request argument holding Identifikator and IdentifikatorType. IdentifikatorType is a plain
    /// int, not an enum, so any number is sent unchecked; no values for it are listed in this code.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FileRepositoryGetArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.FileRepository")]
    public class FileRepositoryGetArg : object {
        
        /// <summary>
        /// Sent as text; null is written as a nil element.
        /// </summary>
        private string IdentifikatorField;
        
        private int IdentifikatorTypeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifikator {
            get {
                return this.IdentifikatorField;
            }
            set {
                this.IdentifikatorField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdentifikatorType {
            get {
                return this.IdentifikatorTypeField;
            }
            set {
                this.IdentifikatorTypeField = value;
            }
        }
    }
    
    /// <summary>
    /// Reply wrapper whose data is a single FileRepository, or null when absent or nil, alongside
    /// the usual result, errNumber and description.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfFileRepositoryJ9PCquMz", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfFileRepositoryJ9PCquMz : object {
        
        private global::OBERONServiceGen2.FileRepository dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.FileRepository data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <summary>
    /// Request argument carrying a whole FileRepository record, including BinaryData and
    /// IDNumFileRepository. The property stores the caller's object, not a copy, so changes made to
    /// it before the call is sent appear in the request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FileRepositoryAddArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.FileRepository")]
    public class FileRepositoryAddArg : object {
        
        private global::OBERONServiceGen2.FileRepository FileRepositoryField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.FileRepository FileRepository {
            get {
                return this.FileRepositoryField;
            }
            set {
                this.FileRepositoryField = value;
            }
        }
    }
    
    /// <summary>
    /// Request argument holding one 64-bit IDNumFileRepository; if never set it goes out as 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FileRepositoryDeleteArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.FileRepository")]
    public class FileRepositoryDeleteArg : object {
        
        private long IDNumFileRepositoryField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDNumFileRepository {
            get {
                return this.IDNumFileRepositoryField;
            }
            set {
                this.IDNumFileRepositoryField = value;
            }
        }
    }
    
    /// <summary>
    /// Same single LoadSettings member as FileRepositoryListArg, but under a different contract
    /// Namespace. The two classes are not interchangeable on the wire even though their members
    /// match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerListArg", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public class BusinessPartnerListArg : object {
        
        private LoadSettingsArg LoadSettingsField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LoadSettingsArg LoadSettings {
            get {
                return this.LoadSettingsField;
            }
            set {
                this.LoadSettingsField = value;
            }
        }
    }
    
    /// <summary>
    /// Reply wrapper whose data is one BusinessPartnerListData page object, with the same result,
    /// errNumber and description members and defaults as the other replies.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResultValueOfBusinessPartnerListDataWqcPyoq7", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.OBERON")]
    public class ResultValueOfBusinessPartnerListDataWqcPyoq7 : object {
        
        private global::OBERONServiceGen2.BusinessPartnerListData dataField;
        
        private string descriptionField;
        
        private int errNumberField;
        
        private bool resultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.BusinessPartnerListData data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int errNumber {
            get {
                return this.errNumberField;
            }
            set {
                this.errNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <summary>
    /// One page of BusinessPartnerHeader items, with the same IsLastPage, Items, PageIndex layout
    /// as FileRepositoryListData but its own contract Namespace. Here too, nothing checks that the
    /// three values agree.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BusinessPartnerListData", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.BusinessPartners")]
    public class BusinessPartnerListData : object {
        
        private bool IsLastPageField;
        
        /// <summary>
        /// Null when absent or nil; code that walks the page has to check for null before reading
        /// the items.
        /// </summary>
        private global::OBERONServiceGen2.BusinessPartnerHeader[] ItemsField;
        
        private int PageIndexField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastPage {
            get {
                return this.IsLastPageField;
            }
            set {
                this.IsLastPageField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::OBERONServiceGen2.BusinessPartnerHeader[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                this.PageIndexField = value;
            }
        }
    }
}
