/*
 * Builds the TV browsing chain of gallery pages. A series gallery lists the subfolders of one TV
 * folder, and choosing one opens a season gallery. That page lists the seasons and ends with an
 * "Actors" item. A season opens an episode gallery whose items play their file. The actors gallery
 * looks up the stored series whose folder location matches the series folder and lists its people.
 */
using System.IO;
using System.Linq;
using MyMoviesBrowserLibrary;

namespace MyMoviesBrowser
{
    /// <summary>
    /// The series folders of one TV folder, by sort name.
    /// </summary>
    public class SeriesGallery : GalleryPage
    {
        public SeriesGallery(string folder)
        {
            // Trimming the trailing separator first keeps the name from coming out empty:
            // "D:\TV\Drama\" gives "Drama", not "".
            Description = Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar));
            // Each subfolder becomes a Series, and the list is ordered by SortName rather than by
            // the shown Name.
            foreach (Series series in Directory.GetDirectories(folder).Select(d => new Series(d)).OrderBy(s => s.SortName))
                AddItem(series.Name, series, series.FolderImage,
                    (sender, e) => Application.Current.GoToGalleryPage(new SeasonGallery(series)));
        }
    }

    /// <summary>
    /// The seasons of a series, then its actors.
    /// </summary>
    public class SeasonGallery : GalleryPage
    {
        public Series CurrentSeries { get; private set; }

        public SeasonGallery(Series series)
        {
            CurrentSeries = series;
            Description = series.Name;
            // GetSeasons has to run before Seasons is read below, since the loop walks what it
            // fills.
            series.GetSeasons();
            foreach (Season season in series.Seasons.OrderBy(s => s.Name))
                AddItem(season.Name, season, season.FolderImage,
                    (sender, e) => Application.Current.GoToGalleryPage(new EpisodeGallery(season)));
            // Added after the loop, so "Actors" is always the last item. It has no data and no
            // image path, so AddItem sets no image for it.
            AddItem("Actors", null, null, (sender, e) => Application.Current.GoToGalleryPage(new ActorsGallery(series.Directory)));
        }
    }

    /// <summary>
    /// The episodes of a season; choosing one plays its file.
    /// </summary>
    public class EpisodeGallery : GalleryPage
    {
        public EpisodeGallery(Season season)
        {
            Description = season.Name;
            // Fills Episodes, which are then shown in the order it gives, with no sort here.
            season.GetEpisodes();
            foreach (Episode episode in season.Episodes)
                AddItem(episode.Name, episode, episode.EpisodeImage ?? "",
                    (sender, e) => Application.Current.PlayMedia(episode.MediaFile));
        }
    }

    /// <summary>
    /// The actors of the stored series whose folder this is.
    /// </summary>
    public class ActorsGallery : GalleryPage
    {
        public ActorsGallery(string folder)
        {
            Description = "Actors";
            // The series is matched by exact equality of its stored FolderLocation with the folder
            // string given.
            MyMoviesBrowserDataContext context = MyMoviesBrowserBusiness.GetNewMyMoviesBrowserDataContext();
            MyMoviesBrowserLibrary.Series series = context.Series.FirstOrDefault(s => s.FolderLocation == folder);
            // With no stored series for the folder, the page stays empty.
            if (series == null) return;
            foreach (Series_Person person in series.Series_Persons.OrderBy(p => p.SortOrder))
            {
                TVActor actor = new TVActor(person);
                // No handler is passed, so choosing an actor does nothing.
                AddItem(actor.ActorDescription, actor, null, null);
            }
        }
    }
}
