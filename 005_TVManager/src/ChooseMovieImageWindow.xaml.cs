/*
 * Finds images for one movie and hands the chosen image's URL back to the caller. When the window
 * loads it searches by IMDB id first, and by title when there is no id or the id finds nothing. A
 * single match goes straight to the image lookup; several matches fill the movie list for the user
 * to pick from. The picked movie's images of the requested type fill the image list. Choosing one
 * raises ImageSelected and closes the window. All searches run on the UI thread.
 */
using MyMoviesBrowserLibrary.MyMovies;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TVManager
{
    /// <summary>
    /// Interaction logic for ChooseMovieImageWindow.xaml
    /// </summary>
    public partial class ChooseMovieImageWindow : Window
    {
        /// <summary>
        /// Raised only from SelectImage, just before closing, with the image URL and the imageType
        /// given at construction. Cancelling closes without raising it.
        /// </summary>
        public event ImageSelectedEvent ImageSelected;
        string movieTitle;
        string imdb;
        string imageType;

        MyMoviesBusiness bl;
        /// <summary>
        /// The imdb value may be null or empty, which sends the search to the title. The imageType
        /// value is passed to each image lookup and returned unchanged in the event.
        /// </summary>
        public ChooseMovieImageWindow(string movieTitle, string imdb, string imageType)
        {
            InitializeComponent();
            this.movieTitle = movieTitle;
            this.imageType = imageType;
            this.imdb = imdb;

            bl = new MyMoviesBusiness();
            selectButton.Click += new RoutedEventHandler(selectButton_Click);
            moviesListBox.MouseDoubleClick += new MouseButtonEventHandler(moviesListBox_MouseDoubleClick);
            cancelButton.Click += new RoutedEventHandler(cancelButton_Click);
            cancelButton2.Click += new RoutedEventHandler(cancelButton_Click);
            // selectButton2 and a double-click on imagesListBox act on the image list.
            // selectButton and a double-click on moviesListBox act on the movie list.
            selectButton2.Click += new RoutedEventHandler(selectButton2_Click);
            imagesListBox.MouseDoubleClick += new MouseButtonEventHandler(imagesListBox_MouseDoubleClick);
            // The search starts from Loaded rather than here, so its message boxes and Close calls
            // act on a window that is already shown.
            Loaded += new RoutedEventHandler(ChooseMovieImageWindow_Loaded);
        }

        void imagesListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectImage();
        }

        void selectButton2_Click(object sender, RoutedEventArgs e)
        {
            SelectImage();
        }

        void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void moviesListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectMovie();
        }

        void selectButton_Click(object sender, RoutedEventArgs e)
        {
            SelectMovie();
        }
        void ChooseMovieImageWindow_Loaded(object sender, RoutedEventArgs e)
        {
            SearchByIMDB();
        }

        private void SelectMovie()
        {
            Movie movie = moviesListBox.SelectedValue as Movie;
            if (movie == null)
            {
                MessageBox.Show("Please select a movie.");
                return;
            }

            GetMovieInfo(movie);
        }

        private void SelectImage()
        {
            // The image list also holds Movie objects, and each of them carries one ImageUrl.
            Movie movie = imagesListBox.SelectedValue as Movie;
            if (movie == null)
            {
                MessageBox.Show("Please select an image.");
                return;
            }

            if (ImageSelected != null)
                ImageSelected(this, movie.ImageUrl, imageType);

            Close();
        }

        private void SearchByIMDB()
        {
            if (string.IsNullOrEmpty(imdb))
            {
                SearchByTitle();
                return;
            }

            List<Movie> movies = bl.SearchByIMDB(imdb);
            // With 0 matches it retries by title, with 1 it skips the movie list, and with 3 it
            // shows all three for the user to pick from.
            if (movies.Count == 0)
                SearchByTitle();
            else if (movies.Count == 1)
            {
                GetMovieInfo(movies[0]);
            }
            else
            {
                moviesListBox.ItemsSource = movies;
                ((System.Windows.Media.Animation.Storyboard)Resources["ShowMovieListStoryBoard"]).Begin();
            }
        }
        private void SearchByTitle()
        {
            // Reaching here with an empty title means neither an id nor a title can be searched,
            // so the window ends.
            if (string.IsNullOrEmpty(movieTitle))
            {
                MessageBox.Show("The movie title was blank, cannot search on a blank title");
                Close();
                return;
            }

            List<Movie> movies = bl.SearchByTitle(movieTitle);
            if (movies.Count == 0)
            {
                MessageBox.Show("No images found for title.");
                Close();
            }
            else if (movies.Count == 1)
            {
                GetMovieInfo(movies[0]);
            }
            else
            {
                moviesListBox.ItemsSource = movies;
                ((System.Windows.Media.Animation.Storyboard)Resources["ShowMovieListStoryBoard"]).Begin();
            }
        }

        /// <summary>
        /// Starts the loading animation and then blocks on the lookup. An empty result closes the
        /// window with a message instead of showing an empty list.
        /// </summary>
        private void GetMovieInfo(Movie movie)
        {
            ((System.Windows.Media.Animation.Storyboard)Resources["ShowLoadingStoryBoard"]).Begin();
            List<Movie> images = bl.GetMovieInfo(movie, imageType);
            if (images.Count == 0)
            {
                MessageBox.Show("Search returned no results");
                Close();
                return;
            }
            imagesListBox.ItemsSource = images;
            ((System.Windows.Media.Animation.Storyboard)Resources["ShowImagesStoryboard"]).Begin();

        }
    }
}
