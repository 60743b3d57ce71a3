using Solletia.Basic.Exceptions;

namespace Solletia.OBERON.TelemetryClient.APIModels
{
    /// <summary>
    /// Systémový výsledok.
    /// </summary>
    public class ResultAPIModel<T>
    {
        public ResultAPIModel()
        {
        }

        /// <summary>
        /// Výsledok.
        /// </summary>
        public bool result { get; set; } = false;
        /// <summary>
        /// Číslo chyby.
        /// </summary>
        public int errNumber { get; set; } = 0;
        /// <summary>
        /// Popis chyby.
        /// </summary>
        public string description { get; set; } = null;
        /// <summary>
        /// Je to upozornenie?
        /// </summary>
        public bool isWarning { get; set; } = false;
        /// <summary>
        /// Paylod.
        /// </summary>
        public T data { get; set; }

        /// <summary>
        /// Copies only the status fields; data keeps whatever it held.
        /// </summary>
        internal void FromZalvonoException(ZalvonoException zalvonoException)
        {
            result = zalvonoException.Result;
            errNumber = zalvonoException.ErrNumber;
            description = zalvonoException.Message;
            isWarning = zalvonoException.IsWarning;
        }
    }
}
