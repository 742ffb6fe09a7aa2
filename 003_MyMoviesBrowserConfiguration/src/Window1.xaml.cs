/*
 * Provides a WPF window for editing a Settings object. On load it takes Settings.Default, or, if
 * that throws, a new Settings with an empty TV folder list, and binds it to the grid and the list
 * box. One folder browser dialog, created on load, sets the trailers folder and adds TV folders.
 * Save persists the settings and closes the window, while cancel only closes it. Every handler
 * needs Loaded to have run first, because dialog and settings stay null until then.
 */
using System.Collections.Generic;
using System.Windows;
using MyMoviesBrowserLibrary;
using System.Windows.Input;

namespace MyMoviesBrowserConfiguration
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        private Settings settings;
        System.Windows.Forms.FolderBrowserDialog dialog;

        public Window1()
        {
            InitializeComponent();
            saveButton.Click += new RoutedEventHandler(saveButton_Click);
            cancelButton.Click += new RoutedEventHandler(cancelButton_Click);
            addTvFolderButton.Click += new RoutedEventHandler(addTvFolderButton_Click);
            browseTrailersFolderButton.Click += new RoutedEventHandler(browseTrailersFolderButton_Click);
            removeTvFolderButton.Click += new RoutedEventHandler(removeTvFolderButton_Click);
            this.Loaded += new RoutedEventHandler(Window1_Loaded);
        }

        void removeTvFolderButton_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no entry is selected, so nothing is removed then.
            if (tvFoldersListBox.SelectedIndex > -1)
            {
                settings.TVFolder.RemoveAt(tvFoldersListBox.SelectedIndex);
                // The list box is given the same list again only after being cleared, so it
                // refreshes to show the change.
                tvFoldersListBox.ItemsSource = null;
                tvFoldersListBox.ItemsSource = settings.TVFolder;
            }
        }

        void browseTrailersFolderButton_Click(object sender, RoutedEventArgs e)
        {
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                settings.TrailersDownloadFolder = dialog.SelectedPath;
            }
        }

        void addTvFolderButton_Click(object sender, RoutedEventArgs e)
        {
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    settings.TVFolder.Add(dialog.SelectedPath);
                    tvFoldersListBox.ItemsSource = null;
                    tvFoldersListBox.ItemsSource = settings.TVFolder;
                }
            }
        }

        void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void saveButton_Click(object sender, RoutedEventArgs e)
        {
            settings.Save();
            Close();
        }

        void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            dialog = new System.Windows.Forms.FolderBrowserDialog();
            try
            {
                settings = Settings.Default;
            }
            catch
            {
                // TVFolder is given a list here so that the later Add and RemoveAt calls have one
                // to work on.
                settings = new Settings();
                settings.TVFolder = new List<string>();
            }
            settingsGrid.DataContext = settings;
            tvFoldersListBox.ItemsSource = settings.TVFolder;
        }

        private void tvFoldersListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click removes the selected entry by reusing the remove handler, which never
            // reads its arguments.
            removeTvFolderButton_Click(null, null);
        }
    }
}
