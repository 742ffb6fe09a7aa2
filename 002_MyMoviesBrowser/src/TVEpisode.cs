/*
 * Wraps a library Episode for the UI and turns its nullable episode number and rating into text,
 * giving an empty string when a value is absent.
 */
using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    public class TVEpisode : ModelItem
    {
        public MyMoviesBrowserLibrary.Episode Episode { get; set; }
        public string EpisodeNumberToString
        {
            // Episode must be set before reading this; only the nullable field is checked.
            get { if (Episode.EpisodeNumber.HasValue) return Episode.EpisodeNumber.Value.ToString(); else return ""; }
        }
        public string RatingToString
        {
            get { if (Episode.Rating.HasValue) return Episode.Rating.Value.ToString(); else return ""; }
        }
        public TVEpisode() { }

        public TVEpisode(MyMoviesBrowserLibrary.Episode episode) {
            this.Episode = episode;
        }
    }
}
