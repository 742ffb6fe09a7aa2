using System.IO;
using System.Linq;
using System.Threading;
using MyMoviesBrowserLibrary;
using TrailersDownloader;
using Xunit;

namespace Tests
{
    public class DownloaderTests
    {
        /// <summary>Starts the downloader as Window1 does and waits for Complete; returns how many trailer downloads began.</summary>
        static int Run()
        {
            var downloader = new Downloader();
            var complete = new ManualResetEvent(false);
            int started = 0;
            downloader.DownloadStarted += () => started++;
            downloader.Complete += () => complete.Set();
            downloader.Start();
            Assert.True(complete.WaitOne(60000), "downloader did not complete");
            return started;
        }

        [Fact]
        public void DownloadsAllowedMoviesAndRemovesTheOthers()
        {
            var context = Db.Context();
            Settings settings = Settings.Default;
            string folder = Db.TempFolder();
            settings.TrailersDownloadFolder = folder;
            settings.DownloadHD = settings.Try1080 = true;
            settings.DownloadR = settings.DownloadPG13 = settings.DownloadPG = settings.DownloadG = settings.DownloadNotYetRated = true;

            // A movie no longer in the feed, and a trailer already present as .wmv.
            string gone = Directory.CreateDirectory(Path.Combine(folder, "Gone")).FullName;
            context.MovieTrailers.InsertOnSubmit(new MovieTrailer { MovieInfoId = 999, Title = "Gone", MovieFolder = gone });
            context.SubmitChanges();
            Directory.CreateDirectory(Path.Combine(folder, "Night Watch"));
            File.WriteAllText(Path.Combine(folder, "Night Watch", "nightwatch_720p.wmv"), "");

            Assert.Equal(4, Run());

            string[] expected = { "Great Escape Plan, The/greatescapeplan_1080p.mov", "Quiet Hills/quiethills_720p.mov",
                                  "Mr. Smith Goes Home/mrsmithgoeshome_640w.mov", "Untitled Space Project/untitledspaceproject_640w.mov" };
            foreach (string trailer in expected)
            {
                Assert.True(File.Exists(Path.Combine(folder, trailer)), trailer);
                string movieFolder = Path.GetDirectoryName(Path.Combine(folder, trailer));
                Assert.True(File.Exists(Path.Combine(movieFolder, "movie.xml")) && File.Exists(Path.Combine(movieFolder, "folder.jpg")), movieFolder);
            }
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "Night Watch"), "*.mov"));
            Assert.False(Directory.Exists(Path.Combine(folder, "temp")));
            Assert.False(Directory.Exists(gone));
            var fresh = Db.Context();
            Assert.Equal(new int?[] { 1001, 1002, 1003, 1004, 1005 }, fresh.MovieTrailers.Select(t => t.MovieInfoId).OrderBy(i => i).ToArray());
            Assert.Equal("Great Escape Plan, The", fresh.MovieTrailers.Single(t => t.MovieInfoId == 1001).SortTitle);

            // Second run: R switched off; nothing present is downloaded again.
            settings.DownloadR = false;
            try { Assert.Equal(0, Run()); }
            finally { settings.DownloadR = true; }

            Assert.False(Directory.Exists(Path.Combine(folder, "Great Escape Plan, The")));
            Assert.True(File.Exists(Path.Combine(folder, expected[1])));
            Assert.Empty(Db.Context().MovieTrailers.Where(t => t.MovieInfoId == 1001));
        }
    }
}
