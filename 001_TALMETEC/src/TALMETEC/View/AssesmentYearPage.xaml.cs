/*
 * Lets the user pick an assessment year for the selected mill, then opens either data input or
 * default values for that year. The constructor starts a data push, binds the mill's assessments
 * as year tiles, sizes the page from stored properties and sets the heading from the user's
 * selected mill. The value "DATA_INPUT" in fromPage picks both the heading wording and the page
 * that a tile click opens; any other value means default values. The loading window passed in is
 * closed at the end of construction, both on the normal path and when no mill is selected.
 */
using TALMETEC.Helpers;
using TALMETEC.View.Partials;
using TALMETEC.View.Popups;
using WELVIRIO;
using WELVIRIO.Constants;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for AssesmentYearPage.xaml
    /// </summary>
    public partial class AssesmentYearPage : Page
    {
        private AssessmentService assessmentService;
        private LanguageTranslationService languageTranslationService;
        private MillService millService;
        private MainWindow _mainWindow;
        private LoadingWindow _loadingWindow;
        private MillModel millModel;
        /// <summary>
        /// Compared with the literal DATA_INPUT in two places; any other value, including null,
        /// takes the default-value route.
        /// </summary>
        private string fromPage;

        public AssesmentYearPage(MainWindow _parent, LoadingWindow _loadingWindow, string fromPage)
        {
            InitializeComponent();
            DataSyncer dataSyncer = new DataSyncer();
            // pushData is called with null on every construction, before any of this page's fields
            // are set.
            dataSyncer.pushData(null);
            this.fromPage = fromPage;
            _mainWindow = _parent;
            this._loadingWindow = _loadingWindow;
            // Every new page adds its own handler to the main window's resize event.
            _mainWindow.mainWindowResized += new MainWindow.Main_Window_SizeChanged(SystemEvents_DisplaySettingsChanged);
            assessmentService = new AssessmentService();
            millService = new MillService();
            languageTranslationService = new LanguageTranslationService();
            // Runs before the selected mill is looked up, so it relies on
            // APP_PROPERTY_SELECTEDMILLID already being present in the application properties.
            setYearTiles();
            try
            {
                this.Height = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_HEIGHT].ToString());
                this.Width = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_WIDTH].ToString());
            }
            catch (Exception)
            {
                this.Height = 670;
                this.Width = 1200;
            }
            LeftNavBar.Content = new NavBarControl(_mainWindow);
            // The user id is read from application properties outside any try block, so a missing
            // key makes ToString throw here.
            millModel = millService.GetSelectedMill(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));
            // With no selected mill (an empty model, MillID 0), the label keeps its XAML content and
            // SELECTED_MILL_NAME is left unchanged.
            if (millModel.MillID == 0)
            {
                MessageBox.Show("Please Select a Mill to Proceed");
                _loadingWindow.Close();
                return;
            }
            Application.Current.Properties[Constants.SELECTED_MILL_NAME] = millModel.MillName;
            if (this.fromPage == "DATA_INPUT")
            {
                // The heading is translated in two parts around the mill name. For a mill named
                // North it reads "<translated prefix> : North Mill's <translated suffix>".
                lbl1.Content = languageTranslationService.TranslateString("Select an Assessment Year for") + " : " + millModel.MillName + " Mill's " + languageTranslationService.TranslateString("Data Input");
            }
            else
            {
                lbl1.Content = languageTranslationService.TranslateString("Select an Assessment Year for") + " : " + millModel.MillName + " Mill's " + languageTranslationService.TranslateString("Default Value");
            }
            _loadingWindow.Close();
        }

        private void setYearTiles()
        {
            // With no selected mill id, the tiles stay unbound and a message asks the user to pick
            // a mill. The return stops that message from showing once the tiles are bound.
            if (Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID] != null)
            {
                List<AssessmentModel> assessments = assessmentService.GetAll(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                AssessmentYearControl.ItemsSource = assessments;
                return;
            }
            Xceed.Wpf.Toolkit.MessageBox.Show("Please select the mill from Home menu");
        }

        private void BtnYear_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each year tile's Tag holds its assessment id, which is parsed and passed to the
                // next page. A Tag that isn't a number, or a navigation that fails, only writes
                // the exception message to the console.
                int assessmentId = int.Parse(((Button)sender).Tag.ToString());
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                if (fromPage == "DATA_INPUT")
                {
                    navigationService.Navigate(new DataInputPage(assessmentId, _mainWindow));
                }
                else
                {
                    navigationService.Navigate(new DefaultValuePage(_mainWindow, _loadingWindow, assessmentId));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The page takes the main window's new size and lays itself out at once: a window that
        /// becomes 700 by 1300 makes the page 700 high and 1300 wide.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
            this.Width = e.NewSize.Width;
            this.UpdateLayout();
        }
    }
}
