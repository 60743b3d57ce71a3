namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StockCard_Parameter.enm_ValueType", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.Stock.StockCards")]
    public enum StockCard_Parameterenm_ValueType : byte {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumericPrecision1 = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumericPrecision2 = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumericPrecision3 = 8,
    }
}
