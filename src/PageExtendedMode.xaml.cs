/*
 * Extended-mode page: a left frame shows the cameras list or the mosaics list, and a right frame
 * shows one of five pages, a single camera or a 2x2, 2x3, 2x4 or 3x3 mosaic. GotoPage switches the
 * right page, leaving the old one before entering the new, and remembers the last mosaic so the
 * mosaics button returns to it. The constructor registers the page with DataManager, which
 * SendMessage and file reloads use to reach it.
 */
using System.Windows;

namespace WpfWinRTSPlayer
{
    /// <summary>
    /// Logica di interazione per PageExtendedMode.xaml
    /// </summary>
    public partial class PageExtendedMode : System.Windows.Controls.Page
    {
        /// <summary>
        /// Values index m_rightPages in this order; ePage_max is no page, only the marker that none
        /// is shown yet.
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

        private OCPageInterface[] m_rightPages;
        private PageCamerasList m_pageCamerasList;
        private PageMosaicsList m_pageMosaicsList;
        /// <summary>
        /// ePage_max at start makes the first GotoPage skip ExitFromPage, since no page was
        /// entered.
        /// </summary>
        private eRigthPage m_eCurrentPage = eRigthPage.ePage_max;
        /// <summary>
        /// The mosaic the mosaics button opens, until another mosaic is shown.
        /// </summary>
        private eRigthPage m_eCurrentMosaicPage = eRigthPage.ePage_4Cam;

        public PageExtendedMode(Configuration configuration)
        {
            InitializeComponent();

            if (!configuration.IsCompactApplication)
            {
                btCompactMode.Visibility = Visibility.Collapsed;
            }

            m_rightPages = new OCPageInterface[]
            {
                new PageSingleCamera(),
                new PageMosaic(2, 2),
                new PageMosaic(2, 3),
                new PageMosaic(2, 4),
                new PageMosaic(3, 3)
            };

            // made before DataManager knows this page, so that its list selects no mosaic at start
            m_pageMosaicsList = new PageMosaicsList();
            DataManager.getInstance().SetExtendedModePage(this);

            // selects the current camera, whose SHOW_CAMERA reaches the single-camera page through DataManager
            m_pageCamerasList = new PageCamerasList();
            ShowCamerasPanel();
        }

        //PUBLIC ============================================================

        public void GotoPage(eRigthPage page)
        {
            // Going to the page already shown does nothing, so it is neither left nor re-entered.
            if (page == m_eCurrentPage)
            {
                return;
            }
            if (eRigthPage.ePage_max != m_eCurrentPage)
            {
                m_rightPages[(int)m_eCurrentPage].ExitFromPage();
            }
            m_eCurrentPage = page;
            m_rightPages[(int)page].EnterInPage();
            frameRight.Navigate(m_rightPages[(int)page]);

            // Showing any mosaic remembers it and tells the mosaics list to mark it as selected.
            if (eRigthPage.ePage_SingleCam != page)
            {
                m_eCurrentMosaicPage = page;

                Bundle bundle = new Bundle();
                bundle.SetString("ACTION_REQUESTED", "UPDATE_CUR_ITEM_SELECTED");
                m_pageMosaicsList.OnMessage(bundle);
            }
        }

        public eRigthPage GetCurrentMosaicPage()
        {
            return m_eCurrentMosaicPage;
        }

        internal OCPageInterface GetRightPage(eRigthPage page)
        {
            return m_rightPages[(int)page];
        }

        public void Reload(Bundle bundle)
        {
            m_pageCamerasList.Reload(bundle);
        }

        // the camera alone on the single-camera page, selected in the cameras list
        public void ShowCamera(string uri)
        {
            // Shows the cameras list and the single-camera page before the list selects uri.
            ShowCamerasPanel();
            m_pageCamerasList.SelectUri(uri);
        }

        public void OnClosingApp()
        {
            Bundle bundle = new Bundle();
            bundle.SetString(Messages.MESSAGE, Messages.MSG_ON_CLOSING);
            // Each right page gets the closing message, whether or not it is shown.
            foreach (OCPageInterface page in m_rightPages)
            {
                page.OnMessage(bundle);
            }
        }

        //PRIVATE ==============================

        private void ShowCamerasPanel()
        {
            frameLeft.Navigate(m_pageCamerasList);
            GotoPage(eRigthPage.ePage_SingleCam);
        }

        private void BtCameras_Click(object sender, RoutedEventArgs e)
        {
            ShowCamerasPanel();
        }

        private void BtMosaics_Click(object sender, RoutedEventArgs e)
        {
            frameLeft.Navigate(m_pageMosaicsList);
            GotoPage(m_eCurrentMosaicPage);
        }

        private void BtCompactMode_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Window.GetWindow(this)).SetCompactMode();
        }
    }
}
