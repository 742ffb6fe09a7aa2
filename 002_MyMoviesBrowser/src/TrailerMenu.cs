/*
 * Builds the trailers menu and opens a gallery for the chosen entry. The "All Trailers" entry
 * carries null data, and each genre entry carries its GenreId. CommandInvoked reads that data back
 * to decide whether to filter the trailers by genre.
 */
using System.Linq;
using MyMoviesBrowserLibrary;

namespace MyMoviesBrowser
{
    /// <summary>
    /// "All Trailers", then one entry per genre that has trailers; each opens a gallery of those trailers.
    /// </summary>
    public class TrailerMenu : MenuPage
    {
        public TrailerMenu()
        {
            Description = "Trailers";
            AddCommand("All Trailers", null);
            MyMoviesBrowserDataContext context = MyMoviesBrowserBusiness.GetNewMyMoviesBrowserDataContext();
            // Only genres linked to at least one trailer get an entry, ordered by description.
            foreach (Genre genre in context.Genres.Where(g => g.MovieTrailer_Genres.Any()).OrderBy(g => g.GenreDesc))
                AddCommand(genre.GenreDesc, genre.GenreId);
        }

        protected override void CommandInvoked(MenuCommand command)
        {
            MyMoviesBrowserDataContext context = MyMoviesBrowserBusiness.GetNewMyMoviesBrowserDataContext();
            IQueryable<MovieTrailer> trailers = context.MovieTrailers;
            // Null data, from "All Trailers", leaves the query unfiltered.
            if (command.Data != null)
                trailers = trailers.Where(t => t.MovieTrailer_Genres.Any(g => g.GenreId == (int)command.Data));
            // The first ToList runs the sorted query in the database. Trailer objects are then
            // built in memory, and the entry's caption becomes the gallery title.
            Application.Current.GoToGalleryPage(new TrailerGallery(trailers.OrderBy(t => t.SortTitle).ToList()
                .Select(t => new Trailer(t, t.MovieTrailer_Genres, t.MovieTrailer_Persons)).ToList(), command.Description));
        }
    }
}
