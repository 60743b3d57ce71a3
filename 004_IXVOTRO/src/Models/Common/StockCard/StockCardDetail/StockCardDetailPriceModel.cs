/*
 * Holds one price row of the stock card detail: a row label, an additional charge, and prices with
 * and without VAT, all as text. StockCardDetailModel.From_StockCard creates four of these, one per
 * price level. Each setter compares ordinally and skips OnPropertyChanged when the value is
 * unchanged. No property has an initializer, so any property left unassigned is null.
 */
using System;

namespace IXVOTRO.Models.Common.StockCard.StockCardDetail
{
    public class StockCardDetailPriceModel : BaseModel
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

        public string AdditionalCharge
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

        public string PriceWithVAT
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

        public string PriceWithouthVAT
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

    }
}
