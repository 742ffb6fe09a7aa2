/*
 * Opens the movie collection's database and queries a movie web API that answers in XML. Every
 * lookup goes through Movies, which builds the request address from the method name and the
 * escaped argument. It then loads the reply and returns each "movie" element. ToMovie turns those
 * elements into Movie objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MyMoviesBrowserLibrary.MyMovies
{
    public class MyMoviesBusiness
    {
        private const string APIURL = "http://api.themoviedb.org/2.1/";
        private const string APIKEY = "YOUR_API_KEY";

        public static MyMoviesDataContext GetNewMyMoviesDataContext()
        {
            // The server comes from the MyMoviesServerName setting. Each call returns a new
            // context.
            return new MyMoviesDataContext(String.Format("Data Source={0}\\MYMOVIES;Initial Catalog='MyMovies';Persist Security Info=True;User ID=sa;Password=YOUR_PASSWORD", Settings.Default.MyMoviesServerName));
        }
    
        public List<Movie> SearchByIMDB(string imdb)
        {
            return Movies("Movie.imdbLookup", imdb).Select(m => ToMovie(m, null)).ToList();
        }

        public List<Movie> SearchByTitle(string title)
        {
            return Movies("Movie.search", title).Select(m => ToMovie(m, null)).ToList();
        }

        /// <summary>
        /// The images of one type ("poster", "backdrop") of a movie, one Movie per image.
        /// </summary>
        public List<Movie> GetMovieInfo(Movie movie, string imageType)
        {
            // Keeps only images whose size attribute is "original". A movie with three such
            // posters gives three Movie objects that share Id and Name and differ in ImageUrl.
            return (from m in Movies("Movie.getImages", movie.Id)
                    from image in m.Descendants(imageType).Elements("image")
                    where (string)image.Attribute("size") == "original"
                    select ToMovie(m, (string)image.Attribute("url"))).ToList();
        }

        private static IEnumerable<XElement> Movies(string method, string argument)
        {
            // The argument is escaped so spaces or slashes in a title stay within one path
            // segment. A failed load throws to the caller.
            return XDocument.Load(String.Format("{0}{1}/en/xml/{2}/{3}", APIURL, method, APIKEY, Uri.EscapeDataString(argument))).Descendants("movie");
        }

        private static Movie ToMovie(XElement m, string imageUrl)
        {
            // A missing element casts to null rather than throwing.
            return new Movie() { Id = (string)m.Element("id"), Name = (string)m.Element("name"), ImdbId = (string)m.Element("imdb_id"), ImageUrl = imageUrl };
        }
    }
}
