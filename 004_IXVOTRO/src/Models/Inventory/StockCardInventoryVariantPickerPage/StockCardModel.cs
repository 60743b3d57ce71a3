/*
 * Defines two bindable models for the variant picker: StockCardModel carries a stock card's ID,
 * name and an already combined number string, and VariantModel carries a variant's ID, name and
 * two decimal amounts. Each setter stores the value and raises a change notification only when it
 * differs from the current one. VariantModel fills itself from a StockCardInventory_Variant and
 * logs any failure while copying without rethrowing it.
 */
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Diagnostics;

namespace IXVOTRO.Models.Inventory.StockCardInventoryVariantPickerPage
{
    public class StockCardModel : BaseModel
    {
        #region Private properties

        private long prp_IDNum;
        private string prp_Name;
        private string prp_NumberWithCashregisterCode;

        #endregion

        public StockCardModel () : base()
        {
        }

        #region Public properties

        public long IDNum 
        {
            get => prp_IDNum; 
            set
            {
                // Comparing before assigning keeps repeated loads of the same record from raising
                // needless PropertyChanged events.
                if (prp_IDNum == value)
                {
                    return;
                }

                prp_IDNum = value;
                OnPropertyChanged();
            }
        }
        public string Name 
        { 
            get => prp_Name;
            set
            {
                if (string.Equals(prp_Name, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Name = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Stored as given; unlike the inventory picker model, nothing here builds it from separate
        /// number and cash register code values.
        /// </summary>
        public string NumberWithCashregisterCode
        {
            get => prp_NumberWithCashregisterCode;
            set
            {
                if (string.Equals(prp_NumberWithCashregisterCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_NumberWithCashregisterCode = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }

    public class VariantModel : BaseModel
    {
        public VariantModel() : base()
        {
        }

        #region Private properties

        private long prp_IDNum;
        private string prp_Name;
        private decimal prp_AmountPhysical;
        private decimal prp_AmountEvidence;

        #endregion

        #region Public properties

        public long IDNum
        {
            get => prp_IDNum;
            set
            {
                if (prp_IDNum == value)
                {
                    return;
                }

                prp_IDNum = value;
                OnPropertyChanged();
            }
        }
        public string Name
        {
            get => prp_Name;
            set
            {
                if (string.Equals(prp_Name, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Name = value;
                OnPropertyChanged();
            }
        }
        public decimal AmountPhysical
        {
            get => prp_AmountPhysical;
            set
            {
                // decimal.Equals ignores scale, so setting 5.00 when 5 is stored raises no
                // notification and the stored 5 is kept.
                if (decimal.Equals(prp_AmountPhysical, value))
                {
                    return;
                }

                prp_AmountPhysical = value;
                OnPropertyChanged();
            }
        }

        public decimal AmountEvidence
        {
            get => prp_AmountEvidence;
            set
            {
                if (decimal.Equals(prp_AmountEvidence, value))
                {
                    return;
                }

                prp_AmountEvidence = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Copies the four values in the order ID, name, physical amount, evidence amount; each
        /// assignment notifies its binding only if the value changed.
        /// </summary>
        public void From_StockCardInventoryVariant(StockCardInventory_Variant u_StockCardVariant)
        {
            try
            {
                IDNum = u_StockCardVariant.IDNum;
                Name = u_StockCardVariant.Name;
                AmountPhysical = u_StockCardVariant.AmountPhysical;
                AmountEvidence = u_StockCardVariant.AmountEvidence;
            }
            catch (Exception ex)
            {
                // Reached for example when the variant is null; earlier assignments stay in place,
                // the error is tracked with the class name, and the caller gets no exception.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                     $"{getClassName()} - From_StockCardInventoryVariant - Constructor: {ex.Message}.");
            }
        }

        #endregion
    }
}
