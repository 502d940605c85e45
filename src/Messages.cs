/*
 * Groups string constants for messages: a REASON key with its value, a MESSAGE key with message
 * names, and PARAM_ names for camera fields and an index.
 */
namespace WpfWinRTSPlayer
{
    class Messages
    {
        public const string REASON = "REASON";
        public const string REASON_NEW_CONFIG = "NEW_CONFIG";

        public const string MESSAGE = "MESSAGE";
        public const string MSG_SHOW_CAMERA = "SHOW_CAMERA";
        public const string MSG_HIDE_CAMERA = "MSG_HIDE_CAMERA";
        public const string MSG_ON_CLOSING  = "ON_CLOSING";

        public const string PARAM_NAME = "NAME";
        public const string PARAM_MAC  = "MAC";
        public const string PARAM_DESCRIPTION = "DESCRIPTION";
        public const string PARAM_URI = "URI";
        public const string PARAM_INDEX = "INDEX";
    }
}
