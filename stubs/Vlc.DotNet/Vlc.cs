// Stand-in for the VLC player of the Vlc.DotNet.Wpf and Vlc.DotNet.Core packages, which the registry
// does not serve. It holds only the members that WpfWinRTSPlayer calls, under the packages' own names,
// and it plays nothing: no stream is opened and no video is shown.
using System;
using System.IO;
using System.Windows.Controls;
using Vlc.DotNet.Core;

namespace Vlc.DotNet.Core
{
    public class VlcMediaPlayer
    {
        /// <summary>
        /// Does nothing here; the real player opens and plays the uri.
        /// </summary>
        public void Play(Uri uri, params string[] options)
        {
        }

        public void Stop()
        {
        }
    }
}

namespace Vlc.DotNet.Wpf
{
    public class VlcVideoSourceProvider
    {
        public VlcMediaPlayer MediaPlayer { get; private set; }

        public void CreatePlayer(DirectoryInfo vlcLibDirectory, params string[] options)
        {
            MediaPlayer = new VlcMediaPlayer();
        }
    }

    public class VlcControl : UserControl, IDisposable
    {
        public VlcVideoSourceProvider SourceProvider { get; } = new VlcVideoSourceProvider();

        public void Dispose()
        {
        }
    }
}
