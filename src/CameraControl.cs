/*
 * Groups the WPF controls, long-press timer, stream URI, name and slot index for one camera, with
 * index -1 and an empty uri as its unset starting values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Vlc.DotNet.Wpf;

namespace WpfWinRTSPlayer
{
    public class CameraControl
    {
        public ContentControl contentControl = null;
        public TextBlock contentControl_name = null;
        public Button btAddCamera = null;
        public Button btRemoveCamera = null;
        public Button btMaximizeCamera = null;
        public DispatcherTimer longPressTimer = null;
        public string uri = "";
        public string name;
        public int index = -1;
        public CameraControl()
        {
        }
    }
}
