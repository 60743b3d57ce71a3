using System;

namespace Solletia.OBERON.Shared.Common.Document
{
    public class DocumentItemUnitInfo
    {
        /// <summary>
        /// Numele unitatii
        /// </summary>
        public string Name;

        /// <summary>
        /// Coeficientul de conversie in unitatea de masura a articolului
        /// </summary>
        public decimal Coeficient;

        /// <summary>
        /// Coeficientul de conversie intre pret si cantitate
        /// </summary>
        public decimal PriceCoeficient;

        /// <summary>
        /// Cantitarea articolul se realizeaza numai in cifre intregi.
        /// </summary>
        public bool OnlyIntegerAmount;

        /// <summary>
        /// Resets every field to its default so the instance can be reused; Name becomes null, not
        /// empty.
        /// </summary>
        public void Clear()
        {
            try
            {
                Name = null;
                Coeficient = default;
                OnlyIntegerAmount = false;
                PriceCoeficient = default;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        public DocumentItemUnitInfo Clone()
        {
            // MemberwiseClone gives a shallow copy, but every field here is a string, decimal or
            // bool, so the clone shares no mutable state with the source.
            return (DocumentItemUnitInfo)this.MemberwiseClone();
        }
    }
}
