/*
 * Loads the camera data from cameras.json beside the executable, or from the path in the first
 * command-line argument, then shows the waiting window and opens the main window configured from
 * that data.
 */
using System;
using System.IO;
using System.Windows;

namespace WpfWinRTSPlayer
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cameras.json");
            if (e.Args.Length > 0)
            {
                path = e.Args[0];
            }
            // LoadData must run first, because the Configuration built below reads the data it
            // loaded.
            DataManager.getInstance().LoadData(path);
            DataManager.getInstance().StartWaitConnectionMessage();

            MainWindow = new MainWindow(new Configuration(DataManager.getInstance().GetCameras()));
            MainWindow.Show();
        }
    }
}
