/*
 * Lists the cameras and turns a chosen row into a SHOW_CAMERA message. PopulateCamerasList reads
 * cameras from the DataManager singleton, wraps each in a CameraItem bound to listCameras, and
 * reselects the stored current camera by MAC. Reload reruns it on the UI thread.
 * ListCameras_SelectionChanged packs the selected row's fields into a Bundle and sends it towards
 * the single-camera page. SelectUri lets callers pick a row by stream URI.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;


namespace WpfWinRTSPlayer
{
    /// <summary>
    /// Row bound to listCameras; Mac is the key used to restore the selection, and Uri is what
    /// SelectUri matches and SHOW_CAMERA carries.
    /// </summary>
    public class CameraItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Mac { get; set; }
        public string Uri { get; set; }
    }

    /// <summary>
    /// Logica di interazione per PageCamerasList.xaml
    /// </summary>
    public partial class PageCamerasList : System.Windows.Controls.Page, OCPageInterface
    {
        public PageCamerasList()
        {
            InitializeComponent();

            PopulateCamerasList();
        }


        //PUBLIC ============================================================


        public void EnterInPage()
        {
        }

        public void ExitFromPage()
        {
        }

        public void OnMessage(Bundle bundle)
        {
        }

        /// <summary>
        /// Selects the first row whose Uri equals uri (ordinal compare) and returns true; with no
        /// match or no rows it returns false and keeps the old selection.
        /// </summary>
        public bool SelectUri(String uri)
        {
            bool ret = false;
            for (int i=0; i<listCameras.Items.Count; i++)
            {
                if (((CameraItem)listCameras.Items[i]).Uri==uri)
                {
                    listCameras.SelectedIndex = i;
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        public void PopulateCamerasList()
        {
            // A new list on every call, so assigning it as ItemsSource replaces the rows and
            // repeated reloads don't duplicate cameras.
            List<CameraItem> m_cameras = new List<CameraItem>();

            FileData oSource = DataManager.getInstance().GetCameras();
            if (oSource!=null)
            {
                foreach(ItemCamera camera in oSource.cameras)
                {
                    m_cameras.Add(new CameraItem()
                    {
                        Name = camera.name,
                        Description = camera.mac,
                        Mac = camera.mac,
                        Uri = camera.stream_uri
                    });
                }
            }

            // With no data this still binds an empty list, clearing earlier rows.
            listCameras.ItemsSource = m_cameras;
            
            if (oSource!=null)
            {
                if (null != oSource.current_camera)
                {
                    for (int i = 0; i < listCameras.Items.Count; i++)
                    {
                        // Matching is by MAC, not URI; selecting the row raises SelectionChanged,
                        // which sends SHOW_CAMERA for it.
                        if (((CameraItem)listCameras.Items[i]).Mac == oSource.current_camera.mac)
                        {
                            listCameras.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // Outside COMPACT and ONLY_COMPACT the stored camera is cleared after one use, so
                // later repopulates don't reselect it; in those two modes it is reselected every
                // time.
                if (oSource.application_mode != "COMPACT" && oSource.application_mode != "ONLY_COMPACT")
                {
                    oSource.current_camera = null;
                }
            }
        }

        public delegate void refreshCameraList();

        public void Reload(Bundle bundle)
        {
            // Runs PopulateCamerasList on the page's UI thread, where list contents must be
            // changed; Invoke blocks the caller until it ends. The bundle is not used.
            Dispatcher.Invoke(new refreshCameraList(PopulateCamerasList), new object[] {});
        }

        //OCPageInterface

        public int GetCurrentPage()
        {
            return 0;
        }

        public int GetElementForPage()
        {
            return 0;
        }

        public void SetCurrentPage(int page)
        {
        }

        //PRIVATE ==============================

        private void ListCameras_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for instance after ItemsSource is
            // replaced, and then no message is sent.
            if (-1 != listCameras.SelectedIndex)
            {
                Bundle bundle = new Bundle();
                bundle.SetString("MESSAGE", "SHOW_CAMERA");
                bundle.SetString("MAC", ((CameraItem)listCameras.Items[listCameras.SelectedIndex]).Mac);
                bundle.SetString("NAME", ((CameraItem)listCameras.Items[listCameras.SelectedIndex]).Name);
                bundle.SetString("DESCRIPTION", ((CameraItem)listCameras.Items[listCameras.SelectedIndex]).Description);
                bundle.SetString("URI", ((CameraItem)listCameras.Items[listCameras.SelectedIndex]).Uri);

                DataManager.getInstance().SendMessage(bundle, PageExtendedMode.eRigthPage.ePage_SingleCam);
            }
        }

    }
}
