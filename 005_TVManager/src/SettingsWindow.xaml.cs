/*
 * Window that fills a combo box with the TV database's languages when it loads and saves the
 * picked abbreviation through the business layer, which writes the settings file at once.
 */
using System.Windows;
using MyMoviesBrowserLibrary;

namespace TVManager
{
    /// <summary>
    /// Sets the language in which series are read from the TV database.
    /// </summary>
    public partial class SettingsWindow : Window
    {
        private TVManagerBusinessLayer bl = new TVManagerBusinessLayer();

        public SettingsWindow()
        {
            InitializeComponent();
            saveButton.Click += new RoutedEventHandler(saveButton_Click);
            Loaded += new RoutedEventHandler(SettingsWindow_Loaded);
        }

        void SettingsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            languageComboBox.ItemsSource = bl.GetLanguages();
            // An unset language preselects English, the same default the business layer uses.
            languageComboBox.SelectedValue = string.IsNullOrEmpty(bl.ChoosenLanguage) ? "en" : bl.ChoosenLanguage;
        }

        void saveButton_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, the stored language stays as it is; the window closes either
            // way.
            if (languageComboBox.SelectedValue != null)
                bl.ChoosenLanguage = (string)languageComboBox.SelectedValue;
            Close();
        }
    }
}
