namespace IXVOTRO.Models.Common.Popup
{
    /// <summary>
    /// Druh správy v IxvotroPopupPage; určuje farbu okna.
    /// </summary>
    public enum PopupType
    {
        INFO,
        SUCCESS,
        ERROR
    }
}
