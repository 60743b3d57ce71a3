/*
 * Android implementation of ISound that plays a file from the app assets through one MediaPlayer
 * shared by all instances. A new request is ignored while that player is still playing. Otherwise
 * a fresh player is set up from the asset's file descriptor and starts once prepared, and the
 * shared field is cleared when playback completes.
 */
using Android.Media;
using System;
using IXVOTRO.Helpers.Sound;

[assembly: Xamarin.Forms.Dependency(typeof(IXVOTRO.Droid.PlatformSpecific.Sound.SoundPlay))]

namespace IXVOTRO.Droid.PlatformSpecific.Sound
{
    public class SoundPlay : ISound
    {

        public void PlayAudioFile(string fileName)
        {
            try
            {
                // Returning here drops the request, so overlapping calls never queue or interrupt
                // a sound.
                if (player != null)
                {
                    if (player.IsPlaying)
                        return;
                }

                player?.Stop();

                player = new MediaPlayer();

                var _AudioFile = Android.App.Application.Context.Assets.OpenFd(fileName);

                // Offset and length come from the asset descriptor because assets are read from
                // inside the app package.
                player.SetDataSource(_AudioFile.FileDescriptor, _AudioFile.StartOffset, _AudioFile.Length);

                player.Prepared += (s, e) =>
                {
                    player?.Start();
                };

                // Clearing the shared field lets the next call create a new player.
                player.Completion += (s, e) =>
                {
                    player = null;
                };

                player?.Prepare();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Static, so every SoundPlay instance shares the same playing-state check.
        /// </summary>
        private static MediaPlayer player = null;

    }
}
