/*
 * Imports TV series folders one at a time. Import queues either the chosen folder, or with the
 * root box checked each direct subfolder whose full path is not yet a series FolderLocation.
 * ProcessQueue takes the next folder and searches series by its name. No match skips the folder,
 * one match adds it, and several open ChooseSeriesWindow so the user can pick. Adding runs on a
 * BackgroundWorker, and its completion calls ProcessQueue again, so only one folder is in progress
 * at a time. The window closes once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MyMoviesBrowserLibrary;
using System.IO;
using System.Windows.Threading;
using System.ComponentModel;

namespace TVManager
{
    /// <summary>
    /// Interaction logic for ImportFolderWindow.xaml
    /// </summary>
    public partial class ImportFolderWindow : Window
    {
        TVManagerBusinessLayer bl = new TVManagerBusinessLayer();
        /// <summary>
        /// Set by ImportFolder and read by worker_DoWork on the worker thread. It holds the right
        /// folder only because the next folder is dequeued after the worker completes.
        /// </summary>
        DirectoryInfo currentFolder;
        Queue<DirectoryInfo> folderQueue;
        BackgroundWorker worker;
        
        public ImportFolderWindow()
        {
            InitializeComponent();
            folderQueue = new Queue<DirectoryInfo>();
            browseButton.Click += new RoutedEventHandler(browseButton_Click);
            cancelButton.Click += new RoutedEventHandler(cancelButton_Click);
            importButton.Click += new RoutedEventHandler(importButton_Click);
            worker = new BackgroundWorker();
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            bl.DataUpdated += new UpdateEvent(bl_DataUpdated);
            worker.WorkerReportsProgress = true;
        }

        /// <summary>
        /// DataUpdated can be raised on the worker thread during AddSeries or UpdateEpisodeFiles,
        /// so the text box update is sent to the UI thread.
        /// </summary>
        void bl_DataUpdated(string updateText)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                statusTextBox.Text += updateText + Environment.NewLine;
                statusTextBox.ScrollToEnd();
            }));
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This is the id boxed by RunWorkerAsync in AddSeries.
            int seriesId = (int)e.Argument;
            Series s = bl.AddSeries(seriesId, currentFolder.FullName);
            // A null series means nothing was added, so no episode files are updated.
            if (s != null)
                bl.UpdateEpisodeFiles(seriesId);
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                // A folder that failed is reported, and the queue goes on with the next one.
                if (e.Error != null)
                    MessageBox.Show(e.Error.Message);
                ProcessQueue();
            }));
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        void importButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel stays disabled for the whole import and is enabled again only on the error
            // paths below. Otherwise the window closes itself when the queue runs out.
            cancelButton.IsEnabled = false;
            try
            {
                DirectoryInfo folder = new DirectoryInfo(folderTextBox.Text);
                if (!folder.Exists)
                {
                    MessageBox.Show("The entered folder does not exist. Please choose another folder.");
                    cancelButton.IsEnabled = true;
                    return;
                }

                //if this is the root, we need to find each of the sub folders
                if (rootCheckBox.IsChecked.HasValue && rootCheckBox.IsChecked.Value == true)
                {
                    MyMoviesBrowserDataContext context = bl.GetContext();
                    // Stored folder paths are read once and compared as exact strings. A path that
                    // differs only in case or in a trailing separator therefore counts as new.
                    List<string> series = (from s in context.Series select s.FolderLocation).ToList();
                    //first, take everything not already in our db
                    foreach (DirectoryInfo info in folder.GetDirectories())
                    {
                        if (!series.Contains(info.FullName))
                        {
                            // For example, a root with subfolders A, B and C, where B is already
                            // stored, queues A and C.
                            folderQueue.Enqueue(info);
                        }
                    }
                }
                else
                    folderQueue.Enqueue(folder);
                ProcessQueue();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                cancelButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Every step returns here: the start of the import, a skipped folder, a cancelled choice
        /// and a finished worker. That makes this the only place a folder is dequeued.
        /// </summary>
        private void ProcessQueue()
        {
            if (folderQueue.Count > 0)
            {
                ImportFolder(folderQueue.Dequeue());
                return;
            }

            // This is also reached at once when the root holds no new subfolders.
            Close();
        }

        private void ImportFolder(DirectoryInfo folder)
        {
            currentFolder = folder;
            // Only the folder's own name is searched, not its full path.
            List<Series> series = bl.SearchForSeries(folder.Name);
            if (series.Count == 0) //not found, nothing we can do
            {
                ProcessQueue();
            }
            else if (series.Count == 1)
            {//just one returned, might as well add it
                AddSeries(series.First().SeriesId);
            }
            else
            {//more than 1 return, user needs to choose
                ChooseSeriesWindow win = new ChooseSeriesWindow();
                win.Series = series;
                win.SeriesSelected += new SeriesSelectedEvent(chooseSeries_SeriesSelected);
                // The chooser answers through SeriesSelected, either while it is shown or from its
                // Closed event with a null sender.
                win.ShowDialog();
            }
        }

        void chooseSeries_SeriesSelected(object sender, int seriesId)
        {
            // The sender is null when the chooser has closed already, so it is closed here only
            // when still open.
            ChooseSeriesWindow win = sender as ChooseSeriesWindow;
            if (win != null)
                win.Close();

            // An id of 0 means cancel or no choice, and the folder is skipped.
            if (seriesId != 0)
                AddSeries(seriesId);
            else
                ProcessQueue();
        }

        private void AddSeries(int seriesId)
        {
            
            // The queue resumes in worker_RunWorkerCompleted, which on an error shows the message
            // and still moves on.
            worker.RunWorkerAsync(seriesId);
        }

        void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void browseButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            // The folder picked last is saved in settings and preselected the next time the dialog
            // opens.
            if (!string.IsNullOrEmpty(Settings.Default.SavedRootFolder))
                dialog.SelectedPath = Settings.Default.SavedRootFolder;
            dialog.ShowNewFolderButton = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                folderTextBox.Text = dialog.SelectedPath;
                Settings.Default.SavedRootFolder = dialog.SelectedPath;
                Settings.Default.Save();
            }
        }
    }
}
