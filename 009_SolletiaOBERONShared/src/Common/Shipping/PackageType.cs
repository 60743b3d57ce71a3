namespace Solletia.OBERON.Shared.Common.Shipping
{
    /// <summary>
    /// Druh balíka z číselníka webovej služby.
    /// </summary>
    public class PackageType
    {
        public string Name { get; set; }
    }
}
