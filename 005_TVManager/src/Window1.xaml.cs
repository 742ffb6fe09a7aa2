/*
 * Main window of a TV series manager: it lists series from the business layer, shows a single
 * selected series in a detail control, and lets the user re-add several selected series as a
 * batch. A batch is held in a queue and sent one series at a time: each AddSeriesAsync call is
 * followed, when the layer raises AddSeriesCompleted, by the next dequeue, until the queue empties
 * and the status control hides. Status events from the detail control and the layer are marshalled
 * onto the window's dispatcher before they touch controls. The series list is rebuilt through
 * LoadSeries after the window loads, after an import and after any detail update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MyMoviesBrowserLibrary;

namespace TVManager
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {

        private TVManagerBusinessLayer bl;
        /// <summary>
        /// Series waiting to be re-added; the update button fills it and ProcessQueue drains it,
        /// one entry per completed add.
        /// </summary>
        private Queue<Series> queue;

        public Window1()
        {
            InitializeComponent();

            // Without a server name the window shuts the application down and skips all wiring
            // below, so bl and queue are left unset.
            if (Settings.Default == null || string.IsNullOrEmpty(Settings.Default.MyMoviesServerName))
            {
              MessageBox.Show("The server name has not been set, please run the configuration tool.");
              Application.Current.Shutdown();
            }
            else
            {

            bl = new TVManagerBusinessLayer();

            bl.AddSeriesCompleted += new AddSeriesEvent(bl_AddSeriesCompleted);
            bl.DataUpdated += new UpdateEvent(bl_DataUpdated);

            queue = new Queue<Series>();

            importFolderButton.Click += new RoutedEventHandler(importFolderButton_Click);
            seriesListBox.SelectionChanged += new SelectionChangedEventHandler(seriesListBox_SelectionChanged);
            seriesControl.SeriesUpdated += new SeriesUpdatedEvent(seriesControl_SeriesUpdated);
            settingsMenu.Click += new RoutedEventHandler(settingsMenu_Click);
            updateSeriesButton.Click += new RoutedEventHandler(updateSeriesButton_Click);
            seriesControl.StatusUpdated += new StatusUpdatedEvent(seriesControl_StatusUpdated);

            Loaded += new RoutedEventHandler(Window1_Loaded);
            }
        }

        private void seriesControl_StatusUpdated(string statusText, bool showControl, bool isIndeterminate, int percent)
        {
            // BeginInvoke queues the update on the UI thread, so this event can be raised from any
            // thread without touching controls off it.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate()
            {
                statusControl.StatusText = statusText;
                if (showControl) statusControl.Show(); else statusControl.Hide();
                statusControl.IsIndeterminate = isIndeterminate;
                statusControl.ProgressBarValue = percent;
            }
            );
        }

        private void bl_DataUpdated(string updateText)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate()
            {
                statusControl.StatusText = updateText;
                
            }
            );
        }

        private void bl_AddSeriesCompleted(Series series)
        {
            ProcessQueue();
        }

        private void updateSeriesButton_Click(object sender, RoutedEventArgs e)
        {
            statusControl.Show();
            foreach (Series s in seriesListBox.SelectedItems.Cast<Series>())
                queue.Enqueue(s);

            ProcessQueue();
        }

        /// <summary>
        /// Starts at most one add per call, and the next starts only when AddSeriesCompleted fires,
        /// so adds run in sequence. An empty queue ends the batch by hiding the status control.
        /// </summary>
        private void ProcessQueue()
        {
            if (queue.Count > 0)
            {
                Series s = queue.Dequeue();

                bl.AddSeriesAsync(s.SeriesId, s.FolderLocation);
            } 
            else
            {
                statusControl.Hide();
            }

        }

        private void settingsMenu_Click(object sender, RoutedEventArgs e)
        {
            SettingsWindow sw = new SettingsWindow();
            sw.ShowDialog();
        }

        private void seriesControl_SeriesUpdated(Series series)
        {
            // After reloading, the list holds the newly loaded objects, so the previous selection
            // is found again by SeriesId; SingleOrDefault throws if two entries share that id.
            if (series == null) return;

            LoadSeries();

            List<Series> oldSeries = seriesListBox.ItemsSource as List<Series>;
            Series oldSeriesMatch = oldSeries.SingleOrDefault(s => s.SeriesId == series.SeriesId);
            if (oldSeriesMatch != null)
            {
                seriesListBox.SelectedItem = oldSeriesMatch;
            }

        }

        private void seriesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The batch button shows only when two or more series are selected. One selection goes
            // to the detail control, and none leaves the control as it was.
            updateSeriesButton.Visibility = Visibility.Hidden;

            if (seriesListBox.SelectedItems.Count == 1)
            {
                Series series = seriesListBox.SelectedValue as Series;
                seriesControl.Series = series;
            }
            else if (seriesListBox.SelectedItems.Count > 1)
            {
                updateSeriesButton.Visibility = Visibility.Visible;
            }

        }

        private void importFolderButton_Click(object sender, RoutedEventArgs e)
        {
            ImportFolderWindow ifw = new ImportFolderWindow();
            ifw.ShowDialog();
            LoadSeries();
        }

        void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            // When no language has been chosen, settings are asked for before the first load.
            if (string.IsNullOrEmpty(bl.ChoosenLanguage))
            {
                SettingsWindow sw = new SettingsWindow();
                sw.ShowDialog();
            }

            LoadSeries();
        }



        private void LoadSeries()
        {
            // Clearing ItemsSource first forces the list box to rebind even if GetSeries returns
            // the same collection instance.
            seriesListBox.ItemsSource = null;
            seriesListBox.ItemsSource = bl.GetSeries();
        }
       
    }
}
