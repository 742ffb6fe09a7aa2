using System;

namespace MyMoviesBrowserLibrary.MyMovies
{
    public class MyMoviesBusiness
    {
        public static MyMoviesDataContext GetNewMyMoviesDataContext()
        {
            return new MyMoviesDataContext(String.Format("Data Source={0}\\MYMOVIES;Initial Catalog='MyMovies';Persist Security Info=True;User ID=sa;Password=YOUR_PASSWORD", Settings.Default.MyMoviesServerName));
        }
    }
}
