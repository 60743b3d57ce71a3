namespace IXVOTRO.Interfaces.ExitApplication
{
    /// <summary>
    /// Ukončí aplikáciu. Implementuje ju Android hlavička (ExitApplication).
    /// </summary>
    public interface IExitApplication
    {
        void ExitApp();
    }
}
