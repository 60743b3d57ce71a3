// Stands in for Mono.Android's Android.Media.MediaPlayer as SoundPlay uses it. The stand-in phone has no
// loudspeaker: it writes the sound's name to its console and plays for the length the WAV header gives.
using System;
using System.IO;
using Android.OS;

namespace Android.Media
{
    public class MediaPlayer
    {
        private readonly Looper _Looper = Looper.MyLooper() ?? Looper.MainLooper;
        private string _Path;
        private long _Offset;
        private long _Length;

        public event EventHandler Prepared;

        public event EventHandler Completion;

        public bool IsPlaying { get; private set; }

        /// <summary>The length in milliseconds, known once prepared.</summary>
        public int Duration { get; private set; }

        public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length)
        {
            _Path = fd.Path;
            _Offset = offset;
            _Length = length;
        }

        /// <summary>Reads the WAV header for the length, then reports Prepared.</summary>
        public void Prepare()
        {
            if (_Path == null)
                throw new InvalidOperationException("setDataSource must be called first");
            byte[] lc_Header = new byte[44];
            int lc_Read;
            using (FileStream lc_File = File.OpenRead(_Path))
            {
                lc_File.Seek(_Offset, SeekOrigin.Begin);
                lc_Read = lc_File.Read(lc_Header, 0, lc_Header.Length);
            }
            int lc_ByteRate = lc_Read == 44 ? BitConverter.ToInt32(lc_Header, 28) : 0;
            Duration = lc_ByteRate > 0 ? (int)((_Length - 44) * 1000 / lc_ByteRate) : 0;
            Raise(Prepared, 0);
        }

        public void Start()
        {
            IsPlaying = true;
            Console.WriteLine("[sound] " + Path.GetFileName(_Path));
            Raise((s, e) =>
            {
                if (!IsPlaying)
                    return;
                IsPlaying = false;
                Completion?.Invoke(s, e);
            }, Duration);
        }

        public void Stop() => IsPlaying = false;

        /// <summary>Events come on the looper of the thread that made the player.</summary>
        private void Raise(EventHandler u_Event, long u_DelayMillis)
        {
            if (u_Event == null)
                return;
            if (_Looper == null)
                u_Event(this, EventArgs.Empty);
            else
                new Handler(_Looper).PostDelayed(() => u_Event(this, EventArgs.Empty), u_DelayMillis);
        }
    }
}
