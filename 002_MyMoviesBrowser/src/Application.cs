/*
 * Acts as the add-in's single navigation and playback hub. The constructor stores the page session
 * and host and publishes the instance through Current, so menus and galleries reach it statically.
 * Each GoTo method puts its view model in a dictionary under a fixed key and asks the session to
 * open a page from the assembly's resources; without a session it only writes debug output.
 * Playback records the chosen file in currentFile and can put similar trailers ahead of the movie
 * in a playlist. It offers to resume from the stored position and hooks the transport's property
 * changes, so the position and finish time are written back to the business layer.
 */
using System;
using System.Collections.Generic;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.UI;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.Extensibility;
using System.IO;
using MyMoviesBrowserLibrary;
using System.Text;
using System.Diagnostics;
using System.Security;

namespace MyMoviesBrowser
{
    public class Application : ModelItem
    {
        /// <summary>
        /// Every constructor call overwrites this, so Current returns the most recently created
        /// instance, or null before any exists.
        /// </summary>
        static Application singleApplicationInstance;
        HistoryOrientedPageSession session;
        MainMenu mainMenu;
        AddInHost host;
        Settings settings;
        long previousCall;

        public static Application Current
        {
            get
            {
                return singleApplicationInstance;
            }
        }


        /// <summary>
        /// Passes null for both session and host, so navigation only writes debug output and
        /// MediaCenterEnvironment returns null. The playback members read host directly, so they
        /// require the two-argument constructor.
        /// </summary>
        public Application()
            : this(null,null)
        {
        }

        bool first = true;

        /// <summary>
        /// Path of the file whose played flag and playback time are tracked. When a trailer
        /// playlist plays, it still holds the movie's own path, not the playlist's.
        /// </summary>
        private string currentFile
        {
            get { return currentFilePath; }
            set { currentFilePath = value; }
        }

        Queue<MediaFile> mediaQueue = new Queue<MediaFile>();

        /// <summary>
        /// Constructor
        /// </summary>
        public Application(HistoryOrientedPageSession session, AddInHost host)
        {
            this.session = session;
            this.host = host;
            singleApplicationInstance = this;

            settings = Settings.Default;

            mainMenu = new MainMenu();
        }

        /// <summary>
        /// Yields null instead of reading through a missing host.
        /// </summary>
        public MediaCenterEnvironment MediaCenterEnvironment
        {
            get
            {
                if (host == null)
                    return null;

                return host.MediaCenterEnvironment;
            }
        }

        /// <summary>
        /// Opens the top menu page, passing the one MainMenu built in the constructor under the key
        /// MainMenu; the other GoTo methods follow the same pattern with their own key and page.
        /// </summary>
        public void GoToMenu()
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["MainMenu"] = mainMenu;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/Menu", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToMovieMenu(MovieMenu movieMenu)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["MovieMenu"] = movieMenu;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/MovieMenu", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToTVMenu(TVMenu tvMenu)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["TVMenu"] = tvMenu;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/TVMenu", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }


