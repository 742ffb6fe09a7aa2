using System;
using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    /// <summary>
    /// Adds artwork, a metadata caption and a heading flag to a menu item. Each setter notifies
    /// only on an actual change, so bound markup updates once per change.
    /// </summary>
    public class ThumbnailCommand : MenuCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailCommand"/> class.
        /// </summary>
        public ThumbnailCommand() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailCommand"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public ThumbnailCommand(IModelItemOwner owner) : base(owner) { }

        /// <summary>
        /// Occurs when [on focus].
        /// </summary>
        public event EventHandler OnFocus;

        /// <summary>
        /// Sets the focus.
        /// </summary>
        public void SetThumbnailFocus()
        {
            // Handlers receive null event args and must not dereference them.
            if (this.OnFocus != null) { OnFocus(this, null); }
        }

        private Image image;

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public Image Image
        {
            get { return this.image; }
            set
            {
                if (this.image != value)
                {
                    this.image = value;
                    base.FirePropertyChanged("Image");
                }
            }
        }
        private string metadata;

        public string Metadata
        {
            get { return this.metadata; }
            set
            {
                // Strings compare by value, so assigning equal text raises no notification.
                if (this.metadata != value)
                {
                    this.metadata = value;
                    base.FirePropertyChanged("Metadata");
                }
            }
        }
        private bool showHeading;

        public bool ShowHeading
        {
            get { return this.showHeading; }
            set
            {
                if (this.showHeading != value)
                {
                    this.showHeading = value;
                    base.FirePropertyChanged("ShowHeading");
                }
            }
        }

    }
}
