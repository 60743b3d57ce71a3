namespace Solletia.OBERON.Shared.Common.Shipping
{
    /// <summary>
    /// Balík, v ktorom sa položky dokladu expedujú - pre AIDC
    /// </summary>
    public class Package
    {
        /// <summary>
        /// Identifikátor balíka v zozname balíkov dokladu.
        /// </summary>
        public string GUID { get; set; }
        /// <summary>
        /// Názov druhu balíka (PackageType.Name).
        /// </summary>
        public string PackageType { get; set; }
        public string Dimensions { get; set; }
        public decimal WeightTotal { get; set; }
        public decimal Quantity { get; set; }
        public string Notice { get; set; }
    }
}
