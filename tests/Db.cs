/*
 * Shared test helpers: a data context bound to the local server, paths to the project root and its
 * sample data, fresh temporary folders and movie.xml text for imports.
 */
using System;
using System.IO;
using MyMoviesBrowserLibrary;

namespace Tests
{
    /// <summary>Points the settings at the SQL Server stand-in that test.sh starts, and makes temporary folders.</summary>
    static class Db
    {
        public static MyMoviesBrowserDataContext Context()
        {
            // Set on every call before the context is built, so any test can call this first to
            // make the settings point at 127.0.0.1.
            Settings.Default.MyMoviesServerName = "127.0.0.1";
            return MyMoviesBrowserBusiness.GetNewMyMoviesBrowserDataContext();
        }

        /// <summary>The project's root folder, where the sample rows' relative folders start.</summary>
        public static string Root => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));

        public static string Sample(string path) => Path.Combine(Root, "stubs", "data", path);

        public static string TempFolder()
        {
            // Format N gives 32 hex digits without hyphens, so each call makes a new, empty
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "mmb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The release day is 10 plus the id's last digit: id 123457 gives 2008-06-17.
        /// </summary>
        public static string MovieXml(int id, string title, string rating, string director, string[] genres, string[] cast) =>
            $"<movieinfo id=\"{id}\"><info><title>{title}</title><runtime>1:45</runtime><rating>{rating}</rating>" +
            $"<studio>Studio {id}</studio><postdate>2008-03-01</postdate><releasedate>2008-06-{10 + id % 10}</releasedate>" +
            $"<director>{director}</director><description>About {title}</description></info>" +
            "<cast>" + string.Concat(Array.ConvertAll(cast, c => $"<name>{c}</name>")) + "</cast>" +
            "<genre>" + string.Concat(Array.ConvertAll(genres, g => $"<name>{g}</name>")) + "</genre></movieinfo>";
    }
}
