/*
 * Company identity that heads a telemetry batch: DBGUID, identification number, name, city, branch
 * and an optional activation code.
 */
namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    public class TelemetryHeaderModel
    {
        public string CompanyDBGUID { get; set; } = null!;

        public string IdentificationNumber { get; set; } = null!;

        public string Name { get; set; } = null!;

        public string City { get; set; } = null!;

        public string BranchName { get; set; } = null!;

        public string? ActivationCode { get; set; }
    }
}
