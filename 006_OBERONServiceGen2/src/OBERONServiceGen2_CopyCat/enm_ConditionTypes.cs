namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_ConditionTypes", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSetti" +
        "ngs")]
    public enum enm_ConditionTypes : byte {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsEqual = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEqual = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsGreater = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsSmaller = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InRange = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInRange = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contains = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotContains = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartsWith = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EndsWith = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InList = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInList = 21,
    }
}
