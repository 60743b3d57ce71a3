namespace Solletia.OBERON.Shared.Stock
{
    /// <summary>
    /// Sklad firmy (zo zoznamu skladov webovej služby).
    /// </summary>
    public class Stock
    {
        public int IDNum { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Či sa na sklade počíta kredit limit odberateľa.
        /// </summary>
        public bool CreditLimitCalculate { get; set; }
    }
}
