/*
 * Main window that runs a Downloader and shows its progress: the constructor wires the
 * downloader's events and the cancel button, Loaded starts the download once a download folder is
 * configured, and Complete closes the window. Status and progress events can arrive from
 * background threads, so their handlers post the UI updates through the Dispatcher.
 */
using System;
using System.Net;
using System.Windows;

namespace TrailersDownloader
{
    public partial class Window1 : Window
    {
        private Downloader downloader;
        private DateTime start;

        public Window1()
        {
            InitializeComponent();

            this.downloader = new Downloader();
            this.downloader.Complete += new DownloaderEvent(downloader_Complete);
            this.downloader.DownloadProgressChanged += new DownloadProgressChangedEvent(downloader_DownloadProgressChanged);
            this.downloader.StatusChanged += new StatusChangedEvent(downloader_StatusChanged);
            this.downloader.DownloadStarted += new DownloaderEvent(downloader_DownloadStarted);

            this.cancelButton.Click += new RoutedEventHandler(cancelButton_Click);
            this.Loaded += new RoutedEventHandler(Window1_Loaded);
        }

        private void downloader_DownloadStarted()
        {
            // Reset before each trailer, so the time estimate covers only the current file.
            this.start = DateTime.Now;
        }

        private void downloader_StatusChanged(string status)
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() => this.statusTextBlock.Text = status));
        }

        private void downloader_DownloadProgressChanged(DownloadProgressChangedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
            {
                this.currentProgressBar.Value = e.ProgressPercentage;

                // Time left is the remaining bytes divided by the average rate since start:
                // 5,000,000 bytes in 10 s gives 500,000 B/s, and with 20,000,000 in total the
                // label shows 00:00:30; the speed check skips the estimate before any bytes
                // arrive.
                TimeSpan timeSoFar = DateTime.Now - this.start;
                double speed = e.BytesReceived / timeSoFar.TotalSeconds;
                if (speed > 0)
                {
                    TimeSpan remaining = TimeSpan.FromSeconds((e.TotalBytesToReceive - e.BytesReceived) / speed);
                    this.timeLeft.Text = string.Format("{0:00}:{1:00}:{2:00}", remaining.Hours, remaining.Minutes, remaining.Seconds);
                }
            }));
        }

        private void downloader_Complete()
        {
            // Complete comes from Cancel or from a finished run, so both end by closing the
            // window.
            this.Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.downloader.Cancel();
        }

        private void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            this.statusTextBlock.Text = "Loading settings";

            // Without a download folder no path can be built, so the application shuts down
            // instead of starting the worker.
            if (MyMoviesBrowserLibrary.Settings.Default == null || string.IsNullOrEmpty(MyMoviesBrowserLibrary.Settings.Default.TrailersDownloadFolder))
            {
                MessageBox.Show("The download folder has not been set, please run the configuration tool and select a folder to download to.");
                Application.Current.Shutdown();
            }
            else
            {
                this.statusTextBlock.Text = "Starting";
                this.downloader.Start();
            }
        }
    }
}
