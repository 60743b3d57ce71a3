namespace Solletia.OBERON.Shared.Common.Document
{
    public class DocumentShipping
    {
        public DocumentShipping()
        {
            // Packaging is created up front so DocumentPackaging is not null on a new instance;
            // its Packages list still is.
            this.DocumentPackaging = new DocumentPackaging();
        }

        public string TransportationTechnique { get; set; }

        /// <summary>
        /// Informatii despre "Packes" si cantarul asociate documentului - pentru AIDC
        /// </summary>
        public DocumentPackaging DocumentPackaging { get; set; }

    }
}
