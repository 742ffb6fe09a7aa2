/*
 * Shows a list of movies as a thumbnail gallery whose posters are filled in through the list's
 * slow-data callback, CompleteGalleryItem. Filter choices come from MyMoviesData, which is built
 * per gallery. When the active filter changes, the content is cleared and the page and filter id
 * are handed to MyMoviesData.FilterContent. CreateGalleryItem builds each thumbnail command:
 * invoking it opens the details page, and focusing it records the movie as CurrentMovie.
 */
using System;
using System.Collections.Generic;
using Microsoft.MediaCenter.UI;
using System.Linq;

namespace MyMoviesBrowser
{
    public class MovieGallery : GalleryPage
    {
        MovieDataInterface movieData;
        MyMovie currentMovie;

        public MyMovie CurrentMovie
        {
            get
            {
                return currentMovie;
            }
            set
            {
                // Compares by reference, so the change notification fires only when a different
                // movie object gets focus.
                if (!Object.ReferenceEquals(currentMovie, value))
                {
                    currentMovie = value;
                    FirePropertyChanged("CurrentMovie");
                }
            }
        }

        List<MyMovie> movies = new List<MyMovie>();
        public List<MyMovie> Movies
        {
            get { return movies; }
        }

        public MovieGallery(List<MyMovie> moviesList)
        {
            ItemSize = GalleryItemSize.Large;
            Description = "Movies";
            // The caller's list replaces the empty one from the field initializer; the gallery
            // then shares that same list object.
            movies = moviesList;

            movieData = new MyMoviesData();

            VirtualList list = new VirtualList(this, null);
            // Slow data requests route item completion to CompleteGalleryItem, which is where each
            // poster is assigned.
            list.EnableSlowDataRequests = true;
            list.RequestSlowDataHandler = CompleteGalleryItem;

            Content = list;

            CreateGalleryFilters();
        }

        /// <summary>
        /// Create the filter choices for the gallery.
        /// </summary>
        private void CreateGalleryFilters()
        {
            // Create the filters
            ArrayListDataSet filters = movieData.CreateFilters(this);

            // Create the choices
            Choice filterChoice = new Choice(this, null, filters);
            // Preselects the first filter when any exist; with none, nothing is chosen.
            if (filters.Count > 0)
                filterChoice.Chosen = filters[0];

            // When the choice changes, we'll repopulate the gallery with new data

            ActiveFilterChanged += (sender, e) =>
                {
                    MovieGallery currentPage = (MovieGallery)sender;
                    Filter currentFilter = (Filter)currentPage.Filters.Chosen;
                    FilterContent(currentPage, currentFilter.FilterId);
                };

            Filters = filterChoice;
        }


        private void FilterContent(MovieGallery page, int filterId)
        {
            // Clears the current items first, so the new filter's results replace them instead of
            // being appended.
            Content.Clear();
            movieData.FilterContent(page, filterId);
        }

        /// <summary>
        /// Builds one thumbnail for a movie; isHeading and description set its heading flag and
        /// metadata text.
        /// </summary>
        internal ThumbnailCommand CreateGalleryItem(MyMovie movieData, string description, bool isHeading)
        {
            ThumbnailCommand item = new ThumbnailCommand(this);
            item.Description = movieData.Title;
            item.Data = movieData;

            item.ShowHeading = isHeading;
            item.Metadata = description;

            item.Invoked += (sender, args) =>
                {
                    ThumbnailCommand selectedItem = (ThumbnailCommand)sender;
                    MyMovie movie = (MyMovie)selectedItem.Data;

                    Application.Current.GoToDetailsPage(movie);
                };

            item.OnFocus += (sender, args) =>
                {
                    //Track the focused movie
                    ThumbnailCommand tn = (ThumbnailCommand)sender;
                    MovieGallery gal = (MovieGallery)tn.Owner;
                    gal.CurrentMovie = (MyMovie)tn.Data;
                };

            return item;
        }

        /// <summary>
        /// Works like the main menu's search, but on each movie's SortTitle, and returns the index
        /// in Content order. If thez matches nothing, the search retries the, th and t.
        /// </summary>
        public override int JumpTo(string searchText)
        {
            List<MyMovie> movies;

            searchText = searchText.ToLower();

            // Every Content item must be a ThumbnailCommand carrying a MyMovie, as
            // CreateGalleryItem builds them.
            movies = Content.Cast<ThumbnailCommand>().Select(t => t.Data).Cast<MyMovie>().ToList();

            List<MyMovie> items = new List<MyMovie>();

            do
            {
                items = movies.Where(m => m.SortTitle.ToLower().StartsWith(searchText)).ToList();

                if (searchText.Length > 0)
                    searchText = searchText.Substring(0, searchText.Length - 1);

            }
            while (items.Count == 0 && searchText.Length > 0);


            if (items.Count > 0)
                return movies.IndexOf(items.First());
            else
                return -1;
        }


        /// <summary>
        /// Called by the virtual list for the item at index; passes that item and its movie to the
        /// overload that assigns the poster.
        /// </summary>
        protected void CompleteGalleryItem(VirtualList list, int index)
        {
            ThumbnailCommand item = (ThumbnailCommand)list[index];
            CompleteGalleryItem(item, (MyMovie)item.Data);
        }

        /*
    * Load the image
    */
        protected void CompleteGalleryItem(ThumbnailCommand item, MyMovie myMovieData)
        {
            //Get poster path
            string imagepath = "file://" + myMovieData.FolderImage;
            //assign the asynchronous thumbnail
            item.Image = LoadImage(imagepath);
        }
    }
}
