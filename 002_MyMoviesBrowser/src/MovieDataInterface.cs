using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    /// <summary>
    /// Where the movie pages get their menus, filters and titles from.
    /// </summary>
    interface MovieDataInterface
    {
        ArrayListDataSet CreateFilters(IModelItemOwner owner);
        void FilterContent(MovieGallery page, int filterId);
        void AddCommands(MovieMenu menu);
        void AddSubMenuCommands(MovieMenu menu);
        void SelectionInvoked(MovieMenu menu, object data);
    }

    /// <summary>
    /// A gallery filter; FilterId is the number FilterContent switches on.
    /// </summary>
    public class Filter : ModelItem
    {
        public Filter(IModelItemOwner owner, string description, int filterId) : base(owner, description)
        {
            FilterId = filterId;
        }

        public int FilterId { get; private set; }
    }

    public class CastMember : ModelItem
    {
    }
}
