/*
 * Holds one stock card variant as a bindable row with an ID, name and quantity, filled by
 * From_StockCardVariant from a StockCard_Variant. Setters skip equal values and otherwise raise
 * PropertyChanged, so refilling a row with unchanged data notifies nothing.
 */
using System;
using System.Diagnostics;
using Solletia.OBERON.Stock.StockCards;

namespace IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage
{
    public class StockCardVariantModel : BaseModel
    {
        private long _IDNum;
        public long IDNum
        {
            get => _IDNum;
            set
            {
                if (_IDNum == value)
                    return;

                _IDNum = value;
                OnPropertyChanged();
            }
        }

        private string _Name;
        public string Name
        {
            get => _Name;
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                    return;

                _Name = value;
                OnPropertyChanged();
            }
        }

        private decimal _Amount;
        public decimal Amount
        {
            get => _Amount;
            set
            {
                if (decimal.Equals(_Amount, value))
                    return;

                _Amount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the three fields in order. A failure, such as a null argument, is logged through
        /// TrackError, and any fields assigned before it stay in place.
        /// </summary>
        public void From_StockCardVariant(StockCard_Variant u_StockCardVariant)
        {
            try
            {
                IDNum = u_StockCardVariant.IDNum;
                Name = u_StockCardVariant.Name;
                Amount = u_StockCardVariant.Amount;
            }
            catch (Exception p_ERS)
            {
                _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - {nameof(From_StockCardVariant)} - Constructor: {p_ERS.Message}.");
            }
        }

        public StockCardVariantModel()
        {
        }
    }
}
