using System.Collections.Generic;

namespace MyMoviesBrowser
{
    /// <summary>
    /// The trailers of one menu entry; choosing one opens its details page.
    /// </summary>
    public class TrailerGallery : GalleryPage
    {
        public TrailerGallery(List<Trailer> trailers, string description)
        {
            Description = description;
            ItemSize = GalleryItemSize.Large;
            foreach (Trailer trailer in trailers)
                AddItem(trailer.Title, trailer, trailer.MovieTrailer.PosterLocation ?? "",
                    (sender, e) => Application.Current.GoToDetailsPage(trailer));
        }
    }
}
