/*
 * Wraps a stored movie trailer for the UI, passing through its display fields and keeping a
 * Watched checkbox in step with the record. Ticking the box sets MovieTrailer.Watched, and the
 * record's own Watched change notification then saves the flag through MyMoviesBrowserBusiness.
 * GetFiles lists the playable files in the trailer's folder when the details page first needs
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.MediaCenter.UI;
using MyMoviesBrowserLibrary;
using System.Data.Linq;
using System.IO;

namespace MyMoviesBrowser
{
    public class Trailer
    {
        public MovieTrailer MovieTrailer;

        public BooleanChoice CheckBoxItem
        {
            get
            {
                if (_checkBoxItem == null)
                {
                    _checkBoxItem = new BooleanChoice();
                }
                return _checkBoxItem;
            }
            set
            {
                _checkBoxItem = value;
            }
        }

        /// <summary>
        /// Search patterns for playable files; GetFiles applies them to the folder's top level
        /// only.
        /// </summary>
        internal static string[] extensions = new string[] { "*.mov", "*.avi", "*.mpeg", "*.mpg", "*.mkv", "*.wmv", "*.mp4", "*.dvr-ms" };
        private BooleanChoice _checkBoxItem = new BooleanChoice();

        public Trailer()
        {
        }

        /// <summary>
        /// Only this constructor links the checkbox and the trailer record; the parameterless one
        /// leaves MovieTrailer null.
        /// </summary>
        public Trailer(MovieTrailer movieTrailer, EntitySet<MovieTrailer_Genre> genres, EntitySet<MovieTrailer_Person> persons)
        {
            this.MovieTrailer = movieTrailer;

            this.CheckBoxItem.Description = "Watched";
            // The stored flag is loaded before the handler is attached, so loading it does not
            // write it back.
            this.CheckBoxItem.Value = MovieTrailer.Watched;
            this.CheckBoxItem.PropertyChanged += new PropertyChangedEventHandler(CheckBoxItem_PropertyChanged);

            MovieTrailer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Trailer_PropertyChanged);
        }

        void Trailer_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Watched")
                MyMoviesBrowserBusiness.MarkTrailerAsWatched(MovieTrailer, MovieTrailer.Watched);
        }


        public string Title { get { return MovieTrailer.Title; } }
        public string Runtime { get { return MovieTrailer.Runtime; } }

        /// <summary>
        /// A missing studio, director or rating reads as an empty string rather than null.
        /// </summary>
        public string Studio { get { return MovieTrailer.Studio == null ? "" : MovieTrailer.Studio.StudioName; } }
        public string Director { get { return MovieTrailer.Director == null ? "" : MovieTrailer.Director.PersonName; } }
        public string Rating { get { return MovieTrailer.Rating == null ? "" : MovieTrailer.Rating.RatingDesc; } }
        public string Description { get { return MovieTrailer.Description; } }
        /// <summary>
        /// Joins the genre descriptions with commas and no spaces, as in Action,Drama, and is empty
        /// when there are none.
        /// </summary>
        public string GenreString { get { return string.Join(",", MovieTrailer.MovieTrailer_Genres.Select(g => g.Genre.GenreDesc).ToArray()); } }

        public List<MediaFile> Files { get; set; }

        public List<CastMember> Cast { get; set; }

        public Image Image { get; set; }

        public bool ShowBackgroundImage
        {
            get
            {
                // Background art is a fanart.jpg in the trailer folder; when that file is absent,
                // BackgroundImage returns the clear resource instead.
                string imagePath = Path.Combine(MovieTrailer.MovieFolder, "fanart.jpg");
                return File.Exists(imagePath);
            }
        }

        public Image BackgroundImage
        {
            get
            {
                string imagePath = Path.Combine(MovieTrailer.MovieFolder, "fanart.jpg");
                if (File.Exists(imagePath))
                    return new Image("file://" + imagePath);
                else
                    return new Image("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/clear");

            }
        }

        public void GetFiles()
        {
            // Each call rebuilds the list from disk.
            Files = new List<MediaFile>();
                        
            DirectoryInfo movieDirectory = new DirectoryInfo(MovieTrailer.MovieFolder);
            List<FileInfo> mediaFiles = new List<FileInfo>();
            foreach (string extension in extensions)
                mediaFiles.AddRange(movieDirectory.GetFiles(extension));

            // A lone file is labelled Watch so the page shows a single play entry; with several
            // files, each keeps its own name and they are ordered oldest write time first.
            if (mediaFiles.Count == 1)
            {
                // Single file, so auto playback
                Files.Add(new MediaFile() { FileName = "Watch", Path = mediaFiles[0].FullName });
            }
            else
            {
                foreach (FileInfo file in mediaFiles.OrderBy(f => f.LastWriteTime))
                {
                    Files.Add(new MediaFile() { FileName = file.Name, Path = file.FullName });
                }
            }
        }

        /// <summary>
        /// Media Center app events.
        /// </summary>
        private void CheckBoxItem_PropertyChanged(IPropertyObject sender, string property)
        {
            // Only Value changes are copied to the record; other property notifications are
            // ignored.
            if (property == "Value")
            {
                MovieTrailer.Watched = CheckBoxItem.Value;
            }
        }
    }
}
