/*
 * Shows one TV season in a window: its title, its folder image, and an episode list that can be
 * limited to episodes with a file. Assigning Season binds it as DataContext, routes its property
 * changes to the business layer, and loads the image and episodes. Files dropped on the series
 * grid go to the business layer asynchronously, and its completion event copies file locations
 * onto matching episodes. Choosing a season banner downloads it through a temporary file into the
 * season folder and then reloads the image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using MyMoviesBrowserLibrary;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TVManager {
    /// <summary>
    /// Interaction logic for SeasonWindow.xaml
    /// </summary>
    public partial class SeasonWindow : Window {
        /// <summary>
        /// DataContext is set before the null check, so null clears the binding but leaves the
        /// title, image and list as they were. For example, series "Lost" with season 2 gives the
        /// title "Lost Season 2".
        /// </summary>
        public Season Season {
            get { return DataContext as Season; }
            set {
                DataContext = value;
                if (value == null) { return; }

                seasonTitle.Text = String.Format("{0} Season {1}", value.Series.SeriesName, value.SeasonNumber);
                value.PropertyChanged += season_PropertyChanged;
                LoadImages();
                LoadEpisodes();
            }
        }

        /// <summary>
        /// Every property change of the season calls WatchSeason with the current Season, whichever
        /// property changed.
        /// </summary>
        void season_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            bl.WatchSeason(Season);
        }
        private TVManagerBusinessLayer bl = new TVManagerBusinessLayer();
        public SeasonWindow() {
            InitializeComponent();
            chooseSeasonImageButton.Click += chooseSeasonImageButton_Click;
            episodesListBox.SelectionChanged += episodesListBox_SelectionChanged;
            displayEpisodesCheckbox.Click += displayEpisodesCheckbox_Click;
            // The checkbox starts from the saved setting, and LoadEpisodes reads it each time it
            // builds the list.
            displayEpisodesCheckbox.IsChecked = Settings.Default.HideEpisodesWithoutFiles;
            seriesGrid.Drop += rootLayout_Drop;
            bl.AddFilesToSeriesCompleted += bl_AddFilesToSeriesCompleted;
        }

        /// <summary>
        /// Nulls are removed first so that the lookup lambda never dereferences a failed entry.
        /// Returned episodes with no matching EpisodeId in the season are ignored, and
        /// SingleOrDefault throws if two season episodes share an id.
        /// </summary>
        void bl_AddFilesToSeriesCompleted(List<Episode> episodes) {
            //remove failed episodes
            episodes.RemoveAll(ep => ep == null);
            foreach (Episode episode in episodes) {
                Episode e = Season.Episodes.SingleOrDefault(e2 => e2.EpisodeId == episode.EpisodeId);
                if (e != null) {
                    e.FileLocation = episode.FileLocation;
                }
            }
            LoadEpisodes();
            statusControl.Hide();
        }

        void rootLayout_Drop(object sender, DragEventArgs e) {
            // Only file drops are handled; other dragged data leaves the status control hidden.
            if (e.Data is DataObject && ((DataObject)e.Data).ContainsFileDropList()) {
                statusControl.StatusText = "Adding File(s)";
                statusControl.Show();
                List<String> paths = new List<string>();
                foreach (string path in ((DataObject)e.Data).GetFileDropList()) {
                    paths.Add(path);
                }
                // This returns at once, and the status stays shown until AddFilesToSeriesCompleted
                // hides it.
                bl.AddFilesToSeriesAsync(paths, Season.SeriesId, Season.SeasonNumber);
            }
        }

        void displayEpisodesCheckbox_Click(object sender, RoutedEventArgs e) {
            Settings.Default.HideEpisodesWithoutFiles = displayEpisodesCheckbox.IsChecked.Value;
            // Saving here keeps the filter choice for the next run.
            Settings.Default.Save();
            LoadEpisodes();
        }

        void episodesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            Episode episode = episodesListBox.SelectedValue as Episode;
            // When the selection is cleared, the episode control keeps showing the last episode.
            if (episode != null) {
                episodeControl.Episode = episode;
            }
        }

        void chooseSeasonImageButton_Click(object sender, RoutedEventArgs e) {
            ChooseImageWindow chooseImageWindow = new ChooseImageWindow();
            chooseImageWindow.Series = Season.Series;
            chooseImageWindow.BannerType = "season";
            chooseImageWindow.SeasonNumber = Season.SeasonNumber;
            chooseImageWindow.BannerSelected += chooseImageWindow_BannerSelected;
            // ShowDialog blocks until the chooser closes, so BannerSelected runs while it is still
            // open.
            chooseImageWindow.ShowDialog();
        }

        void chooseImageWindow_BannerSelected(object sender, string bannerUrl, string bannerType) {
            statusControl.Show();
            statusControl.StatusText = "Retrieving Image";
            // For example, folder "D:\TV\Show" and season 3 give "D:\TV\Show\Season 3\folder.jpg".
            string imagePath = Path.Combine(Season.Series.FolderLocation, String.Format("Season {0}\\folder.jpg", Season.SeasonNumber));
            // The image stays blank until a successful download reloads it, and it stays blank
            // after an error.
            seasonImage.Source = null;
            DirectoryInfo seasonFolderInfo = new DirectoryInfo(Path.GetDirectoryName(imagePath));
            if (!seasonFolderInfo.Exists) {
                seasonFolderInfo.Create();
            }
            // The final path is passed as user state so that the completion handler knows where to
            // move the temporary file.
            WebClient client = new WebClient();
            client.DownloadFileCompleted += client_DownloadFileCompleted;
            client.DownloadProgressChanged += client_DownloadProgressChanged;
            // The progress bar switches to determinate so it can show the download percentage;
            // queued like Show above, so it runs after Show resets the bar.
            statusControl.IsIndeterminate = false;
            // The ".tmp" file replaces the existing image only after a download without error.
            client.DownloadFileAsync(new Uri(bannerUrl), imagePath + ".tmp", imagePath);
        }

        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
            statusControl.StatusProgressBar.Value = e.ProgressPercentage;
        }

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
            string imagePath = (string)e.UserState;
            ((WebClient)sender).Dispose();
            if (e.Error != null) {
                File.Delete(imagePath + ".tmp");
                MessageBox.Show("There was an error downloading image.");
            } else {
                // The copy overwrites any existing image before the temporary file is removed.
                File.Copy(imagePath + ".tmp", imagePath, true);
                File.Delete(imagePath + ".tmp");
                LoadImages();
            }
            statusControl.Hide();
        }

        /// <summary>
        /// The file's bytes are read into memory, so the bitmap holds no handle on the image file
        /// and it can later be overwritten. If the file is missing, the current image is left
        /// unchanged.
        /// </summary>
        private void LoadImages() {
            if (Season == null) { return; }

            if (File.Exists(Season.ImageLocation)) {
                BitmapImage bimage = new BitmapImage();
                bimage.BeginInit();
                bimage.StreamSource = new MemoryStream(File.ReadAllBytes(Season.ImageLocation));
                bimage.EndInit();
                seasonImage.Source = bimage;
            }
        }

        private void LoadEpisodes() {
            // When the box is unchecked, every episode is shown; when it is checked, only episodes
            // with a non-empty FileLocation are shown, ordered by EpisodeNumber. The query is
            // lazy, so the checkbox is read when the list box enumerates it.
            episodesListBox.ItemsSource = Season.Episodes.Where(e => !displayEpisodesCheckbox.IsChecked.Value ||
                                                                     (displayEpisodesCheckbox.IsChecked.Value && !String.IsNullOrEmpty(e.FileLocation)))
                                                         .OrderBy(e => e.EpisodeNumber);                                                  
        }
    }
}
