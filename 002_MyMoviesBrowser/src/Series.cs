/*
 * Represents one show folder. The constructor reads series.xml through Parse and falls back to the
 * folder name when Parse cannot use the file. It then derives a sort name and looks for
 * folder.jpg. GetSeasons fills the Seasons list on demand with one Season per subfolder and gives
 * each one a reference back to this series. The string properties format the rating, the runtime
 * and the genre list for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.MediaCenter.UI;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace MyMoviesBrowser
{
    public class Series : ModelItem
    {
        public string Name { get; set; }
        public string SortName { get; set; }
        public string Overview { get; set; }
        public string Network { get; set; }
        public string ContentRating { get; set; }
        public List<string> Genres { get; set; }
        public List<string> Actors { get; set; }
        public double Rating { get; set; }
        public TimeSpan Runtime { get; set; }
        public string Status { get; set; }
        public string FolderImage { get; set; }
        public string Directory { get; set; }
        public bool IsRecording { get; set; }

        public string RatingToString
        {
            get
            {
                // "#.#" rounds to one decimal and drops zeros that carry no value, e.g. 8.46 gives
                // "8.5", 7.0 gives "7" and 0 gives an empty string.
                return this.Rating.ToString("#.#");
            }
        }

        public string RuntimeToString
        {
            get
            {
                string runtime = "";
                // Only the Hours and Minutes components are read, so the result has a trailing
                // space and Days is ignored. For example, 135 minutes gives "2 h 15 min. " and
                // 1500 minutes (25 hours) gives "1 h ". A zero runtime gives "".
                if (this.Runtime.Hours > 0) runtime += string.Format("{0} h ", this.Runtime.Hours);
                if (this.Runtime.Minutes > 0) runtime += string.Format("{0} min. ", this.Runtime.Minutes);

                return runtime;
            }
        }

        public string Genre
        {
            get
            {
                // The genres are joined with a bare comma and no space, e.g. "Drama,Comedy".
                return string.Join(",", Genres.ToArray());
            }
        }

        public List<Season> Seasons
        {
            get;
            set;
        }

        public Series()
        {
            this.Genres = new List<string>();
            this.Actors = new List<string>();
        }

        public Series(string directory)
            : this()
        {
            this.Directory = directory;

            // information
            DirectoryInfo dir = new DirectoryInfo(this.Directory);

            if (dir.Exists)
            {
                string xml = Path.Combine(dir.FullName, "series.xml");
                // Falls back to the folder name when the file is missing, is not well-formed or has
                // no Series root. If series.xml exists but has no SeriesName, Parse sets Name to ""
                // and the fallback is not used.
                if (!File.Exists(xml) || !Parse(xml)) this.Name = dir.Name; // use folder name as series name

                this.SortName = this.Name;
                // The check ignores case, but Substring keeps the original case, e.g. "The Office"
                // sorts as "Office, The". Name is never null here because both branches above
                // assign it.
                if (this.SortName.ToLower().StartsWith("the "))
                {
                    this.SortName = this.SortName.Substring(4) + ", The";
                }

                this.FolderImage = Path.Combine(dir.FullName, "folder.jpg");
                if (!File.Exists(this.FolderImage)) this.FolderImage = "";
            }
        }

        // Tries to parse the series.xml file.
        private bool Parse(string xml)
        {
            XDocument doc;
            // Only XmlException is caught. It returns false so the constructor falls back to the
            // folder name.
            try { doc = XDocument.Load(xml); }
            catch (XmlException) { return false; }

            XElement element = doc.Element("Series");
            // Returning before any assignment leaves Actors and Genres empty and the other fields
            // at their defaults.
            if (element == null) return false;
            else
            {
                // actors
                XElement xactors = element.Element("Actors");

                // The same trimming of one bar at each end as for genres keeps Split from adding
                // empty names at the ends.
                if (xactors != null)
                {
                    string actors = xactors.Value;

                    // remove leading and trailing bars "|"
                    if (actors.StartsWith("|")) actors = actors.Remove(0, 1);
                    if (actors.EndsWith("|")) actors = actors.Remove(actors.Length - 1, 1);

                    // add actors
                    this.Actors.AddRange(actors.Split('|'));
                }

                // name
                this.Name = element.Element("SeriesName") != null ? element.Element("SeriesName").Value : "";
                // content rating
                this.ContentRating = element.Element("ContentRating") != null ? element.Element("ContentRating").Value : "";
                // overview
                this.Overview = element.Element("Overview") != null ? element.Element("Overview").Value : "";
                // network
                this.Network = element.Element("Network") != null ? element.Element("Network").Value : "";
                // status
                this.Status = element.Element("Status") != null ? element.Element("Status").Value : "";

                // genres
                XElement xgenres = element.Element("Genre");
                if (xgenres != null)
                {
                    string genres = xgenres.Value;

                    // remove leading and trailing bars "|"
                    if (genres.StartsWith("|")) genres = genres.Remove(0, 1);
                    if (genres.EndsWith("|")) genres = genres.Remove(genres.Length - 1, 1);

                    this.Genres.AddRange(genres.Split('|'));
                }

                // rating
                double rating = 0;
                // The rating is assigned in every case, so a missing or unparseable value gives 0.
                // double.TryParse uses the current culture's decimal separator.
                if (element.Element("Rating") != null) double.TryParse(element.Element("Rating").Value, out rating);
                this.Rating = rating;

                // Runtime
                if (element.Element("Runtime") != null)
                {
                    int minutes = 0;
                    // The value is read as whole minutes, e.g. "45" gives a 45-minute TimeSpan. An
                    // unparseable value leaves TimeSpan.Zero, which RuntimeToString shows as "".
                    if (int.TryParse(element.Element("Runtime").Value, out minutes)) this.Runtime = TimeSpan.FromMinutes(minutes);
                }

                return true;
            }
        }


        /// <summary>
        /// Populates the seasons from their current directory.
        /// </summary>
        public void GetSeasons()
        {
            // The null check makes the folder scan run only once per instance.
            if (this.Seasons == null)
            {
                this.Seasons = new List<Season>();

                DirectoryInfo dir = new DirectoryInfo(this.Directory);

                if (dir.Exists)
                {
                    // Every subfolder becomes a season, in the order GetDirectories returns them.
                    // The object initializer sets Series after the Season constructor has run.
                    foreach (DirectoryInfo seasonDir in dir.GetDirectories())
                    {
                        this.Seasons.Add(new Season(seasonDir.FullName) { Series = this });
                    }
                }
            }
        }
    }
}
