/*
 * Holds the application's shared state in one lazily created instance: the camera data and the
 * per-cell mosaic placements read from JSON, the main window and extended-mode page, the waiting
 * window, and each VLC control made by Playcamera. LoadData must run before the rest, since the
 * placement file's path and the watched folder derive from the data path. Pages play and stop
 * cameras through it, and SendMessage routes a Bundle to a right-hand page after navigating there.
 * When the data file changes on disk, it rereads it and refreshes the language and cameras list on
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using Newtonsoft.Json;
using Vlc.DotNet.Wpf;

namespace WpfWinRTSPlayer
{
    public class DataManager
    {
        private static DataManager m_instance = null;

        // the strings of each language, at the index of FileData.language: 0 English, 1 Italian
        private static readonly Dictionary<string, string[]> m_mapStrings = new Dictionary<string, string[]>()
        {
            { "MAIN_WINDOW_TITLE", new string[] { "RTSP Player", "Lettore RTSP" } },
            { "WAIT_CAERA_SERACH", new string[] { "Searching for cameras...", "Ricerca delle telecamere..." } },
        };

        /// <summary>
        /// Starts as an empty FileData, so a failed first read in LoadData leaves a default rather
        /// than null.
        /// </summary>
        private FileData m_fileData = new FileData();
        private CamPositionData m_camPositionData = new CamPositionData();
        private string m_strDataPath = "";
        private FileSystemWatcher m_watcher = null;
        private MainWindow m_mainWnd = null;
        private PageExtendedMode m_pageExtendedMode = null;
        private WndWaitConnections m_wndWaitConnections = null;
        private List<VlcControl> m_listVlcControls = new List<VlcControl>();

        /// <summary>
        /// Creates the instance on the first call and returns that same one on every later call.
        /// </summary>
        public static DataManager getInstance()
        {
            if (null == m_instance)
            {
                m_instance = new DataManager();
            }
            return m_instance;
        }

        //DATA FILE ============================================================

        public void LoadData(string path)
        {
            // Kept absolute so that the placement file and the watched folder resolve against the
            // data file's own folder, not the working directory.
            m_strDataPath = Path.GetFullPath(path);
            m_fileData = ReadJson(m_strDataPath, m_fileData);
            // Read after the data path is set, because GetCamPositionPath derives from it.
            m_camPositionData = ReadJson(GetCamPositionPath(), m_camPositionData);

            // the parent program may rewrite the data file while this one runs
            string folder = Path.GetDirectoryName(m_strDataPath);
            if (Directory.Exists(folder))
            {
                // Watches only the data file's name within its folder; each Changed event rereads
                // it through OnDataFileChanged.
                m_watcher = new FileSystemWatcher(folder, Path.GetFileName(m_strDataPath));
                m_watcher.Changed += OnDataFileChanged;
                m_watcher.EnableRaisingEvents = true;
            }
        }

        public FileData GetCameras()
        {
            return m_fileData;
        }

        public CamPositionData GetCamPosition()
        {
            return m_camPositionData;
        }

        public void SaveCamPosition()
        {
            // Writes the in-memory placements, as edited by the mosaic pages, over
            // cam_position.json beside the data file.
            File.WriteAllText(GetCamPositionPath(), JsonConvert.SerializeObject(m_camPositionData, Formatting.Indented));
        }

        /// <summary>
        /// Unknown keys come back unchanged; a language index outside 1 to the last translation
        /// falls back to the first string. Example: language 1 gives the second entry, while 5 or
        /// -1 gives the first.
        /// </summary>
        public string Localize(string key)
        {
            string[] strings;
            if (!m_mapStrings.TryGetValue(key, out strings))
            {
                return key;
            }
            if (m_fileData.language > 0 && m_fileData.language < strings.Length)
            {
                return strings[m_fileData.language];
            }
            return strings[0];
        }

        //WINDOWS AND PAGES ====================================================

        public void SetMainWnd(MainWindow mainWnd)
        {
            m_mainWnd = mainWnd;
        }

        public void SetExtendedModePage(PageExtendedMode page)
        {
            m_pageExtendedMode = page;
        }

        public PageExtendedMode GetExtendedModePage()
        {
            return m_pageExtendedMode;
        }

        public void SendMessage(Bundle bundle, PageExtendedMode.eRigthPage page)
        {
            // Navigates first so the target page is entered before it gets the message;
            // m_pageExtendedMode must already be set through SetExtendedModePage.
            m_pageExtendedMode.GotoPage(page);
            m_pageExtendedMode.GetRightPage(page).OnMessage(bundle);
        }

        public void StartWaitConnectionMessage()
        {
            m_wndWaitConnections = new WndWaitConnections();
            m_wndWaitConnections.Show();
        }

        /// <summary>
        /// Closes the waiting window once; later calls do nothing because the field is cleared.
        /// </summary>
        public void StoptWaitConnectionMessage()
        {
            if (null != m_wndWaitConnections)
            {
                m_wndWaitConnections.Close();
                m_wndWaitConnections = null;
            }
        }

        //CAMERAS ==============================================================

        public bool Playcamera(ref VlcControl control, ref ContentControl container, string uri)
        {
            // On the first call for a slot it creates a player, puts it in the container and hands
            // it back through control, so later calls reuse it; any exception while creating or
            // playing gives false instead of propagating.
            try
            {
                if (null == control)
                {
                    VlcControl newControl = new VlcControl();
                    m_listVlcControls.Add(newControl);
                    // The native libraries load from libvlc/win-x64 or libvlc/win-x86 under the
                    // executable's folder, matching the process's bitness.
                    string platform = Environment.Is64BitProcess ? "win-x64" : "win-x86";
                    newControl.SourceProvider.CreatePlayer(new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libvlc", platform)));
                    container.Content = newControl;
                    control = newControl;
                }
                control.SourceProvider.MediaPlayer.Play(new Uri(uri));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void Stopcamera(VlcControl control, ContentControl container)
        {
            // Stops playback but leaves the control in its container for reuse; a null control, as
            // in a never-played cell, does nothing.
            if (null != control)
            {
                control.SourceProvider.MediaPlayer.Stop();
            }
        }

        public void DisposeAllCameras()
        {
            foreach (VlcControl control in m_listVlcControls)
            {
                control.Dispose();
            }
            m_listVlcControls.Clear();
        }

        //PRIVATE ==============================

        private string GetCamPositionPath()
        {
            return Path.Combine(Path.GetDirectoryName(m_strDataPath), "cam_position.json");
        }

        // a missing file, or one that doesn't parse, leaves the data that was there
        private T ReadJson<T>(string path, T current) where T : class
        {
            try
            {
                T data = JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
                if (null != data)
                {
                    return data;
                }
            }
            catch (Exception)
            {
            }
            return current;
        }

        // the watcher raises this on a worker thread: the data and the pages change on the UI thread
        private void OnDataFileChanged(object sender, FileSystemEventArgs e)
        {
            // Invoke blocks the watcher thread until the UI thread has reread the data, updated
            // the main window's language and reloaded the cameras list with a new-config reason.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                m_fileData = ReadJson(m_strDataPath, m_fileData);
                m_mainWnd.UpdateLanguage();

                Bundle bundle = new Bundle();
                bundle.SetString(Messages.REASON, Messages.REASON_NEW_CONFIG);
                m_pageExtendedMode.Reload(bundle);
            });
        }
    }
}
