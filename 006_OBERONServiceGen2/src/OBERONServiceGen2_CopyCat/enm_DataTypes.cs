namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_DataTypes", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSetti" +
        "ngs")]
    public enum enm_DataTypes : byte {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decimal = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 8,
    }
}
