/*
 * Typed access to per-user settings kept through ApplicationSettingsBase: the window's top, left,
 * height, width and maximized state, plus a view type and a page index, each falling back to its
 * attribute's default when nothing was saved. Default returns one shared instance.
 */
using System.Configuration;

namespace WpfWinRTSPlayer.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Top
        {
            // The indexer returns object, so each getter casts to the declared type; the defaults
            // "0" and "False" convert to 0 and false.
            get { return (double)this["Top"]; }
            set { this["Top"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Left
        {
            get { return (double)this["Left"]; }
            set { this["Left"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Height
        {
            get { return (double)this["Height"]; }
            set { this["Height"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Width
        {
            get { return (double)this["Width"]; }
            set { this["Width"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Maximized
        {
            get { return (bool)this["Maximized"]; }
            set { this["Maximized"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ViewType
        {
            get { return (int)this["ViewType"]; }
            set { this["ViewType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int PageIndex
        {
            get { return (int)this["PageIndex"]; }
            set { this["PageIndex"] = value; }
        }
    }
}
