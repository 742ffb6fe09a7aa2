using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.MediaCenter.UI;
using MyMoviesBrowserLibrary;
using MyMoviesBrowserLibrary.MyMovies;

namespace MyMoviesBrowser
{
    /// <summary>
    /// A title of the movie collection, with its files in the title's folder and its watched state.
    /// </summary>
    public class MyMovie : ModelItem
    {
        private string genre;

        public MyMovie(Title title, string serverName)
        {
            MovieTitle = title;
            CheckBoxItem = new BooleanChoice() { Description = "Watched", Value = title.Watched };
            CheckBoxItem.PropertyChanged += CheckBoxItem_PropertyChanged;
            WatchTrailersCheckBoxItem = new BooleanChoice() { Description = "Watch trailers" };
        }

        public Title MovieTitle { get; private set; }
        public string Title { get { return MovieTitle.nvcName; } }
        public string SortTitle { get { return MovieTitle.SortTitle ?? MovieTitle.nvcName; } }
        public DateTime? ReleaseDate { get { return MovieTitle.datReleaseDate; } }
        public string Studio { get { return MovieTitle.nvcStudio; } }

        /// <summary>
        /// The parental rating, by its number in MyMoviesData's list.
        /// </summary>
        public string Rating
        {
            get
            {
                int certification = MovieTitle.intCertification ?? 0;
                return certification >= 0 && certification < MyMoviesData.parentalRatings.Count ? MyMoviesData.parentalRatings[certification] : "";
            }
        }

        /// <summary>
        /// The first of the title's genres by name, read once.
        /// </summary>
        public string Genre
        {
            get
            {
                if (genre == null)
                {
                    MyMoviesDataContext ctx = MyMoviesBusiness.GetNewMyMoviesDataContext();
                    genre = (from tg in ctx.TitleGenres
                             join g in ctx.Genres on tg.intGenre equals g.intId
                             where tg.intTitle == MovieTitle.intId
                             orderby g.nvcName
                             select g.nvcName).FirstOrDefault() ?? "";
                }
                return genre;
            }
        }

        public string FolderImage
        {
            get
            {
                string image = String.IsNullOrEmpty(MovieTitle.nvcFolder) ? "" : Path.Combine(MovieTitle.nvcFolder, "folder.jpg");
                return File.Exists(image) ? image : "";
            }
        }

        public List<MediaFile> Files { get; set; }
        public Image Image { get; set; }
        public BooleanChoice CheckBoxItem { get; private set; }
        public BooleanChoice WatchTrailersCheckBoxItem { get; private set; }
        public int NumberOfTrailersToPlay { get; set; }

        /// <summary>
        /// The video files in the title's folder, by name; the same extensions as a trailer's.
        /// </summary>
        public void GetFiles()
        {
            DirectoryInfo folder = new DirectoryInfo(MovieTitle.nvcFolder ?? "");
            Files = (folder.Exists ? Trailer.extensions.SelectMany(e => folder.GetFiles(e)) : Enumerable.Empty<FileInfo>())
                .OrderBy(f => f.Name)
                .Select(f => new MediaFile() { FileName = f.Name, Path = f.FullName, Played = MyMoviesBrowserBusiness.CheckWatched(f.FullName) })
                .ToList();
        }

        /// <summary>
        /// The watched box is stored on the title in the movie collection.
        /// </summary>
        private void CheckBoxItem_PropertyChanged(IPropertyObject sender, string property)
        {
            if (property != "Value") return;
            MovieTitle.Watched = CheckBoxItem.Value;
            MyMoviesDataContext ctx = MyMoviesBusiness.GetNewMyMoviesDataContext();
            ctx.Titles.Single(t => t.intId == MovieTitle.intId).Watched = CheckBoxItem.Value;
            ctx.SubmitChanges();
        }
    }
}
