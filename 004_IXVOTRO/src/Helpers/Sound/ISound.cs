namespace IXVOTRO.Helpers.Sound
{
    /// <summary>
    /// Prehrá zvukový súbor platformy (Android Assets: success.wav, error.wav). Implementuje ho
    /// Android hlavička (SoundPlay), v zdieľanom kóde sa získava cez DependencyService.
    /// </summary>
    public interface ISound
    {
        void PlayAudioFile(string fileName);
    }
}
