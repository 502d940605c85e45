/*
 * Shows the mosaic layouts as picture rows and keeps the chosen row in step with the extended-mode
 * page. PopulateMosaicsList binds four fixed ItemMosaic entries, then UpdateCurrentSelection
 * selects the row whose id equals that page's current mosaic page. Picking a row calls GotoPage
 * with the row's id, and an UPDATE_CUR_ITEM_SELECTED request through OnMessage resyncs the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace WpfWinRTSPlayer
{
    /// <summary>
    /// Row pairing the page id passed to GotoPage with its preview image.
    /// </summary>
    public class ItemMosaic
    {
        public PageExtendedMode.eRigthPage id { get; set; }
        private BitmapImage m_Image;


        public BitmapImage Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }
    }

    /// <summary>
    /// Logica di interazione per PageMosaicsList.xaml
    /// </summary>
    public partial class PageMosaicsList : System.Windows.Controls.Page, OCPageInterface
    {
        public PageMosaicsList()
        {
            InitializeComponent();

            PopulateMosaicsList();
        }

        public void OnMessage(Bundle bundle)
        {
            if (bundle.ContainsKey("ACTION_REQUESTED"))
            {
                // Any other action, or a bundle without ACTION_REQUESTED, is ignored.
                if (bundle.GetString("ACTION_REQUESTED") == "UPDATE_CUR_ITEM_SELECTED")
                {
                    UpdateCurrentSelection();
                }
            }
        }
        public void Reload(Bundle bundle)
        {
        }


        private void UpdateCurrentSelection()
        {
            // Skipped while there is no extended-mode page, leaving the selection as it was.
            if (null != DataManager.getInstance().GetExtendedModePage())
            {
                PageExtendedMode.eRigthPage oCurPage = DataManager.getInstance().GetExtendedModePage().GetCurrentMosaicPage();
                for (int i = 0; i < listMosaics.Items.Count; i++)
                {
                    // The first row with the current id wins; with no match the old selection
                    // stays.
                    if (((ItemMosaic)listMosaics.Items[i]).id == oCurPage)
                    {
                        // Changing the index raises SelectionChanged, so the handler calls
                        // GotoPage with the page that is already current.
                        listMosaics.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public void PopulateMosaicsList()
        {
            List<ItemMosaic> m_Mosaics = new List<ItemMosaic>();

            // This order is the display order: 4, 6, 8, then 9 cameras, each image loaded from a
            // resource in the WpfWinRTSPlayer assembly.
            m_Mosaics.Add(new ItemMosaic()
            {
                id = PageExtendedMode.eRigthPage.ePage_4Cam,
                Image = new BitmapImage(new Uri("/WpfWinRTSPlayer;component/Images/mosaics_4Cam.png", UriKind.Relative)),
            });

            m_Mosaics.Add(new ItemMosaic()
            {
                id = PageExtendedMode.eRigthPage.ePage_6Cam,
                Image = new BitmapImage(new Uri("/WpfWinRTSPlayer;component/Images/mosaics_6Cam.png", UriKind.Relative)),
            });

            m_Mosaics.Add(new ItemMosaic()
            {
                id = PageExtendedMode.eRigthPage.ePage_8Cam,
                Image = new BitmapImage(new Uri("/WpfWinRTSPlayer;component/Images/mosaics_8Cam.png", UriKind.Relative)),
            });

            m_Mosaics.Add(new ItemMosaic()
            {
                id = PageExtendedMode.eRigthPage.ePage_9Cam,
                Image = new BitmapImage(new Uri("/WpfWinRTSPlayer;component/Images/mosaics_9Cam.png", UriKind.Relative)),
            });

            listMosaics.ItemsSource = m_Mosaics;

            // Done only after ItemsSource is set, since the index refers to the new rows.
            UpdateCurrentSelection();
        }
        
        private void ListMosaics_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // -1 means no row is selected, so no page change is asked for.
            if (-1!=listMosaics.SelectedIndex)
            {
                DataManager.getInstance().GetExtendedModePage().GotoPage(((ItemMosaic)listMosaics.Items[listMosaics.SelectedIndex]).id);
            }
        }

        public void ExitFromPage()
        {
        }

        public void EnterInPage()
        {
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

    }
}
