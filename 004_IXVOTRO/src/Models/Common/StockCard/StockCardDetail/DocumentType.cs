namespace IXVOTRO.Models.Common.StockCard.StockCardDetail
{
    /// <summary>
    /// Druh dokumentu skladovej karty (obrázok, PDF, iná príloha).
    /// </summary>
    public enum DocumentType
    {
        IMAGE,
        PDF,
        ATTACHMENT
    }
}
