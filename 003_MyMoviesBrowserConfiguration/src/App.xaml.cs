using System.Windows;

namespace MyMoviesBrowserConfiguration {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application {
    }
}
