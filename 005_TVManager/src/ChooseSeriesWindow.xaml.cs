using MyMoviesBrowserLibrary;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TVManager
{
    /// <summary>
    /// Interaction logic for ChooseSeriesWindow.xaml
    /// </summary>
    public partial class ChooseSeriesWindow : Window
    {
        /// <summary>
        /// Carries the chosen series id, or 0 when the user cancels or closes the window. This
        /// window never closes itself after a choice, so the listener must close it.
        /// </summary>
        public event SeriesSelectedEvent SeriesSelected;
        private bool answered;
        public List<Series> Series { get; set; }
        public ChooseSeriesWindow()
        {
            InitializeComponent();
            selectButton.Click += new RoutedEventHandler(selectButton_Click);
            cancelButton.Click += new RoutedEventHandler(cancelButton_Click);
            listingsListBox.MouseDoubleClick += new MouseButtonEventHandler(listingsListBox_MouseDoubleClick);
            Loaded += new RoutedEventHandler(ChooseSeriesWindow_Loaded);
            // Closing the window without an answer counts as Cancel. The sender is null, as the
            // window is closed already and the listener must not close it again.
            Closed += (sender, e) => { if (!answered && SeriesSelected != null) SeriesSelected(null, 0); };
        }

        void listingsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectSeries();
        }

        void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // 0 stands for no series chosen.
            answered = true;
            if (SeriesSelected != null)
                SeriesSelected(this,0);
        }

        void selectButton_Click(object sender, RoutedEventArgs e)
        {
            SelectSeries();
        }

        private void SelectSeries()
        {
            Series series = listingsListBox.SelectedItem as Series;
            if (series == null)
                return;

            answered = true;
            if (SeriesSelected != null)
                SeriesSelected(this, series.SeriesId);
        }

        void ChooseSeriesWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Series must be set before the window loads. With a single entry the choice is made
            // at once, without showing the list.
            if (Series.Count == 0)
            {
                Close();
                return;
            }

            if (Series.Count == 1)
            {
                answered = true;
                if (SeriesSelected != null)
                    SeriesSelected(this,Series.First().SeriesId);
                return;
            }

            listingsListBox.ItemsSource = Series;
            
        }
    }
}
