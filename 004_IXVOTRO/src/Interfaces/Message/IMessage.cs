namespace IXVOTRO.Interfaces.Message
{
    /// <summary>
    /// Krátka správa (toast) platformy. Implementuje ju Android hlavička (MessageRenderer).
    /// </summary>
    public interface IMessage
    {
        void LongAlert(string u_Message);
        void ShortAlert(string u_Message);
    }
}
