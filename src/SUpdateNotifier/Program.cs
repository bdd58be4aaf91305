/*
 * Waits ten minutes after start, asks the update feed whether a newer build of this build type
 * exists, and if so puts a tray icon up with a balloon tip whose click opens the download address.
 * When GetUpdate returns null, because there is no newer version or the feed could not be read,
 * Main returns and the process exits without showing anything. Clicking the tray icon shows the
 * balloon again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VALSAFENOnlineBackup.Common;

namespace VALSAFEN.UpdateNotifier
{
    internal static class Program
    {
        private static readonly IContainer components = new Container();
        private static NotifyIcon notifyIcon;
        private static readonly UpdateChannelFeed feed = new UpdateChannelFeed();

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;

            // 600000 ms is ten minutes, so the check runs only after that delay.
            Thread.Sleep(600000);

            Update update = feed.GetUpdate(ApplicationSettings.BuildTypeString, ApplicationSettings.Version);
            if (update == null)
                return;
            string caption = ApplicationSettings.ApplicationCaption;
            string message = string.Format("A new version ({0}) of {1} is now available - you have {2}. Click to download.",
                                           update.Version, ApplicationSettings.ApplicationCaption, ApplicationSettings.Version);
            notifyIcon = new NotifyIcon(components)
                             {
                                 BalloonTipIcon = ToolTipIcon.Info,
                                 BalloonTipTitle = caption,
                                 BalloonTipText = message,
                                 Icon = ImageResource.ApplicationIcon,
                                 Visible = true,
                                 Text = "Online Backup UpdateNotifier"
                             };
            // The handler captures the local update, so each balloon click opens the same address.
            notifyIcon.BalloonTipClicked += (s, ea) => update.Run();
            // 10000 ms is the requested display time of the balloon.
            notifyIcon.MouseClick += (s, ea) => notifyIcon.ShowBalloonTip(10000);
            notifyIcon.ShowBalloonTip(10000);

            // A message loop without a form keeps the process alive so the icon's click events can
            // be handled.
            Application.Run();
        }

        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            SysLog.Fatal((Exception)e.ExceptionObject, "UpdateNotifier Unhandled Exception");
        }
    }
}
