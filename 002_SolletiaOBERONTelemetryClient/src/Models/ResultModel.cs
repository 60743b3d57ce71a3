using Solletia.Basic.Exceptions;

namespace Solletia.OBERON.TelemetryClient.Models
{
    /// <summary>
    /// Pairs an error holder with the optional payload.
    /// </summary>
    public class ResultModel<T>
    {
        public ZalvonoException ZalvonoException { get; set; }

        public T? data { get; set; }
    }
}
