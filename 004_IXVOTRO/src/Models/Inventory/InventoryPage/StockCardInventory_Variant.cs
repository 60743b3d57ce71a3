/*
 * A bindable copy of one library inventory variant: its name, physical amount and evidence amount.
 * From_StockCardInventory_Variant copies these three values through setters that raise a change
 * event only when a value differs.
 */
using Solletia.OBERON.Stock.StockCards;
using System;

namespace IXVOTRO.Models.Inventory.InventoryPage
{
    /// <summary>
    /// Shares its name with the library type from the using directive. Inside this namespace the
    /// name resolves to this class, which is why the method parameter is fully qualified.
    /// </summary>
    public class StockCardInventory_Variant
        : BaseModel
    {
        #region Declarations
        private string _Name;
        private decimal _AmountPhysical;
        private decimal _AmountEvidence;
        #endregion Declarations

        #region Constructors
        public StockCardInventory_Variant()
        {

        }
        #endregion Constructors

        #region Properties

        public string Name
        {
            get { return _Name; }
            set
            {
                if (string.Equals(_Name, value))
                    return;
                _Name = value;

                OnPropertyChanged(nameof(Name));
            }
        }

        public decimal AmountPhysical
        {
            get { return _AmountPhysical; }
            set
            {
                // decimal.Equals compares by value, so 1.0 and 1.00 count as equal and raise no
                // event.
                if (decimal.Equals(_AmountPhysical, value))
                    return;
                _AmountPhysical = value;

                OnPropertyChanged(nameof(AmountPhysical));
            }
        }

        public decimal AmountEvidence
        {
            get { return _AmountEvidence; }
            set
            {
                if (decimal.Equals(_AmountEvidence, value))
                    return;
                _AmountEvidence = value;

                OnPropertyChanged(nameof(AmountEvidence));
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A null argument throws on the first read; the exception goes to _AppEngine.TrackError
        /// and the model keeps its previous values. If a later read fails, the fields copied before
        /// it stay set.
        /// </summary>
        internal void From_StockCardInventory_Variant(Solletia.OBERON.Stock.StockCards.StockCardInventory_Variant u_StockCardInventory_Variant)
        {
            try
            {
                Name = u_StockCardInventory_Variant.Name;
                AmountPhysical = u_StockCardInventory_Variant.AmountPhysical;
                AmountEvidence = u_StockCardInventory_Variant.AmountEvidence;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_StockCardInventory_Variant - Constructor: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion Methods
    }
}
