/*
 * Carries the figures of a partner's credit limit check as settable values: the allowed value,
 * turnover totals from stock release notes and issued invoices, and the figures for expired
 * invoices.
 */
namespace Solletia.OBERON.Shared.BusinessPartners
{
    public class BusinessPartnerCreditLimit
    {
        
        public BusinessPartnerCreditLimit()
        {
            
        }

        public string BusinessPartnerName { get; set; }
        /// <summary>
        /// This value is only stored here, and nothing in this class compares AllowedValue with the
        /// turnovers, so whoever fills the object must set it.
        /// </summary>
        public bool IsExceeded { get; set; }
        public decimal AllowedValue { get; set; }
        public decimal Turnover_StockReleaseNotes { get; set; }
        public decimal Turnover_InvoiceIssued_Total { get; set; }
        public decimal Turnover_InvoiceIssued_Unpaid { get; set; }
        public decimal Turnover_InvoiceIssued_Expiration_Total { get; set; }
        public decimal Turnover_InvoiceIssued_ExpirationPaid    { get; set; }
        public decimal Turnover_InvoiceIssued_ExpirationUnpaidTotal { get; set; }
        public decimal InvoiceIssued_ExpirationDays { get; set; }
        
    }
}
