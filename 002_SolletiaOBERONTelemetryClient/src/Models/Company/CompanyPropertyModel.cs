/*
 * One dated row for a company: an integer TelemetryType, optional text value, decimal value and
 * optional grouping key.
 */
using System;

namespace Solletia.OBERON.TelemetryClient.Models.Company
{
    public class CompanyPropertyModel
    {
        public DateTime TelemetryDate { get; set; }

        public int TelemetryType { get; set; }

        public string? ValueStr { get; set; }

        public decimal ValueNum { get; set; }

        public string? ValueGroupBy { get; set; }

    }
}
