/*
 * Holds one order state as plain data: the state's number and name in OBERON and in the e-shop, a
 * display colour, a description and notice, a base state number and image bytes.
 */
namespace Solletia.OBERON.Stock.OrderReceived
{
    /// <summary>
    /// Stav prijatej objednávky (číselník stavov OBERON-u a e-shopu).
    /// </summary>
    public class OrderReceivedState
    {
        public int Number { get; set; }
        public string Name { get; set; }
        public int NumberEShop { get; set; }
        public string NameEShop { get; set; }
        public System.Drawing.Color Color { get; set; }
        public string Description { get; set; }
        public string Notice { get; set; }
        public int StateBase { get; set; }
        public byte[] ImageData { get; set; }
    }
}
