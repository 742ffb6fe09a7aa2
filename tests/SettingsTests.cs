/*
 * Checks that Settings round-trips through Settings.xml in Settings.DataFolder and gives defaults
 * when that file is missing. The cached Settings.Default is cleared by reflection before every
 * read so values come from disk, and any existing file is restored afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MyMoviesBrowserLibrary;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        static Settings LoadAfresh()
        {
            // Nulling the private static defaultInstance field makes the next Settings.Default
            // access build a new instance, which the NotSame assert below relies on.
            typeof(Settings).GetField("defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return Settings.Default;
        }

        [Fact]
        public void SavedSettingsComeBackAndAMissingFileGivesDefaults()
        {
            string file = Path.Combine(Settings.DataFolder, "Settings.xml");
            // Null means there was no file, so the finally block deletes the one this test wrote
            // instead of restoring it.
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                File.Delete(file);
                Settings settings = LoadAfresh();
                Assert.Empty(settings.TVFolder);
                Assert.True(settings.DownloadR && settings.DownloadNotYetRated);
                Assert.False(settings.DownloadHD);

                settings.MyMoviesServerName = "server";
                settings.TrailersDownloadFolder = "/trailers";
                settings.TVFolder = new List<string> { "/tv/a", "/tv/b" };
                settings.DownloadPG = false;
                settings.Save();

                Settings loaded = LoadAfresh();
                Assert.NotSame(settings, loaded);
                Assert.Equal("server", loaded.MyMoviesServerName);
                Assert.Equal("/trailers", loaded.TrailersDownloadFolder);
                Assert.Equal(new[] { "/tv/a", "/tv/b" }, loaded.TVFolder);
                Assert.False(loaded.DownloadPG);
            }
            finally
            {
                if (kept != null) File.WriteAllText(file, kept); else File.Delete(file);
                // Cleared again so later tests do not reuse the instance loaded from this test's
                // file.
                LoadAfresh();
            }
        }
    }
}
