/*
 * Drives a WPF settings page where the user picks a language, a colour theme and auto-sync
 * options, and pulls a data set for a chosen mill and assessment year. The constructor first
 * closes any loading window handed over by the caller and subscribes to main-window resizes. It
 * then builds the services, translates the labels, paints the theme, hides the data controls for
 * guests, sizes the page and calls loadData to fill the combo boxes. Choosing a mill in comBxMill
 * fills comBxAssessmentYear with that mill's assessments, keyed by assessment id, and the
 * data-sync save button reads both selections to pull data. Session values shared with other pages
 * come from Application.Current.Properties.
 */
using WELVIRIO;
using WELVIRIO.Constants;
using TALMETEC.Helpers;
using TALMETEC.View.Partials;
using TALMETEC.View.Popups;
using GarveLin.Data.DataModel.WebIntegration;
using GarveLin.Data.DataService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : Page
    {
        private LanguageTranslationService languageTranslationService;
        private UserService userService;
        private AssessmentService AssessmentService;
        private SupplierService supplierService;
        private MainWindow _mainWindow;
        private ThemeService themeService;
        /// <summary>
        /// Holds the caller's loading window, which is closed at once, and later the window shown
        /// while a data pull runs; the queued pull closes it.
        /// </summary>
        private LoadingWindow loadingWindow;
        /// <summary>
        /// Shared by both confirmation dialogs; only a Yes answer starts any work.
        /// </summary>
        private MessageBoxButton btnMessageBox = MessageBoxButton.YesNoCancel;

        public SettingsPage(MainWindow _parent, LoadingWindow _loadinWindow)
        {
            InitializeComponent();
            _mainWindow = _parent;
            // A null loading window is allowed; a non-null one is closed as soon as this page is
            // built.
            if(_loadinWindow != null)
            {
                this.loadingWindow = _loadinWindow;
                this.loadingWindow.Close();
            }
            
            // Keeps the page the same size as the main window (see
            // SystemEvents_DisplaySettingsChanged).
            _mainWindow.mainWindowResized += this.SystemEvents_DisplaySettingsChanged;
            
            this.languageTranslationService = new LanguageTranslationService();
            this.themeService = new ThemeService();
            this.userService = new UserService();
            this.AssessmentService = new AssessmentService();
            this.supplierService = new SupplierService();
            // Must run after InitializeComponent, because it looks up named XAML elements and uses
            // their current text as the source to translate.
            this.settingTranslations();
            this.setTheme();
            // Properties[USER_TYPE] must already be set; if it is missing, ToString throws here
            // and the page is not built.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.GUEST)
            {
                // Guests lose the data-pull panel, password change, debug sync and the auto-sync
                // controls; BtnSettingsSave_Click likewise skips the auto-sync values for guests.
                dataSettingStackPanel.Visibility = Visibility.Collapsed;
                changePasswordBtn.Visibility = Visibility.Collapsed;
                BtnDebugBtn.Visibility = Visibility.Collapsed;                
                lbl66.Visibility = Visibility.Collapsed;
                comBxAutoSync.Visibility = Visibility.Collapsed;
                lbl666.Visibility = Visibility.Collapsed;
                comBxAutoSyncYear.Visibility = Visibility.Collapsed;
            }

            // A missing or unparsable stored frame size falls back to 670 by 1200.
            try
            {
                this.Height = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_HEIGHT].ToString());
                this.Width = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_WIDTH].ToString());
            }   
            catch(Exception ex)
            {
                this.Height = 670d;
                this.Width = 1200d;
            }

            this.LeftNavBar.Content = new NavBarControl(_mainWindow);
            // Runs last, because it needs the services created above.
            this.loadData();
        }
        

        /// <summary>
        /// Fills the language, auto-sync, auto-sync year and mill combo boxes from local tables,
        /// the user record and, when a connection exists, the online mill list. Each box binds a
        /// SortedList, with Key as the value and Value as the display text.
        /// </summary>
        private void loadData()
        {
            DataTable langaugeDataTable = this.languageTranslationService.GetListLanguage();
            DataTable assessmentYearTable = this.AssessmentService.GetAllAssessmentYear();
            SortedList<string, string> langSource = new SortedList<string, string>();
            SortedList<string, string> millAssessmentYearList = new SortedList<string, string>();
            SortedList<string, string> millList = new SortedList<string, string>();
            SortedList<int, string> autoSyncOptions = new SortedList<int, string>();
            autoSyncOptions.Add(1, "Yes");
            autoSyncOptions.Add(0, "No");

            // The user id is taken from the session properties and must parse as an int.
            GarveLin.Data.DataModel.User userDetail = this.userService.byId(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));
            string alreadyselectedVal = "";

            foreach(DataRow dRow in langaugeDataTable.Rows)
            {
                // SortedList.Add throws on a duplicate key, so language codes must be unique; if
                // several rows are active, the last one read is preselected.
                langSource.Add(dRow["LanguageCode"].ToString(), dRow["LanguageName"].ToString());
                if (dRow["active"].ToString() == "1")
                {
                    alreadyselectedVal = dRow["LanguageCode"].ToString();
                }
            }

            foreach(DataRow dRow in assessmentYearTable.Rows)
            {
                // Each year is both key and display text; a repeated year would throw here.
                millAssessmentYearList.Add(dRow["AssessmentYear"].ToString(), dRow["AssessmentYear"].ToString());
            }

            comBxLang.Items.Clear();
            comBxLang.ItemsSource = langSource;
            comBxLang.SelectedValuePath = "Key";
            comBxLang.DisplayMemberPath = "Value";
            // SelectedIndex counts positions in key order, so the loop finds the active code's
            // sorted position. For example, with codes "de", "en", "fr" and "fr" active, i reaches
            // 2. No active row leaves the box with nothing selected.
            int i = 0;
            foreach (KeyValuePair<string, string> entry in langSource) {
                if(alreadyselectedVal == entry.Key)
                {
                    comBxLang.SelectedIndex = i;
                }
                i++;
            }

            txtFName.Text = userDetail.firstName;
            txtLName.Text = userDetail.lastName;
            txtUsername.Text = userDetail.userName;
            txtEmail.Text = userDetail.email;
            

            comBxAutoSync.Items.Clear();
            comBxAutoSync.ItemsSource = autoSyncOptions;
            comBxAutoSync.SelectedValuePath = "Key";
            comBxAutoSync.DisplayMemberPath = "Value";
            int autSyncVal = this.userService.getAutoSyncStatus();
            // For example, a stored status of 1 selects index 1, which is "Yes"; any value other
            // than 0 or 1 does not match an item.
            comBxAutoSync.SelectedIndex = autSyncVal;

            string assesementYear = this.userService.getConfigKeyVal("assessment_year");
            comBxAutoSyncYear.Items.Clear();
            comBxAutoSyncYear.ItemsSource = millAssessmentYearList;
            comBxAutoSyncYear.SelectedValuePath = "Key";
            comBxAutoSyncYear.DisplayMemberPath = "Value";
            // Selects by value; a stored year that is not in the local list leaves nothing
            // selected.
            comBxAutoSyncYear.SelectedValue = assesementYear;



            DataSyncer dataSyncer = new DataSyncer();
            // The mill list is fetched only when the connection check passes; otherwise lbl601 is
            // shown and comBxMill stays unfilled.
            if(dataSyncer._connectionChecker())
            {
                // The placeholder id -1 is the value both selection handlers treat as "no mill
                // chosen".
                List<Mill> milllst = new List<Mill>{ new Mill { id = -1, millName = "select a Mill" } };
                List<Mill> pulllMillLst = dataSyncer.pullMillList(Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString());
                milllst.AddRange(pulllMillLst);

                foreach (Mill mill in milllst)
                {
                    // Mill ids are used as string keys; a duplicate id would throw.
                    millList.Add(mill.id.ToString(), mill.millName);
                }

                comBxMill.Items.Clear();
                comBxMill.ItemsSource = millList;
                comBxMill.SelectedValuePath = "Key";
                comBxMill.DisplayMemberPath = "Value";
                // Setting SelectedIndex raises comBxMill_SelectionChanged, which loads assessment
                // years unless the selected key is -1.
                comBxMill.SelectedIndex = 0;

                lbl601.Visibility = Visibility.Collapsed;
            }
            else
            {
                lbl601.Visibility = Visibility.Visible;
            }
            
        }

        /// <summary>
        /// Pulls the data set for the selected mill assessment after confirmation. It reads the
        /// assessment id from comBxAssessmentYear, which comBxMill_SelectionChanged fills, together
        /// with the mill id. Any exception, including a null SelectedValue when nothing is selected
        /// or a failed parse, shows the same prompt to pick a year.
        /// </summary>
        private void BtnDataSycerSettingsSave_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                string selectedMillAssId = comBxAssessmentYear.SelectedValue.ToString();
                string selectedMillId = comBxMill.SelectedValue.ToString();
                // The id is saved before the -1 check and before the confirmation, so it is stored
                // even when the user cancels.
                this.userService.saveConfigKeyVal("mill_assessment_year", selectedMillAssId);

                if (long.Parse(selectedMillAssId) != -1)
                {
                    MessageBoxResult result = Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("By clicking Yes, the system will remove all your current data and pull the data set from the Online Application as per your selection. Do you still want to continue this action?"), this.languageTranslationService.TranslateString("Pull Data"), btnMessageBox);
                    switch (result)
                    {
                        case MessageBoxResult.Yes:

                            this.loadingWindow = new LoadingWindow();
                            this.loadingWindow.Show();

                            // The pull is queued on the page's dispatcher, so this handler returns
                            // first; the work itself still runs on the UI thread.
                            this.Dispatcher.BeginInvoke((Action)(() => {
                                DataSyncer dataSyncer = new DataSyncer();
                                bool val = dataSyncer.InitialPullData(long.Parse(selectedMillAssId), false);
                                this.loadingWindow.Close();

                                // Only a successful pull switches the selected mill, both in the
                                // mill service and in the session property, and then runs the
                                // supplier table changes.
                                if (val)
                                {
                                    MillService millService = new MillService();
                                    millService.ChangeSelectedMill(int.Parse(selectedMillId));
                                    Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID] = selectedMillId;
                                    this.supplierService.AlterPlantingDataTableAddUserSelectedLUCColumn();
                                    this.supplierService.AlterGroupTable();
                                    Xceed.Wpf.Toolkit.MessageBox.Show("Data was pulled successfully, please go to Data Input tab.");
                                }
                                else
                                {
                                    Xceed.Wpf.Toolkit.MessageBox.Show("There were some errors, Data was not pulled Please contact support for further information");
                                }
                            }));

                            break;
                        // Cancel and No do nothing further; the config value has already been
                        // saved.
                        case MessageBoxResult.Cancel:
                            break;
                        case MessageBoxResult.No:
                            break;
                    }
                }else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show("Please select an Assessment Year");
                }

                
            }catch(Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show("Please select an Assessment Year");
            }
                
        }

        /// <summary>
        /// Rebuilds comBxAssessmentYear for the newly chosen mill. Keys are MillAssessment ids and
        /// display text is the year, so the save handler receives an id, not a year. The
        /// placeholder -1 and a null list leave the box unchanged.
        /// </summary>
        private void comBxMill_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            DataSyncer dataSyncer = new DataSyncer();
            SortedList<string, string> millAssessmentYearList = new SortedList<string, string>();
            string selectedMillId = (sender as ComboBox).SelectedValue.ToString();



            if (long.Parse(selectedMillId) != -1)
            {
                List<MillAssessment> millAssessmentList = dataSyncer.pullAssessmentYearList(long.Parse(selectedMillId));
                if (millAssessmentList != null)
                {
                    foreach (MillAssessment millAssessment in millAssessmentList)
                    {
                        // A duplicate assessment id throws here, outside the try block below.
                        millAssessmentYearList.Add(millAssessment.id.ToString(), millAssessment.assessmentYear.assessmentYear.ToString());
                    }

                    try
                    {
                        // ItemsSource is cleared first because WPF does not allow Items.Clear
                        // while an ItemsSource is bound; any exception during the rebinding is
                        // swallowed.
                        this.comBxAssessmentYear.ItemsSource = null;
                        this.comBxAssessmentYear.Items.Clear();
                        this.comBxAssessmentYear.ItemsSource = millAssessmentYearList;
                        this.comBxAssessmentYear.SelectedValuePath = "Key";
                        this.comBxAssessmentYear.DisplayMemberPath = "Value";
                        this.comBxAssessmentYear.SelectedIndex = 0;
                    }
                    catch(Exception ex)
                    {

                    }
                }

            }
        }

        /// <summary>
        /// Copies the main window's new size onto the page and forces a layout pass.
        /// </summary>
        void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
            this.Width = e.NewSize.Width;
            this.UpdateLayout();

        }

        private void setTheme()
        {
            var converter = new BrushConverter();
            // The active theme value must be a colour string that BrushConverter accepts, such as
            // a named colour or a hex value; anything else throws.
            Brush brush = (Brush)converter.ConvertFromString(this.themeService.ActiveTheme());
            this.themePart.Fill = brush;
        }

        /// <summary>
        /// Replaces the text of tab1, lbl1 to lbl6, txtBlk1 and the change-password button with its
        /// translation, using the current text as the lookup key. Each named element must exist,
        /// because a missing name makes FindName return null and the cast or the member access
        /// fails.
        /// </summary>
        private void settingTranslations()
        {
            
            for (int i = 1; i <= 1; i++)
            {
                TabItem td = (TabItem)this.FindName("tab" + i);
                td.Header = this.languageTranslationService.TranslateString(td.Header.ToString());
            }
            for (int i = 1; i <= 6; i++)
            {
                Label lbl = (Label)this.FindName("lbl" + i);
                lbl.Content = this.languageTranslationService.TranslateString(lbl.Content.ToString());
            }

            for (int i = 1; i <= 1; i++)
            {
                TextBlock txtBlk = (TextBlock)this.FindName("txtBlk" + i);
                txtBlk.Text = this.languageTranslationService.TranslateString(txtBlk.Text.ToString());
            }
            
            this.changePasswordBtn.Content = this.languageTranslationService.TranslateString(this.changePasswordBtn.Content.ToString());
        }

        /// <summary>
        /// Each theme button stores its theme name and repaints themePart at once.
        /// </summary>
        private void Green_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("Green");
            this.setTheme();
        }

        private void Orange_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("Orange");
            this.setTheme();
        }

        private void Blue_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("Blue");
            this.setTheme();
        }

        private void Pink1_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("Pink1");
            this.setTheme();
        }

        private void Pink2_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("Pink2");
            this.setTheme();
        }

        private void Pink3_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("Pink3");
            this.setTheme();
        }
        private void yellow_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("yellow");
            this.setTheme();
        }

        private void GreenBlue_Click(object sender, RoutedEventArgs e)
        {
            this.themeService.changeTheme("GreenBlue");
            this.setTheme();
        }

        /// <summary>
        /// Saves the language for every user, and the auto-sync flag and year only for non-guests.
        /// Steps run in order, so if a later step throws, such as when no auto-sync year is
        /// selected, the language change is already saved. The error message then shows the
        /// exception text.
        /// </summary>
        private void BtnSettingsSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string languageCode = comBxLang.SelectedValue.ToString();
                this.languageTranslationService.UpdateSelectedLanguage(languageCode);
                // The reference translations of the default values read the session's code.
                Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE] = languageCode;
                if (Application.Current.Properties[Constants.USER_TYPE].ToString() != Constants.GUEST)
                {
                    int autoSyncVal = int.Parse(comBxAutoSync.SelectedValue.ToString());
                    string assessmentYear = comBxAutoSyncYear.SelectedValue.ToString();
                    this.userService.updateAutoSync(autoSyncVal);
                    this.userService.saveConfigKeyVal("assessment_year", assessmentYear);
                    // The session keeps the flag as the string "0" or "1".
                    Application.Current.Properties[Constants.IS_AUTOSYNC] = autoSyncVal.ToString();
                }
                Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("Settings were saved successfully"));
            }
            catch(Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("An error occured due to ") + ex.Message);
            }
        }

        private void changePasswordBtn_Click(object sender, RoutedEventArgs e)
        {
            ChangePasswordWindow aWindow = new ChangePasswordWindow();
            // Opened as a separate window that does not block this page.
            aWindow.Show();
        }


        /// <summary>
        /// this is to sync data for debugging
        /// </summary>
        private void BtnDebugBtn_Click(object sender, RoutedEventArgs e)
        {


            // Closing the dialog or answering No falls through the switch without syncing, the
            // same as Cancel.
            MessageBoxResult result = Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("Do you want sync the data to web application?"), this.languageTranslationService.TranslateString("Syc Data"), btnMessageBox);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    DataSyncer _rdl = new DataSyncer();
                    // An empty string means success; any other text is shown as the reason the
                    // sync failed.
                    string isSyced = _rdl.pushDataManual(null);

                    // The supplier table changes run after every manual sync, whether or not it
                    // succeeded.
                    this.supplierService.AlterPlantingDataTableAddUserSelectedLUCColumn();
                    this.supplierService.AlterGroupTable();
                    if (isSyced != "")
                    {
                        MessageBox.Show("Data was not synced due to " + isSyced);
                    }
                    else
                    {
                        MessageBox.Show("Data was synced successfully");
                    }
                    break;

                case MessageBoxResult.Cancel:
                    break;
            }




        }


    }


    
}
