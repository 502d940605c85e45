using System;
using WpfWinRTSPlayer;
using Xunit;

namespace WpfWinRTSPlayer.Tests
{
    public class BundleTests
    {
        // every message between the pages is a Bundle: what a page reads must be what was set last under that key
        [Fact]
        public void KeysReadAsLastSetAndAbsentOnesAsDefaults()
        {
            Bundle bundle = new Bundle();
            Assert.False(bundle.ContainsKey("MESSAGE"));
            Assert.Null(bundle.GetString("MESSAGE"));
            Assert.Equal(0, bundle.GetInteger("INDEX"));
            Assert.False(bundle.GetBoolean("FLAG"));
            // Absent keys give each type's default rather than throwing.
            Assert.Equal(DateTime.MinValue, bundle.GetDateTime("WHEN"));

            bundle.SetString("MESSAGE", "SHOW_CAMERA");
            bundle.SetString("MESSAGE", "MSG_HIDE_CAMERA");
            Assert.True(bundle.ContainsKey("MESSAGE"));
            Assert.Equal("MSG_HIDE_CAMERA", bundle.GetString("MESSAGE"));

            // One value per key: the integer replaces the string, so GetString then gives null.
            bundle.SetInteger("MESSAGE", 3);
            Assert.Equal(3, bundle.GetInteger("MESSAGE"));
            Assert.Null(bundle.GetString("MESSAGE"));
        }
    }
}
