namespace MyMoviesBrowser
{
    /// <summary>
    /// The movies menu: the top level (All Titles and the submenus), or with a chosen option the entries of that
    /// submenu (categories, genres, parental ratings, ratings, series).
    /// </summary>
    public class MovieMenu : MenuPage
    {
        private MovieDataInterface movieData = new MyMoviesData();
        internal int? chosenOption;

        public MovieMenu()
        {
            Description = "Movies";
            movieData.AddCommands(this);
        }

        public MovieMenu(int? chosenOption)
        {
            this.chosenOption = chosenOption;
            movieData.AddSubMenuCommands(this);
        }

        protected override void CommandInvoked(MenuCommand command)
        {
            movieData.SelectionInvoked(this, command.Data);
        }
    }
}
