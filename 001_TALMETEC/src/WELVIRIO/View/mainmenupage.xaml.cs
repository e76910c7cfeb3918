using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Navigation;
using System.Data.OleDb;
using System.IO;
using System.Windows.Media.Animation;
using GarveLin.Data.DataService;
using GarveLin.Data.DataModel;
using WELVIRIO.Constants;
using System.Net.NetworkInformation;
using WELVIRIO.Helpers;
using System.Net.Http;
using TALMETEC.View.Popups;
using TALMETEC.View.Partials;
using TALMETEC.Helpers;
using TALMETEC.View;
using System.Web;
using WF = System.Windows.Forms;
using Xceed.Wpf.Toolkit;
namespace WELVIRIO.View
{
    /// <summary>
    /// Interaction logic for MainMenuPage.xaml
    /// </summary>
    public partial class MainMenuPage : Page
    {
        /// <summary>
        /// Declare the variables
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        private ThemeService themeService;
        private MillService millService;
        private MillModel millModel = new MillModel();
        private SupplierService supplierService;
        private MainWindow _mainWindow;
        private LoadingLoginWindow _loadingLoginWindow;
        private LoadingWindow _loadingWindow;
        private MessageBoxButton btnMessageBox = MessageBoxButton.YesNo;
        /// <summary>
        /// Create the Mainmenu page with parent MainWindow
        /// </summary>
        /// <param name="_parent"></param>
        public MainMenuPage(MainWindow _parent,LoadingWindow _loadingWindow)
        {
            // Each time this page is built, local data is pushed through a DataSyncer before any
            // service is created or the mill tree is loaded.
            InitializeComponent();
            DataSyncer dS = new DataSyncer();
            dS.pushData(null);
            _mainWindow = _parent;
            this._loadingWindow = _loadingWindow;
            // The page takes its size from the main window, so every window resize is mirrored
            // here.
            _mainWindow.mainWindowResized += SystemEvents_DisplaySettingsChanged;
            //In order to get the user and mill id, we use the application get and set feature of WPF 
            string millAssessmentYearID = System.Windows.Application.Current.Properties[Constants.Constants.APP_PROPERTY_USERID].ToString();
            //Inisiate Class variables
            languageTranslationService = new LanguageTranslationService();
            themeService = new ThemeService();
            millService = new MillService();
            supplierService = new SupplierService();
            //Translate custom string in the xaml page with the ones in translator
            settingTranslations();
            //Set theme
            setTheme();
            //Popuate Default Models
            populateDefaultModels();
            // These table changes run on every construction of the page, and they run before the
            // mill tree is filled.
            supplierService.AlterPlantingDataTableAddUserSelectedLUCColumn();
            supplierService.AlterGroupTable();
            //Assign Nav bar to the content
            try
            {
                // If either property is missing or not a number, ToString or Parse throws and both
                // sizes fall back to 1200 x 670.
                this.Height = double.Parse(System.Windows.Application.Current.Properties[Constants.Constants.APP_MAINFRAME_HEIGHT].ToString());
                this.Width = double.Parse(System.Windows.Application.Current.Properties[Constants.Constants.APP_MAINFRAME_WIDTH].ToString());
            }
            catch (Exception)
            {
                this.Height = 670;
                this.Width = 1200;
            }

            
            LeftNavBar.Content = new NavBarControl(_mainWindow);
            //Maintain Records management
            TreeViewHelper webHelper = new TreeViewHelper();
            // Each item must expose MillName and MillID. The tree template shows the name and puts
            // the ID in the TextBlock Tag, which TreeNodeClick parses; so the tree lists the mills
            // of the one "My Mills" entry, not the entry itself.
            MillRecordsTreeView.ItemsSource = webHelper.getMills()[0].Mills;
            //User acces mnangements
            

            userAccessManagement();
            // The loading window closes only after all setup above succeeds. An exception earlier
            // leaves it open.
            _loadingWindow.Close();
            HttpThreadStart();
        }

        private async void HttpThreadStart()
        {
            HttpTaskHelper htt= new HttpTaskHelper();
        }
        /// <summary>
        /// The MILLNOMILL and AUDITOR user types get a disabled New Mill button and keep lbl601
        /// visible. lbl601 is visible by default, so every other type must hide it.
        /// </summary>
        private void userAccessManagement()
        {
            // These user types cannot create a new mill
            if (System.Windows.Application.Current.Properties[Constants.Constants.USER_TYPE].ToString() == Constants.Constants.MILLNOMILL || System.Windows.Application.Current.Properties[Constants.Constants.USER_TYPE].ToString() == Constants.Constants.AUDITOR)
            {
                this.BtnNewMill.IsEnabled = false;
            }
            else
            {
                BtnNewMill.IsEnabled = true;
                lbl601.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Change the Current Page New Height and new WIdth
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
            this.Width = e.NewSize.Width;
            this.UpdateLayout();
        }

        
        #region populateDefaultModels 
        /// <summary>
        /// Default Models to use inany of the context of this app
        /// </summary>
        private void populateDefaultModels()
        {
            //Populate Mill Informaton in the Application's Properties
            millModel = millService.GetSelectedMill(int.Parse(System.Windows.Application.Current.Properties[Constants.Constants.APP_PROPERTY_USERID].ToString())) ;
            // Later code reads the selected mill ID from the application properties. The clone
            // popup tests it against -1 to choose between online and local data.
            System.Windows.Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDMILLID] = millModel.MillID;

            // The highest mill assessment ID is stored under the config key
            // "mill_assessment_year".
            int assesmentYear = millService.GetMaxMillAssessmentID();
            UserService userService = new UserService();
            userService.saveConfigKeyVal("mill_assessment_year", assesmentYear.ToString());
        }
        #endregion
        /// <summary>
        /// Theme Set: Set the theme of the Screen with the selected
        /// </summary>
        #region Theme Set
        /// <summary>
        /// Fill the theme rectangle with the active theme color
        /// </summary>
        private void setTheme()
        {
            //Translate the Hex color string to a color type
            BrushConverter bc = new BrushConverter();
            //Set the rectang;e color
            Brush ThemeBrush = (Brush)bc.ConvertFromString(themeService.ActiveTheme());
            //Fill the rectangle
            themePart.Fill = ThemeBrush;
        }
        #endregion

