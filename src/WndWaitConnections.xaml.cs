/*
 * Window whose message text is localized once, at construction.
 */
using System.Windows;
using Microsoft.Win32;

namespace WpfWinRTSPlayer
{
    /// <summary>
    /// Logica di interazione per WndWaitConnections.xaml
    /// </summary>
    public partial class WndWaitConnections : Window
    {
        public WndWaitConnections()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates stMessage from the XAML.
            stMessage.Text = DataManager.getInstance().Localize("WAIT_CAERA_SERACH");
        }
   }
}
