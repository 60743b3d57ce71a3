/*
 * Groups a user's privileges. Privileges_Main holds the stock privileges, and Clear resets them by
 * swapping in a fresh Privileges_Stock whose flags are all false. The constructor calls Clear, so
 * Stock is non-null from the start unless a caller later sets it to null.
 */
namespace Solletia.OBERON.ApplicationEnvironment
{
    namespace UserInfoPrivileges
    {
        public class Privileges_Main : System.IDisposable
        {
            private Privileges_Stock prp_Stock;

            public Privileges_Main()
            {
                try
                {
                    this.Clear();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }


            public Privileges_Stock Stock
            {
                get
                {
                    return this.prp_Stock;
                }
                set
                {
                    this.prp_Stock = value;
                }
            }



            /// <summary>
            /// Replaces the object instead of resetting its flags, so any reference obtained
            /// earlier from Stock keeps its old values.
            /// </summary>
            public void Clear()
            {
                try
                {
                    this.prp_Stock = new Privileges_Stock();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }

            #region IDisposable Support
            private bool disposedValue = false;

            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposedValue)
                {
                    if (disposing)
                    {

                    }

                    // The flag is set only on the first call, so repeated Dispose calls do
                    // nothing.
                    disposedValue = true;
                }
            }


            public void Dispose()
            {
                Dispose(true);
                // Follows the standard dispose pattern, so finalization is skipped after explicit
                // disposal.
                System.GC.SuppressFinalize(this);
            }
            #endregion
        }
        /// <summary>
        /// All three flags default to false, so a cleared user has none of these stock rights
        /// enabled.
        /// </summary>
        public class Privileges_Stock
        {
            public bool StockCard_Amount_Negative_Enabled { get; set; }
            public bool StockCard_Inventory_ShowAmountEvidence { get; set; }
            public bool StockCard_PricesSupply_Visible { get; set; }

            public Privileges_Stock()
            {
            }
        }
    }
}
