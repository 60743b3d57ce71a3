/*
 * Wraps the list of property rows describing one company.
 */
using System.Collections.Generic;

namespace Solletia.OBERON.TelemetryClient.Models.Company
{
    public class CompanyDetailModel
    {
        public List<CompanyPropertyModel> CompanyProperties { get; set; } = null!;

    }
}
