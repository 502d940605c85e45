/*
 * Plain data holders with public fields and no behaviour: camera descriptions, window size and
 * position, per-slot camera assignments, saved settings, and the arguments for playing a stream in
 * a VlcControl.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Vlc.DotNet.Wpf;

namespace WpfWinRTSPlayer
{
    public class ItemCamera
    {
        public int id;
        public string device_type;
        public string model;
        public string code;
        public string name;
        public string mac;
        public string stream_uri;
    }
    public class ItemSizeAndPosition
    {
        public int top;
        public int left;
        public int height;
        public int width;
        /// <summary>
        /// Stored as an int rather than a bool.
        /// </summary>
        public int maximized;
    }
    public class ItemCamPosition
    {
        /// <summary>
        /// An index of -1 and empty strings mark a slot with no camera assigned.
        /// </summary>
        public int index = -1;
        public string name = "";
        public string stream_uri = "";
    }
    public class FileData
    {
        public List<ItemCamera> cameras = new List<ItemCamera>();
        public ItemCamera current_camera;
        public string application_mode = "";
        public ItemSizeAndPosition size_and_position;
        public int language = -1;
    }
    public class CamPositionData
    {
        /// <summary>
        /// 128 is only the initial capacity; the list starts empty and can grow beyond it.
        /// </summary>
        public List<ItemCamPosition> camPosition = new List<ItemCamPosition>(128);
    }
    public class PlayCameraParameter
    {
        public string uri = "";
        public VlcControl vlcControl = null;
        public ContentControl continer = null;
    }
}
