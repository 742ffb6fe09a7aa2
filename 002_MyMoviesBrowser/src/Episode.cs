/*
 * Builds one episode record from a video file path. The constructor creates the MediaFile with a
 * watched flag from the business layer, then takes the name from the file name and the date from
 * the file's last write time. If a "metadata" subfolder beside the file holds an XML file with the
 * same base name, Parse replaces that name and fills in the details from the file's Item element.
 * Parse also resolves the episode image inside that metadata folder. The three ToString properties
 * give the numeric fields as text for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using Microsoft.MediaCenter.UI;
using MyMoviesBrowserLibrary;

namespace MyMoviesBrowser
{
    public class Episode : ModelItem
    {
        public string Name { get; set; }
        public string Overview { get; set; }
        public string Director { get; set; }
        public int EpisodeNumber { get; set; }
        public List<string> GuestStars { get; set; }
        public decimal Rating { get; set; }
        public int SeasonNumber { get; set; }
        public string EpisodeImage { get; set; }
        public MediaFile MediaFile { get; set; }
        
        // Details
        public DateTime DateAdded { get; set; }        

        public string RatingToString
        {
            get
            {
                return this.Rating.ToString();
            }
        }

        public string SeasonNumberToString
        {
            get
            {
                return this.SeasonNumber.ToString();
            }
        }

        public string EpisodeNumberToString
        {
            get
            {
                return this.EpisodeNumber.ToString();
            }
        }

        public Episode()
        {
            this.GuestStars = new List<string>();
        }

        public Episode(string filePath) : this()
        {
            this.MediaFile = new MediaFile { Path = filePath, Played = MyMoviesBrowserBusiness.CheckWatched(filePath) };

            FileInfo file = new FileInfo(filePath);

            if (file.Exists)
            {
                DirectoryInfo dir = file.Directory;
                DirectoryInfo metadata = new DirectoryInfo(Path.Combine(dir.FullName, "metadata"));

                // The file name without its extension is the fallback name and also the key for
                // the metadata file, e.g. "S01E02.avi" gives "S01E02" and looks for
                // metadata/S01E02.xml.
                this.Name = Path.GetFileNameWithoutExtension(file.Name);
                this.MediaFile.FileName = file.Name;

                this.DateAdded = file.LastWriteTime;

                if (metadata.Exists && File.Exists(Path.Combine(metadata.FullName, this.Name + ".xml")))
                {
                    string xmlFile = Path.Combine(metadata.FullName, this.Name + ".xml");
                    this.Parse(xmlFile, metadata.FullName);
                }
            }
        }

        // Parses episode information, from its xml file, in the metadata folder, and also caches the episode image.
        private void Parse(string xmlFile, string directory)
        {
            XDocument doc = XDocument.Load(xmlFile);

            XElement element = doc.Element("Item");

            // A root other than Item leaves the file-derived name and every other default in
            // place.
            if (element == null) return;

            // name
            this.Name = element.Element("EpisodeName") != null ? element.Element("EpisodeName").Value : "";
            // overview
            this.Overview = element.Element("Overview") != null ? element.Element("Overview").Value : "";
            // Director
            this.Director = element.Element("Director") != null ? element.Element("Director").Value : "";
            // Episode Number
            int epiNum = 0;
            // epiNum is reused for the season number. A missing or unparseable value leaves the
            // property at its default of 0.
            if (element.Element("EpisodeNumber") != null && int.TryParse(element.Element("EpisodeNumber").Value, out epiNum)) this.EpisodeNumber = epiNum;
            // Season Number
            if (element.Element("SeasonNumber") != null && int.TryParse(element.Element("SeasonNumber").Value, out epiNum)) this.SeasonNumber = epiNum;
            // Rating
            decimal rating = 0;
            if (element.Element("Rating") != null && decimal.TryParse(element.Element("Rating").Value, out rating)) this.Rating = rating;


            // guest stars
            XElement xguests = element.Element("GuestStars");
            if (xguests != null)
            {
                string guests = xguests.Value;

                // remove leading and trailing bars "|"
                if (guests.StartsWith("|")) guests = guests.Remove(0, 1);
                // Trimming one bar at each end stops Split from producing empty first and last
                // entries, e.g. "|Actor A|Actor B|" becomes two names. An empty element still adds
                // one empty string.
                if (guests.EndsWith("|")) guests = guests.Remove(guests.Length - 1, 1);

                this.GuestStars.AddRange(guests.Split('|'));
            }

            // image
            if (element.Element("filename") != null && !string.IsNullOrEmpty(element.Element("filename").Value))
            {
                string image = element.Element("filename").Value;
                // Only the text up to and including the first slash is dropped, e.g. "img/ep2.jpg"
                // becomes "ep2.jpg" and "a/b/c.jpg" becomes "b/c.jpg". The rest is taken as
                // relative to the metadata folder.
                if (image.Contains("/")) image = image.Substring(image.IndexOf("/") + 1);

                image = Path.Combine(directory, image);
                // EpisodeImage stays null when the named file is not on disk.
                if (File.Exists(image)) this.EpisodeImage = image;
            }
        }
    }
}
