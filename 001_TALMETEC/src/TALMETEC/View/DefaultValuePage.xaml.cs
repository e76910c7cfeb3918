/*
 * Shows the default values of one mill assessment on six tabs (plantation, mill, fertiliser,
 * previous land-use change, crop sequestration, peat) and opens popup windows to add, edit, delete
 * or import custom values. The constructor needs the selected mill ID and user ID in
 * Application.Current.Properties. It loads the mill assessment, whose MillAssessmentID scopes most
 * queries, then translates captions and applies the theme. Each tab's Selected handler creates
 * that tab's service and then calls the matching load method, which fetches rows, sets each row's
 * visible flag and rebinds the grid. The load methods are public, and popups are handed this page.
 * The peat methods share dtPeat and newPeat.
 */
using TALMETEC.View.Partials;
using TALMETEC.View.Popups;
using WELVIRIO;
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DefaultValuePage.xaml
    /// </summary>
    public partial class DefaultValuePage : Page
    {
        /// <summary>
        /// Assessment ID passed by the caller. It is used only to fetch millAssessmentModel, and
        /// the loaders and saves pass on that model's MillAssessmentID instead.
        /// </summary>
        private int assessmentID;

        /// <summary>
        /// The rows last bound to the plantation grid. GridDefPlantationActionBtn_Click searches
        /// this list by ID, so it only finds rows present at the last loadPlantationDefData call.
        /// </summary>
        private List<DefPlantationVM> defPlantationVMList = new List<DefPlantationVM>();

        /// <summary>
        /// The peat rows from the last loadPeatData call. The combo box handler looks up water
        /// depth and emission factor here by the selected ID.
        /// </summary>
        private DataTable dtPeat;

        /// <summary>
        /// Mill rows after loadMillDefData has filtered them. The mill action button can only open
        /// rows that are in this list.
        /// </summary>
        private List<DefMillVM> defMillVMList = new List<DefMillVM>();

        private GarveLin.Data.DataModel.MillModel millModel;

        private bool isBusy = false;

        private GarveLin.Data.DataService.MillService millService;

        private GarveLin.Data.DataService.LanguageTranslationService languageTranslationService;

        /// <summary>
        /// Stays null until tab1 is selected. Each default-value service below is likewise created
        /// in its own tab's Selected handler, so methods that use one depend on that tab having
        /// been shown first.
        /// </summary>
        private GarveLin.Data.DataService.DefaultValuePlantationService defaultValuePlantationService;

        private GarveLin.Data.DataService.DefaultValueMillService defaultValueMillService;

        private GarveLin.Data.DataService.DefaultValueFertiliserService defaultValueFertiliserService;

        private GarveLin.Data.DataService.DefaultValuePreviousLUCService defaultValuePreviousLUCService;

        private GarveLin.Data.DataService.DefaultValueCropSequestrationService DefaultValueCropSequestrationService;

        private GarveLin.Data.DataService.DefaultValuePeatService defaultValuePeatService;

        private GarveLin.Data.DataService.ThemeService themeService;

        private MainWindow _mainWindow;

        /// <summary>
        /// Loading window handed in by the caller. Whichever tab handler runs first closes it if it
        /// is still visible. tab3_Selected replaces it with a window of its own.
        /// </summary>
        private LoadingWindow _loadinWindow;

        private GarveLin.Data.DataModel.MillAssessmentModel millAssessmentModel;

        private DataUpdateMessagePopupWindow dataUpdateMessagePopupWindow;

        private DefaultValInfoWindow defaultValInfoWindow;

        private CustomValuePlantationWindow customValuePlantationWindow;

        private CustomValueMillWindow CustomValueMillWindow;

        private CustomValueFertilizerWindow customValueFertilizerWindow;

        private CustomValueLucWindow CustomValueLucWindow;

        private CustomValueCropSequestrationProfileFormWindow customValueCropSequestrationProfileFormWindow;

        /// <summary>
        /// Peat row ID mapped to ParameterName, bound to comboBxWaterManagement with Key as the
        /// selected value. SortedList keeps the entries in ascending ID order.
        /// </summary>
        private SortedList<int, string> peatList = new SortedList<int, string>();

        /// <summary>
        /// Used by setPeatFields to turn water depth and emission factor into the CO2 emission
        /// shown on the peat tab.
        /// </summary>
        private DefaultValuePeatFormula defaultValuePeatFormula = new DefaultValuePeatFormula();

        /// <summary>
        /// Both Application.Current.Properties lookups call ToString, so the selected mill ID and
        /// user ID must be set before the page is built. A missing or non-numeric value throws
        /// here.
        /// </summary>
        public DefaultValuePage(MainWindow _parent, LoadingWindow _loadinWindow, int _assessmentId)
        {
            InitializeComponent();
            millService = new MillService();
            assessmentID = _assessmentId;
            // Loaded first because every loader, save and popup below takes its MillAssessmentID
            // or the model itself.
            millAssessmentModel = millService.GetMillAssessment(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), assessmentID);
            _mainWindow = _parent;
            this._loadinWindow = _loadinWindow;
            // The page follows the main window's size through this event. The handler is named
            // after display settings but is wired to mainWindowResized.
            _mainWindow.mainWindowResized += SystemEvents_DisplaySettingsChanged;
            languageTranslationService = new LanguageTranslationService();
            themeService = new ThemeService();
            // Must run after InitializeComponent and after languageTranslationService is created,
            // because it looks up named XAML elements and translates their current text in place.
            settingTranslations();
            setTheme();
            try
            {
                // Saved frame size. If either property is missing or cannot be parsed, the catch
                // falls back to 1200 by 670.
                Height = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_HEIGHT].ToString());
                Width = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_WIDTH].ToString());
            }
            catch (Exception ex)
            {
                Height = 670.0;
                Width = 1200.0;
            }
            LeftNavBar.Content = new NavBarControl(_mainWindow);
            millService = new MillService();
            // The mill is looked up by user ID here, while the assessment above used the selected
            // mill ID.
            millModel = millService.GetSelectedMill(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));
            // Set after settingTranslations, so it replaces lbl1's translated XAML text with the
            // translated prefix followed by the mill name.
            lbl1.Content = languageTranslationService.TranslateString("Default Values of ") + " : " + millModel.MillName;
        }

        /// <summary>
        /// Copies the main window's new size onto the page and forces a layout pass so the grids
        /// resize immediately.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            Height = e.NewSize.Height;
            Width = e.NewSize.Width;
            UpdateLayout();
        }

        private void setTheme()
        {
            // ActiveTheme returns a colour string that BrushConverter parses, such as a named
            // colour or a hex value. An unparsable string throws from the constructor.
            BrushConverter brushConverter = new BrushConverter();
            Brush fill = (Brush)brushConverter.ConvertFromString(themeService.ActiveTheme());
            themePart.Fill = fill;
        }

        private void settingTranslations()
        {
            // Translates the six tab headers. The cast and FindName results are not checked, so
            // tab1 to tab6 must all exist in the XAML.
            for (int i = 1; i <= 6; i++)
            {
                TabItem tabItem = (TabItem)FindName("tab" + i);
                tabItem.Header = languageTranslationService.TranslateString(tabItem.Header.ToString());
            }
            // Labels lbl1 to lbl14 are checked for null, so numbers missing from the XAML are
            // skipped.
            for (int j = 1; j <= 14; j++)
            {
                if ((Label)FindName("lbl" + j) != null)
                {
                    Label label = (Label)FindName("lbl" + j);
                    label.Content = languageTranslationService.TranslateString(label.Content.ToString());
                }
            }
            // Unlike the labels, txtBlk1 to txtBlk3 are not checked and must exist.
            for (int k = 1; k <= 3; k++)
            {
                TextBlock textBlock = (TextBlock)FindName("txtBlk" + k);
                textBlock.Text = languageTranslationService.TranslateString(textBlock.Text.ToString());
            }
            // Only the columns listed here are translated. For example, fertiliser columns 3 to 6
            // and LUC columns 2 and 3 keep their XAML header text.
            GridDefPlantationCol1.Header = languageTranslationService.TranslateString(GridDefPlantationCol1.Header.ToString());
            GridDefPlantationCol2.Header = languageTranslationService.TranslateString(GridDefPlantationCol2.Header.ToString());
            GridDefPlantationCol3.Header = languageTranslationService.TranslateString(GridDefPlantationCol3.Header.ToString());
            GridDefPlantationCol4.Header = languageTranslationService.TranslateString(GridDefPlantationCol4.Header.ToString());
            GridDefPlantationCol5.Header = languageTranslationService.TranslateString(GridDefPlantationCol5.Header.ToString());
            GridDefPlantationCol6.Header = languageTranslationService.TranslateString(GridDefPlantationCol6.Header.ToString());
            GridDefMillCol1.Header = languageTranslationService.TranslateString(GridDefMillCol1.Header.ToString());
            GridDefMillCol2.Header = languageTranslationService.TranslateString(GridDefMillCol2.Header.ToString());
            GridDefMillCol3.Header = languageTranslationService.TranslateString(GridDefMillCol3.Header.ToString());
            GridDefMillCol4.Header = languageTranslationService.TranslateString(GridDefMillCol4.Header.ToString());
            GridDefMillCol5.Header = languageTranslationService.TranslateString(GridDefMillCol5.Header.ToString());
            GridDefMillCol6.Header = languageTranslationService.TranslateString(GridDefMillCol6.Header.ToString());
            GridDefFertilizerCol1.Header = languageTranslationService.TranslateString(GridDefFertilizerCol1.Header.ToString());
            GridDefFertilizerCol2.Header = languageTranslationService.TranslateString(GridDefFertilizerCol2.Header.ToString());
            GridDefFertilizerCol7.Header = languageTranslationService.TranslateString(GridDefFertilizerCol7.Header.ToString());
            GridDefFertilizerCol8.Header = languageTranslationService.TranslateString(GridDefFertilizerCol8.Header.ToString());
            GridDefFertilizerCol9.Header = languageTranslationService.TranslateString(GridDefFertilizerCol9.Header.ToString());
            GridDefFertilizerCol10.Header = languageTranslationService.TranslateString(GridDefFertilizerCol10.Header.ToString());
            GridDefLucCol1.Header = languageTranslationService.TranslateString(GridDefLucCol1.Header.ToString());
            GridDefLucCol4.Header = languageTranslationService.TranslateString(GridDefLucCol4.Header.ToString());
            GridDefLucCol5.Header = languageTranslationService.TranslateString(GridDefLucCol5.Header.ToString());
            GridDefLucCol6.Header = languageTranslationService.TranslateString(GridDefLucCol6.Header.ToString());
            GridDefCropSeqCol1.Header = languageTranslationService.TranslateString(GridDefCropSeqCol1.Header.ToString());
            GridDefCropSeqCol2.Header = languageTranslationService.TranslateString(GridDefCropSeqCol2.Header.ToString());
            GridDefCropSeqCol3.Header = languageTranslationService.TranslateString(GridDefCropSeqCol3.Header.ToString());
            GridDefCropSeqCol4.Header = languageTranslationService.TranslateString(GridDefCropSeqCol4.Header.ToString());
        }

        /// <summary>
        /// Runs each time tab1 is selected. It creates a fresh service and reloads, so returning to
        /// the tab picks up changes made in popups.
        /// </summary>
        private void tab1_Selected(object sender, RoutedEventArgs e)
        {
            defaultValuePlantationService = new DefaultValuePlantationService();
            loadPlantationDefData();
            if (_loadinWindow != null && _loadinWindow.IsVisible)
            {
                _loadinWindow.Close();
            }
        }

        private void BtnSupFertDataTemplateDownload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The WinForms dialog is used here rather than a WPF one.
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.DefaultExt = ".xlsx";
                saveFileDialog.FileName = "rspofertdefaultsheet";
                saveFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    fileName.Split('.');
                    byte[] array = null;
                    // The template workbook is an embedded resource written byte for byte to the
                    // chosen path. File.Create overwrites an existing file.
                    array = AppResource.rspofertdefaultsheet;
                    using (FileStream fileStream = System.IO.File.Create(fileName))
                    {
                        fileStream.Write(array, 0, array.Length);
                    }
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("File Downloaded"));
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("File Download failed " + ex.Message));
            }
        }

        /// <summary>
        /// Reads the worksheet named data from a chosen workbook through OLE DB, maps its rows to
        /// fertiliser models for this assessment and inserts each one. It uses
        /// defaultValueFertiliserService, which exists only after tab3 has been selected.
        /// </summary>
        private void BtnSupFertDataUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataTable fertiliserListForComboBox = defaultValueFertiliserService.GetFertiliserListForComboBox();
                SortedList<long, string> sortedList = new SortedList<long, string>();
                sortedList.Clear();
                foreach (DataRow item in fertiliserListForComboBox.Rows)
                {
                    // long.Parse throws on a non-numeric ID and SortedList.Add throws on a
                    // duplicate ID. Either aborts into the catch before the file dialog opens.
                    sortedList.Add(long.Parse(item["ID"].ToString()), item["ShortName"].ToString());
                }
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx";
                openFileDialog.FileName = "";
                openFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    string[] array = fileName.Split('.');
                    string text = "";
                    string text2 = "";
                    DataTable dataTable = new DataTable();
                    // Provider by extension: .xls uses Jet 4.0 with Excel 8.0, and .xlsx uses ACE
                    // 12.0 with Excel 12.0 Xml. The comparison is case-sensitive, and any other
                    // extension leaves both strings empty.
                    if (array[array.Length - 1] == "xls")
                    {
                        text = "Microsoft.Jet.OLEDB.4.0";
                        text2 = "Excel 8.0";
                    }
                    else if (array[array.Length - 1] == "xlsx")
                    {
                        text = "Microsoft.ACE.OLEDB.12.0";
                        text2 = "Excel 12.0 Xml";
                    }
                    OleDbConnectionStringBuilder connectionStringBuilder = new OleDbConnectionStringBuilder();
                    connectionStringBuilder.Provider = text;
                    connectionStringBuilder.DataSource = fileName;
                    // HDR=Yes takes the first row as column names, which the mapper reads. IMEX=1
                    // makes the driver read mixed-type columns as text.
                    connectionStringBuilder["Extended Properties"] = text2 + ";HDR=Yes;IMEX=1";
                    OleDbConnection oleDbConnection = new OleDbConnection(connectionStringBuilder.ConnectionString);
                    string sheetName = "data"; // excel sheet name
                    // The trailing $ addresses the worksheet by name, so the workbook must contain
                    // a sheet called data.
                    OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter("Select * from [" + sheetName + "$] ", oleDbConnection);
                    oleDbDataAdapter.Fill(dataTable);
                    List<DefaultValueFertiliserModel> list = FertilizerDefaultsMapper.Convert(dataTable, millAssessmentModel.MillAssessmentID, new DefaultValueFertiliserFormula());

                    foreach (var defaultValueFertiliserModel in list)
                    {
                        // The maximum ID is queried again for every row, so consecutive inserts
                        // get consecutive IDs. For example, a current maximum of 40 gives 41, 42
                        // and 43 for three imported rows.
                        defaultValueFertiliserModel.ID = defaultValueFertiliserService.GetMaxIDForUser() + 1;
                        defaultValueFertiliserService.InsertDefaultValueFertiliser(defaultValueFertiliserModel, Constants.USER_ROLE);
                    }
                    // Reloads the fertiliser grid so the imported rows appear before the success
                    // message.
                    loadDefFertilizerData();
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Records imported successfully"));
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Something went wrong ") + ex.Message);
            }
        }

        /// <summary>
        /// Fetches plantation defaults for the selected mill, language and assessment, and maps
        /// each DataTable row to a DefPlantationVM. It keeps the list in defPlantationVMList for
        /// the action-button lookup.
        /// </summary>
        public void loadPlantationDefData()
        {
            DataTable dataTable = defaultValuePlantationService.GetDefaultValuePlantationForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            OMMapper<DefPlantationVM> oMMapper = new OMMapper<DefPlantationVM>();
            DefPlantationVM model = new DefPlantationVM();
            defPlantationVMList = oMMapper.MapDataTableToObject(dataTable, model);
            foreach (DefPlantationVM defPlantationVM in defPlantationVMList)
            {
                // An AllowCustomValue of exactly 1 shows the row's custom-value control. Any other
                // value collapses it.
                if (defPlantationVM.AllowCustomValue == 1)
                {
                    defPlantationVM.visible = Visibility.Visible;
                }
                else
                {
                    defPlantationVM.visible = Visibility.Collapsed;
                }
            }
            // Clearing ItemsSource before assigning makes the grid drop the old rows and bind the
            // new list.
            GridDefPlantation.ItemsSource = null;
            GridDefPlantation.ItemsSource = defPlantationVMList;
        }

        private void GridDefPlantationInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // The button's Tag carries the text DefaultValInfoWindow is opened with. Each click
            // opens a new window and overwrites the field.
            defaultValInfoWindow = new DefaultValInfoWindow(button.Tag.ToString());
            defaultValInfoWindow.Show();
        }

        private void GridDefPlantationActionBtn_Click(object sender, RoutedEventArgs e)
        {
            // Tag holds the row's ID. The loop takes the first row with that ID, and no window
            // opens if none matches.
            int tag = int.Parse((sender as Button).Tag.ToString());
            DefPlantationVM defPlantationVM = null;
            foreach (DefPlantationVM defPlantationVM2 in defPlantationVMList)
            {
                if (defPlantationVM2.ID == tag)
                {
                    defPlantationVM = defPlantationVM2;
                    break;
                }
            }
            if (defPlantationVM != null)
            {
                // The window receives this page along with the row and assessment ID.
                customValuePlantationWindow = new CustomValuePlantationWindow(millAssessmentModel.MillAssessmentID, defPlantationVM, this);
                customValuePlantationWindow.Show();
            }
        }
        private void GridDefMillActionBtn_Click(object sender, RoutedEventArgs e)
        {
            int tag = int.Parse((sender as Button).Tag.ToString());
            DefMillVM defMillVM = null;
            foreach (DefMillVM defMillVM2 in defMillVMList)
            {
                if (defMillVM2.ID == tag)
                {
                    defMillVM = defMillVM2;
                    break;
                }
            }
            if (defMillVM != null)
            {
                CustomValueMillWindow = new CustomValueMillWindow(defMillVM, this, millAssessmentModel.MillAssessmentID);
                CustomValueMillWindow.Show();
            }
        }

        private void GridDefMillInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            defaultValInfoWindow = new DefaultValInfoWindow(button.Tag.ToString());
            defaultValInfoWindow.Show();
        }

        private void tab2_Selected(object sender, RoutedEventArgs e)
        {
            defaultValueMillService = new DefaultValueMillService();
            loadMillDefData();
            if (_loadinWindow != null && _loadinWindow.IsVisible)
            {
                _loadinWindow.Close();
            }
        }

        /// <summary>
        /// Loads mill defaults for the selected mill, language and assessment. It rounds each
        /// DefaultValue to three places, for example 0.123456 to 0.123, and binds all rows except
        /// IDs 20 and 21.
        /// </summary>
        public void loadMillDefData()
        {
            OMMapper<DefMillVM> oMMapper = new OMMapper<DefMillVM>();
            DefMillVM model = new DefMillVM();
            List<DefMillVM> list = new List<DefMillVM>();
            DataTable dataTable = defaultValueMillService.GetDefaultValueMillForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            defMillVMList = oMMapper.MapDataTableToObject(dataTable, model);
            foreach (DefMillVM item in defMillVMList)
            {
                item.DefaultValue = Math.Round(item.DefaultValue, 3);
                // Only an AllowCustomValue of 0 collapses the control. Other values keep whatever
                // visibility the view model starts with.
                if (item.AllowCustomValue == 0)
                {
                    item.visible = Visibility.Collapsed;
                }
                if (item.ID != 20 && item.ID != 21)
                {
                    list.Add(item);
                }
            }
            // Replaced by the filtered list, so the mill action button cannot find rows 20 or 21
            // either.
            defMillVMList = list;
            GridDefMill.ItemsSource = null;
            GridDefMill.ItemsSource = defMillVMList;
        }

        private void tab3_Selected(object sender, RoutedEventArgs e)
        {
            // This tab shows its own loading window for the duration of the fertiliser load and
            // closes it afterwards.
            _loadinWindow = new LoadingWindow();
            _loadinWindow.Show();
            defaultValueFertiliserService = new DefaultValueFertiliserService();
            loadDefFertilizerData();
            if (_loadinWindow != null && _loadinWindow.IsVisible)
            {
                _loadinWindow.Close();
            }
        }

        /// <summary>
        /// Maps the assessment's fertiliser rows and then copies extra columns straight from the
        /// DataTable. It pairs the list with the table rows by the counter num, which relies on the
        /// mapper returning one object per row in row order.
        /// </summary>
        public void loadDefFertilizerData()
        {
            OMMapper<DefFertilizerVM> oMMapper = new OMMapper<DefFertilizerVM>();
            DefFertilizerVM model = new DefFertilizerVM();
            DataTable dataTable = defaultValueFertiliserService.GetDefaultValueFertiliserForUser(millAssessmentModel.MillAssessmentID);
            List<DefFertilizerVM> list = oMMapper.MapDataTableToObject(dataTable, model);
            int num = 0;
            foreach (DefFertilizerVM item in list)
            {
                // Columns whose names start with % are read directly from the row into the pN,
                // pMgO, pK2O and pP2OS properties.
                item.pN = Converters.getDoubleValue(dataTable.Rows[num]["%N"]);
                item.pMgO = Converters.getDoubleValue(dataTable.Rows[num]["%MgO"]);
                item.pK2O = Converters.getDoubleValue(dataTable.Rows[num]["%K2O"]);
                item.pP2OS = Converters.getDoubleValue(dataTable.Rows[num]["%P2O5"]);
                item.NLostThroughRunOff = Converters.getDoubleValue(dataTable.Rows[num]["NLostThroughRunOff"]);
                item.NLostThroughVolatilisation = Converters.getDoubleValue(dataTable.Rows[num]["NLostThroughVolatilisation"]);
                item.MaterialKgCO2et = Converters.getDoubleValue(dataTable.Rows[num]["MaterialKgCO2et"]);
                // Visibility comes from the ShowControl column as text. Only "1" shows the row's
                // controls.
                if (dataTable.Rows[num]["ShowControl"].ToString() == "1")
                {
                    item.visible = Visibility.Visible;
                }
                else
                {
                    item.visible = Visibility.Collapsed;
                }
                num++;
            }
            GridDefFertilizer.ItemsSource = null;
            GridDefFertilizer.ItemsSource = list;
        }

        private void BtnDefFertilizerAdd_Click(object sender, RoutedEventArgs e)
        {
            // No fertiliser ID is passed, unlike the edit button below, which passes the row's Tag
            // as a decimal.
            customValueFertilizerWindow = new CustomValueFertilizerWindow(this, millAssessmentModel);
            customValueFertilizerWindow.Show();
        }

        private void GridDefFertilizerEditBtn_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            customValueFertilizerWindow = new CustomValueFertilizerWindow(this, millAssessmentModel, Converters.getDecimalValue(button.Tag));
            customValueFertilizerWindow.Show();
        }

        private void tab4_Selected(object sender, RoutedEventArgs e)
        {
            defaultValuePreviousLUCService = new DefaultValuePreviousLUCService();
            loadDefLucData();
            if (_loadinWindow != null && _loadinWindow.IsVisible)
            {
                _loadinWindow.Close();
            }
        }

        /// <summary>
        /// The service returns both default and custom rows as a ready list, so no DataTable
        /// mapping is needed. tCO2Ha and tcHa are rounded to three places for display.
        /// </summary>
        public void loadDefLucData()
        {
            List<PreviousLucVM> defaultAndCustomValuePreviousLUCForUserAsList = defaultValuePreviousLUCService.GetDefaultAndCustomValuePreviousLUCForUserAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            foreach (PreviousLucVM item in defaultAndCustomValuePreviousLUCForUserAsList)
            {
                // An AllowCustom of 1 shows the row's action control. Any other value collapses
                // it.
                if (item.AllowCustom == 1)
                {
                    item.visible = Visibility.Visible;
                }
                else
                {
                    item.visible = Visibility.Collapsed;
                }
                item.tCO2Ha = Math.Round(item.tCO2Ha, 3);
                item.tcHa = Math.Round(item.tcHa, 3);
            }
            GridDefLuc.ItemsSource = null;
            GridDefLuc.ItemsSource = defaultAndCustomValuePreviousLUCForUserAsList;
        }

        private void BtnLucAdd_Click(object sender, RoutedEventArgs e)
        {
            // Passes -1 as the ID, where the row action button passes the row's own ID from its
            // Tag.
            CustomValueLucWindow = new CustomValueLucWindow(-1, this, millAssessmentModel);
            CustomValueLucWindow.Show();
        }

        private void GridDefLucActionBtn_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            CustomValueLucWindow = new CustomValueLucWindow(Converters.getIntValue(button.Tag), this, millAssessmentModel);
            CustomValueLucWindow.Show();
        }

        private void GridDefLucInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // Rows whose reference binding is null open no info window.
            if (button.Tag != null)
            {
                defaultValInfoWindow = new DefaultValInfoWindow(button.Tag.ToString());
                defaultValInfoWindow.Show();
            }
        }

        private void GridDefLucDelBtn_Click(object sender, RoutedEventArgs e)
        {
            // The record is deleted only after the user answers Yes. The grid is then reloaded, so
            // the deleted row disappears.
            if (Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("DO you want to delete this record?"), languageTranslationService.TranslateString("Delete"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                Button button = sender as Button;
                defaultValuePreviousLUCService.DeleteDefaultValuePreviousLUC(Converters.getIntValue(button.Tag), Constants.USER_ROLE);
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was deleted successfully"));
                loadDefLucData();
            }
        }

        private void GridDefCropSeqInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // Opens the profile form for the row's ID from the Tag. Each click creates a new
            // window.
            customValueCropSequestrationProfileFormWindow = new CustomValueCropSequestrationProfileFormWindow(Converters.getIntValue(button.Tag));
            customValueCropSequestrationProfileFormWindow.Show();
        }

        private void tab5_Selected(object sender, RoutedEventArgs e)
        {
            DefaultValueCropSequestrationService = new DefaultValueCropSequestrationService();
            loadCropSeqData();
            if (_loadinWindow != null && _loadinWindow.IsVisible)
            {
                _loadinWindow.Close();
            }
        }

        public void loadCropSeqData()
        {
            OMMapper<DefCropSequestrationVM> oMMapper = new OMMapper<DefCropSequestrationVM>();
            DefCropSequestrationVM model = new DefCropSequestrationVM();
            // This query takes no mill or assessment argument, unlike the other tabs' loaders.
            DataTable dataTable = DefaultValueCropSequestrationService.GetDefaultValueProfileForUser();
            GridDefCropSeq.ItemsSource = null;
            GridDefCropSeq.ItemsSource = oMMapper.MapDataTableToObject(dataTable, model);
        }

        private void tab6_Selected(object sender, RoutedEventArgs e)
        {
            defaultValuePeatService = new DefaultValuePeatService();
            loadPeatData();
            if (_loadinWindow != null && _loadinWindow.IsVisible)
            {
                _loadinWindow.Close();
            }
        }

        private void loadPeatData()
        {
            // Loads the peat rows for this assessment. If there are none, newPeat is set and the
            // rows stored under ID 0 are shown instead until the first save.
            dtPeat = defaultValuePeatService.GetDefaultValuePeatForComboBox(millAssessmentModel.MillAssessmentID);
            if (dtPeat.Rows.Count < 1)
            {
                newPeat = true;
                dtPeat = defaultValuePeatService.GetDefaultValuePeatForComboBox(0);
            }
            peatList.Clear();
            foreach (DataRow item in dtPeat.Rows)
            {
                // int.Parse throws on a non-numeric ID, and Add throws if two rows share an ID.
                peatList.Add(int.Parse(item["ID"].ToString()), item["ParameterName"].ToString());
            }
            comboBxWaterManagement.ItemsSource = null;
            comboBxWaterManagement.ItemsSource = peatList;
            comboBxWaterManagement.SelectedValuePath = "Key";
            comboBxWaterManagement.DisplayMemberPath = "Value";
            // Selecting index 0 raises SelectionChanged, which also fills the fields. The explicit
            // call below then fills them from the table's first row.
            comboBxWaterManagement.SelectedIndex = 0;
            // Rows[0] is read unchecked, so an empty fallback table throws here. Remarks are taken
            // only from the first row.
            setPeatFields(dtPeat.Rows[0]["DefaultDepthOfwater"].ToString(), dtPeat.Rows[0]["DefValue"].ToString());
            txtRemark.Text = dtPeat.Rows[0]["Remarks"].ToString();
        }

        private void comboBxWaterManagement_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null while ItemsSource is cleared during a reload, and the handler
            // returns without touching the fields.
            if (comboBxWaterManagement.SelectedValue == null)
            {
                return;
            }
            // The loop keeps running after a match. If several rows shared an ID, the last one
            // would win.
            foreach (DataRow row in dtPeat.Rows)
            {
                if (int.Parse(comboBxWaterManagement.SelectedValue.ToString()) == int.Parse(row["ID"].ToString()))
                {
                    setPeatFields(row["DefaultDepthOfwater"].ToString(), row["DefValue"].ToString());
                }
            }
        }

        /// <summary>
        /// Shows depth and factor, then computes the CO2 emission from the depth string and from
        /// the emission-factor box just written. So the result always matches the displayed values.
        /// </summary>
        private void setPeatFields(string deptOfWater, string emissionFactor)
        {
            txtDeptOfWater.Text = deptOfWater;
            txtEmissionFactor.Text = emissionFactor;
            txtCO2Emission.Text = defaultValuePeatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(deptOfWater.getDoubleValue(), txtEmissionFactor.getDoubleValue()).ToString();
        }

        private void BtnPeatSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the emission factor is validated and saved, along with the remarks and
                // assessment ID. The displayed water depth is not part of the model.
                if (WELVIRIO.Helpers.Validator.isNumaric(txtEmissionFactor.Text))
                {

                    DefaultValuePeatModel model = new DefaultValuePeatModel();
                    model.defValue = txtEmissionFactor.Text.getDoubleValue();
                    model.Remarks = txtRemark.Text;
                    model.MillAssessmentId = millAssessmentModel.MillAssessmentID;
                    // True when loadPeatData fell back to the rows stored under ID 0, so the
                    // assessment needs its own rows inserted rather than updated.
                    if (newPeat)
                    {
                        defaultValuePeatService.InsertDefaultValuePeatUser(model);
                        // The assessment now has its own rows, so a second save updates them.
                        newPeat = false;
                    }
                    else
                    {
                        defaultValuePeatService.UpdateDefaultValuePeatUser(model);
                    }
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record Updated Successfully"));
                }
                else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid value for Emission factor field"));
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to  " + ex.Message));
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// After confirmation, deletes the fertiliser row whose ID is in the button's Tag and
        /// reloads the grid. Any exception is caught without a message, so the grid stays as it
        /// was.
        /// </summary>
        private void GridDefFertilizerDeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Do you want to delete this record?"), languageTranslationService.TranslateString("Delete"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    Button button = sender as Button;
                    defaultValueFertiliserService.DeleteDefaultValueFertiliserByID(Converters.getIntValue(button.Tag), "GHG03");
                    loadDefFertilizerData();
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Set by loadPeatData when the assessment had no peat rows, cleared once Save has inserted
        /// them. Save reads it to choose between insert and update.
        /// </summary>
        private bool newPeat = false;
        /// <summary>
        /// Opens the clone window with this page and the current assessment model.
        /// </summary>
        private void BtnDefFertilizerDownLoad_Click(object sender, RoutedEventArgs e)
        {
            WELVIRIO.View.Popups.CloneFertilizerDefaultValueWindow cloneWindow = new WELVIRIO.View.Popups.CloneFertilizerDefaultValueWindow(this, millAssessmentModel);
            cloneWindow.Show();
        }
    }
}