        /// <summary>
        /// All Strings translation on this page
        /// </summary>
        #region settingTranslations
        /// <summary>
        /// Translate each dynamic strings to the specific languages based of the selected language
        /// </summary>
        ///  
        private void settingTranslations()
        {
            // The XAML default text is the lookup key for each translation. Calling this a second
            // time would look up text that is already translated.
            lblMainMenu.Content = languageTranslationService.TranslateString(lblMainMenu.Content.ToString());
            this.txtBlkNew.Text = languageTranslationService.TranslateString(txtBlkNew.Text.ToString());
            this.txtBlkSaveAs.Text = languageTranslationService.TranslateString(txtBlkSaveAs.Text.ToString());
            this.txtBlkDesc.Text = languageTranslationService.TranslateString(txtBlkDesc.Text.ToString());
            this.txtBxDesc.Text = languageTranslationService.TranslateString(txtBxDesc.Text.ToString());
            
        }

        #endregion

        
        #region Events

        private void TreeNodeClick(object sender, MouseButtonEventArgs e)
        {
            MessageBoxResult result = Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Do you confirm selecting this mill"), languageTranslationService.TranslateString("Change Selected Mill"), btnMessageBox);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    // The Tag holds the MillID bound in the tree template, so it must parse as an
                    // int.
                    int tag = int.Parse(((TextBlock)sender).Tag.ToString());
                    // The order matters: the selection is changed in the database and in the app
                    // properties first. The mill is then reloaded so the name in the message is
                    // the new mill's.
                    millService.ChangeSelectedMill(tag);
                    Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDMILLID] = tag;
                    millModel = millService.GetSelectedMill(int.Parse(System.Windows.Application.Current.Properties[Constants.Constants.APP_PROPERTY_USERID].ToString()));
                    Xceed.Wpf.Toolkit.MessageBox.Show(millModel.MillName+" "+languageTranslationService.TranslateString("was selected"));
                    // After a mill is confirmed, the app always moves to the assessment year page
                    // in DATA_INPUT mode.
                    NavigationService.GetNavigationService(this).Navigate(new AssesmentYearPage(_mainWindow,_loadingWindow,"DATA_INPUT"));
                    break;
                case MessageBoxResult.Cancel:
                    break;
            }
        }
        /// <summary>
        /// Create new Mill
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNewMill_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GetNavigationService(this).Navigate(new MillPage(_mainWindow));
        }
        /// <summary>
        /// Save a copy of the database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSaveAs_Click(object sender, RoutedEventArgs e)
        {
            WF.SaveFileDialog saveFileDialog = new WF.SaveFileDialog();
            saveFileDialog.FileName = "";
            saveFileDialog.Title = "Save As";
            saveFileDialog.Filter = "Microsoft Access Database(*.accdb)|*.accdb";
            if (saveFileDialog.ShowDialog() == WF.DialogResult.OK)
            {
                string[] strArrayFileName = saveFileDialog.FileName.Split(new Char[] { '\\' });
                try
                {
                    if (System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName).Equals(Constants.Constants.DB_FILE_NAME, StringComparison.OrdinalIgnoreCase))
                    {
                        Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Sorry ") + saveFileDialog.FileName + " "+ languageTranslationService.TranslateString("is a preserved name"));
                    }
                    else
                    {
                        // This copies the working database from the startup folder. Overwrite is
                        // true, so an existing file at the chosen path is replaced.
                        System.IO.File.Copy(WF.Application.StartupPath + "\\ZENBERELVersion4.accdb", saveFileDialog.FileName, true);
                        Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Database saved as ") + saveFileDialog.FileName);
                    }
                }
                catch (Exception ex2)
                {
                    // Any copy failure is shown to the user and not rethrown.
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Database was not saved due to ")+ex2.Message);
                }
            }
        }

        private void BtnCovert_Click(object sender, RoutedEventArgs e)
        {
            TALMETEC.View.Popups.ConvertWindow newConvertWindow = new TALMETEC.View.Popups.ConvertWindow();
            newConvertWindow.Show();
        }

        private void BtnDebugBtn_Click(object sender, RoutedEventArgs e)
        {
            DataSyncer dS = new DataSyncer();
            dS.pushData(null);
        }
        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            WF.SaveFileDialog saveFileDialog = new WF.SaveFileDialog();
            saveFileDialog.FileName = "";
            saveFileDialog.Title = "Import";
            saveFileDialog.Filter = "Microsoft Access Database(*.accdb)|*.accdb";
            if (saveFileDialog.ShowDialog() == WF.DialogResult.OK)
            {
                string[] strArrayFileName = saveFileDialog.FileName.Split(new Char[] { '\\' });
                try
                {
                    // The chosen file overwrites the working database in the startup folder. Its
                    // current contents are replaced and no copy is kept here.
                    System.IO.File.Copy(saveFileDialog.FileName, WF.Application.StartupPath + "\\ZENBERELVersion4.accdb", true);
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Database was imported"));
                }
                catch (Exception ex2)
                {
                    // Any copy failure is shown to the user and leaves the working database as the
                    // copy left it.
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Database was not imported due to ") + ex2.Message);
                }
            }
        }
        #endregion

    }
}
