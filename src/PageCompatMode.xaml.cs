/*
 * Compact page that plays one camera and, unless the data's mode is ONLY_COMPACT, offers a button
 * that switches the main window to extended mode.
 */
using System.Windows;
using Vlc.DotNet.Wpf;

namespace WpfWinRTSPlayer
{
    /// <summary>
    /// Logica di interazione per PageCompatMode.xaml
    /// </summary>
    public partial class PageCompatMode : System.Windows.Controls.Page
    {
        /// <summary>
        /// Starts null; Playcamera creates the player on the first play and returns it here through
        /// ref, so later plays reuse it.
        /// </summary>
        private VlcControl control = null;

        public PageCompatMode(Configuration configuration)
        {
            InitializeComponent();

            if (DataManager.getInstance().GetCameras().application_mode == "ONLY_COMPACT")
            {
                btExtendedMode.Visibility = Visibility.Collapsed;
            }
        }

        // plays the current camera, or the first one when none is current
        public void initFirstCamera()
        {
            FileData oSource = DataManager.getInstance().GetCameras();
            ItemCamera camera = oSource.current_camera;
            if (null == camera && oSource.cameras.Count > 0)
            {
                camera = oSource.cameras[0];
            }
            // With no current camera and an empty list, nothing plays and no message appears.
            if (null != camera)
            {
                if (DataManager.getInstance().Playcamera(ref control, ref ControlContainer, camera.stream_uri) == false)
                {
                    // A failed play is reported in a message box rather than thrown.
                    MessageBox.Show("Error to stream uri=" + camera.stream_uri, "ERROR");
                }
            }
        }

        private void BtExtendedMode_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Window.GetWindow(this)).SetExtendedMode();
        }
    }
}
