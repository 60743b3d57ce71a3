namespace Solletia.OBERON.Shared.Common.Units
{
    /// <summary>
    /// Merná jednotka z číselníka jednotiek.
    /// </summary>
    public class Unit
    {
        public string Name { get; set; }
        public string Notice { get; set; }
        /// <summary>
        /// Množstvo v tejto jednotke môže byť len celé číslo.
        /// </summary>
        public bool OnlyIntegerAmount { get; set; }
    }
}
