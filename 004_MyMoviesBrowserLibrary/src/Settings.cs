/*
 * Keeps one shared copy of the user's settings and reads and writes it as XML through
 * XmlSerializer. Default loads Settings.xml from DataFolder on its first call and caches the
 * result, and Save writes that copy back to the same path, so a change lasts only once Save is
 * called. Only MyMoviesServerName and TrailersDownloadFolder raise PropertyChanged; the other
 * properties change silently.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace MyMoviesBrowserLibrary
{
    /// <summary>
    /// The settings shared by every part, kept in Settings.xml in the per-user data folder.
    /// </summary>
    public class Settings : INotifyPropertyChanged
    {
        private static Settings defaultInstance;
        private string myMoviesServerName;
        private string trailersDownloadFolder;

        public event PropertyChangedEventHandler PropertyChanged;

        public Settings()
        {
            // XmlSerializer calls this constructor before it reads the file, so these defaults
            // hold for any element the file lacks: an empty TV folder list and all five rating
            // filters switched on.
            TVFolder = new List<string>();
            DownloadR = DownloadPG13 = DownloadPG = DownloadG = DownloadNotYetRated = true;
        }

        /// <summary>
        /// Loaded from the settings file on first use; a new instance when there is no file.
        /// </summary>
        public static Settings Default
        {
            get
            {
                // Once set, the cached copy is returned for the rest of the process, so later
                // edits to the file on disk are not read again.
                if (defaultInstance == null)
                {
                    string path = Path.Combine(DataFolder, "Settings.xml");
                    if (File.Exists(path))
                        using (FileStream stream = File.OpenRead(path))
                            defaultInstance = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream);
                    else
                        defaultInstance = new Settings();
                }
                return defaultInstance;
            }
        }

        public static string DataFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MyMoviesBrowser");
                // CreateDirectory does nothing when the folder already exists, so every read of
                // DataFolder also makes sure the folder is there before Default or Save opens the
                // file.
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public void Save()
        {
            // File.Create truncates an existing file, so every save rewrites the whole settings
            // object.
            using (FileStream stream = File.Create(Path.Combine(DataFolder, "Settings.xml")))
                new XmlSerializer(typeof(Settings)).Serialize(stream, this);
        }

        public string MyMoviesServerName
        {
            get { return myMoviesServerName; }
            set { myMoviesServerName = value; SendPropertyChanged("MyMoviesServerName"); }
        }

        public string TrailersDownloadFolder
        {
            get { return trailersDownloadFolder; }
            set { trailersDownloadFolder = value; SendPropertyChanged("TrailersDownloadFolder"); }
        }

        public List<string> TVFolder { get; set; }
        public bool DownloadHD { get; set; }
        public bool Try1080 { get; set; }
        public bool DownloadR { get; set; }
        public bool DownloadPG13 { get; set; }
        public bool DownloadPG { get; set; }
        public bool DownloadG { get; set; }
        public bool DownloadNotYetRated { get; set; }
        public string SavedRootFolder { get; set; }
        public bool HideEpisodesWithoutFiles { get; set; }
        public bool HideSeasonsWithoutFiles { get; set; }
        public string EpisodeSearchString { get; set; }
        public string ChoosenLanguage { get; set; }

        private void SendPropertyChanged(string propertyName)
        {
            // With no handler attached, the change is simply not reported.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
