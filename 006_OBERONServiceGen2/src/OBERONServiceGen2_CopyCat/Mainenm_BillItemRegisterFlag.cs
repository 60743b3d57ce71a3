namespace OBERONServiceGen2_CopyCat {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Main.enm_BillItemRegisterFlag", Namespace="http://schemas.datacontract.org/2004/07/Zalvono.OBERON.Devices")]
    public enum Mainenm_BillItemRegisterFlag : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Negative = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Refund = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discount = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Repair = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefundAdvance = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefundVoucher = 9,
    }
}
