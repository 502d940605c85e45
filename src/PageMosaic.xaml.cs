/*
 * Mosaic page that builds a grid of rows by columns cells, each with Add, Remove and Maximize
 * buttons, a name line and a video area. Entering the page plays the camera that DataManager's
 * placement list holds for each cell index, and leaving it stops every cell. Add and Remove edit
 * that shared list in memory, and Maximize hands the cell's stream to the extended-mode page's
 * single-camera view.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Vlc.DotNet.Wpf;

namespace WpfWinRTSPlayer
{
    /// <summary>
    /// Logica di interazione per PageMosaic.xaml: a mosaic of rows x columns cameras
    /// </summary>
    public partial class PageMosaic : System.Windows.Controls.Page, OCPageInterface
    {
        /// <summary>
        /// One entry per cell, in index order from 0 to rows*columns-1: six entries for a 2x3
        /// mosaic.
        /// </summary>
        private List<CameraControl> m_cameraControls = new List<CameraControl>();

        public PageMosaic(int rows, int columns)
        {
            InitializeComponent();

            gridCameras.Rows = rows;
            gridCameras.Columns = columns;

            // the cell's index is the same in every mosaic, so a camera placed in a cell shows there in all of them
            for (int i = 0; i < rows * columns; i++)
            {
                CameraControl cameraControl = new CameraControl();
                cameraControl.index = i;
                cameraControl.contentControl = new ContentControl();
                cameraControl.contentControl_name = new TextBlock();

                StackPanel buttons = new StackPanel();
                buttons.Orientation = Orientation.Horizontal;
                cameraControl.btAddCamera = MakeButton(buttons, "Add", cameraControl, BtAddCamera_Click);
                cameraControl.btRemoveCamera = MakeButton(buttons, "Remove", cameraControl, BtRemoveCamera_Click);
                cameraControl.btMaximizeCamera = MakeButton(buttons, "Maximize", cameraControl, BtMaximizeCamera_Click);

                // The buttons and the name line dock at the top in that order; the content
                // control, added last, fills the remaining space.
                DockPanel cell = new DockPanel();
                DockPanel.SetDock(buttons, Dock.Top);
                cell.Children.Add(buttons);
                DockPanel.SetDock(cameraControl.contentControl_name, Dock.Top);
                cell.Children.Add(cameraControl.contentControl_name);
                cell.Children.Add(cameraControl.contentControl);
                gridCameras.Children.Add(cell);

                m_cameraControls.Add(cameraControl);
            }
        }

        /// <summary>
        /// Both are empty: a mosaic ignores reloads and messages, the closing message included.
        /// </summary>
        public void Reload(Bundle bundle)
        {
        }

        public void OnMessage(Bundle bundle)
        {
        }

        // shows and plays the cameras placed in the cells
        public void EnterInPage()
        {
            List<ItemCamPosition> camPosition = DataManager.getInstance().GetCamPosition().camPosition;
            foreach (CameraControl cameraControl in m_cameraControls)
            {
                // Clears the name and uri of every cell first, so a cell without a placement shows
                // no name; only cells with a placement are played.
                ClearCamera(cameraControl);
                // Find takes the first placement with this cell's index, or null when the cell has
                // none.
                ItemCamPosition position = camPosition.Find(item => item.index == cameraControl.index);
                if (null != position)
                {
                    PlayCamera(cameraControl, position.name, position.stream_uri);
                }
            }
        }

        public void ExitFromPage()
        {
            foreach (CameraControl cameraControl in m_cameraControls)
            {
                // Content is null for a cell never played, and Stopcamera then does nothing.
                DataManager.getInstance().Stopcamera(cameraControl.contentControl.Content as VlcControl, cameraControl.contentControl);
            }
        }

        //OCPageInterface

        private int m_nCurrentPage = 0;

        public int GetCurrentPage()
        {
            return m_nCurrentPage;
        }

        /// <summary>
        /// The number of cells, such as 9 for a 3x3 mosaic.
        /// </summary>
        public int GetElementForPage()
        {
            return m_cameraControls.Count;
        }

        public void SetCurrentPage(int page)
        {
            m_nCurrentPage = page;
        }

        //PRIVATE ==============================

        private Button MakeButton(StackPanel panel, string text, CameraControl cameraControl, RoutedEventHandler handler)
        {
            Button button = new Button();
            button.Content = text;
            // Tag carries the cell, so one shared handler per button kind knows which cell was
            // clicked.
            button.Tag = cameraControl;
            button.Click += handler;
            panel.Children.Add(button);
            return button;
        }

        private void PlayCamera(CameraControl cameraControl, string name, string uri)
        {
            cameraControl.name = name;
            cameraControl.uri = uri;
            cameraControl.contentControl_name.Text = name;

            // Null on the cell's first play; Playcamera then creates the player, puts it in the
            // cell's content control and returns it.
            VlcControl control = cameraControl.contentControl.Content as VlcControl;
            if (DataManager.getInstance().Playcamera(ref control, ref cameraControl.contentControl, uri) == false)
            {
                MessageBox.Show("Error to stream uri=" + uri, "ERROR");
            }
        }

        private void ClearCamera(CameraControl cameraControl)
        {
            cameraControl.name = "";
            cameraControl.uri = "";
            cameraControl.contentControl_name.Text = "";
        }

        // a menu of the cameras: the chosen one goes into the cell
        private void BtAddCamera_Click(object sender, RoutedEventArgs e)
        {
            CameraControl cameraControl = (CameraControl)((Button)sender).Tag;
            ContextMenu menu = new ContextMenu();
            foreach (ItemCamera camera in DataManager.getInstance().GetCameras().cameras)
            {
                MenuItem item = new MenuItem();
                item.Header = camera.name;
                // Replaces any placement for this cell with the chosen camera and plays it; the
                // list changes only in memory until SaveCamPosition writes it.
                item.Click += (s, args) =>
                {
                    List<ItemCamPosition> camPosition = DataManager.getInstance().GetCamPosition().camPosition;
                    camPosition.RemoveAll(position => position.index == cameraControl.index);
                    camPosition.Add(new ItemCamPosition() { index = cameraControl.index, name = camera.name, stream_uri = camera.stream_uri });
                    PlayCamera(cameraControl, camera.name, camera.stream_uri);
                };
                menu.Items.Add(item);
            }
            // Opens the menu at the Add button; with no cameras in the data it opens empty.
            menu.PlacementTarget = (Button)sender;
            menu.IsOpen = true;
        }

        private void BtRemoveCamera_Click(object sender, RoutedEventArgs e)
        {
            CameraControl cameraControl = (CameraControl)((Button)sender).Tag;
            // Stops the stream, clears the label and drops the cell's placement; the stopped
            // player stays in the cell for the next Add.
            DataManager.getInstance().Stopcamera(cameraControl.contentControl.Content as VlcControl, cameraControl.contentControl);
            ClearCamera(cameraControl);
            DataManager.getInstance().GetCamPosition().camPosition.RemoveAll(position => position.index == cameraControl.index);
        }

        private void BtMaximizeCamera_Click(object sender, RoutedEventArgs e)
        {
            CameraControl cameraControl = (CameraControl)((Button)sender).Tag;
            // Maximize does nothing for a cell cleared by ClearCamera, whose uri is empty.
            if ("" != cameraControl.uri)
            {
                DataManager.getInstance().GetExtendedModePage().ShowCamera(cameraControl.uri);
            }
        }
    }
}
