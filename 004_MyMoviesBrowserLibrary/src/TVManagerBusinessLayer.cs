/*
 * Reads series data from the TV database's XML API, stores it through the data context's
 * InsertOnSubmit and SubmitChanges, and then links local video files to the stored episodes.
 * AddSeries downloads the zipped full record and updates or inserts the series, genres, actors,
 * seasons, episodes and banners, matching each by its key. UpdateEpisodeFiles and AddFilesToSeries
 * read season and episode numbers from file names with ParseEpisodeNumbers and store FileLocation.
 * Each public method opens its own context through GetContext, which is why WatchSeason loads the
 * season again by id. The Async wrappers run the same work through RunAsync, which passes on a
 * fallback value when the work throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace MyMoviesBrowserLibrary
{
    /// <summary>
    /// In lists that come from AddFilesToSeries, an entry is null for each file that matched no
    /// episode.
    /// </summary>
    public delegate void AddSeriesEvent(Series series);
    public delegate void UpdateEvent(string updateText);
    public delegate void AddFilesToSeriesEvent(List<Episode> episodes);
    public delegate void UpdateEpisodeFilesEvent(List<Episode> episodes);

    /// <summary>
    /// The TV manager's business layer: the TV database's XML API, and the series, seasons and episodes stored in
    /// MyMoviesBrowser. The Async methods work on a BackgroundWorker, so their Completed events arrive on the
    /// caller's thread; DataUpdated may arrive on any thread.
    /// </summary>
    public class TVManagerBusinessLayer
    {
        /// <summary>
        /// Every request URL is built by appending text to this base, so it has to end in a slash.
        /// </summary>
        private const string APIURL = "http://www.thetvdb.com/api/";
        private const string APIKEY = "YOUR_API_KEY";
        /// <summary>
        /// Compared with the lower-cased result of Path.GetExtension, so every entry is lower case
        /// and starts with the dot.
        /// </summary>
        private static readonly string[] extensions = { ".mov", ".avi", ".mpeg", ".mpg", ".mkv", ".wmv", ".mp4", ".dvr-ms" };

        public event AddSeriesEvent AddSeriesCompleted;
        public event UpdateEvent DataUpdated;
        public event AddFilesToSeriesEvent AddFilesToSeriesCompleted;
        public event UpdateEpisodeFilesEvent UpdateEpisodeFilesCompleted;

        public string ChoosenLanguage
        {
            get { return Settings.Default.ChoosenLanguage; }
            // Setting the language saves the whole settings file at once, not just this value.
            set
            {
                Settings.Default.ChoosenLanguage = value;
                Settings.Default.Save();
            }
        }

        private string Language
        {
            // An unset or empty choice falls back to English. The value goes into request URLs and
            // also names the record file inside the zip, so "de" reads de.xml.
            get { return String.IsNullOrEmpty(ChoosenLanguage) ? "en" : ChoosenLanguage; }
        }

        public MyMoviesBrowserDataContext GetContext()
        {
            return MyMoviesBrowserBusiness.GetNewMyMoviesBrowserDataContext();
        }

        public List<Series> GetSeries()
        {
            // The list is built with ToList, and the context created for the query is not kept.
            return GetContext().Series.OrderBy(s => s.SeriesName).ToList();
        }

        /// <summary>
        /// The languages the TV database offers, as abbreviation and name.
        /// </summary>
        public List<KeyValuePair<string, string>> GetLanguages()
        {
            // Loads synchronously over HTTP, so an unreachable server or a bad response throws to
            // the caller.
            XDocument doc = XDocument.Load(APIURL + APIKEY + "/languages.xml");
            return doc.Descendants("Language")
                      .Select(l => new KeyValuePair<string, string>((string)l.Element("abbreviation"), (string)l.Element("name")))
                      .ToList();
        }

        /// <summary>
        /// Searches the TV database by series name; the results are not stored.
        /// </summary>
        public List<Series> SearchForSeries(string seriesName)
        {
            OnDataUpdated(String.Format("Searching for '{0}'", seriesName));
            // The name is URL-escaped, so spaces or an '&' in it cannot break the query string.
            XDocument doc = XDocument.Load(String.Format("{0}GetSeries.php?seriesname={1}&language={2}", APIURL, Uri.EscapeDataString(seriesName), Language));
            // Reads only the id, name and first-aired date. The (int) cast throws when a result
            // has no seriesid element.
            return doc.Descendants("Series").Select(x => new Series()
            {
                SeriesId = (int)x.Element("seriesid"),
                SeriesName = (string)x.Element("SeriesName"),
                FirstAired = ParseDate(x.Element("FirstAired"))
            }).ToList();
        }

        public void AddSeriesAsync(int seriesId, string folderLocation)
        {
            // The fallback is null, so a failed download or store hands AddSeriesCompleted a null
            // series.
            RunAsync(() => AddSeries(seriesId, folderLocation), null, series => { if (AddSeriesCompleted != null) AddSeriesCompleted(series); });
        }

        /// <summary>
        /// Reads the full series record (series, episodes, actors and banners) and stores it with the series
        /// folder; a series already stored is updated in place, with no duplicate rows.
        /// </summary>
        public Series AddSeries(int seriesId, string folderLocation)
        {
            OnDataUpdated(String.Format("Downloading series {0}", seriesId));
            Dictionary<string, XDocument> files = new Dictionary<string, XDocument>();
            // The whole zip is read into memory, and each entry is parsed as XML and kept under
            // its entry name, such as the language file, actors.xml or banners.xml.
            using (WebClient client = new WebClient())
            using (ZipFile zip = new ZipFile(new MemoryStream(client.DownloadData(String.Format("{0}{1}/series/{2}/all/{3}.zip", APIURL, APIKEY, seriesId, Language)))))
            {
                foreach (ZipEntry entry in zip)
                    using (Stream stream = zip.GetInputStream(entry))
                        files[entry.Name] = XDocument.Load(stream);
            }

            MyMoviesBrowserDataContext context = GetContext();
            // Throws KeyNotFoundException when the zip has no file named after the current
            // language.
            XElement xSeries = files[Language + ".xml"].Root.Element("Series");

            // Matched by its database id: an existing row is reused, so adding a series a second
            // time refreshes it and replaces its FolderLocation with the new folder.
            Series series = context.Series.SingleOrDefault(s => s.SeriesId == seriesId);
            if (series == null)
            {
                series = new Series() { SeriesId = seriesId };
                context.Series.InsertOnSubmit(series);
            }
            series.SeriesName = (string)xSeries.Element("SeriesName");
            series.FolderLocation = folderLocation;
            series.FirstAired = ParseDate(xSeries.Element("FirstAired"));
            series.Runtime = ParseInt(xSeries.Element("Runtime"));
            OnDataUpdated(String.Format("Updating {0}", series.SeriesName));

            // Genre is a '|'-separated list; Split drops the empty pieces, so "|Drama|Comedy|"
            // gives Drama and Comedy.
            foreach (string genreName in Split((string)xSeries.Element("Genre")))
            {
                Genre genre = context.Genres.SingleOrDefault(g => g.GenreDesc == genreName);
                if (genre == null)
                {
                    genre = new Genre() { GenreDesc = genreName };
                    context.Genres.InsertOnSubmit(genre);
                    // Submitted at once so the id comparison below sees the genre's stored row.
                    // SubmitChanges also saves everything already pending in the context, such as
                    // a series inserted above.
                    context.SubmitChanges();
                }
                // A link is added only once per genre, so adding the series again creates no
                // duplicates. Genres that are no longer in the record stay linked.
                if (series.Series_Genres.SingleOrDefault(g => g.GenreId == genre.GenreId) == null)
                    series.Series_Genres.Add(new Series_Genre() { Genre = genre });
            }

            if (files.ContainsKey("actors.xml"))
            {
                OnDataUpdated("Updating actors");
                foreach (XElement xActor in files["actors.xml"].Descendants("Actor"))
                {
                    string name = (string)xActor.Element("Name");
                    // Actors without a name are skipped. People are matched by name alone, so two
                    // actors with the same name share one Person row.
                    if (String.IsNullOrEmpty(name)) continue;
                    Person person = context.Persons.SingleOrDefault(p => p.PersonName == name);
                    if (person == null)
                    {
                        person = new Person() { PersonName = name };
                        context.Persons.InsertOnSubmit(person);
                        context.SubmitChanges();
                    }
                    Series_Person seriesPerson = series.Series_Persons.SingleOrDefault(p => p.PersonId == person.PersonId);
                    if (seriesPerson == null)
                        series.Series_Persons.Add(seriesPerson = new Series_Person() { Person = person });
                    // Role and sort order are overwritten on every update, including for links
                    // that already exist.
                    seriesPerson.Role = (string)xActor.Element("Role");
                    seriesPerson.SortOrder = ParseInt(xActor.Element("SortOrder"));
                }
            }

            OnDataUpdated("Updating episodes");
            foreach (XElement xEpisode in files[Language + ".xml"].Root.Elements("Episode"))
            {
                int episodeId = (int)xEpisode.Element("id");
                // A missing or non-numeric SeasonNumber counts as season 0.
                int seasonNumber = ParseInt(xEpisode.Element("SeasonNumber")) ?? 0;
                // Seasons are looked up in the series' own collection, which also holds the ones
                // added earlier in this loop, so each season number gets one Season.
                Season season = series.Seasons.SingleOrDefault(s => s.SeasonNumber == seasonNumber);
                if (season == null)
                    series.Seasons.Add(season = new Season() { SeasonNumber = seasonNumber });
                // For example, folder D:\TV\Show and season 2 give D:\TV\Show\Season 2\folder.jpg.
                // That is the same folder AddFilesToSeries moves the season's files into.
                season.ImageLocation = Path.Combine(Path.Combine(folderLocation, "Season " + seasonNumber), "folder.jpg");

                // Unlike seasons, episodes are looked up in the whole table by their database id.
                Episode episode = context.Episodes.SingleOrDefault(e => e.EpisodeId == episodeId);
                if (episode == null)
                {
                    episode = new Episode() { EpisodeId = episodeId };
                    context.Episodes.InsertOnSubmit(episode);
                }
                episode.EpisodeName = (string)xEpisode.Element("EpisodeName");
                episode.EpisodeNumber = ParseInt(xEpisode.Element("EpisodeNumber"));
                episode.SeasonNumber = seasonNumber;
                episode.Rating = ParseDouble(xEpisode.Element("Rating"));
                episode.FirstAired = ParseDate(xEpisode.Element("FirstAired"));
                episode.Overview = (string)xEpisode.Element("Overview");
                // Setting both references ties the episode to this series and season, even if it
                // was stored under others before.
                episode.Series = series;
                episode.Season = season;
            }

            if (files.ContainsKey("banners.xml"))
            {
                OnDataUpdated("Updating banners");
                foreach (XElement xBanner in files["banners.xml"].Descendants("Banner"))
                {
                    // The (int) cast throws when a banner has no id element, which ends the whole
                    // AddSeries call.
                    int bannerId = (int)xBanner.Element("id");
                    Banner banner = context.Banners.SingleOrDefault(b => b.BannerId == bannerId);
                    if (banner == null)
                    {
                        banner = new Banner() { BannerId = bannerId };
                        context.Banners.InsertOnSubmit(banner);
                    }
                    banner.BannerPath = (string)xBanner.Element("BannerPath");
                    banner.BannerType = (string)xBanner.Element("BannerType");
                    banner.Season = ParseInt(xBanner.Element("Season"));
                    banner.Series = series;
                }
            }

            // One submit saves everything still pending. If it throws, the genres and people
            // already submitted above stay stored.
            context.SubmitChanges();
            OnDataUpdated(String.Format("{0} stored", series.SeriesName));
            return series;
        }

        public void UpdateEpisodeFilesAsync(int seriesId)
        {
            // The fallback is an empty list, so a failed scan looks the same as a scan that found
            // nothing.
            RunAsync(() => UpdateEpisodeFiles(seriesId), new List<Episode>(), episodes => { if (UpdateEpisodeFilesCompleted != null) UpdateEpisodeFilesCompleted(episodes); });
        }

        /// <summary>
        /// Matches the video files under the series folder to its episodes by the season and episode numbers in
        /// their names, and returns the episodes whose file was stored.
        /// </summary>
        public List<Episode> UpdateEpisodeFiles(int seriesId)
        {
            MyMoviesBrowserDataContext context = GetContext();
            // Single throws when the id is not stored; through the Async wrapper that gives the
            // empty fallback list.
            Series series = context.Series.Single(s => s.SeriesId == seriesId);
            List<Episode> updated = new List<Episode>();
            OnDataUpdated(String.Format("Scanning files of {0}", series.SeriesName));
            // Also covers a series with no folder location, since Directory.Exists returns false
            // for null.
            if (!Directory.Exists(series.FolderLocation))
                return updated;

            // Subfolders are searched too and paths are sorted. When two files match one episode,
            // the later path ends up in FileLocation, and the episode appears twice in the
            // returned list.
            foreach (string file in Directory.GetFiles(series.FolderLocation, "*", SearchOption.AllDirectories).OrderBy(f => f))
            {
                int season, number;
                // No season is forced here, so only names in the S01E02 or 1x02 form match.
                if (!extensions.Contains(Path.GetExtension(file).ToLower()) || !ParseEpisodeNumbers(Path.GetFileNameWithoutExtension(file), null, out season, out number))
                    continue;
                Episode episode = series.Episodes.FirstOrDefault(e => e.SeasonNumber == season && e.EpisodeNumber == number);
                if (episode == null)
                    continue;
                episode.FileLocation = file;
                updated.Add(episode);
                OnDataUpdated(String.Format("{0} is season {1} episode {2}", Path.GetFileName(file), season, number));
            }
            // Episodes with no matching file keep the FileLocation they had before; nothing is
            // cleared.
            context.SubmitChanges();
            return updated;
        }

        /// <summary>
        /// Moves each file into the series folder's "Season N" folder and stores it on its episode. With a season
        /// number the files belong to that season. A file that matches no episode stays where it is and gives a
        /// null entry.
        /// </summary>
        public void AddFilesToSeriesAsync(List<string> files, int seriesId, int? seasonNumber)
        {
            RunAsync(() => AddFilesToSeries(files, seriesId, seasonNumber), new List<Episode>(), episodes => { if (AddFilesToSeriesCompleted != null) AddFilesToSeriesCompleted(episodes); });
        }

        private List<Episode> AddFilesToSeries(List<string> files, int seriesId, int? seasonNumber)
        {
            MyMoviesBrowserDataContext context = GetContext();
            Series series = context.Series.Single(s => s.SeriesId == seriesId);
            List<Episode> episodes = new List<Episode>();
            foreach (string file in files)
            {
                int season, number;
                Episode episode = null;
                // A given seasonNumber overrides the season in the name. For example, 'Show
                // S01E05.avi' added with season 3 becomes season 3, episode 5.
                if (ParseEpisodeNumbers(Path.GetFileNameWithoutExtension(file), seasonNumber, out season, out number))
                    episode = series.Episodes.FirstOrDefault(e => e.SeasonNumber == season && e.EpisodeNumber == number);
                if (episode != null)
                {
                    // For example, season 2 gives the folder Season 2 under the series folder,
                    // keeping the file's own name.
                    string folder = Path.Combine(series.FolderLocation, "Season " + season);
                    Directory.CreateDirectory(folder);
                    string destination = Path.Combine(folder, Path.GetFileName(file));
                    // Full paths are compared so a file already in place is not moved. File.Move
                    // throws when the destination exists, and the exception ends the loop before
                    // SubmitChanges.
                    if (Path.GetFullPath(file) != Path.GetFullPath(destination))
                        File.Move(file, destination);
                    episode.FileLocation = destination;
                    OnDataUpdated(String.Format("{0} added to season {1}", Path.GetFileName(file), season));
                }
                // Null entries are added too, so the result lines up index for index with the
                // input files.
                episodes.Add(episode);
            }
            context.SubmitChanges();
            return episodes;
        }

        /// <summary>
        /// Stores the season's watched flag.
        /// </summary>
        public void WatchSeason(Season season)
        {
            MyMoviesBrowserDataContext context = GetContext();
            // The given season may belong to another context, so the stored row is loaded by id
            // and only Watched is copied onto it.
            Season stored = context.Seasons.Single(s => s.SeasonId == season.SeasonId);
            stored.Watched = season.Watched;
            context.SubmitChanges();
        }

        public List<Season> GetWatchedSeasons()
        {
            // Sorted only by season number, so the seasons of different series are mixed together.
            return GetContext().Seasons.Where(s => s.Watched).OrderBy(s => s.SeasonNumber).ToList();
        }

        /// <summary>
        /// Reads "S01E02" or "1x02" from a file name; with a season given, the first number in the name is
        /// taken as the episode when neither form is there.
        /// </summary>
        private static bool ParseEpisodeNumbers(string name, int? seasonNumber, out int season, out int episode)
        {
            // Matches either S<season>E<episode>, with optional spaces before the E, or
            // <season>x<episode>. 'Show.S02E07' fills groups 1 and 2 with 2 and 7, and 'show 3x10'
            // fills groups 3 and 4 with 3 and 10.
            Match match = Regex.Match(name, @"[Ss](\d+)\s*[Ee](\d+)|(\d+)[xX](\d+)");
            if (match.Success)
            {
                season = seasonNumber ?? int.Parse(match.Groups[1].Success ? match.Groups[1].Value : match.Groups[3].Value);
                episode = int.Parse(match.Groups[2].Success ? match.Groups[2].Value : match.Groups[4].Value);
                return true;
            }
            // Fallback when neither form is found: the first run of digits. 'Pilot 04' with season
            // 1 gives season 1, episode 4. Without a season the result is false even when digits
            // are found, and a run of digits too large for an int makes int.Parse throw.
            match = Regex.Match(name, @"\d+");
            season = seasonNumber ?? 0;
            episode = match.Success ? int.Parse(match.Value) : 0;
            return seasonNumber.HasValue && match.Success;
        }

        /// <summary>
        /// Runs work on a BackgroundWorker and hands its result, or onError when it failed, to completed on the
        /// caller's thread.
        /// </summary>
        private static void RunAsync<T>(Func<T> work, T onError, Action<T> completed)
        {
            BackgroundWorker worker = new BackgroundWorker();
            // BackgroundWorker catches anything work throws and reports it as e.Error.
            worker.DoWork += (sender, e) => e.Result = work();
            // Reading e.Result when Error is set would throw, so the fallback is used and the
            // exception itself is dropped. Completed runs on the calling thread only when that
            // thread has a synchronization context, such as a WPF UI thread.
            worker.RunWorkerCompleted += (sender, e) => completed(e.Error == null ? (T)e.Result : onError);
            worker.RunWorkerAsync();
        }

        private static IEnumerable<string> Split(string list)
        {
            // A null list gives an empty sequence, and each piece is trimmed.
            return (list ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
        }

        private static int? ParseInt(XElement element)
        {
            int value;
            // A missing element or text that is not an integer gives null instead of throwing.
            return element != null && int.TryParse(element.Value, out value) ? value : (int?)null;
        }

        private static double? ParseDouble(XElement element)
        {
            double value;
            // Invariant culture, so "7.5" reads as 7.5 whatever the machine's regional settings
            // are.
            return element != null && double.TryParse(element.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : (double?)null;
        }

        private static DateTime? ParseDate(XElement element)
        {
            DateTime value;
            // Missing or unreadable dates give null; the text is read with invariant culture.
            return element != null && DateTime.TryParse(element.Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out value) ? value : (DateTime?)null;
        }

        private void OnDataUpdated(string text)
        {
            if (DataUpdated != null)
                DataUpdated(text);
        }
    }
}
