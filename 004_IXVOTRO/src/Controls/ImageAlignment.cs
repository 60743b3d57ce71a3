namespace IXVOTRO.Controls
{
    /// <summary>
    /// Strana, na ktorej ImageEntry kreslí svoju ikonu.
    /// </summary>
    public enum ImageAlignment
    {
        Left,
        Right
    }
}
