/*
 * Drives the add-in the way its host does: each test launches AddIn on a new AddInHost, the static
 * Navigated event hands over the page session, and the helpers read the current page's model from
 * its properties and invoke its commands by their description text. Every dialog is recorded and
 * answered with the answer field, which the playback test switches between resuming and starting
 * over. Results are checked through the page models, the business layer's saved positions and
 * watched flags, and database rows read through Db.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using MyMoviesBrowser;
using MyMoviesBrowserLibrary;
using MyMoviesBrowserLibrary.MyMovies;
using Xunit;

namespace Tests
{
    /// <summary>Runs the add-in as the host does: the entry class is launched, and the pages it is sent to are followed.</summary>
    public class AddInTests : IDisposable
    {
        readonly AddInHost host = new AddInHost();
        /// <summary>
        /// Replaced on each navigation by Navigated, so the helpers below look at the page the
        /// add-in went to last; it is null until the first navigation.
        /// </summary>
        HistoryOrientedPageSession session;
        /// <summary>
        /// Text of each dialog in the order shown; tests count it to tell whether a resume prompt
        /// appeared.
        /// </summary>
        readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Returned for every dialog: in the playback test CustomButton1 resumes at the saved
        /// position and CustomButton2 starts from zero.
        /// </summary>
        DialogResult answer = DialogResult.CustomButton1;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own host, dialog list
        /// and answer; the current folder is the project root because stored folders are relative
        /// to it.
        /// </summary>
        public AddInTests()
        {
            Db.Context();
            Directory.SetCurrentDirectory(Db.Root);
            Settings.Default.TVFolder = new List<string> { Db.Sample("tv") };
            // Navigated is static, so Dispose removes this handler; left attached it would keep
            // setting a finished test's session.
            HistoryOrientedPageSession.Navigated += Navigated;
            host.MediaCenterEnvironment.DialogAnswer = (text, buttons) => { dialogs.Add(text); return answer; };
        }

        public void Dispose()
        {
            HistoryOrientedPageSession.Navigated -= Navigated;
        }

        void Navigated(HistoryOrientedPageSession s) => session = s;

        void Launch() => new AddIn().Launch(host);

        string Page => session.CurrentSource.Substring("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/".Length);

        /// <summary>
        /// Single throws when the page holds no property value of type T or more than one, so a
        /// wrong page fails the test at once.
        /// </summary>
        T Model<T>() => session.CurrentProperties.Values.OfType<T>().Single();

        static IList Content(object page) => ((ContentPage)page).Content;

        static string[] Items(object page) => Content(page).Cast<ModelItem>().Select(i => i.Description).ToArray();

        /// <summary>
        /// The first command whose description matches exactly is invoked; First throws when none
        /// matches.
        /// </summary>
        void Invoke(string description)
        {
            object page = session.CurrentProperties.Values.OfType<ContentPage>().Single();
            Content(page).Cast<Command>().First(c => c.Description == description).Invoke();
        }

        /// <summary>What the page's markup does with typed letters: moves the focus by JILindex when the page announces it, then clears the text.</summary>
        static int Jump(ContentPage page, int focus, string letters)
        {
            // The result adds the announced JILindex to this focus, so it acts as a move from it:
            // from focus 2, a JILindex of -1 gives 1.
            page.Index = new IntRangedValue() { Value = focus };
            PropertyInfo jump = typeof(ContentPage).GetProperty("JILindex", BindingFlags.Instance | BindingFlags.NonPublic);
            PropertyInfo text = typeof(ContentPage).GetProperty("JILDisplayValue", BindingFlags.Instance | BindingFlags.NonPublic);
            int moved = 0;
            // moved stays 0 when JILindex is not announced, so letters that match nothing leave
            // the focus where it was.
            PropertyChangedEventHandler announced = (sender, property) => { if (property == "JILindex") moved = (int)jump.GetValue(page, null); };
            page.PropertyChanged += announced;
            text.SetValue(page, letters, null);
            // Unsubscribed before the text is cleared, so whatever clearing announces cannot
            // change moved.
            page.PropertyChanged -= announced;
            text.SetValue(page, "", null);
            return focus + moved;
        }

        static string ImportTrailer(string title, string genre)
        {
            string folder = Db.TempFolder();
            // Random.Next excludes its upper bound, so ids run from 100000 to 899999 and repeated
            // imports are unlikely to share one.
            File.WriteAllText(Path.Combine(folder, "movie.xml"), Db.MovieXml(new Random().Next(100000, 900000), title, "PG", "Dir", new[] { genre }, new string[0]));
            File.WriteAllText(Path.Combine(folder, title + ".mov"), "");
            MyMoviesBrowserBusiness.ImportFolder(folder);
            return Path.Combine(folder, title + ".mov");
        }

        [Fact]
        public void TheMainMenuOffersThePartsAndTypedLettersJump()
        {
            Launch();
            Assert.Equal("Menu", Page);
            MainMenu menu = Model<MainMenu>();
            Assert.Equal(new[] { "Movies", "Trailers", "TV Shows" }, Items(menu));
            // From the first item, tv moves to index 2, TV Shows; the same call again gives the
            // same answer, so Jump leaves no letters behind.
            Assert.Equal(2, Jump(menu, 0, "tv"));
            Assert.Equal(2, Jump(menu, 0, "tv"));
            // From index 2, tz moves by -1 to Trailers; x, which starts no item, leaves the focus
            // at 1.
            Assert.Equal(1, Jump(menu, 2, "tz"));
            Assert.Equal(1, Jump(menu, 1, "x"));
        }

        [Fact]
        public void MoviesAreListedFilteredAndOpenedFromTheMenus()
        {
            Launch();
            Invoke("Movies");
            Assert.Equal("MovieMenu", Page);
            Assert.Equal(new[] { "All Titles", "Categories", "Genres", "MPAA Ratings", "Ratings", "Series" }, Items(Model<MovieMenu>()));

            Invoke("All Titles");
            MovieGallery gallery = Model<MovieGallery>();
            string[] titles = Items(gallery);
            // Items show Title but are ordered by SortTitle, which may differ from it.
            Assert.Equal(gallery.Movies.OrderBy(m => m.SortTitle).Select(m => m.Title), titles);
            Assert.Subset(new HashSet<string>(titles), new HashSet<string> { "Apples and Oranges", "The Harbor", "The Harbor II", "Zebra Crossing" });

            Choice filters = gallery.Filters;
            filters.Chosen = filters.Options.Cast<Filter>().Single(f => f.FilterId == 7);
            Assert.DoesNotContain("Apples and Oranges", Items(gallery));
            filters.Chosen = filters.Options.Cast<Filter>().Single(f => f.FilterId == 1);
            var items = Content(gallery).Cast<ThumbnailCommand>().ToList();
            Assert.Equal("May 1, 2008", items.Single(i => i.Description == "The Harbor").Metadata);
            // ShowHeading must be true for the first item and for each item whose Metadata differs
            // from the one before: Metadata A, A, B gives true, false, true.
            Assert.Equal(items.Select((item, n) => n == 0 || items[n - 1].Metadata != item.Metadata), items.Select(i => i.ShowHeading));

            items.Single(i => i.Description == "Apples and Oranges").Invoke();
            Assert.Equal("MovieDetailsPage", Page);
            MyMovie apples = (MyMovie)session.CurrentProperties["Movie"];
            Assert.Equal("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/NoImage", apples.Image.Source);
            Assert.Equal("Apples and Oranges.avi", apples.Files.Single().FileName);

            session.BackPage();
            session.BackPage();
            Invoke("Genres");
            // Intersect keeps the menu's own order, so this checks that these four genres are
            // present and in this order.
            Assert.Equal(new[] { "Comedy", "Drama", "Science-Fiction", "Suspense/Thriller" }, Items(Model<MovieMenu>()).Intersect(new[] { "Comedy", "Drama", "Science-Fiction", "Suspense/Thriller" }));
            Invoke("Comedy");
            Assert.Equal(new[] { "Apples and Oranges" }, Items(Model<MovieGallery>()));
            Content(Model<MovieGallery>()).Cast<Command>().Single().Invoke();
            // Three steps back: details, the Comedy gallery and the genre menu, returning to the
            // movie menu for Series.
            session.BackPage();
            session.BackPage();
            session.BackPage();

            Invoke("Series");
            Assert.Equal(new[] { "The Harbor" }, Items(Model<MovieMenu>()));
            Invoke("The Harbor");
            // The sequel is listed first; Last opens The Harbor, whose picture is folder.jpg under
            // the relative sample folder.
            Assert.Equal(new[] { "The Harbor II", "The Harbor" }, Items(Model<MovieGallery>()));
            Content(Model<MovieGallery>()).Cast<Command>().Last().Invoke();
            Assert.Equal("file://stubs/data/movies/The Harbor/folder.jpg", ((MyMovie)session.CurrentProperties["Movie"]).Image.Source);
        }

        /// <summary>
        /// Walks Menu, Movies, All Titles and the title, and returns the movie the details page
        /// shows.
        /// </summary>
        MyMovie OpenMovie(string title)
        {
            Launch();
            Invoke("Movies");
            Invoke("All Titles");
            Invoke(title);
            return (MyMovie)session.CurrentProperties["Movie"];
        }

        [Fact]
        public void PlayingAMovieOffersToResumeAndSavesItsPosition()
        {
            MyMovie movie = OpenMovie("Zebra Crossing");
            MediaFile file = movie.Files.Single();
            MediaExperience experience = host.MediaCenterEnvironment.MediaExperience;
            // A saved position of 90 s; with the default answer the prompt shows it as 0:01:30 and
            // playback starts there.
            MyMoviesBrowserBusiness.SetPlaybackTime(file.Path, 90);

            Application.Current.PlayMedia(file, movie);
            Assert.Single(dialogs);
            Assert.Contains("0:01:30", dialogs[0]);
            Assert.Equal(TimeSpan.FromSeconds(90), experience.Transport.Position);
            // Starting playback marks the file watched in the browser's store and the title in the
            // MyMovies Titles table.
            Assert.True(MyMoviesBrowserBusiness.CheckWatched(file.Path));
            Assert.True(MyMoviesBusiness.GetNewMyMoviesDataContext().Titles.Single(t => t.intId == movie.MovieTitle.intId).Watched);
            experience.Simulate(3);
            // Three simulated seconds after resuming at 90 save 90 + 3 = 93.
            Assert.Equal(93, MyMoviesBrowserBusiness.GetPlaybackTime(file.Path));

            // CustomButton2 starts over: two seconds played save 2, not 92.
            answer = DialogResult.CustomButton2;
            Application.Current.PlayMedia(file, movie);
            experience.Simulate(2);
            Assert.Equal(2, MyMoviesBrowserBusiness.GetPlaybackTime(file.Path));

            MyMoviesBrowserBusiness.SetPlaybackTime(file.Path, 1);
            // A saved position of 1 s brings no prompt, so the count stays at 2.
            Application.Current.PlayMedia(file, movie);
            Assert.Equal(2, dialogs.Count);
        }

        [Fact]
        public void AMovieWithTrailersPlaysAPlaylistAndKeepsTheMoviesPosition()
        {
            string trailer = ImportTrailer("Dark Drama", "Drama");
            MyMovie movie = OpenMovie("The Harbor II");
            MediaFile file = movie.Files.Single();
            movie.WatchTrailersCheckBoxItem.Value = true;
            // Trailers are switched on with a count above the trailers present, so the Drama
            // trailer just imported can be queued.
            movie.NumberOfTrailersToPlay = 100;

            Application.Current.PlayMedia(file, movie);

            MediaExperience experience = host.MediaCenterEnvironment.MediaExperience;
            Assert.True(File.Exists(Path.Combine(Settings.DataFolder, "playlist.wpl")));
            Assert.Equal(file.Path, experience.Items.Last());
            Assert.Contains(trailer, experience.Items);
            experience.Simulate(4);
            // Only the movie's position is saved during the playlist: 4 for it, 0 for the trailer.
            Assert.Equal(4, MyMoviesBrowserBusiness.GetPlaybackTime(file.Path));
            Assert.Equal(0, MyMoviesBrowserBusiness.GetPlaybackTime(trailer));
            Assert.True(MyMoviesBrowserBusiness.CheckWatched(file.Path));
        }

        [Fact]
        public void TrailersAreListedByGenreAndMarkedWatchedWhenPlayed()
        {
            ImportTrailer("Bright Comedy", "Comedy");
            Launch();
            Invoke("Trailers");
            Assert.Equal("All Trailers", Items(Model<TrailerMenu>())[0]);
            Invoke("Comedy");
            Assert.Contains("Bright Comedy", Items(Model<TrailerGallery>()));
            Invoke("Bright Comedy");
            Assert.Equal("TrailerDetailsPage", Page);
            Trailer trailer = (Trailer)session.CurrentProperties["Movie"];
            Assert.Equal("Watch", trailer.Files.Single().FileName);

            Application.Current.PlayMedia(trailer.Files[0], trailer);
            // Reads a new context on each call, so the check sees the stored row and not a cached
            // entity.
            Func<bool> stored = () => Db.Context().MovieTrailers.Single(t => t.MovieTrailerId == trailer.MovieTrailer.MovieTrailerId).Watched;
            Assert.True(stored());
            // Clearing the check box writes Watched = false back to the database.
            trailer.CheckBoxItem.Value = false;
            Assert.False(stored());
        }

        [Fact]
        public void TVShowsGoFromFolderToSeriesSeasonsEpisodesAndActors()
        {
            string harbor = Path.Combine(Db.Sample("tv"), "Harbor Lights");
            // Maple Street is not added, yet it is listed beside Harbor Lights and opens straight
            // to its episodes.
            new TVManagerBusinessLayer().AddSeries(70001, harbor);
            Launch();
            Invoke("TV Shows");
            Assert.Equal(new[] { "tv" }, Items(Model<TVMenu>()));
            Invoke("tv");
            Assert.Equal(new[] { "Harbor Lights", "Maple Street" }, Items(Model<SeriesGallery>()));

            Invoke("Harbor Lights");
            Assert.Equal("SeasonGallery", Page);
            Assert.Equal(new[] { "Season 1", "Season 2", "Actors" }, Items(Model<SeasonGallery>()));
            Invoke("Actors");
            Assert.Equal(new[] { "Ana Costa as Mara Quinn", "Luis Ferro as Tom Quinn", "Rui Sol as Narrator" }, Items(Model<ActorsGallery>()));
            session.BackPage();
            Invoke("Season 1");
            // The second episode is shown by its file name without extension.
            Assert.Equal(new[] { "Arrival", "Harbor Lights S01E02" }, Items(Model<EpisodeGallery>()));

            string episode = Path.Combine(harbor, "Season 1", "Harbor Lights S01E02.avi");
            MyMoviesBrowserBusiness.SetPlaybackTime(episode, 30);
            // Invoking an episode plays it at once: one resume prompt, the episode as the only
            // item, position 30 s.
            Invoke("Harbor Lights S01E02");
            Assert.Single(dialogs);
            Assert.Equal(episode, host.MediaCenterEnvironment.MediaExperience.Items.Single());
            Assert.Equal(TimeSpan.FromSeconds(30), host.MediaCenterEnvironment.MediaExperience.Transport.Position);

            session.BackPage();
            session.BackPage();
            Invoke("Maple Street");
            Assert.Equal("EpisodeGallery", Page);
            Assert.Equal(new[] { "Maple Street 1x01", "Maple Street 1x02" }, Items(Model<EpisodeGallery>()));
        }
    }
}
