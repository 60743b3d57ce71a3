/*
 * Search criteria: optional GUID and name plus an integer identification number.
 */
namespace Solletia.OBERON.TelemetryClient.Models.Company
{
    public class FindCompanyRequestModel
    {
        public string? GUID { get; set; }

        public int IdentificationNumber { get; set; }

        public string? Name { get; set; }
    }
}
