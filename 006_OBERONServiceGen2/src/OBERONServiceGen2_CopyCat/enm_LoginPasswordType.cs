namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_LoginPasswordType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Users")]
    public enum enm_LoginPasswordType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PIN = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Everyone = 9,
    }
}
