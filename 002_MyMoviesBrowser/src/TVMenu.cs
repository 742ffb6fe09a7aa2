using System.IO;
using MyMoviesBrowserLibrary;

namespace MyMoviesBrowser
{
    /// <summary>
    /// One entry per TV folder of the settings; each opens the gallery of the series in it.
    /// </summary>
    public class TVMenu : MenuPage
    {
        public TVMenu()
        {
            Description = "TV Shows";
            foreach (string folder in Settings.Default.TVFolder)
                AddCommand(Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar)), folder);
        }

        protected override void CommandInvoked(MenuCommand command)
        {
            Application.Current.GoToGalleryPage(new SeriesGallery((string)command.Data));
        }
    }
}
