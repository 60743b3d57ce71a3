using System;

namespace Solletia.OBERON.Stock.SerialNumbers
{
    public class SerialNumber
    {
        /// <summary>
        /// GUID is always empty at this point, so every new instance gets a fresh GUID. An object
        /// initializer or loader can overwrite it afterwards.
        /// </summary>
        public SerialNumber()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.GUID))
                {
                    this.GUID = Guid.NewGuid().ToString();
                }
            }
            catch
            {
            }
        }

        public string GUID { get; set; }

        /// <summary>
        /// IDNum of Stock
        /// </summary>
        public long IDNum_Stock { get; set; }

        public long IDNum_Stock_Card { get; set; }

        /// <summary>
        /// Name of StockCard
        /// </summary>
        public string StockCard_Name { get; set; }

        public string StockCard_Number { get; set; }
        /// <summary>
        /// Serial Number
        /// </summary>
        public string Number { get; set; }


        public decimal Amount { get; set; }
        /// <summary>
        /// Production date
        /// </summary>
        public DateTime DateProduction { get; set; }
        /// <summary>
        /// Valid in
        /// </summary>
        public DateTime DateWarrantedIn { get; set; }
        /// <summary>
        /// Valid out
        /// </summary>
        public DateTime DateWarrantedOut { get; set; }

        public string Notice { get; set; }
    }
}
