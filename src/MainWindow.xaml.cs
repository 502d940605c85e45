/*
 * Hosts the player's main window, which shows either an extended-mode page or a compact-mode page
 * in frameMainWindow, chosen by the Configuration given to the constructor. The constructor builds
 * both pages and sets size, position and window chrome from the configuration or, failing that,
 * from saved user settings. It then registers the window with the DataManager singleton. In
 * compact mode a message hook also accepts WM_COPYDATA from another process and shuts the
 * application down on a CLOSE command. Either way of closing first lets the extended page finish,
 * saves camera positions and disposes all cameras.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using WpfWinRTSPlayer.Properties;
namespace WpfWinRTSPlayer
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// m_eCurentPanel starts at ePanel_max before any panel is chosen.
        /// </summary>
        public enum eLeftPanel
        {
            ePanel_CamerasList = 0,
            ePanel_MosaicsList,
            ePanel_max
        };
        /// <summary>
        /// The current value is saved as an int in PageIndex, so reordering these members changes
        /// what previously saved settings mean.
        /// </summary>
        public enum eRigthPage
        {
            ePage_SingleCam = 0,
            ePage_4Cam,
            ePage_6Cam,
            ePage_8Cam,
            ePage_9Cam,
            ePage_max
        };
        /// <summary>
        /// CopyDataStruct mirrors the Win32 COPYDATASTRUCT: cbData is the payload length in bytes
        /// and lpData points to the payload in memory owned by the sender.
        /// </summary>
        internal static class Interop
        {
            public static readonly int WM_COPYDATA = 0x004A;
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CopyDataStruct
            {
                public IntPtr dwData;
                public int cbData;
                public IntPtr lpData;
            }
        }
        private eLeftPanel m_eCurentPanel = eLeftPanel.ePanel_max;
        private Configuration configuration;
        private PageExtendedMode pageExtendedMode;
        private PageCompatMode pageCompactMode;
        private eRigthPage m_eCurentMosaicsPage = eRigthPage.ePage_4Cam;
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        HwndSource hwndSource;
        /// <summary>
        /// The native handle exists only once the window is loaded, which is why the hook is added
        /// here rather than in the constructor.
        /// </summary>
        private void ToolWindow_Loaded(object sender, RoutedEventArgs e)
        {
            hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            hwndSource.AddHook(WndProc);
        }
        /// <summary>
        /// The expected payload is 16 GUID bytes followed by UTF-8 text of the form KEY:VALUE; for
        /// example "COMMAND:CLOSE" is 13 bytes, so cbData is 29. Every path returns IntPtr.Zero and
        /// handled is never set, so the message still goes on to default handling.
        /// </summary>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == Interop.WM_COPYDATA)
            {
                Interop.CopyDataStruct st = (Interop.CopyDataStruct)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(Interop.CopyDataStruct));
                // A payload too short to hold the GUID is ignored.
                if (st.cbData < 16 )
                    return IntPtr.Zero;
                // The whole payload is copied out at once, because lpData is only readable while
                // this message is being handled.
                byte []guidBytes = new byte[st.cbData];
                System.Runtime.InteropServices.Marshal.Copy(st.lpData, guidBytes, 0, st.cbData);
                byte[] targetGuidBytes = new byte[16];
                Buffer.BlockCopy(guidBytes, 0, targetGuidBytes, 0, 16);
                // The first 16 bytes are read in the byte order of the Guid(byte[]) constructor.
                Guid targetGuid = new Guid(targetGuidBytes);
                Guid g = Guid.Parse("{14797E8D-FCC4-4BA0-B5A2-B73A4A133038}");
                // Messages tagged with any other GUID are ignored.
                if (targetGuid != g)
                {
                    return IntPtr.Zero;
                }
               
                string strMessage = Encoding.UTF8.GetString(guidBytes, 16, (st.cbData - 16));

                // Split cuts at every colon, so "COMMAND:CLOSE:x" still gives CLOSE in
                // KeyValue[1], while text with no colon is dropped.
                string[] KeyValue = strMessage.Split(':');
                if (KeyValue.Length < 2)
                {
                    return IntPtr.Zero;
                }
                if (KeyValue[0] != "COMMAND")
                {
                    return IntPtr.Zero;
                }
                else 
                {
                    if (KeyValue[1] == "CLOSE")
                    {
                        // Runs the same cleanup steps, in the same order, as OnClosing, except for
                        // SaveSizeAndPosition, and then ends the whole application.
                        DataManager.getInstance().GetExtendedModePage().OnClosingApp();
                        DataManager.getInstance().SaveCamPosition();
                        DataManager.getInstance().DisposeAllCameras();
                        System.Windows.Application.Current.Shutdown();
                    }
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Each call navigates to the single page instance built in the constructor, so page state
        /// is kept across mode switches.
        /// </summary>
        public  void SetExtendedMode()
        {
            frameMainWindow.Navigate(pageExtendedMode);
        }
        public void SetCompactMode()
        {
            frameMainWindow.Navigate(pageCompactMode);
        }

        public MainWindow(Configuration configuration)
        {
            // With a null configuration the constructor returns before InitializeComponent,
            // leaving the window with no content, pages or title.
            if (configuration == null)
            {
                return;
            }
            this.configuration = configuration;
            // Both pages exist before InitializeComponent. The extended page is registered with
            // DataManager so that OnClosing and the CLOSE command can fetch it later.
            MakeExtendedModePage();
            MakeCompactModePage();
            InitializeComponent();
            ApplyWindowStyle();
            if (configuration.IsCompactApplication)
            {
                // Only compact mode listens for WM_COPYDATA.
                Loaded += new RoutedEventHandler(ToolWindow_Loaded);
                frameMainWindow.Navigate(pageCompactMode);
                pageCompactMode.initFirstCamera();
            }
            else
            {
                frameMainWindow.Navigate(pageExtendedMode);
            }
          
            // Makes the Window style resource found from this window the default style for the
            // Window type as a whole.
            FrameworkElement.StyleProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata { DefaultValue = this.FindResource(typeof(Window)) });

            DataManager.getInstance().SetMainWnd(this);
            Title = DataManager.getInstance().Localize("MAIN_WINDOW_TITLE");
        }

        private void MakeExtendedModePage()
        {
            pageExtendedMode = new PageExtendedMode(configuration);
            DataManager.getInstance().SetExtendedModePage(pageExtendedMode);
        }
        private void MakeCompactModePage()
        {
            pageCompactMode = new PageCompatMode(configuration);
        }
        /// <summary>
        /// Explicit position, explicit size, or a maximized compact window each suppress the saved
        /// settings. LoadSizeAndPosition runs only when none of these applies. A child application
        /// gets a borderless, fixed-size, topmost window.
        /// </summary>
        private void ApplyWindowStyle()
        {
            bool set_last_position = true;
            if (configuration.IsChildApplication)
            {
                WindowStyle = WindowStyle.None;
                ResizeMode = ResizeMode.NoResize;
                Topmost = true;
            }
            // A default (0,0) point counts as unset, so a configured position exactly at the
            // origin is not applied.
            if (configuration.MainWndowPosition != new System.Windows.Point())
            {
                set_last_position = false;
                Top = configuration.MainWndowPosition.Y;
                Left = configuration.MainWndowPosition.X;
            }
            if ( configuration.MainWndowSize != new System.Windows.Size())
            {
                set_last_position = false;
                Height = configuration.MainWndowSize.Height;
                Width = configuration.MainWndowSize.Width;
            }

            if(configuration.IsCompactApplication && configuration.IsMaximized)
            {
                set_last_position = false;
                WindowState = WindowState.Maximized;
            }
            if (set_last_position)
            {
                LoadSizeAndPosition();
            }
        }
        private void LoadSizeAndPosition()
        {
            // Saved bounds apply only when both dimensions are positive; otherwise the window
            // keeps the size and position from its XAML.
            if (Properties.Settings.Default.Height > 0 && Properties.Settings.Default.Width > 0)
            {
                Top   = Properties.Settings.Default.Top;
                Left  = Properties.Settings.Default.Left;
                Height = Properties.Settings.Default.Height;
                Width = Properties.Settings.Default.Width;

                if (Properties.Settings.Default.Maximized)
                {
                    WindowState = WindowState.Maximized;
                }
            }
            
        }
        private void SaveSizeAndPosition()
        {

            // When maximized, RestoreBounds holds the normal-state rectangle. Saving it lets
            // LoadSizeAndPosition restore that size first and then maximize again.
            if (WindowState == WindowState.Maximized)
            {
                Properties.Settings.Default.Top =       RestoreBounds.Top  ;
                Properties.Settings.Default.Left =      RestoreBounds.Left;
                Properties.Settings.Default.Height =    RestoreBounds.Height;
                Properties.Settings.Default.Width =     RestoreBounds.Width;
                Properties.Settings.Default.Maximized = true;
            }
            else
            {
                Properties.Settings.Default.Top =       Top;
                Properties.Settings.Default.Left =      Left;
                Properties.Settings.Default.Height =    Height;
                Properties.Settings.Default.Width =     Width;
                Properties.Settings.Default.Maximized = false;
            }
            
            // Both enums are saved as ints, so the stored numbers depend on the order of the enum
            // members.
            Properties.Settings.Default.ViewType =  (int)m_eCurentPanel;
            Properties.Settings.Default.PageIndex = (int)m_eCurentMosaicsPage;

            Properties.Settings.Default.Save();
        }
       

        public void UpdateLanguage()
        {
            // Dispatcher.Invoke lets callers on other threads change the title; the call blocks
            // until the UI thread has run it.
            this.Dispatcher.Invoke(() =>
            {
                Title = DataManager.getInstance().Localize("MAIN_WINDOW_TITLE");
            });
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cleanup and the settings save both happen before base.OnClosing raises the Closing
            // event.
            DataManager.getInstance().GetExtendedModePage().OnClosingApp();
            DataManager.getInstance().SaveCamPosition();
            DataManager.getInstance().DisposeAllCameras();
            SaveSizeAndPosition();
            base.OnClosing(e);
        }
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible matters; hiding the window does nothing.
            if ((bool)e.NewValue)
            {
                DataManager.getInstance().StoptWaitConnectionMessage();
            }
        }
    }

  

   

}
