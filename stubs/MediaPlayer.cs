// Stand-in for WPF's System.Windows.Media.MediaPlayer (the sound device). Mono has no WPF, so
// this plays nothing: Play() writes the opened file's path to standard output, so a run can be
// read.
using System;

namespace System.Windows.Media
{
    public class MediaPlayer
    {
        private Uri source;

        public void Open(Uri source)
        {
            this.source = source;
        }

        public void Play()
        {
            if (source != null)
                Console.WriteLine(source.LocalPath);
        }
    }
}
