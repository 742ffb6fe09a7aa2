/*
 * Downloads the movie trailers listed in a remote XML feed into per-movie folders under the
 * configured download folder, and keeps the movie database in step with the feed. Start runs
 * StartDownload on a BackgroundWorker, which queues every movieinfo element and then works through
 * them with mutually recursive calls: ProcessMovieQueue hands each movie to SaveMovieInfo, which
 * writes its folder, poster and movie.xml, queues missing trailers and calls ProcessTrailerQueue,
 * which goes back to ProcessMovieQueue once its queue is empty, until CleanUp is reached. Each
 * trailer is fetched with the shared WebClient's asynchronous download while the worker blocks on
 * waitHandle until client_DownloadFileCompleted signals it. Status text travels through
 * ReportProgress to StatusChanged, byte progress goes straight from the WebClient to
 * DownloadProgressChanged, and the canceled flag set by Cancel stops the trailer loop and
 * suppresses a second Complete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using MyMoviesBrowserLibrary;

namespace TrailersDownloader
{
    public delegate void DownloadProgressChangedEvent(DownloadProgressChangedEventArgs e);
    public delegate void StatusChangedEvent(string status);
    public delegate void DownloaderEvent();

    /// <summary>
    /// Downloads the Apple trailers.
    /// </summary>
    public class Downloader
    {
        #region Private Fields
        private const string TRAILERSXML = "http://www.apple.com/trailers/home/xml/current.xml";
        #endregion

        #region Public Events
        public event DownloadProgressChangedEvent DownloadProgressChanged;
        public event StatusChangedEvent StatusChanged;
        public event DownloaderEvent Complete;
        /// <summary>
        /// Raised on the worker thread just before each trailer download begins, so listeners can
        /// time that one file.
        /// </summary>
        public event DownloaderEvent DownloadStarted;
        #endregion

        #region Private Fields
        /// <summary>
        /// Starts signaled; ProcessTrailerQueue resets it before each trailer download and waits on
        /// it, and client_DownloadFileCompleted sets it, so only one trailer downloads at a time.
        /// </summary>
        private ManualResetEvent waitHandle = new ManualResetEvent(true);
        /// <summary>
        /// Used for the synchronous poster downloads, the HD URL probes and the asynchronous
        /// trailer downloads.
        /// </summary>
        private WebClient client;
        /// <summary>
        /// Starts as the relative name "temp"; StartDownload turns it into that subfolder of the
        /// download folder, where files stay until complete, and CleanUp deletes it.
        /// </summary>
        private string tempdir = "temp";
        /// <summary>
        /// Temp path of the poster being fetched for the current movie, set in SaveMovieInfo.
        /// </summary>
        private string tempPath;
        private Settings settings;
        /// <summary>
        /// Set only by Cancel; checked on the worker thread and in the handlers to stop moving
        /// files, starting further trailers and raising Complete again.
        /// </summary>
        private bool canceled = false;
        private MyMoviesBrowserDataContext ctx;
        
        private BackgroundWorker worker;
        /// <summary>
        /// Every movieinfo element of the feed, queued up front and taken one per ProcessMovieQueue
        /// call.
        /// </summary>
        private Queue<XElement> xMovies = new Queue<XElement>();
        /// <summary>
        /// Missing trailers of the current movie; SaveMovieInfo fills it and ProcessTrailerQueue
        /// drains it before the next movie starts.
        /// </summary>
        private Queue<Trailer> trailerQueue = new Queue<Trailer>();
        /// <summary>
        /// Records of the movies kept in this run; CleanUp matches them by MovieInfoId and deletes
        /// every other stored movie.
        /// </summary>
        private List<MovieTrailer> movieTrailers = new List<MovieTrailer>();
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates a new instance of the Downloader.
        /// </summary>
        public Downloader()
        {
            this.settings = Settings.Default;
            this.ctx = MyMoviesBrowserBusiness.GetNewMyMoviesBrowserDataContext();

            this.client = new WebClient();
            this.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            // Both handlers must be attached before any trailer download, because
            // ProcessTrailerQueue blocks until the completion event fires.
            this.client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);

            this.worker = new BackgroundWorker();
            // Cancellation lets Cancel call CancelAsync; progress reporting must be on because
            // every status message goes through ReportProgress, which throws otherwise.
            this.worker.WorkerSupportsCancellation = true;
            this.worker.WorkerReportsProgress = true;
            this.worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            this.worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
        }

        /// <summary>
        /// Every ReportProgress call passes its status text as UserState with a percentage of 0, so
        /// only the text is forwarded.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.StatusChanged != null)
                this.StatusChanged(e.UserState.ToString());
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed run is reported as the status and does not complete; Cancel has already
            // raised Complete for a canceled run.
            if (e.Error != null)
            {
                if (this.StatusChanged != null)
                    this.StatusChanged(e.Error.Message);
            }
            else if (this.Complete != null && !this.canceled)
                this.Complete();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; an exception anywhere in the recursive chain ends
            // DoWork and arrives as e.Error in worker_RunWorkerCompleted.
            StartDownload();
        }

        /// <summary>
        /// Starts the downloader.
        /// </summary>
        public void Start()
        {
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// Starts downloading the trailers.
        /// </summary>
        private void StartDownload()
        {
            this.worker.ReportProgress(0, "Checking Directory");
            // For example, a download folder of D:\Trailers gives D:\Trailers\temp.
            this.tempdir = Path.Combine(this.settings.TrailersDownloadFolder, this.tempdir);
            if (!Directory.Exists(this.tempdir))
            {
                this.worker.ReportProgress(0, "Creating Directory");
                Directory.CreateDirectory(this.tempdir);
            }

            this.worker.ReportProgress(0, "Loading XML");
            // Fetches the feed synchronously; a network or parse error leaves DoWork and is shown
            // as the status.
            XDocument doc = XDocument.Load(TRAILERSXML);

            this.worker.ReportProgress(0, "Processing XML");
            // Descendants finds movieinfo elements at any depth in document order, which becomes
            // the processing order.
            var movies = from x in doc.Descendants("movieinfo")
                         select x;

            foreach (XElement movie in movies)
            {
                xMovies.Enqueue(movie);
            }

            this.worker.ReportProgress(0, "Processing Trailers");
            // Returns once the recursive chain unwinds; after a normal run that is right after
            // CleanUp.
            ProcessMovieQueue();
        }

        /// <summary>
        /// Handles one movie and always hands control on: early exits call ProcessMovieQueue for
        /// the next movie, and the normal path ends in ProcessTrailerQueue.
        /// </summary>
        private void SaveMovieInfo(XElement movieInfo)
        {
            // Movies skipped here, and those without info to name them by, are not added to
            // movieTrailers, so CleanUp removes any earlier copy from disk and the database.
            if (!this.DownloadTrailer(movieInfo) || movieInfo.Element("info") == null)
            {
                ProcessMovieQueue();
                return;
            }

            // Removes the characters Windows forbids in file names, then moves a leading "The" to
            // the end so folders sort by the main word: "The Matrix" becomes "Matrix, The".
            string movieName = Regex.Replace(movieInfo.Element("info").Element("title").Value, @"[\\/:*?""<>|]", "");
            if (movieName.ToLower().StartsWith("the "))
                movieName = movieName.Substring(4) + ", The";

            this.worker.ReportProgress(0, String.Format("Processing '{0}'", movieName));

            // Windows drops a trailing dot from directory names, so it is removed to keep the name
            // as used; "Mr." becomes "Mr".
            if (movieName.EndsWith("."))
                movieName = movieName.Substring(0, movieName.Length - 1);

            string movieFolder = Path.Combine(this.settings.TrailersDownloadFolder, movieName);
            // Rejects names that resolve to the download folder itself or outside it; a title of
            // ".." loses its last dot above, leaving ".", whose full path equals the base, so that
            // movie is skipped.
            if (!IsInsideFolder(this.settings.TrailersDownloadFolder, movieFolder))
            {
                ProcessMovieQueue();
                return;
            }

            if (!Directory.Exists(movieFolder))
                Directory.CreateDirectory(movieFolder);

            string posterPath = Path.Combine(movieFolder, "folder.jpg");
            // The poster is downloaded to the temp folder and moved only when complete, so a
            // partial file never becomes folder.jpg.
            this.tempPath = Path.Combine(this.tempdir, movieName + ".jpg");

            // movie.xml is rewritten on every run, even when the poster and trailers already
            // exist.
            movieInfo.Save(Path.Combine(movieFolder, "movie.xml"));

            // An existing folder.jpg is kept, and an empty poster location means no poster is
            // fetched.
            if (!File.Exists(posterPath) && !String.IsNullOrEmpty(movieInfo.Element("poster").Element("location").Value))
            {
                this.worker.ReportProgress(0, String.Format("Downloading {0} Poster: ", movieInfo.Element("info").Element("title").Value));

                try
                {
                    this.client.DownloadFile(new Uri(movieInfo.Element("poster").Element("location").Value), this.tempPath);
                    File.Move(this.tempPath, posterPath);
                }
                catch
                {
                    // A failed download or move only drops the poster; the partial temp file is
                    // removed and the movie is still processed.
                    if (File.Exists(this.tempPath))
                        File.Delete(this.tempPath);
                }
            }

            // The query is lazy and the foreach below is its only enumeration, so the Trailer
            // objects updated there are the ones queued; previews with no large element are
            // ignored.
            var trailers = from t in movieInfo.Descendants("preview")
                           where t.Element("large") != null
                           select new Trailer 
                           { 
                               Url = t.Element("large").Value,
                           };

            MovieTrailer movie = MyMoviesBrowserBusiness.ImportFolder(movieFolder);

            // Keep track of the movies found so the others can be removed later
            this.movieTrailers.Add(movie);

            foreach (Trailer trailer in trailers)
            {
                // May swap in an HD URL, so the file name below comes from the URL that is
                // actually downloaded.
                trailer.Url = GetTrailerUrl(trailer.Url);
                trailer.FileName = Path.GetFileName(trailer.Url);

                trailer.FilePath = Path.Combine(movieFolder, trailer.FileName);
                trailer.TempPath = Path.Combine(this.tempdir, trailer.FileName);

                // Skips a trailer whose name from the URL would land outside the movie or temp
                // folder, such as a name of "..".
                if (!IsInsideFolder(movieFolder, trailer.FilePath) || !IsInsideFolder(this.tempdir, trailer.TempPath))
                    continue;

                // A trailer counts as present if either the .mov or a .wmv of the same name
                // exists, so x_h720p.mov is also matched by x_h720p.wmv.
                string wmvTrailerPath = trailer.FilePath.Replace(".mov", ".wmv");

                if (!File.Exists(trailer.FilePath) && !File.Exists(wmvTrailerPath))
                {
                    // Only missing trailers are queued, so a later run downloads only what is new.
                    trailerQueue.Enqueue(trailer);

                    // Mark the trailer as not watched
                    MyMoviesBrowserBusiness.MarkTrailerAsWatched(movie, false);
                }
            }

            // Blocks until this movie's trailers are done; its last call moves on to the next
            // movie.
            ProcessTrailerQueue();
        }

        private void CleanUp()
        {
            this.worker.ReportProgress(0, "Cleaning up trailers");

            // Delete movies that are no longer present on Apple.com
            List<MovieTrailer> allMovies = ctx.MovieTrailers.ToList();

            // Each record kept in this run is removed from the list, leaving only movies the feed
            // no longer lists or that were skipped; if the feed had no movies, every stored movie
            // remains in the list and is deleted.
            foreach (MovieTrailer trailer in this.movieTrailers)
            {
                MovieTrailer mov = allMovies.SingleOrDefault(t => t.MovieInfoId == trailer.MovieInfoId);
                if (mov != null)
                    allMovies.Remove(mov);
            }

            foreach (MovieTrailer movie in allMovies)
            {
                // A movie folder is deleted with all its contents; a record with no folder, or a
                // missing one, only loses its database rows.
                if (!String.IsNullOrEmpty(movie.MovieFolder) && Directory.Exists(movie.MovieFolder))
                    Directory.Delete(movie.MovieFolder, true);

                // Genre and person link rows are queued for deletion along with the movie record,
                // and all deletes reach the database in the single SubmitChanges below.
                ctx.MovieTrailer_Genres.DeleteAllOnSubmit(movie.MovieTrailer_Genres);
                ctx.MovieTrailer_Persons.DeleteAllOnSubmit(movie.MovieTrailer_Persons);
                ctx.MovieTrailers.DeleteOnSubmit(movie);
            }

            ctx.SubmitChanges();
            
            if (Directory.Exists(this.tempdir))
                Directory.Delete(this.tempdir, true);

            this.worker.ReportProgress(0, "Complete");

            // worker_RunWorkerCompleted raises Complete once DoWork returns.
        }

        private void ProcessMovieQueue()
        {
            // Each call handles one movie; the empty queue is the only path to CleanUp, so a run
            // that finishes normally cleans up once.
            if (xMovies.Count > 0)
            {
                XElement movie = xMovies.Dequeue();
                SaveMovieInfo(movie);
            }
            else
            {
                CleanUp();
            }
        }

        private void ProcessTrailerQueue()
        {
            if (trailerQueue.Count > 0)
            {
                Trailer trailer = trailerQueue.Dequeue();
                this.worker.ReportProgress(0, String.Format("Downloading {0}", trailer.FileName));
                // Reset has to come before DownloadFileAsync: if the download completed and set
                // the handle first, a later Reset would leave WaitOne blocked forever.
                this.waitHandle.Reset();

                if (this.DownloadStarted != null)
                    this.DownloadStarted();

                // The Trailer is passed as user state so the completion handler knows which temp
                // and final paths to use.
                this.client.DownloadFileAsync(new Uri(trailer.Url), trailer.TempPath, trailer);
                // The worker sleeps here until client_DownloadFileCompleted signals, whether the
                // download succeeded, failed or was canceled.
                this.waitHandle.WaitOne();

                // Once canceled the worker goes on to no other trailer, and DoWork returns.
                if (!this.canceled)
                    ProcessTrailerQueue();
            }
            else
            {
                // An empty queue, including a movie with nothing to fetch, moves on to the next
                // movie.
                ProcessMovieQueue();
            }
        }

        private string GetTrailerUrl(string trailerUrl)
        {
            string hdUrl = "";

            // Tries sizes from the largest down by rewriting "640w" in the URL and probing each:
            // x_h640w.mov tries x_h1080p.mov when Try1080 is set, then x_h720p.mov, and falls back
            // to the original if both probes fail; a URL without "640w" is left unchanged by
            // Replace.
            if (Settings.Default.DownloadHD)
            {
                if (Settings.Default.Try1080)
                {
                    hdUrl = trailerUrl.Replace("640w", "1080p");
                    try
                    {
                        // Opening and closing the stream only checks that the URL answers; any
                        // exception, such as a 404, moves on to the next size.
                        Stream stream = this.client.OpenRead(hdUrl);
                        stream.Close();
                        return hdUrl;
                    }
                    catch { }
                }
                
                hdUrl = trailerUrl.Replace("640w", "720p");
                try
                {
                    Stream stream = this.client.OpenRead(hdUrl);
                    stream.Close();
                    return hdUrl;
                }
                catch { }
                
            }

            return trailerUrl;
        }

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Runs on success, failure and cancel alike, and must end by setting waitHandle, or
            // the worker stays blocked.
            Trailer trailer = e.UserState as Trailer;

            try
            {
                // A canceled download is never moved into the movie folder, and a failed move is
                // swallowed.
                if (!this.canceled)
                    File.Move(trailer.TempPath, trailer.FilePath);
            }
            catch { }

            // Whatever was not moved, such as a canceled partial file, is deleted so nothing stale
            // is left in the temp folder.
            if (File.Exists(trailer.TempPath))
                File.Delete(trailer.TempPath);

            this.waitHandle.Set();
        }

        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Forwards WebClient progress unchanged; Window1 moves it to the UI thread before
            // touching controls.
            if (this.DownloadProgressChanged != null)
                this.DownloadProgressChanged(e);
        }

        private bool DownloadTrailer(XElement xMovie)
        {
            // Movies with no info or no rating are always taken, the four listed ratings each use
            // their own setting, and any other value, such as "NC-17", uses DownloadNotYetRated.
            if (xMovie.Element("info") != null)
            {
                XElement info = xMovie.Element("info");

                if (info.Element("rating") != null)
                {
                    string rating = info.Element("rating").Value;

                    switch (rating)
                    {
                        case "R": return this.settings.DownloadR;
                        case "PG-13": return this.settings.DownloadPG13;
                        case "PG": return this.settings.DownloadPG;
                        case "G": return this.settings.DownloadG;
                    }

                    return this.settings.DownloadNotYetRated;
                }
            }

            return true;
        }
        #endregion

        #region Helper Methods
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // A separator is added to the base so a sibling such as D:\Trailers2 does not count as
            // inside D:\Trailers, and the length check rejects the base itself; paths are compared
            // without regard to case.
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.Length > fullBase.Length && fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Cancels the download.
        /// </summary>
        public void Cancel()
        {
            // Complete is raised at once on the caller's thread rather than when the worker stops;
            // this flag keeps worker_RunWorkerCompleted from raising it again.
            this.canceled = true;

            // Cancelling the download makes client_DownloadFileCompleted run, which deletes the
            // partial file and releases the waiting worker.
            if (this.client.IsBusy)
                this.client.CancelAsync();

            this.worker.CancelAsync();

            if (this.Complete != null)
                this.Complete();
        }
        #endregion

        #region Private Classes
        /// <summary>
        /// Holds one trailer's source URL and its final and temp paths, filled in by SaveMovieInfo.
        /// </summary>
        private class Trailer
        {
            public string FileName { get; set; }
            public string FilePath { get; set; }
            public string Url { get; set; }
            public string TempPath { get; set; }
        }
        #endregion
    }
}
