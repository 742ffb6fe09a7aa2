/*
 * Drives TVManagerBusinessLayer over copies of sample series folders: search and import,
 * refreshing and adding episode files asynchronously, watched seasons and the saved language, plus
 * movie image lookups through MyMoviesBusiness. Samples are copied into temp folders so moves and
 * writes never touch the originals. Wait turns the event-based async calls into blocking ones by
 * handing a completion callback to the caller's start action.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MyMoviesBrowserLibrary;
using MyMoviesBrowserLibrary.MyMovies;
using Xunit;

namespace Tests
{
    public class TVManagerTests
    {
        /// <summary>
        /// The copy keeps the sample's folder name, because Import searches by that name.
        /// </summary>
        static string CopyOf(string sample)
        {
            string target = Path.Combine(Db.TempFolder(), Path.GetFileName(sample));
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Cutting the sample prefix keeps each file's relative path, subfolders included,
                // under the target.
                string copy = target + file.Substring(sample.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return target;
        }

        /// <summary>Imports a copy of the sample folder as ImportFolderWindow does, choosing the first search result.</summary>
        static (TVManagerBusinessLayer, string) Import(string name)
        {
            Db.Context();
            var bl = new TVManagerBusinessLayer();
            string folder = CopyOf(Db.Sample("tv/" + name));
            Series found = bl.SearchForSeries(new DirectoryInfo(folder).Name).First();
            // Episode files are scanned only when AddSeries returns something non-null.
            if (bl.AddSeries(found.SeriesId, folder) != null)
                bl.UpdateEpisodeFiles(found.SeriesId);
            return (bl, folder);
        }

        static T Wait<T>(Action<Action<T>> start)
        {
            T result = default(T);
            var done = new ManualResetEvent(false);
            // The callback stores the result before signalling, so the value is set when WaitOne
            // returns.
            start(r => { result = r; done.Set(); });
            // The 30-second timeout fails the test instead of hanging if the completed event never
            // fires.
            Assert.True(done.WaitOne(30000));
            return result;
        }

        [Fact]
        public void ImportingAFolderStoresTheSeriesAndItsFilesAndUpdatingAddsNoDuplicates()
        {
            var bl = new TVManagerBusinessLayer();
            Db.Context();
            Assert.Equal(new[] { "Harbor Lights", "Harbor Lights Revisited" }, bl.SearchForSeries("harbor lights").Select(s => s.SeriesName));
            Assert.Empty(bl.SearchForSeries("No Such Show"));

            // The series is imported twice into two different copies; the stored folder must be
            // the second copy and the counts below must not double.
            var (_, folder) = Import("Harbor Lights");
            var (_, again) = Import("Harbor Lights");

            var context = Db.Context();
            Series series = context.Series.Single(s => s.SeriesId == 70001);
            Assert.Equal(again, series.FolderLocation);
            Assert.Equal(60, series.Runtime);
            Assert.Equal(new[] { "Drama", "Mystery" }, series.Series_Genres.Select(g => g.Genre.GenreDesc).OrderBy(g => g));
            // Roles are compared in SortOrder order, not name order.
            Assert.Equal(new[] { "Mara Quinn", "Tom Quinn", "Narrator" }, series.Series_Persons.OrderBy(p => p.SortOrder).Select(p => p.Role));
            Assert.Equal(new[] { 1, 2 }, series.Seasons.Select(s => s.SeasonNumber).OrderBy(n => n));
            Assert.Equal(Path.Combine(again, "Season 2", "folder.jpg"), series.Seasons.Single(s => s.SeasonNumber == 2).ImageLocation);
            Assert.Equal(4, series.Episodes.Count);
            Assert.Equal(2, series.Seasons.Single(s => s.SeasonNumber == 1).Episodes.Count);
            Assert.Equal(5, series.Banners.Count);
            Assert.Single(context.Genres.Where(g => g.GenreDesc == "Mystery"));
            // One Mystery genre and one Luis Ferro row after two imports show that genres and
            // persons are reused.
            Assert.Single(context.Persons.Where(p => p.PersonName == "Luis Ferro"));

            Episode first = series.Episodes.Single(e => e.SeasonNumber == 1 && e.EpisodeNumber == 1);
            Assert.Equal("Arrival", first.EpisodeName);
            Assert.Equal(8.1, first.Rating);
            Assert.Equal(Path.Combine(again, "Season 1", "Harbor Lights S01E01.avi"), first.FileLocation);
            // An episode with no matching file keeps a null FileLocation.
            Assert.Null(series.Episodes.Single(e => e.SeasonNumber == 2 && e.EpisodeNumber == 2).FileLocation);
            Assert.Contains(bl.GetSeries(), s => s.SeriesId == 70001 && s.SeriesName == "Harbor Lights");
        }

        [Fact]
        public void RefreshingFilesAndDroppingFilesStoreThemOnTheirEpisodes()
        {
            var (bl, folder) = Import("Maple Street");
            File.WriteAllText(Path.Combine(folder, "Season 1", "Maple Street 1x01.avi"), "moved");
            // The handler is attached before the async call starts so a quick completion is not
            // missed; the refresh must return episodes 1 and 2.
            List<Episode> refreshed = Wait<List<Episode>>(done => { bl.UpdateEpisodeFilesCompleted += e => done(e); bl.UpdateEpisodeFilesAsync(70003); });
            Assert.Equal(new int?[] { 1, 2 }, refreshed.Select(e => e.EpisodeNumber));

            string drop = Db.TempFolder();
            string[] files = new[] { "Maple Street S01E02 HD.avi", "notes.avi", "part 1.avi" }.Select(f => Path.Combine(drop, f)).ToArray();
            foreach (string file in files) File.WriteAllText(file, "");

            // Only the first two files are sent, with a null season; the result has one entry per
            // file in order, null where no episode matched.
            List<Episode> added = Wait<List<Episode>>(done => { bl.AddFilesToSeriesCompleted += e => done(e); bl.AddFilesToSeriesAsync(files.Take(2).ToList(), 70003, null); });
            Assert.Equal(2, added.Count);
            Assert.Equal(Path.Combine(folder, "Season 1", "Maple Street S01E02 HD.avi"), added[0].FileLocation);
            Assert.Null(added[1]);
            // The matched file is moved into the series' Season 1 folder, so it leaves the drop
            // folder, while the unmatched notes.avi stays put.
            Assert.True(File.Exists(files[1]) && !File.Exists(files[0]));

            // A separate instance has no AddFilesToSeriesCompleted handler left over from the
            // previous call.
            var seasonBl = new TVManagerBusinessLayer();
            // Season 1 is given explicitly, so "part 1.avi", whose name carries no season, is
            // matched as episode 1 of that season.
            added = Wait<List<Episode>>(done => { seasonBl.AddFilesToSeriesCompleted += e => done(e); seasonBl.AddFilesToSeriesAsync(new List<string> { files[2] }, 70003, 1); });
            Assert.Equal(1, added.Single().EpisodeNumber);
            Assert.Equal(Path.Combine(folder, "Season 1", "part 1.avi"), Db.Context().Episodes.Single(e => e.EpisodeId == added[0].EpisodeId).FileLocation);
        }

        [Fact]
        public void WatchedSeasonsAreStored()
        {
            var (bl, _) = Import("Maple Street");
            Season season = bl.GetContext().Seasons.Single(s => s.SeriesId == 70003);
            // Watched is set on the entity itself before WatchSeason stores it; setting it back to
            // false and storing again removes the season from the watched list.
            season.Watched = true;
            bl.WatchSeason(season);
            Assert.Contains(bl.GetWatchedSeasons(), s => s.SeasonId == season.SeasonId && s.Episodes.Count == 2 && s.Series.SeriesName == "Maple Street");
            season.Watched = false;
            bl.WatchSeason(season);
            Assert.DoesNotContain(bl.GetWatchedSeasons(), s => s.SeasonId == season.SeasonId);
        }

        [Fact]
        public void TheChosenLanguageIsSavedInSettings()
        {
            var bl = new TVManagerBusinessLayer();
            Assert.Contains(new KeyValuePair<string, string>("de", "Deutsch"), bl.GetLanguages());
            string file = Path.Combine(Settings.DataFolder, "Settings.xml");
            try
            {
                // The setter writes through to Settings.Default and saves Settings.xml; the
                // finally block resets it to null so the saved language does not carry over to
                // other tests.
                bl.ChoosenLanguage = "de";
                Assert.Equal("de", Settings.Default.ChoosenLanguage);
                Assert.Contains("<ChoosenLanguage>de</ChoosenLanguage>", File.ReadAllText(file));
            }
            finally { bl.ChoosenLanguage = null; }
        }

        [Fact]
        public void MovieImagesAreFoundByImdbIdOrTitle()
        {
            var images = new MyMoviesBusiness();
            Assert.Equal("Night Watch", images.SearchByIMDB("tt0000502").Single().Name);
            // An unknown IMDb id gives an empty list rather than an error.
            Assert.Empty(images.SearchByIMDB("tt9999999"));
            List<Movie> byTitle = images.SearchByTitle("night watch");
            Assert.Equal(2, byTitle.Count);

            // The image type string selects posters or backdrops for the chosen movie.
            List<Movie> posters = images.GetMovieInfo(byTitle[0], "poster");
            Assert.Equal("http://api.themoviedb.org/images/502-poster.jpg", posters.Single().ImageUrl);
            Assert.Single(images.GetMovieInfo(byTitle[0], "backdrop"));
        }
    }
}
