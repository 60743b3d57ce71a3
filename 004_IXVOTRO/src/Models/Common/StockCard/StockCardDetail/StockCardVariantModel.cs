/*
 * Holds one stock card variant for display: its name, amount and barcode, all as text.
 * StockCardDetailModel.From_StockCard builds one of these per variant, converting the amount and
 * barcode to strings first. Setters compare ordinally and skip OnPropertyChanged when the value is
 * unchanged.
 */
using System;

namespace IXVOTRO.Models.Common.StockCard.StockCardDetail
{
    public class StockCardVariantModel : BaseModel
    {
        public string Name
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string Amount
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        public string Barcode
        {
            get { return field; }
            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                    return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The parameters share the property names, so this. is needed. Any exception thrown while
        /// assigning is logged through _AppEngine with the class name and is not rethrown, so
        /// construction still completes.
        /// </summary>
        public StockCardVariantModel(string Name, string Amount, string Barcode)
        {
            try
            {
                this.Name = Name;
                this.Amount = Amount;
                this.Barcode = Barcode;
            }
            catch (Exception ex)
            {

                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{getClassName()} - StockCardModel - Constructor: {ex.Message}.");
            }
        }
    }
}
