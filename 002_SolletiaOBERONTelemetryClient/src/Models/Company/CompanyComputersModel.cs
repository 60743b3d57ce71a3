/*
 * Per-company row pairing identification number and name with a computer count and a DBGUID count.
 */
namespace Solletia.OBERON.TelemetryClient.Models.Company
{
    public class CompanyComputersModel
    {
        public int ComputerCount { get; set; }

        public string IdentificationNumber { get; set; } = null!;

        public string CompanyName { get; set; } = null!;

        public int DBGUIDCount { get; set; }
    }
}
