/*
 * Shows one series (dates, runtime, genres, images, seasons and actors) and passes user actions to
 * a business-layer object, whose completion events update the display. Buttons and file drops
 * start async calls on bl. The completion handlers copy file locations onto the shown Series'
 * episodes, rebuild the season list and raise StatusUpdated to clear the status. The three image
 * buttons share one handler that opens a chooser dialog; the chosen URL is downloaded to a
 * temporary file, copied over the image file, and the images are reloaded. The Series setter fills
 * every part of the display, and most handlers read Series, so it should be set before the user
 * acts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MyMoviesBrowserLibrary;
using System.Windows.Threading;
using System.IO;
using System.Net;

namespace TVManager
{
    /// <summary>
    /// Raised with the newly loaded series once an add or update of the series completes.
    /// </summary>
    public delegate void SeriesUpdatedEvent(Series series);
    /// <summary>
    /// Arguments are the status text, whether progress is shown, whether it is indeterminate, and a
    /// percentage used only when it is determinate.
    /// </summary>
    public delegate void StatusUpdatedEvent(String statusText, bool taskbarVisible, bool progressIndeterminate, int progressValue);
    /// <summary>
    /// Interaction logic for TVSeriesControl.xaml
    /// </summary>
    public partial class TVSeriesControl : UserControl
    {
        /// <summary>
        /// Each control owns its own business layer, and the constructor subscribes to all four of
        /// its completion events.
        /// </summary>
        private TVManagerBusinessLayer bl = new TVManagerBusinessLayer();
        /// <summary>
        /// Event to run when the series changes
        /// </summary>
        public event SeriesUpdatedEvent SeriesUpdated;
        /// <summary>
        /// Raised with empty text and taskbarVisible false to clear the status once work ends.
        /// </summary>
        public event StatusUpdatedEvent StatusUpdated;
        
        public TVSeriesControl()
        {
            InitializeComponent();
            // All three image buttons share one handler; each button's Tag ("poster", "series" or
            // "fanart") selects which image is replaced.
            changePosterButton.Click += new RoutedEventHandler(changeBannerButton_Click);
            changeBannerButton.Click += new RoutedEventHandler(changeBannerButton_Click);
            changeFanartButton.Click += new RoutedEventHandler(changeBannerButton_Click);
            viewSeasonButton.Click += new RoutedEventHandler(viewSeasonButton_Click);
            refreshFilesButton.Click += new RoutedEventHandler(refreshFilesButton_Click);
            updateSeriesButton.Click += new RoutedEventHandler(updateSeriesButton_Click);
            seasonsListBox.MouseDoubleClick += new MouseButtonEventHandler(seasonsListBox_MouseDoubleClick);
            displaySeasonsCheckbox.Click += new RoutedEventHandler(displaySeasonsCheckbox_Click);
            // The filter checkbox starts from the saved setting, so the first SetSeasonsListBox
            // call already applies it.
            displaySeasonsCheckbox.IsChecked = Settings.Default.HideSeasonsWithoutFiles;
            mainLayout.Drop += new DragEventHandler(mainLayout_Drop);
            bl.AddFilesToSeriesCompleted += new AddFilesToSeriesEvent(bl_AddFilesToSeriesCompleted);
            bl.DataUpdated += new UpdateEvent(bl_DataUpdated);
            bl.AddSeriesCompleted += new AddSeriesEvent(bl_AddSeriesCompleted);
            bl.UpdateEpisodeFilesCompleted += new UpdateEpisodeFilesEvent(bl_UpdateEpisodeFilesCompleted);
        }

        /// <summary>
        /// Returned episodes are matched to the shown series by EpisodeId; ids not found there are
        /// skipped, and SingleOrDefault throws if two episodes share an id.
        /// </summary>
        void bl_UpdateEpisodeFilesCompleted(List<Episode> episodes)
        {
            foreach (var episode in episodes)
            {
                var updatedEpisode = Series.Episodes.SingleOrDefault(e2 => e2.EpisodeId == episode.EpisodeId);
                if (updatedEpisode != null)
                    updatedEpisode.FileLocation = episode.FileLocation;
            }
            // The list is rebuilt because changed file locations can change which seasons pass the
            // filter.
            SetSeasonsListBox();

            if (StatusUpdated != null)
                StatusUpdated("", false, true, 0);
        }

        /// <summary>
        /// Assigning through the Series setter redraws the whole control with the reloaded data.
        /// </summary>
        void bl_AddSeriesCompleted(Series series)
        {
            this.Series = series;

            if (SeriesUpdated != null)
                SeriesUpdated(series);
            if (StatusUpdated != null)
                StatusUpdated("", false, true, 0);
        }

        void bl_DataUpdated(string updateText)
        {
            if (StatusUpdated != null)
                StatusUpdated(updateText, true, true, 0);
        }

        void updateSeriesButton_Click(object sender, RoutedEventArgs e)
        {
            if (StatusUpdated != null)
                StatusUpdated("", true, true, 0);
            // The reload finishes in bl_AddSeriesCompleted, which replaces Series and raises
            // SeriesUpdated.
            bl.AddSeriesAsync(Series.SeriesId, Series.FolderLocation);
        }

        void bl_AddFilesToSeriesCompleted(List<Episode> episodes)
        {
            // Null entries are dropped first, so the loop can read EpisodeId on every item.
            episodes.RemoveAll(ep => ep == null);
            foreach (var episode in episodes)
            {
                var updatedEpisode = Series.Episodes.SingleOrDefault(e2 => e2.EpisodeId == episode.EpisodeId);
                if (updatedEpisode != null) 
                    updatedEpisode.FileLocation = episode.FileLocation;
            }

            SetSeasonsListBox();

            if (StatusUpdated != null)
                StatusUpdated("", false, true, 0);
        }


        void displaySeasonsCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // The choice is saved right away, so it is kept for the next run.
            Settings.Default.HideSeasonsWithoutFiles = displaySeasonsCheckbox.IsChecked.Value;
            Settings.Default.Save();

            SetSeasonsListBox();
        }

        void SetSeasonsListBox()
        {
            // When checked, only seasons with at least one episode that has a non-empty
            // FileLocation are kept; for example, a season whose three episodes have no files is
            // hidden. When unchecked, every season is listed. Either way seasons are sorted by
            // SeasonNumber.
            seasonsListBox.ItemsSource = this.Series.Seasons.Where(
                s => !displaySeasonsCheckbox.IsChecked.Value || (
                    displaySeasonsCheckbox.IsChecked.Value && 
                    s.Episodes.Where(e=> !string.IsNullOrEmpty(e.FileLocation)).Count() > 0
                )
            ).OrderBy(s => s.SeasonNumber);
        }

        void refreshFilesButton_Click(object sender, RoutedEventArgs e)
        {
            if (StatusUpdated != null)
                StatusUpdated("Updating Files", true, true, 0);
            bl.UpdateEpisodeFilesAsync(Series.SeriesId);
        }

        void mainLayout_Drop(object sender, DragEventArgs e)
        {
            // Only file drops are handled; other dragged data is ignored and no status is raised.
            if (e.Data is DataObject && ((DataObject)e.Data).ContainsFileDropList())
            {
                if (StatusUpdated != null)
                    StatusUpdated("Adding File(s)", true, true, 0);
                List<string> fileList = new List<string>();
                // Each dropped path is copied into a plain list for the business layer.
                foreach (string file in ((DataObject)e.Data).GetFileDropList())
                    fileList.Add(file);
                bl.AddFilesToSeriesAsync(fileList, this.Series.SeriesId, null);
            }
        }

        void seasonsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewSeason();
        }

        void viewSeasonButton_Click(object sender, RoutedEventArgs e)
        {
            ViewSeason();
        }

        void ViewSeason()
        {
            // With nothing selected, or a selection that is not a Season, nothing happens.
            Season season = seasonsListBox.SelectedValue as Season;
            if (season != null)
            {
                var seasonWindow = new SeasonWindow()
                {
                    Season = season
                };
                // ShowDialog blocks this control until the season window closes.
                seasonWindow.ShowDialog();
            }
        }
        

        void changeBannerButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;

            var chooseImageWindow = new ChooseImageWindow();
            chooseImageWindow.Series = Series;
            // The Tag string comes back later as the bannerType argument of BannerSelected.
            chooseImageWindow.BannerType = button.Tag.ToString();
            chooseImageWindow.BannerSelected += new BannerSelectedEvent(chooseImageWindow_BannerSelected);
            chooseImageWindow.ShowDialog();
        }

        void chooseImageWindow_BannerSelected(object sender, string bannerUrl, string bannerType)
        {
            if (StatusUpdated != null)
                StatusUpdated("Loading Image", true, true, 0);
            string fileName="";

            // The banner type selects the target file in the series folder and clears that image;
            // an unknown type returns before any download starts.
            switch (bannerType)
            {
                case "poster":
                    // The old image is cleared so it isn't shown while the new one downloads.
                    posterImage.Source = null;
                    fileName = Path.Combine(this.Series.FolderLocation, "folder.jpg");
                    break;
                case "series":
                    bannerImage.Source = null;
                    fileName = Path.Combine(this.Series.FolderLocation, "banner.jpg");
                    break;
                case "fanart":
                    fanartImage.Source = null;
                    fileName = Path.Combine(this.Series.FolderLocation, "fanart.jpg");
                    break;
                default:
                    return;
            }

            var client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            // From here progress is determinate, and client_DownloadProgressChanged reports its
            // percentage.
            if (StatusUpdated != null)
                StatusUpdated("Downloading Image", true, false, 0);
            // The download goes to a ".tmp" file beside the image, which replaces the existing
            // file only after a download that finishes without error; LoadImages runs then.
            client.DownloadFileAsync(new Uri(bannerUrl), fileName + ".tmp", fileName);
        }

        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (StatusUpdated != null)
                StatusUpdated("Downloading Image", true, false, e.ProgressPercentage);
        }
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // UserState is the final file name, passed as the third argument of DownloadFileAsync.
            string fileName = (string)e.UserState;
            ((WebClient)sender).Dispose();
            if (e.Error != null)
            {
                // On error only the temporary file is removed, so the old image file stays on
                // disk, but its view stays blank because the handler cleared it.
                File.Delete(fileName + ".tmp");
                MessageBox.Show("There was an error downloading image.");
            }
            else
            {
                // Overwrite is true, so an existing image file is replaced.
                File.Copy(fileName + ".tmp", fileName, true);
                File.Delete(fileName + ".tmp");
                LoadImages();
            }
            if (StatusUpdated != null)
                StatusUpdated("", false, false, 0);
        }

        private void LoadImages()
        {
            // The control shows nothing until Series is set; missing image files leave the
            // current image in place (the Series setter clears them first).
            if (this.Series == null)
                return;

            // banner (wide image)
            string filePath = Path.Combine(this.Series.FolderLocation, "banner.jpg");
            // When a file is missing, that image keeps its current Source.
            if (File.Exists(filePath))
            {
                var image = new BitmapImage();
                image.BeginInit();
                // The file is read fully into memory, so no handle stays open on it and a later
                // download can overwrite it.
                image.StreamSource = new MemoryStream(File.ReadAllBytes(filePath));
                image.EndInit();
                bannerImage.Source = image;
            }

            // poster (square image)
            filePath = Path.Combine(this.Series.FolderLocation, "folder.jpg");
            if (File.Exists(filePath))
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = new MemoryStream(File.ReadAllBytes(filePath));
                image.EndInit();
                posterImage.Source = image;
            }

            // fanart
            filePath = Path.Combine(this.Series.FolderLocation, "fanart.jpg");
            if (File.Exists(filePath))
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = new MemoryStream(File.ReadAllBytes(filePath));
                image.EndInit();
                fanartImage.Source = image;
            }
        }

        public Series Series
        {
            // The series is held as the DataContext, so bindings in the markup see it; any other
            // DataContext reads as null.
            get { return this.DataContext as Series; }
            set { 
                this.DataContext = value;
                // Setting null only clears the DataContext; the texts, images and lists keep their
                // earlier values.
                if (value == null)
                    return;

                // Text blocks and images are cleared first, so a series without a value or image
                // shows none rather than the previous series' one.
                firstAiredTextBlock.Text = runtimeTextBlock.Text = genresTextBlock.Text = "";
                bannerImage.Source = posterImage.Source = fanartImage.Source = null;
                if (value.FirstAired.HasValue) 
                    firstAiredTextBlock.Text = value.FirstAired.Value.ToString("MMMM d, yyyy");
                if (value.Runtime.HasValue)
                {                    
                    runtimeTextBlock.Text = "";
                    // Runtime is in minutes: 90 gives "1 hours 30 minutes ", 60 gives "1 hours "
                    // and 45 gives "45 minutes ".
                    TimeSpan runtime = TimeSpan.FromMinutes(value.Runtime.Value);
                    if (runtime.Hours > 0)
                        runtimeTextBlock.Text = string.Format("{0} hours ", runtime.Hours);
                    if (runtime.Minutes > 0)
                        runtimeTextBlock.Text += string.Format("{0} minutes ", runtime.Minutes);
                }
                if (value.Series_Genres.Count > 0)
                {
                    // Genre descriptions are joined with commas, such as "Drama, Comedy".
                    genresTextBlock.Text = string.Join(", ", value.Series_Genres.Select(s => s.Genre.GenreDesc).ToArray());
                }
                // Value is never null here, so the layout always becomes visible.
                this.mainLayout.Visibility = (value != null) ? Visibility.Visible : Visibility.Hidden;

                this.SetSeasonsListBox();
                // Actors are ordered by SortOrder, with ties broken by name.
                this.actorsListBox.ItemsSource = value.Series_Persons.OrderBy(s => s.SortOrder).ThenBy(s => s.Person.PersonName);
                // Images are loaded last, after all three were cleared above.
                this.LoadImages();
            }
        }
    }
}
