/*
 * Runs the trailer downloader to its end and checks the trailer files, movie folders and
 * MovieTrailers rows it leaves in a temporary download folder. Each run is waited for on the
 * downloader's private BackgroundWorker, so a run that fails without raising Complete still ends
 * the wait, and the Complete count tells success from failure. Each test first calls AllowAll,
 * which allows every rating and the HD sizes and gives the run a new folder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MyMoviesBrowserLibrary;
using TrailersDownloader;
using Xunit;

namespace Tests
{
    public class DownloaderTests
    {
        /// <summary>Starts the downloader as Window1 does and waits until its worker has ended; returns how often Complete was raised.</summary>
        static int Run(Downloader downloader)
        {
            int completes = 0;
            var ended = new ManualResetEvent(false);
            downloader.Complete += () => completes++;
            // Read by reflection because the worker's completion marks the end of a run whether or
            // not it succeeded.
            var worker = (BackgroundWorker)typeof(Downloader).GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(downloader);
            worker.RunWorkerCompleted += (sender, e) => ended.Set();
            downloader.Start();
            // A run longer than 60 s fails the test instead of hanging it.
            Assert.True(ended.WaitOne(60000), "downloader did not end");
            return completes;
        }

        /// <summary>A run that completes once; returns how many trailer downloads began.</summary>
        static int Run()
        {
            var downloader = new Downloader();
            int started = 0;
            downloader.DownloadStarted += () => started++;
            Assert.Equal(1, Run(downloader));
            return started;
        }

        static string AllowAll()
        {
            Db.Context();
            Settings settings = Settings.Default;
            settings.TrailersDownloadFolder = Db.TempFolder();
            settings.DownloadHD = settings.Try1080 = true;
            settings.DownloadR = settings.DownloadPG13 = settings.DownloadPG = settings.DownloadG = settings.DownloadNotYetRated = true;
            return settings.TrailersDownloadFolder;
        }

        [Fact]
        public void DownloadsAllowedMoviesAndRemovesTheOthers()
        {
            string folder = AllowAll();
            var context = Db.Context();
            Settings settings = Settings.Default;

            // A movie no longer in the feed, and a trailer already present as .wmv.
            string gone = Directory.CreateDirectory(Path.Combine(folder, "Gone")).FullName;
            // A row whose movie the run is expected to drop, together with its folder.
            context.MovieTrailers.InsertOnSubmit(new MovieTrailer { MovieInfoId = 999, Title = "Gone", MovieFolder = gone });
            context.SubmitChanges();
            Directory.CreateDirectory(Path.Combine(folder, "Night Watch"));
            // A .wmv already present counts as this trailer, so no .mov is fetched for Night
            // Watch.
            File.WriteAllText(Path.Combine(folder, "Night Watch", "nightwatch_720p.wmv"), "");

            // Five movies end up stored (1001 to 1005) but only four downloads start, Night Watch
            // being present already.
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
            // No temp folder may remain in the download folder after the run.
            Assert.False(Directory.Exists(Path.Combine(folder, "temp")));
            Assert.False(Directory.Exists(gone));
            var fresh = Db.Context();
            Assert.Equal(new int?[] { 1001, 1002, 1003, 1004, 1005 }, fresh.MovieTrailers.Select(t => t.MovieInfoId).OrderBy(i => i).ToArray());
            // The sort title moves the leading article to the end, as in the folder name.
            Assert.Equal("Great Escape Plan, The", fresh.MovieTrailers.Single(t => t.MovieInfoId == 1001).SortTitle);

            // Second run: R switched off; nothing present is downloaded again.
            settings.DownloadR = false;
            // With R off no download starts; finally restores R because Settings.Default is shared
            // by later tests.
            try { Assert.Equal(0, Run()); }
            finally { settings.DownloadR = true; }

            // Great Escape Plan, The loses both its folder and its row, while Quiet Hills stays.
            Assert.False(Directory.Exists(Path.Combine(folder, "Great Escape Plan, The")));
            Assert.True(File.Exists(Path.Combine(folder, expected[1])));
            Assert.Empty(Db.Context().MovieTrailers.Where(t => t.MovieInfoId == 1001));
        }

        [Fact]
        public void CancelDuringADownloadEndsTheRunAndKeepsNoTrailer()
        {
            string folder = AllowAll();
            var downloader = new Downloader();
            int started = 0;
            // Cancel is called inside the first DownloadStarted; the run still raises Complete
            // once and leaves no .mov anywhere.
            downloader.DownloadStarted += () => { started++; downloader.Cancel(); };

            Assert.Equal(1, Run(downloader));

            Assert.Equal(1, started);
            Assert.Empty(Directory.GetFiles(folder, "*.mov", SearchOption.AllDirectories));
        }

        [Fact]
        public void AFailedRunShowsItsErrorAndDoesNotComplete()
        {
            string file = Path.Combine(AllowAll(), "file");
            File.WriteAllText(file, "");
            // The download folder is now an existing file, so the run fails: Complete is not
            // raised and a status message names the path.
            Settings.Default.TrailersDownloadFolder = file;
            var downloader = new Downloader();
            var statuses = new List<string>();
            downloader.StatusChanged += status => { lock (statuses) statuses.Add(status); };

            Assert.Equal(0, Run(downloader));

            lock (statuses) Assert.Contains(statuses, status => status.Contains(file));
        }
    }
}
