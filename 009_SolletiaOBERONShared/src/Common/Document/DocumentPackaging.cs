using System.Collections.Generic;

namespace Solletia.OBERON.Shared.Common.Document
{
    /// <summary>
    /// Wrapper around the package list; Packages is not initialised here and stays null until set.
    /// </summary>
    public class DocumentPackaging
    {

        /// <summary>
        /// Lista cu pachetele pe care au fost livrate articolele - pentru AIDC
        /// </summary>
        public List<Solletia.OBERON.Shared.Common.Shipping.Package> Packages { get; set; }
    }
}
