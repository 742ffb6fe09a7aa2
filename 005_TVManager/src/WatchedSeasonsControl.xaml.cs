using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MyMoviesBrowserLibrary;
using System.Windows.Input;

namespace TVManager
{
    /// <summary>
    /// Interaction logic for WatchedSeasonsControl.xaml
    /// </summary>
    public partial class WatchedSeasonsControl : UserControl
    {
        TVManagerBusinessLayer bl = new TVManagerBusinessLayer();
        public WatchedSeasonsControl()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(WatchedSeasonsControl_Loaded);
        }

        void WatchedSeasonsControl_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void RefreshData()
        {
            List<Season> seasons = bl.GetWatchedSeasons();
            seasonListBox.ItemsSource = seasons;
        }

        /// <summary>
        /// Each episode TextBlock carries its Episode in Tag, set by the template binding.
        /// </summary>
        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            if (tb == null)
                return;
            Episode episode = tb.Tag as Episode;

            string url = Settings.Default.EpisodeSearchString;

            // The setting is a format string: {0} series name, {1} season number, {2} episode
            // name, {3} episode number; the names are escaped for the address. Process.Start
            // opens the result through the shell.
            string search = string.Format(url, Uri.EscapeDataString(episode.Series.SeriesName), episode.SeasonNumber, Uri.EscapeDataString(episode.EpisodeName ?? ""), episode.EpisodeNumber);

            System.Diagnostics.Process.Start(search);
        }
    }
}
