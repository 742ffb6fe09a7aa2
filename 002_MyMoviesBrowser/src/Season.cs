/*
 * Represents one season folder. The constructor takes the name from the folder and uses folder.jpg
 * as the image when it exists, or an empty string when it does not. GetEpisodes fills the episode
 * list on demand by building an Episode from each matching video file. Series.GetSeasons sets the
 * Series back-reference after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    public class Season : ModelItem
    {
        public string Name { get; set; }
        public string FolderImage { get; set; }
        public string Directory { get; set; }
        public List<Episode> Episodes { get; set; }
        public Series Series { get; set; }

        /// <summary>
        /// These are wildcard patterns for DirectoryInfo.GetFiles, queried one at a time.
        /// </summary>
        private String[] extensions = { "*.mov", "*.avi", "*.mpeg", "*.mpg", "*.mkv", "*.wmv", "*.mp4", "*.dvr-ms" };

        public Season()
        {
        }

        public Season(string directory)
            : this()
        {
            this.Directory = directory;

            // information
            DirectoryInfo dir = new DirectoryInfo(this.Directory);

            if (dir.Exists)
            {
                this.Name = dir.Name;

                this.FolderImage = Path.Combine(dir.FullName, "folder.jpg");
                if (!File.Exists(this.FolderImage)) this.FolderImage = "";
            }
        }

        /// <summary>
        /// Populates the episodes from their current directory.
        /// </summary>
        public void GetEpisodes()
        {
            // The null check makes the directory scan run only once. Later calls reuse the list
            // even if the folder has changed since.
            if (this.Episodes == null)
            {
                this.Episodes = new List<Episode>();

                DirectoryInfo dir = new DirectoryInfo(this.Directory);

                if (dir.Exists)
                {
                    List<FileInfo> files = new List<FileInfo>();
                    foreach (String extension in extensions)
                        files.AddRange(dir.GetFiles(extension));

                    // Sorting by name interleaves the results of the separate extension queries,
                    // so "E01.mkv" comes before "E02.avi".
                    foreach (FileInfo file in files.OrderBy(f => f.Name))
                    {
                        this.Episodes.Add(new Episode(file.FullName));
                    }
                }
            }
        }
    }
}
