/*
 * Request body that carries only a company's DBGUID string.
 */
namespace Solletia.OBERON.TelemetryClient.Models.Company
{
    public class CompanyDetailRequestModel
    {
        public string CompanyDBGUID { get; set; } = null!;

    }
}
