namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enm_SortingDirection", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.ServicesGen2.Common.BookSetti" +
        "ngs")]
    public enum enm_SortingDirection : byte {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Asc = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Desc = 1,
    }
}
