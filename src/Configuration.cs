/*
 * Turns the loaded FileData into window settings: whether compact mode is offered, and whether a
 * parent program fixes the window's place, size and maximized state.
 */
using System.Windows;

namespace WpfWinRTSPlayer
{
    public class Configuration
    {
        public bool IsCompactApplication = false;
        public bool IsChildApplication = false;
        public Point MainWndowPosition = new Point();
        public Size MainWndowSize = new Size();
        public bool IsMaximized = false;

        public Configuration(FileData data)
        {
            // Both COMPACT and ONLY_COMPACT offer compact mode; any other value, null included,
            // gives false.
            IsCompactApplication = data.application_mode == "COMPACT" || data.application_mode == "ONLY_COMPACT";

            // the parent program places the window
            if (null != data.size_and_position)
            {
                IsChildApplication = true;
                MainWndowPosition = new Point(data.size_and_position.left, data.size_and_position.top);
                MainWndowSize = new Size(data.size_and_position.width, data.size_and_position.height);
                // Any nonzero value, such as 1 or -1, maximizes.
                IsMaximized = data.size_and_position.maximized != 0;
            }
        }
    }
}
