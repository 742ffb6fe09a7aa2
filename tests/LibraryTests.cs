/*
 * Exercises the movie library's business layer: resume time and watched flag per media file,
 * marking one trailer watched, importing a trailer folder from its movie.xml, and choosing similar
 * trailers for a catalogue title by genre. Each test makes its own rows with random ids or GUID
 * paths, so data left by earlier runs does not collide with it. Stored values are read back by id
 * rather than through the objects that were written.
 */
using System;
using System.IO;
using System.Linq;
using MyMoviesBrowserLibrary;
using MyMoviesBrowserLibrary.MyMovies;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ResumeDataIsKeptInOneRowPerFile()
        {
            Db.Context();
            // The GUID makes a path no earlier run has used, so the zero time and false flag
            // asserted next are what an unknown file yields.
            string file = "/media/" + Guid.NewGuid() + ".avi";
            Assert.Equal(0, MyMoviesBrowserBusiness.GetPlaybackTime(file));
            Assert.False(MyMoviesBrowserBusiness.CheckWatched(file));

            // Time, then played, then time again: the second time must replace the first (125
            // becomes 300) without clearing the watched flag set in between.
            MyMoviesBrowserBusiness.SetPlaybackTime(file, 125);
            MyMoviesBrowserBusiness.SetPlayed(file, true);
            MyMoviesBrowserBusiness.SetPlaybackTime(file, 300);

            Assert.Equal(300, MyMoviesBrowserBusiness.GetPlaybackTime(file));
            Assert.True(MyMoviesBrowserBusiness.CheckWatched(file));
            // One MediaPlaybacks row for the URL shows the three writes updated a single row
            // rather than adding one per call.
            Assert.Single(Db.Context().MediaPlaybacks.Where(m => m.MediaUrl == file));
        }

        [Fact]
        public void MarkTrailerAsWatchedChangesThatTrailerOnly()
        {
            var context = Db.Context();
            var first = new MovieTrailer { Title = "First" };
            var second = new MovieTrailer { Title = "Second" };
            // Both trailers are submitted before the mark call so each has its MovieTrailerId;
            // second is the control that must stay unwatched.
            context.MovieTrailers.InsertAllOnSubmit(new[] { first, second });
            context.SubmitChanges();

            MyMoviesBrowserBusiness.MarkTrailerAsWatched(first, true);

            // The trailers are fetched again by id instead of reusing first and second, so the
            // asserts check stored rows, not the in-memory objects.
            var fresh = Db.Context();
            Assert.True(fresh.MovieTrailers.Single(t => t.MovieTrailerId == first.MovieTrailerId).Watched);
            Assert.False(fresh.MovieTrailers.Single(t => t.MovieTrailerId == second.MovieTrailerId).Watched);
        }

        [Fact]
        public void ImportFolderStoresTheMovieAndItsLinksOnce()
        {
            Db.Context();
            string folder = Db.TempFolder();
            // The id stays in 100000–899999 and also feeds the studio name and release day checked
            // below.
            int id = new Random().Next(100000, 900000);
            // "Ann Vale" is both director and actor, so the asserts can check that the two links
            // share one Person row.
            File.WriteAllText(Path.Combine(folder, "movie.xml"), Db.MovieXml(id, "The Long Night", "PG-13", "Ann Vale",
                new[] { "Drama", "Thriller" }, new[] { "Ann Vale", "Bo Ross" }));

            MovieTrailer imported = MyMoviesBrowserBusiness.ImportFolder(folder);
            // Importing the same folder twice must return the same trailer rather than adding a
            // second row.
            MovieTrailer again = MyMoviesBrowserBusiness.ImportFolder(folder);

            Assert.Equal(imported.MovieTrailerId, again.MovieTrailerId);
            var context = Db.Context();
            MovieTrailer stored = context.MovieTrailers.Single(t => t.MovieInfoId == id);
            // The leading article moves to the end for sorting: "The Long Night" becomes "Long
            // Night, The".
            Assert.Equal("Long Night, The", stored.SortTitle);
            Assert.Equal("PG-13", stored.Rating.RatingDesc);
            Assert.Equal("Studio " + id, stored.Studio.StudioName);
            Assert.Equal("Ann Vale", stored.Director.PersonName);
            // The day is 10 plus the id's last digit, so id 123457 gives day 17.
            Assert.Equal(new DateTime(2008, 6, 10 + id % 10), stored.ReleaseDate);
            // Names are ordered so the comparison does not depend on the order of the link rows.
            Assert.Equal(new[] { "Drama", "Thriller" }, stored.MovieTrailer_Genres.Select(g => g.Genre.GenreDesc).OrderBy(g => g));
            Assert.Equal(new[] { "Ann Vale", "Bo Ross" }, stored.MovieTrailer_Persons.Select(p => p.Person.PersonName).OrderBy(p => p));
            Assert.Equal(stored.DirectorPersonId, stored.MovieTrailer_Persons.Single(p => p.Person.PersonName == "Ann Vale").PersonId);
            // One "Ann Vale" row after two imports shows the director and actor links reuse one
            // Person across imports.
            Assert.Single(context.Persons.Where(p => p.PersonName == "Ann Vale"));
        }

        [Fact]
        public void ImportFolderRejectsAFolderWithoutMovieXmlOrId()
        {
            Db.Context();
            string folder = Db.TempFolder();
            // A folder without movie.xml and then one whose movie.xml has no id must both give
            // null rather than a trailer.
            Assert.Null(MyMoviesBrowserBusiness.ImportFolder(folder));
            File.WriteAllText(Path.Combine(folder, "movie.xml"), "<movieinfo><info><title>No Id</title></info></movieinfo>");
            Assert.Null(MyMoviesBrowserBusiness.ImportFolder(folder));
        }

        [Fact]
        public void SimilarTrailersShareAGenreAndComeUnwatchedFirst()
        {
            // Only this test's trailers carry a genre; the film's "Suspense/Thriller" is matched as "Thriller".
            Db.Context().ExecuteCommand("delete from MovieTrailer_Genres");
            var myMovies = MyMoviesBusiness.GetNewMyMoviesDataContext();
            var title = new Title { nvcName = "Film", SortTitle = "Film" };
            var thriller = new MyMoviesBrowserLibrary.MyMovies.Genre { nvcName = "Suspense/Thriller" };
            var own = new MyMoviesBrowserLibrary.MyMovies.Genre { nvcName = "Documentary" };
            myMovies.Titles.InsertOnSubmit(title);
            myMovies.Genres.InsertAllOnSubmit(new[] { thriller, own });
            // The title and genres are submitted first so their intId values exist before the
            // TitleGenre rows use them.
            myMovies.SubmitChanges();
            myMovies.TitleGenres.InsertAllOnSubmit(new[] { new TitleGenre { intTitle = title.intId, intGenre = thriller.intId }, new TitleGenre { intTitle = title.intId, intGenre = own.intId } });
            myMovies.SubmitChanges();

            // Three trailers of the film's genre: two watched, one not, which also has the film's other genre; each folder holds trailer files.
            string[] folders = new string[3];
            for (int i = 0; i < 3; i++)
            {
                folders[i] = Db.TempFolder();
                File.WriteAllText(Path.Combine(folders[i], "movie.xml"), Db.MovieXml(new Random().Next(100000, 900000), "Similar " + i, "R", "Di " + i, i == 0 ? new[] { "Thriller", "Documentary" } : new[] { "Thriller" }, new string[0]));
                MovieTrailer t = MyMoviesBrowserBusiness.ImportFolder(folders[i]);
                // i > 0 is false only for the first trailer, so folder 0 holds the single
                // unwatched one, the one that also has Documentary.
                MyMoviesBrowserBusiness.MarkTrailerAsWatched(t, i > 0);
            }
            File.WriteAllText(Path.Combine(folders[0], "a.wmv"), "");
            File.WriteAllText(Path.Combine(folders[0], "old.mov"), "");
            // old.mov is backdated two days and new.mov is written last, so new.mov is the most
            // recently written file in folder 0.
            File.SetLastWriteTime(Path.Combine(folders[0], "old.mov"), DateTime.Now.AddDays(-2));
            File.WriteAllText(Path.Combine(folders[0], "new.mov"), "");
            File.WriteAllText(Path.Combine(folders[1], "b.wmv"), "");
            File.WriteAllText(Path.Combine(folders[2], "c.wmv"), "");

            // Asking for 2 out of three matching trailers checks that the count is a limit.
            var similar = MyMoviesBrowserBusiness.GetSimilarTrailers(title, 2);

            Assert.Equal(2, similar.Count);
            // The unwatched trailer comes first, and new.mov is the file picked from its folder.
            Assert.Equal(Path.Combine(folders[0], "new.mov"), similar[0]);
            // The second place may go to either watched trailer, since both match only on
            // Thriller.
            Assert.Contains(similar[1], new[] { Path.Combine(folders[1], "b.wmv"), Path.Combine(folders[2], "c.wmv") });
        }
    }
}
