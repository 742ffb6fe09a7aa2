/*
 * User control whose Episode property is simply its DataContext, so the XAML bindings show
 * whichever episode is assigned; a DataContext that is not an Episode reads back as null.
 */
using System.Windows.Controls;
using MyMoviesBrowserLibrary;

namespace TVManager
{
    /// <summary>
    /// Shows the episode it is given.
    /// </summary>
    public partial class EpisodeControl : UserControl
    {
        public EpisodeControl()
        {
            InitializeComponent();
        }

        public Episode Episode
        {
            get { return DataContext as Episode; }
            set { DataContext = value; }
        }
    }
}
