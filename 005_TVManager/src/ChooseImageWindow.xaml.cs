/*
 * Window that lists the banner image URLs of one series and reports the one picked. The caller
 * sets Series, BannerType and, for season banners, SeasonNumber before the window loads, because
 * the list is built once in the Loaded handler. Double-clicking an item and pressing the select
 * button both lead to SelectImage.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MyMoviesBrowserLibrary;

namespace TVManager
{
    /// <summary>
    /// Lists the stored banners of the series of one type ("poster", "series", "fanart", or "season" for the
    /// banners of SeasonNumber); the chosen one is raised through BannerSelected with its URL and the type.
    /// </summary>
    public partial class ChooseImageWindow : Window
    {
        private const string BANNERURL = "http://www.thetvdb.com/banners/";

        public event BannerSelectedEvent BannerSelected;
        public Series Series { get; set; }
        public string BannerType { get; set; }
        public int SeasonNumber { get; set; }

        public ChooseImageWindow()
        {
            InitializeComponent();
            selectButton.Click += new RoutedEventHandler(selectButton_Click);
            cancelButton.Click += new RoutedEventHandler(cancelButton_Click);
            imagesListBox.MouseDoubleClick += new MouseButtonEventHandler(imagesListBox_MouseDoubleClick);
            Loaded += new RoutedEventHandler(ChooseImageWindow_Loaded);
        }

        void ChooseImageWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Each entry is BANNERURL followed by the stored BannerPath. For any type other than
            // "season", the season number is ignored.
            imagesListBox.ItemsSource = Series.Banners
                .Where(b => b.BannerType == BannerType && (BannerType != "season" || b.Season == SeasonNumber))
                .Select(b => BANNERURL + b.BannerPath).ToList();
        }

        void imagesListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectImage();
        }

        void selectButton_Click(object sender, RoutedEventArgs e)
        {
            SelectImage();
        }

        void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelectImage()
        {
            // With nothing selected, nothing is raised and the window stays open.
            string url = imagesListBox.SelectedItem as string;
            if (url == null)
                return;

            if (BannerSelected != null)
                BannerSelected(this, url, BannerType);
            // The window closes after raising the event, whether or not anyone handled it.
            Close();
        }
    }
}
