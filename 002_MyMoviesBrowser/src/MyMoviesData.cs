/*
 * Supplies the movie browser's data from one LINQ to SQL data context. It builds the gallery
 * filters, fills a gallery page's content, and fills the top-level and second-level menus. It also
 * opens the page that matches a chosen menu entry. Navigation has two levels. A top-level command
 * id becomes the chosenOption of a new MovieMenu, AddSubMenuCommands fills that menu with
 * database-derived ids, and SelectionInvoked queries titles using both. The context and server
 * name are read once in the constructor and shared by every query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq;
using System.Drawing.Imaging;
using System.Linq;

using Microsoft.MediaCenter.UI;

using MyMoviesBrowserLibrary.MyMovies;
using MyResources = global::MyMoviesBrowser.Resources;

namespace MyMoviesBrowser
{
	class MyMoviesData : MovieDataInterface
	{
		private MyMoviesDataContext ctx;
		/// <summary>
		/// Passed into every MyMovie this class builds.
		/// </summary>
		private String serverName;

		/// <summary>
		/// A sub-menu entry's id is its index here, and SelectionInvoked compares that id with
		/// intCertification, so reordering the list changes what each entry selects.
		/// </summary>
		internal static List<String> parentalRatings = new List<String>(new String[] { "", "Not Rated", "G", "PG", "PG-13", "NC-17", "R" });

		public MyMoviesData()
		{
			this.ctx = MyMoviesBusiness.GetNewMyMoviesDataContext();
			this.serverName = MyMoviesBrowserLibrary.Settings.Default.MyMoviesServerName;
		}
		/// <summary>
		/// Each filter id picks a case in FilterContent; the order added is the display order, not
		/// id order.
		/// </summary>
		public ArrayListDataSet CreateFilters(IModelItemOwner owner)
		{
			ArrayListDataSet dataSet = new ArrayListDataSet(owner);
			dataSet.Add(new Filter(owner, MyResources.GroupBy_Title, 0));
			dataSet.Add(new Filter(owner, MyResources.GroupBy_LastAdded, 5));
			dataSet.Add(new Filter(owner, MyResources.FilterBy_NotWatched, 7));
			dataSet.Add(new Filter(owner, MyResources.FilterBy_Rating, 8));
			dataSet.Add(new Filter(owner, MyResources.GroupBy_MPAARating, 2));
			dataSet.Add(new Filter(owner, MyResources.GroupBy_Genre, 3));
			dataSet.Add(new Filter(owner, MyResources.GroupBy_Release_Date, 1));
			return dataSet;
		}

		/// <summary>
		/// Appends to page.Content rather than replacing it. Grouped cases pass true only for the
		/// first movie of each group, so each group label is given once. Ids 0 and any unmatched id
		/// both fall to the title-only order.
		/// </summary>
		public void FilterContent(MovieGallery page, int filterId)
		{
			switch (filterId)
			{
				case 1: // Release Date
					// Groups by calendar day. A null release date becomes DateTime.MinValue, and
					// those movies sort first into one group with an empty label. GroupBy keeps
					// first-appearance order, so groups follow the sort.
					IEnumerable<IGrouping<DateTime, MyMovie>> byReleaseDate = page.Movies.OrderBy(m => m.ReleaseDate).ThenBy(m => m.Title).GroupBy(t => t.ReleaseDate.GetValueOrDefault().Date);
					foreach (var g in byReleaseDate)
					{
						Boolean first = true;
						foreach (var item in g)
						{
							page.Content.Add(page.CreateGalleryItem(item, item.ReleaseDate.HasValue ? item.ReleaseDate.Value.ToString("MMM d, yyyy") : "", first));
							first = false;
						}
					}
					break;
				case 2: // MPAA Rating
					// Movies whose Rating strings are equal form one group, in ordinal sort order.
					IEnumerable<IGrouping<String, MyMovie>> byParentalRating = page.Movies.OrderBy(m => m.Rating).ThenBy(m => m.Title).GroupBy(t => t.Rating);
					foreach (var g in byParentalRating)
					{
						Boolean first = true;
						foreach (var item in g)
						{
							page.Content.Add(page.CreateGalleryItem(item, item.Rating, first));
							first = false;
						}
					}
					break;
				case 3: // Genre
					IEnumerable<IGrouping<String, MyMovie>> byGenre = page.Movies.OrderBy(m => m.Genre).ThenBy(m => m.Title).GroupBy(t => t.Genre);
					foreach (var g in byGenre)
					{
						Boolean first = true;
						foreach (var item in g)
						{
							page.Content.Add(page.CreateGalleryItem(item, item.Genre, first));
							first = false;
						}
					}
					break;
				case 4: // Studio
					IEnumerable<IGrouping<String, MyMovie>> byStudio = page.Movies.OrderBy(m => m.Studio).ThenBy(m => m.Title).GroupBy(t => t.Studio);
					foreach (var g in byStudio)
					{
						Boolean first = true;
						foreach (var item in g)
						{
							page.Content.Add(page.CreateGalleryItem(item, item.Studio, first));
							first = false;
						}
					}
					break;
				case 5:// Last added
					// Newest first. ThenBy only breaks ties between identical timestamps, so
					// within one day's group the movies run by time added, latest first, not by
					// title.
					IEnumerable<IGrouping<DateTime, MyMovie>> byLastAdded = page.Movies.OrderByDescending(m => m.MovieTitle.datAdded).ThenBy(m => m.Title).GroupBy(m => m.MovieTitle.datAdded.GetValueOrDefault().Date);
					foreach (var g in byLastAdded)
					{
						Boolean first = true;
						foreach (var item in g)
						{
							page.Content.Add(page.CreateGalleryItem(item, item.MovieTitle.datAdded.HasValue ? item.MovieTitle.datAdded.Value.ToString("MMM d, yyyy") : "", first));
							first = false;
						}
					}
					break;
				case 6: // Watched
					// Plain filtered lists carry no group labels, so first is false for every
					// item.
					IOrderedEnumerable<MyMovie> watched = page.Movies.Where(m => m.MovieTitle.Watched).OrderBy(m => m.SortTitle);
					foreach (var item in watched)
					{
						page.Content.Add(page.CreateGalleryItem(item, "", false));
					}
					break;
				case 7: // Not Watched
					IOrderedEnumerable<MyMovie> notWatched = page.Movies.Where(m => !m.MovieTitle.Watched).OrderBy(m => m.SortTitle);
					foreach (var item in notWatched)
					{
						page.Content.Add(page.CreateGalleryItem(item, "", false));
					}
					break;

				case 8: // Rating
					// Descending order puts higher ratings first and unrated titles last, for
					// example 9, 8 and then unrated, which gets an empty label.
					IEnumerable<IGrouping<int?, MyMovie>> byRating = page.Movies.OrderByDescending(m => m.MovieTitle.intRating).ThenBy(m => m.Title).GroupBy(t => t.MovieTitle.intRating);
					foreach (var g in byRating)
					{
						Boolean first = true;
						foreach (var item in g)
						{
							page.Content.Add(page.CreateGalleryItem(item, item.MovieTitle.intRating.HasValue ? item.MovieTitle.intRating.Value.ToString() : "", first));
							first = false;
						}
					}
					break;
				default:// Title
					IOrderedEnumerable<MyMovie> byTitle = page.Movies.OrderBy(m => m.SortTitle);
					foreach (var item in byTitle)
					{
						page.Content.Add(page.CreateGalleryItem(item, "", false));
					}
					break;
			}
		}

		/// <summary>
		/// Ids 1 to 5 become the new menu's chosenOption. Id 0 is handled directly by
		/// SelectionInvoked and opens a gallery of every title.
		/// </summary>
		public void AddCommands(MovieMenu menu)
		{
			menu.AddCommand("All Titles", 0);
			menu.AddCommand("Categories", 1);//MovieMenu(Id 1)
			menu.AddCommand("Genres", 2);//MovieMenu(Id 2)
			menu.AddCommand("MPAA Ratings", 3);//MovieMenu(Id 3)
			menu.AddCommand("Ratings", 4);//MovieMenu(Id 4)
			menu.AddCommand("Series", 5);//MovieMenu(Id 5)
		}

		public void AddSubMenuCommands(MovieMenu menu)
		{
			// Each entry's id is what SelectionInvoked looks the titles up by.
			switch (menu.chosenOption)
			{
				case 1: // Categories
					foreach (Category c in ctx.Categories.OrderBy(c => c.nvcName)) menu.AddCommand(c.nvcName, c.intId);
					break;
				case 2: // Genres
					foreach (Genre g in ctx.Genres.OrderBy(g => g.nvcName)) menu.AddCommand(g.nvcName, g.intId);
					break;
				case 3: // Parental rating: the position in the list
					// Index 0 is skipped. For example, "PG" at index 3 gets id 3.
					for (int i = 1; i < parentalRatings.Count; i++) menu.AddCommand(parentalRatings[i], i);
					break;
				case 4: // Ratings
					// The id is the rating value itself, so choosing "7" later selects titles
					// whose intRating is 7.
					foreach (int r in ctx.Titles.Where(t => t.intRating != null).Select(t => t.intRating.Value).Distinct().OrderByDescending(r => r)) menu.AddCommand(r.ToString(), r);
					break;
				case 5: // Series: the titles linked to others
					// Still an unexecuted query; it is composed into the Contains below and runs
					// as part of that database query.
					var linked = ctx.TitleSeries.Select(t => t.intTitle);
					foreach (Title t in ctx.Titles.Where(t => linked.Contains(t.intId)).OrderBy(t => t.SortTitle)) menu.AddCommand(t.nvcName, t.intId);
					break;
			}
		}

		/// <summary>
		/// data must be null or a boxed int. A non-null chosenOption means the call comes from a
		/// sub-menu whose entries were filled by AddSubMenuCommands.
		/// </summary>
		public void SelectionInvoked(MovieMenu menu, Object data)
		{
			int? id = (int?)data;
			if (menu.chosenOption != null)
			{//found display Menu
				List<MyMovie> list = new List<MyMovie>();
				switch (menu.chosenOption.Value)
				{
					case 1: // Categories
						Category cat = ctx.Categories.SingleOrDefault(c => c.intId == id);
						var intTitles = ctx.TitleCategories.Where(t => t.intCategory == cat.intId).Select(t => t.intTitle);
						list = ctx.Titles.Where(m => intTitles.Contains(m.intId)).OrderBy(m => m.SortTitle).Select(m => new MyMovie(m, serverName)).ToList();
						break;
					case 2: // Genres
						Genre genre = ctx.Genres.SingleOrDefault(c => c.intId == id);
						var intTitles2 = ctx.TitleGenres.Where(t => t.intGenre == genre.intId).Select(t => t.intTitle);
						list = ctx.Titles.Where(m => intTitles2.Contains(m.intId)).OrderBy(m => m.SortTitle).Select(m => new MyMovie(m, serverName)).ToList();
						break;
					case 3: // Parental rating
						list = ctx.Titles.Where(m => m.intCertification == id).OrderBy(m => m.SortTitle).Select(m => new MyMovie(m, serverName)).ToList();
						break;
					case 4: // Ratings
						list = ctx.Titles.Where(m => m.intRating == id).OrderBy(m => m.SortTitle).Select(m => new MyMovie(m, serverName)).ToList();
						break;
					case 5: // Series
						// Count runs one query and First runs another. If no title has the id,
						// list stays empty.
						var item = ctx.Titles.Where(t => t.intId == id);
						if (item.Count() > 0)
						{
							Title title = item.First();
							// The chosen title's own id is added, so the series list holds it plus
							// every title linked from it through intTitleSerie.
							var itemIds = ctx.TitleSeries.Where(t => t.intTitle == title.intId).Select(t => t.intTitleSerie).ToList();
							itemIds.Add(title.intId);
							list = ctx.Titles.Where(m => itemIds.Contains(m.intId)).OrderBy(m => m.SortTitle).Select(m => new MyMovie(m, serverName)).ToList();
						}
						break;
				}
				// Every chosen option opens a gallery, and an unmatched option or id opens an
				// empty one.
				Application.Current.GoToGalleryPage(new MovieGallery(list));
			}
			else
			{
				// At the top level, id 0 lists all titles. Any other id opens a sub-menu with that
				// id as its chosenOption.
				if (id != null && id == 0) // All Titles
				{
					Application.Current.GoToGalleryPage(new MovieGallery(ctx.Titles.OrderBy(m => m.SortTitle).Select(m => new MyMovie(m, serverName)).ToList()));
				}
				else // Add Sub Menu
					Application.Current.GoToMovieMenu(new MovieMenu(id));
			}
		}
	}
}
