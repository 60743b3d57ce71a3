/*
 * Company record with identity fields, an optional activation code, two dates and a SendCount. Its
 * non-nullable strings start as null! and stay null unless set or deserialized.
 */
using System;

namespace Solletia.OBERON.TelemetryClient.Models.Company
{
    public class CompanyModel
    {
        public DateTime MinDate { get; set; }

        public DateTime LastDate { get; set; }

        public int SendCount { get; set; }

        public string CompanyDBGUID { get; set; } = null!;

        public string IdentificationNumber { get; set; } = null!;

        public string Name { get; set; } = null!;

        public string City { get; set; } = null!;

        public string BranchName { get; set; } = null!;

        public string? ActivationCode { get; set; }
    }
}
