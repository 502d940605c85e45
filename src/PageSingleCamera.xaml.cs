/*
 * Plays one camera stream inside ControlContainer, driven by Bundle messages. OnMessage reads
 * MESSAGE: SHOW_CAMERA hands the URI to DataManager.Playcamera, ON_CLOSING disposes the VLC
 * control, and MSG_HIDE_CAMERA asks DataManager to stop it. The page also keeps a page number set
 * by its caller.
 */
using System.Windows.Controls;

using System.Windows;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;

namespace WpfWinRTSPlayer
{
    /// <summary>
    /// Logica di interazione per PageSingleCamera.xaml
    /// </summary>
    public partial class PageSingleCamera : System.Windows.Controls.Page, OCPageInterface
    {
        /// <summary>
        /// Starts null; Playcamera receives it by ref and can create or replace it, and that
        /// instance is what is later disposed or stopped.
        /// </summary>
        private VlcControl control = null;

        public PageSingleCamera()
        {
            InitializeComponent();
        }

        public void Reload(Bundle bundle)
        {
        }

        public void OnMessage(Bundle bundle)
        {
            string message;

            // A null bundle, one without MESSAGE, or an unknown message does nothing.
            if (null != bundle)
            {
                if (bundle.ContainsKey("MESSAGE")==true) { 
                    message = bundle.GetString("MESSAGE");

                    if (message=="ON_CLOSING")
                    {
                        if (null!=control)
                        {
                            control.Dispose();
                        }
                    }
                    else if (message=="SHOW_CAMERA")
                    {
                        if (bundle.ContainsKey("URI") == true) {
                            // Control and container both go by ref, so Playcamera may swap either;
                            // a false return is shown to the user with the URI.
                            if (DataManager.getInstance().Playcamera(ref control, ref ControlContainer, bundle.GetString("URI")) == false)
                            {
                                MessageBox.Show("Error to stream uri=" + bundle.GetString("URI"), "ERROR");
                            }
                        }
                    } else if (message == "MSG_HIDE_CAMERA")
                    {
                        DataManager.getInstance().Stopcamera(control, ControlContainer);
                    }
                }
            }
        }

        public void ExitFromPage()
        {
        }

        public void EnterInPage()
        {
        }

        //OCPageInterface

        private int m_nCurrentPage = 0;

        public int GetCurrentPage()
        {
            return m_nCurrentPage;
        }

        public int GetElementForPage()
        {
            // One element per page here, where the list pages report 0.
            return 1;
        }

        public void SetCurrentPage(int page)
        {
            m_nCurrentPage = page;
        }

    }
}
