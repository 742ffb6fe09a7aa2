/*
 * Keeps per-file playback state (a resume position in seconds and a played flag), and imports and
 * picks movie trailers, all through LINQ to SQL data contexts. Each method opens its own new
 * context from GetNewMyMoviesBrowserDataContext, so calls share no tracked objects and each write
 * is submitted before the method returns. ImportFolder reads a movie.xml from a trailer folder and
 * upserts the trailer row and its rating, studio, director, genres and cast, finding each by name
 * and creating it when absent. GetSimilarTrailers maps a title's genres from the MyMovies database
 * onto trailer genre names, picks unwatched trailers at random before watched ones, and returns
 * the newest .mov or .wmv file of each pick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using MyMoviesBrowserLibrary.MyMovies;
using System.IO;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace MyMoviesBrowserLibrary
{
    public class MyMoviesBrowserBusiness
    {
        /// <summary>
        /// The server name comes from Settings and the instance and catalog are fixed, so every
        /// caller gets a separate context on the same database; callers here never dispose it.
        /// </summary>
        public static MyMoviesBrowserDataContext GetNewMyMoviesBrowserDataContext()
        {
            return new MyMoviesBrowserDataContext(String.Format("Data Source={0}\\MYMOVIES;Initial Catalog='MyMoviesBrowser';Persist Security Info=True;User ID=sa;Password=YOUR_PASSWORD", Settings.Default.MyMoviesServerName));
        }

        // Returns the last playstate
        public static int GetPlaybackTime(string filePath)
        {
            MyMoviesBrowserDataContext context = GetNewMyMoviesBrowserDataContext();
            // FirstOrDefault means that if several rows share a MediaUrl, the first one returned
            // wins; a file with no row reads as 0 seconds.
            MediaPlayback mediaPlayback = context.MediaPlaybacks.FirstOrDefault(m => m.MediaUrl == filePath);
            if (mediaPlayback == null) return 0;
            return mediaPlayback.PlaybackTime;
        }

        public static void SetPlaybackTime(string filePath, int seconds)
        {
            MyMoviesBrowserDataContext context = GetNewMyMoviesBrowserDataContext();
            MediaPlayback mediaPlayback = context.MediaPlaybacks.FirstOrDefault(m => m.MediaUrl == filePath);
            // Upsert keyed on MediaUrl: a row made here keeps MediaPlaybackId 0 until the database
            // assigns one, so Id 0 marks it as needing InsertOnSubmit, while a found row is
            // already tracked and only needs SubmitChanges.
            if (mediaPlayback == null)
                mediaPlayback = new MediaPlayback() { MediaUrl = filePath };
            mediaPlayback.PlaybackTime = seconds;

            if (mediaPlayback.MediaPlaybackId == 0) context.MediaPlaybacks.InsertOnSubmit(mediaPlayback);

            context.SubmitChanges();
        }

        /// <summary>
        /// Same upsert as SetPlaybackTime, but only Played is set, so a new row keeps the entity's
        /// default PlaybackTime.
        /// </summary>
        public static void SetPlayed(string filePath, bool played)
        {
            MyMoviesBrowserDataContext context = GetNewMyMoviesBrowserDataContext();
            MediaPlayback mediaPlayback = context.MediaPlaybacks.FirstOrDefault(m => m.MediaUrl == filePath);
            if (mediaPlayback == null)
                mediaPlayback = new MediaPlayback() { MediaUrl = filePath };
            mediaPlayback.Played = played;

            if (mediaPlayback.MediaPlaybackId == 0) context.MediaPlaybacks.InsertOnSubmit(mediaPlayback);

            context.SubmitChanges();
        }

        public static bool CheckWatched(string filePath)
        {
            MyMoviesBrowserDataContext context = GetNewMyMoviesBrowserDataContext();
            // A file with no playback row counts as not watched.
            MediaPlayback mediaPlayback = context.MediaPlaybacks.FirstOrDefault(m => m.MediaUrl == filePath);
            if (mediaPlayback == null) return false;
            return mediaPlayback.Played;
        }

        public static void MarkTrailerAsWatched(MovieTrailer movieTrailer, bool played)
        {
            MyMoviesBrowserDataContext context = GetNewMyMoviesBrowserDataContext();
            // Writes straight to the table with parameters @p0 and @p1, outside change tracking,
            // so a MovieTrailer object already loaded elsewhere keeps its old Watched value.
            context.ExecuteCommand("update MovieTrailers set Watched = @p0 where MovieTrailerId = @p1",
                played, movieTrailer.MovieTrailerId);
        }

        public static List<string> GetSimilarTrailers(Title title, int number)
        {
            MyMoviesDataContext myMoviesContext = MyMoviesBusiness.GetNewMyMoviesDataContext();
            MyMoviesBrowserDataContext context = GetNewMyMoviesBrowserDataContext();

            var moviesGenreJoin = from tg in myMoviesContext.TitleGenres
                                  join g in myMoviesContext.Genres on tg.intGenre equals g.intId
                                  where tg.intTitle == title.intId
                                  select new { tg, g };
            List<MyMovies.Genre> genres = moviesGenreJoin.Select(tg => tg.g).ToList();
            List<string> genreStrings = genres.Select(g => g.nvcName).ToList<string>();
            // convert the genres
            for (int i = 0; i < genreStrings.Count(); i++)
			{
			    // Example: a title tagged Action and Adventure yields "Action and Adventure"
			    // twice, which does not affect the Contains test below. Names not listed pass
			    // through unchanged and match only trailer genres with exactly the same text.
			    if (genreStrings[i]=="Suspense/Thriller") genreStrings[i]="Thriller";
                else if (genreStrings[i]=="Action") genreStrings[i]="Action and Adventure";
                else if (genreStrings[i]=="Adventure") genreStrings[i]="Action and Adventure";
                else if (genreStrings[i]=="Science-Fiction") genreStrings[i]="Science Fiction";
			}

            // A trailer is returned once for each matching genre row, so a trailer that shares
            // several genres with the film appears several times in these lists; a pick takes
            // out every copy.
            var trailers = from mg in context.MovieTrailer_Genres
                         where genreStrings.Contains(mg.Genre.GenreDesc)
                         select mg.MovieTrailer;

            // Each ToList runs the trailer query separately against the database, once for each
            // list.
            var watched = trailers.Where(t => t.Watched == true).ToList();
            var notWatched = trailers.Where(t => t.Watched == false).ToList();

            List<MovieTrailer> titles = new List<MovieTrailer>();

            Random rnd = new Random();

            // Example with number 5 and three distinct unwatched trailers: all three are taken
            // here and the watched loop fills the last two. RemoveAll compares references, which
            // works because one context returns the same object for the same row, so no trailer is
            // picked twice; a trailer with more copies is more likely to be drawn.
            while (notWatched.Count > 0 && (titles.Count<number))
            {
                var randomSelection = rnd.Next(0, notWatched.Count);
                var temp = notWatched[randomSelection];
                titles.Add(temp);
                notWatched.RemoveAll(t => t == temp);
            }
            // Watched trailers only fill the slots left after the unwatched ones run out.
            while (watched.Count > 0 && (titles.Count < number))
            {
                var randomSelection = rnd.Next(0, watched.Count);
                var temp = watched[randomSelection];
                titles.Add(temp);
                watched.RemoveAll(t => t == temp);
            }

            List<string> trailerFiles = new List<string>();
            foreach (var trailer in titles)
            {
                // get the lastest file from this directory
                DirectoryInfo di = new DirectoryInfo(trailer.MovieFolder);
                // Missing folders and folders with neither file type are skipped, so the result
                // can hold fewer than number paths and its order does not line up with titles by
                // index.
                if (di.Exists)
                {
                    // Ascending LastWriteTime followed by LastOrDefault gives the most recently
                    // written file; a .mov is chosen even when a newer .wmv exists.
                    FileInfo fileInfo = di.GetFiles("*.mov").OrderBy(f => f.LastWriteTime).LastOrDefault();
                    if (fileInfo != null)
                    {
                        trailerFiles.Add(fileInfo.FullName);
                        continue;
                    }
                    fileInfo = di.GetFiles("*.wmv").OrderBy(f => f.LastWriteTime).LastOrDefault();
                    if (fileInfo != null)
                    {
                        trailerFiles.Add(fileInfo.FullName);
                        continue;
                    }
                }
            }

            return trailerFiles;
        }

        public static MovieTrailer ImportFolder(string movieDirectory)
        {
            MyMoviesBrowserDataContext context = GetNewMyMoviesBrowserDataContext();

            // These eager-load the trailer's links, director and rating with it; LINQ to SQL only
            // accepts LoadOptions before the context runs its first query, so this must stay ahead
            // of the lookups below.
            var options = new DataLoadOptions();
            options.LoadWith<MovieTrailer>(m => m.MovieTrailer_Genres);
            options.LoadWith<MovieTrailer>(m => m.MovieTrailer_Persons);
            options.LoadWith<MovieTrailer>(m => m.Director);
            options.LoadWith<MovieTrailer>(m => m.Rating);
            options.LoadWith<MovieTrailer_Person>(m => m.Person);
            options.LoadWith<MovieTrailer_Genre>(m => m.Genre);
            // Assign the options to the current data context
            context.LoadOptions = options;

            FileInfo movieXml = new FileInfo(Path.Combine(movieDirectory, "movie.xml"));
            // A missing movie.xml, a missing movieinfo root, or an absent or zero id returns null
            // before anything is written; a non-numeric id makes int.Parse throw.
            if (!movieXml.Exists) return null;

            XDocument doc = XDocument.Load(movieXml.FullName);
            var movieInfo = doc.Element("movieinfo");
            if (movieInfo == null) return null;

            int appleId = 0;
            if (movieInfo.Attribute("id") != null)
                appleId = int.Parse(movieInfo.Attribute("id").Value);
            if (appleId == 0) return null;

            // Re-importing the same id updates the existing row and repoints MovieFolder at this
            // directory; SingleOrDefault throws if two rows share a MovieInfoId.
            MovieTrailer mt = context.MovieTrailers.SingleOrDefault(m => m.MovieInfoId == appleId);
            if (mt == null)
            {
                mt = new MovieTrailer();
                mt.MovieInfoId = appleId;
            }

            mt.MovieFolder = movieDirectory;

            if (movieInfo.Element("info") != null)
            {
                var info = movieInfo.Element("info");
                if (info.Element("title") != null)
                {
                    mt.Title = info.Element("title").Value;
                    mt.SortTitle = mt.Title;
                    // Example: "The Matrix" gives "Matrix, The". The test ignores case through
                    // ToLower, but Substring keeps the rest of the title as written.
                    if (mt.SortTitle.ToLower().StartsWith("the "))
                    {
                        mt.SortTitle = mt.SortTitle.Substring(4) + ", The";
                    }
                }
                if (info.Element("runtime") != null)
                    mt.Runtime = info.Element("runtime").Value;

                if (info.Element("rating") != null)
                {
                    string ratingDesc = info.Element("rating").Value;
                    if (!String.IsNullOrEmpty(ratingDesc))
                    {
                        // Ratings are found or created by exact description and linked through the
                        // rating's collection; a new rating is only inserted on a later
                        // SubmitChanges.
                        var rating = context.Ratings.SingleOrDefault(r => r.RatingDesc == ratingDesc);
                        if (rating == null)
                        {
                            rating = new Rating() { RatingDesc = ratingDesc };
                            context.Ratings.InsertOnSubmit(rating);
                        }
                        rating.MovieTrailers.Add(mt);
                    }
                }

                if (info.Element("studio") != null)
                {
                    string studioName = info.Element("studio").Value;
                    if (!String.IsNullOrEmpty(studioName))
                    {
                        var studio = context.Studios.SingleOrDefault(s => s.StudioName == studioName);
                        if (studio == null)
                        {
                            studio = new Studio() { StudioName = studioName };
                            context.Studios.InsertOnSubmit(studio);
                        }
                        studio.MovieTrailers.Add(mt);
                    }
                }

                if (info.Element("postdate") != null)
                {
                    DateTime temp;
                    if (DateTime.TryParse(info.Element("postdate").Value, out temp))
                        mt.PostDate = temp;
                }

                if (info.Element("releasedate") != null)
                {
                    DateTime temp;
                    if (DateTime.TryParse(info.Element("releasedate").Value, out temp))
                        mt.ReleaseDate = temp;
                }

                if (info.Element("director") != null)
                {
                    string directorName = info.Element("director").Value;
                    if (!String.IsNullOrEmpty(directorName))
                    {
                        var director = context.Persons.SingleOrDefault(p => p.PersonName == directorName);
                        if (director == null)
                        {
                            director = new Person() { PersonName = directorName };
                            context.Persons.InsertOnSubmit(director);
                            // New persons and genres are submitted at once, which also sends
                            // anything else pending on this context at that moment, such as a new
                            // rating or studio added above.
                            context.SubmitChanges();
                        }
                        director.MovieTrailers.Add(mt);
                    }
                }

                if (info.Element("description") != null)
                    mt.Description = info.Element("description").Value;
            }

            if (movieInfo.Element("genre") != null)
            {
                foreach (XElement xGenre in movieInfo.Element("genre").Descendants("name"))
                {
                    // Each genre name under genre is looked up or created; the check against mt's
                    // existing links keeps a re-import from adding a second link row for the same
                    // genre.
                    Genre genre = context.Genres.SingleOrDefault(g => g.GenreDesc == xGenre.Value);
                    if (genre == null)
                    {
                        genre = new Genre() { GenreDesc = xGenre.Value };
                        context.Genres.InsertOnSubmit(genre);
                        context.SubmitChanges();
                    }
                    MovieTrailer_Genre movieGenre = mt.MovieTrailer_Genres.SingleOrDefault(m => m.Genre == genre);
                    if (movieGenre == null)
                    {
                        movieGenre = new MovieTrailer_Genre();
                        mt.MovieTrailer_Genres.Add(movieGenre);
                        genre.MovieTrailer_Genres.Add(movieGenre);
                    }
                }
            }

            // The poster path is always set to folder.jpg in this directory, whether or not that
            // file exists.
            mt.PosterLocation = Path.Combine(movieDirectory, "folder.jpg");

            if (movieInfo.Element("cast") != null)
            {
                foreach (XElement xCast in movieInfo.Element("cast").Descendants("name"))
                {
                    // Cast members share the Persons table with directors, so the same name
                    // resolves to the same person row.
                    Person p = context.Persons.SingleOrDefault(g => g.PersonName == xCast.Value);
                    if (p == null)
                    {
                        p = new Person() { PersonName = xCast.Value };
                        context.Persons.InsertOnSubmit(p);
                        context.SubmitChanges();
                    }
                    MovieTrailer_Person moviePerson = mt.MovieTrailer_Persons.SingleOrDefault(m => m.Person == p);
                    if (moviePerson == null)
                    {
                        moviePerson = new MovieTrailer_Person();
                        mt.MovieTrailer_Persons.Add(moviePerson);
                        p.MovieTrailer_Persons.Add(moviePerson);
                    }
                }
            }

            mt.DateUpdated = DateTime.Now;

            // A trailer not found earlier still has MovieTrailerId 0 and is queued for insert
            // here; one that was found is already tracked.
            if (mt.MovieTrailerId == 0) context.MovieTrailers.InsertOnSubmit(mt);

            // One final submit writes the trailer, its fields and any links or lookups still
            // pending.
            context.SubmitChanges();



            return mt;
        }
    }
}
