namespace OBERONServiceGen2_CopyCat
{
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.De" +
        "vices")]
    public enum DeviceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CashRegister = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FiskalModule = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrinterReceipt = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentTerminal = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BarCodeScanner = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisplayCustomer = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrinterKitchen = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ElectronicScale = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PID = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReader = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttendanceTerminal = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SignaturePad = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorKey = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDA = 12,
    }
}
