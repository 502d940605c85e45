using System.Windows;
using Microsoft.Win32;

namespace WpfWinRTSPlayer
{
    /// <summary>
    /// WndWaitConnections.xaml の相互作用ロジック
    /// </summary>
    public partial class WndWaitConnections : Window
    {
        public WndWaitConnections()
        {
            InitializeComponent();
            stMessage.Text = DataManager.getInstance().Localize("WAIT_CAERA_SERACH");
        }
   }
}
