using System.IO;
using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    public enum GalleryItemSize
    {
        Small,
        Large
    }

    /// <summary>
    /// A page of thumbnail items; typed letters jump to the first item whose caption starts with them.
    /// </summary>
    public abstract class GalleryPage : FilteredContentPage
    {
        private GalleryItemSize itemSize;

        public GalleryItemSize ItemSize
        {
            get { return itemSize; }
            set
            {
                if (itemSize != value)
                {
                    itemSize = value;
                    FirePropertyChanged("ItemSize");
                }
            }
        }

        public GalleryPage()
        {
            Content = new VirtualList(this, null);
        }

        /// <summary>
        /// An image of a file:// address, or NoImage when the file is missing.
        /// </summary>
        protected Image LoadImage(string path)
        {
            if (File.Exists(path.Replace("file://", "")))
                return new Image(path);
            return new Image("resx://MyMoviesBrowser/MyMoviesBrowser.Resources/NoImage");
        }

        /// <summary>
        /// Adds an item showing data, with its image, that runs invoked when chosen.
        /// </summary>
        protected ThumbnailCommand AddItem(string description, object data, string imagePath, System.EventHandler invoked)
        {
            ThumbnailCommand item = new ThumbnailCommand(this) { Description = description, Data = data };
            if (imagePath != null)
                item.Image = LoadImage("file://" + imagePath);
            item.Invoked += invoked;
            Content.Add(item);
            return item;
        }

        public override int JumpTo(string displayValue)
        {
            return MenuPage.JumpToDescription(Content, displayValue);
        }
    }
}