        public void GoToGalleryPage(MovieGallery gallery)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["MovieGallery"] = gallery;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/MovieGallery", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToGalleryPage(TrailerGallery gallery)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["TrailerGallery"] = gallery;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/TrailerGallery", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToDetailsPage(MyMovie movie)
        {
            // The movie's files are only listed on the first visit; later visits reuse the cached
            // Files list.
            if (movie.Files == null)
                movie.GetFiles();

            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["Application"] = this;
            DataDictionary["Movie"] = movie;

            // Chooses the poster: the built-in NoImage resource when FolderImage is null or empty,
            // otherwise a file URI built from that path.
            if (String.IsNullOrEmpty(movie.FolderImage))
                movie.Image = new Image("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/NoImage");
            else
                movie.Image = new Image("file://" + movie.FolderImage);

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/MovieDetailsPage", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToDetailsPage(Trailer movie)
        {
            if (movie.Files == null)
                movie.GetFiles();

            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["Application"] = this;
            DataDictionary["Movie"] = movie;

            // Same poster choice as for movies, but taken from the trailer's PosterLocation.
            if (String.IsNullOrEmpty(movie.MovieTrailer.PosterLocation))
                movie.Image = new Image("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/NoImage");
            else
                movie.Image = new Image("file://" + movie.MovieTrailer.PosterLocation);

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/TrailerDetailsPage", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToTrailerMenu(TrailerMenu trailerMenu)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["TrailerMenu"] = trailerMenu;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/TrailerMenu", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToGalleryPage(SeriesGallery gallery)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["SeriesGallery"] = gallery;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/SeriesGallery", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToGalleryPage(SeasonGallery gallery)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["SeasonGallery"] = gallery;

            // A series with exactly one season skips the season list and opens that season's
            // episode gallery directly.
            if (gallery.CurrentSeries.Seasons.Count == 1)
            {
                GoToGalleryPage(new EpisodeGallery(gallery.CurrentSeries.Seasons[0]));
            }
            else if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/SeasonGallery", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToGalleryPage(EpisodeGallery gallery)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["EpisodeGallery"] = gallery;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/EpisodeGallery", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }

        public void GoToGalleryPage(ActorsGallery gallery)
        {
            Dictionary<string, object> DataDictionary = new Dictionary<string, object>();
            DataDictionary["ActorsGallery"] = gallery;

            if (session != null)
            {
                session.GoToPage("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/ActorsGallery", DataDictionary);
            }
            else
            {
                Debug.WriteLine("GoToMenu");
            }
        }


        public void PlayMedia(MediaFile mediaFile, MyMovie movie)
        {
            // Ticks the movie's watched box before playback starts.
            movie.CheckBoxItem.Value = true;

            currentFile = mediaFile.Path;

            // Trailers are added only when the user opted in and at least one is requested;
            // otherwise the movie file plays on its own.
            if (movie.WatchTrailersCheckBoxItem.Value && movie.NumberOfTrailersToPlay > 0)
            {
                List<string> trailers = MyMoviesBrowserBusiness.GetSimilarTrailers(movie.MovieTitle, movie.NumberOfTrailersToPlay);

                // Builds a WPL playlist whose SMIL seq plays each trailer in turn and the movie
                // last. SecurityElement.Escape turns characters such as ampersands and quotes into
                // XML entities, so each path stays a valid attribute value.
                StringBuilder playlistContent = new StringBuilder("<?wpl verion=\"1.0\"?><smil><body><seq>");

                foreach (string trailerFile in trailers)
                {
                    playlistContent.AppendFormat("<media src=\"{0}\" />", SecurityElement.Escape(trailerFile));
                }

                playlistContent.AppendFormat("<media src=\"{0}\" />", SecurityElement.Escape(mediaFile.Path));
                playlistContent.Append("</seq></body></smil>");

                // The playlist always goes to the same file in the data folder, so each call
                // overwrites the previous one.
                string playlistPath = Path.Combine(Settings.DataFolder, "playlist.wpl");
                File.WriteAllText(playlistPath, playlistContent.ToString());

                // currentFile still holds the movie path, so the resume lookup and position
                // tracking apply to the movie even though the playlist is what plays.
                PlayMedia(playlistPath);
            }
            else
                PlayMedia(mediaFile.Path);
        }

        public void PlayMedia(MediaFile mediaFile, Trailer trailer)
        {
            trailer.CheckBoxItem.Value = true;
            currentFile = mediaFile.Path;
            PlayMedia(mediaFile.Path);
        }

        public void PlayMedia(MediaFile mediaFile)
        {
            currentFile = mediaFile.Path;
            PlayMedia(mediaFile.Path);
        }

        /// <summary>
        /// Returns null if the environment or its media experience is missing; host itself must be
        /// set.
        /// </summary>
        private MediaTransport CurrentMediaTransport
        {
            get
            {
                MediaCenterEnvironment mce = host.MediaCenterEnvironment;
                if (mce != null)
                {
                    MediaExperience me = mce.MediaExperience;
                    if (me != null)
                        return me.Transport;
                }

                return null;
            }
        }

        /// <summary>
        /// transition marks a pending seek to tempPosition, the resume point. transport is the
        /// transport whose PropertyChanged event is currently hooked.
        /// </summary>
        private bool transition = false;
        private TimeSpan tempPosition;
        private MediaTransport transport;
        private string currentFilePath;

        public void PlayMedia(string mediaFile)
        {
            // Clears any pending resume left from an earlier playback.
            transition = false;
            MediaCenterEnvironment mce = host.MediaCenterEnvironment;

            // The stored position is looked up for currentFile, not for the argument. Anything
            // over one second offers a resume: a stored 125 seconds, for example, shows 0:02:05.
            tempPosition = TimeSpan.FromSeconds(MyMoviesBrowserBusiness.GetPlaybackTime(currentFile));
            if (tempPosition.TotalSeconds > 1)
            {
                // Resume is the first button, so CustomButton1 in the callback means the user
                // chose to resume, and that arms transition.
                object[] dialogButtons = new object[] { Resources.Dialog_Resume, Resources.Dialog_Restart };

                mce.Dialog(String.Format("Resume playback at {0}?", FormatTimespan(tempPosition)),
                                "Resume Playback?",
                                dialogButtons,
                                0,
                                true,
                                null,
                                dialogResult =>
                                {
                                    transition = dialogResult == DialogResult.CustomButton1;
                                });
            }

            // Marks the file as played before playback starts, whether or not the user resumes.
            MyMoviesBrowserBusiness.SetPlayed(currentFile, true);

            // Paths beginning with DVD are played as DVD media; everything else, the WPL playlist
            // included, is played as video.
            if (mediaFile.StartsWith("DVD"))
                mce.PlayMedia(MediaType.Dvd, mediaFile, false);
            else
                mce.PlayMedia(MediaType.Video, mediaFile, false);

            // Re-subscribes only when the transport object has changed, unhooking the old one
            // first so a single handler stays attached.
            if (transport != mce.MediaExperience.Transport)
            {
                if (transport != null)
                    transport.PropertyChanged -= Transport_PropertyChanged;

                transport = mce.MediaExperience.Transport;
                transport.PropertyChanged += Transport_PropertyChanged;
            }

            mce.MediaExperience.GoToFullScreen();

            // Seeks here only if the resume choice is already known and the path played is the
            // tracked file itself. For a playlist, the PlayState branch of
            // Transport_PropertyChanged performs the seek once the movie is playing.
            if (transition)
            {
                if (mediaFile == currentFile)
                    TransitionToTime(tempPosition);
            }
        }

        /// <summary>
        /// Handles transport changes during playback: it stores the final position on finish,
        /// performs a pending resume seek and saves the position as it advances. Every exception is
        /// swallowed, so a missing title entry or transport just skips that update.
        /// </summary>
        private void Transport_PropertyChanged(IPropertyObject sender, string property)
        {
            try
            {
                MediaExperience me = host.MediaCenterEnvironment.MediaExperience;
                MediaTransport transport = sender as MediaTransport;

                // The player's title, with any playlist suffix removed, must be a prefix of the
                // tracked file's name. Only events whose title matches the tracked file go on to
                // the resume and position-saving steps.
                string currentTitle = me.MediaMetadata["Title"].ToString().Replace(" (playlist)", "");
                string fileName = Path.GetFileNameWithoutExtension(currentFile);

                if (property == "PlayState")
                {
                    if (transport.PlayState == PlayState.Finished)
                        MyMoviesBrowserBusiness.SetPlaybackTime(currentFile, (int)transport.Position.TotalSeconds);
                    else if (transport.PlayState == PlayState.Playing && transition && fileName.StartsWith(currentTitle))
                    {
                        Debug.WriteLine("Transition: " + currentFile);

                        transition = false;
                        TransitionToTime(tempPosition);
                    }
                }

                if (property == "Position")
                {
                    if (fileName.StartsWith(currentTitle))
                    {
                        // Counts whole seconds since DateTime's starting point. A Position event
                        // in the same second as the last save returns early, so at most one save
                        // runs per wall-clock second.
                        long time = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                        if (time == previousCall)
                            return;

                        previousCall = time;

                        Debug.WriteLine("SetPlayback: " + currentFile);
                        MyMoviesBrowserBusiness.SetPlaybackTime(currentFile, (int)transport.Position.TotalSeconds);
                    }
                }
            }
            catch
            {
            }
        }

        private string FormatTimespan(TimeSpan span)
        {
            // Gives hours then zero-padded minutes and seconds; 1 hour 5 minutes 3 seconds becomes
            // 1:05:03.
            return String.Format("{0}:{1}:{2}", span.Hours, span.Minutes.ToString().PadLeft(2, '0'), span.Seconds.ToString().PadLeft(2, '0'));

        }
        /// <summary>
        /// Moves the current transport to the given time, or returns false when no transport is
        /// available.
        /// </summary>
        bool TransitionToTime(TimeSpan time)
        {
            MediaTransport transport = CurrentMediaTransport;
            if (transport != null)
            {
                transport.Position = time;
                return true;
            }

            return false;
        }


    }
}
