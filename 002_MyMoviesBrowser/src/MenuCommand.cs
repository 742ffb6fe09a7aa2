using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    /// <summary>
    /// A command that carries an arbitrary payload for whoever handles its invocation.
    /// </summary>
    public class MenuCommand : Command
    {
        private object data;

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public object Data
        {
            get { return data; }
            set
            {
                // Reference comparison: reassigning the same instance fires nothing, while an
                // equal but separately boxed value still fires.
                if (data != value)
                {
                    data = value;
                    FirePropertyChanged("Data");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuCommand"/> class.
        /// </summary>
        public MenuCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuCommand"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public MenuCommand(IModelItemOwner owner)
            : base(owner)
        {
        }
    }
}
