using Solletia.Basic.Exceptions;

namespace Solletia.OBERON.TelemetryClient.Models
{
    /// <summary>
    /// Pairs an error holder with the optional payload.
    /// Systémový výsledok s datovou časťou.
    /// </summary>
    public class ResultModel<T>
    {
        /// <summary>
        /// ZalvonoException.
        /// </summary>
        public ZalvonoException ZalvonoException { get; set; }

        /// <summary>
        /// Data modelu.
        /// </summary>
        public T? data { get; set; }
    }
}
