namespace MyMoviesBrowserLibrary.MyMovies
{
    /// <summary>
    /// A movie of the movie-image API; as an image of a movie, ImageUrl names that image.
    /// </summary>
    public class Movie
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImdbId { get; set; }
        public string ImageUrl { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
