/*
 * Builds a data-input page for a mill assessment and wires its tabs to data services. The
 * constructor checks the mill service's database connection, loads the XAML, creates one instance
 * of each service, and then calls SetupTheme and DataTableTranslation, both of which read the main
 * window's assessment language. SetupTheme sizes the layout from ThemeService, fills labels and
 * grid headers through LanguageTranslationService.FindById, and creates every popup form window
 * hidden, so later handlers can show them. Each tab's save handler asks the main window for the
 * assessment status first; a status above 1 shows RowCountEqualMessage instead of continuing. Tab
 * models are filled from text boxes, and each comment button's brush is stored as text, later
 * turned back into a brush. Summary charts take their data from lists kept in
 * App.Current.Properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using Xceed.Wpf.Toolkit;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.DataSource;
using GarveLin.Data.VirtualModel;
using TALMETEC.View.Popups;
using GarveLin.Data;
using System.Windows.Controls.DataVisualization.Charting;
using WELVIRIO;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        bool isCommentBoxOpen = false;

        private int assessmentID;
        private bool isMillPKCrushingEdit = false;
        private bool isMillPOMEEdit = false;
        private int CropSequestrationSelectedProfileID = 0;

        private double millElectricityEmissionCoefficientValue;
        /// <summary>
        /// Assigned in AddMillGridElectricityData from the FFBSupplierProductionValue of the form
        /// data for the current supplier profile.
        /// </summary>
        private double ffbSupplierProductionValue;
        /// <summary>
        /// Filled by DataTableTranslation from the crop sequestration short-name query of
        /// DefaultValueAssessmentService; each call replaces the previous table.
        /// </summary>
        private DataTable dtCropSeqCombo;
        /// <summary>
        /// Filled by DataTableTranslation from the peat short-name query, in the same call that
        /// fills dtCropSeqCombo.
        /// </summary>
        private DataTable dtPeatCombo;

        /// <summary>
        /// The tab models below are dereferenced by the Add and Set methods of their tabs, so each
        /// must hold an instance before those methods run, or a NullReferenceException follows.
        /// </summary>
        private MillInputProductionModel millInputProductionModel;
        /// <summary>
        /// Assigned in EnergyCalculations from AssessmentService; AddMillGridElectricityData reads
        /// it, so EnergyCalculations has to run first on this page instance.
        /// </summary>
        private MillAssessmentModel millAssessmentModel;
        private MillInputPKCrushingModel millInputPKCrushingModel;
        private MillInputPKSModel millInputPKSModel;
        private MillInputPOMEModel millInputPOMEModel;
        private MillInputElectricityModel millInputElectricityModel;

        /// <summary>
        /// Created empty in the constructor, before SetupTheme runs.
        /// </summary>
        private List<PeatManagementVM> peatManagementVMList;
        /// <summary>
        /// The constructor creates each service below once and the handlers reuse it. The
        /// exceptions are themeService, which SetupTheme recreates on every call, and millService,
        /// which is created before InitializeComponent.
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        private ThemeService themeService;
        private SupplierService supplierService;
        private MillInputExtractionService millInputExtractionService;
        private MillInputProductionService millInputProductionService;
        private MillService millService;
        private MillInputPKCrushingService millInputPKCrushingService;
        private MillInputPKSService millInputPKSService;
        private MillInputPOMEService millInputPOMEService;
        private DefaultValueMillService defaultValueMillService;
        private MillInputElectricityService millInputElectricityService;
        private MillInputMillFuelService millInputMillFuelService;
        private MillInputEFBService millInputEFBService;
        private DefaultValueFertiliserService defaultValueFertiliserService;
        private DefaultValuePlantationService defaultValuePlantationService;
        private MillInputCompostService millInputCompostService;
        private DefaultValuePreviousLUCService defaultValuePreviousLUCService;
        private AssessmentService assessmentService;
        private DefaultValuePeatService defaultValuePeatService;
        private DefaultValueCropSequestrationService defaultValueCropSequestrationService;
        private MillInputFFBService millInputFFBService;
        /// <summary>
        /// Each popup window below is created in SetupTheme with a null first argument and the main
        /// window, then hidden at once. A handler can therefore show an existing window instead of
        /// building one.
        /// </summary>
        private FFBSupplierInfoFormWindow fFBSupplierInfoFormWindow = null;
        private PksDescriptionFormWindow pksDescriptionFormWindow = null;
        private MillFuelWindow millFuelWindow = null;
        private EfbOtherDescWindow efbOtherDescWindow = null;
        private PalmOilMillFormWindow palmOilMillFormWindow = null;
        private CollectionCenterFormWindow collectionCenterFormWindow = null;
        private SupplierPlantationDataConservationTypeWindow supplierPlantationDataConservationTypeWindow = null;
        private PreviousLUCWindow previousLUCWindow = null;
        private CropSequestrationProfileFormWindow cropSequestrationProfileFormWindow;
        private SuplierEmissionCalculationSheetWindow suplierEmissionCalculationSheetWindow = null;
        private MillEmissionCalculationWindow millEmissionCalculationWindow = null;
        /// <summary>
        /// Object instance of Mainwindow (which has all cotrols)
        /// </summary>
        private MainWindow _mainWindow;

        /// <summary>
        /// Constructor of DataInputPage
        /// </summary>
        public DataInputPage(MainWindow mainWindow)
        {
            // Stored first because SetupTheme, DataTableTranslation and every handler read the
            // assessment language, supplier profile id or status from the main window.
            this._mainWindow = mainWindow;

            // Created before InitializeComponent so its connection can be checked before any XAML
            // control is built.
            this.millService = new MillService();

            // A null DbCon asks the main window to close the assessment. Construction still
            // carries on to the lines that follow.
            if (this.millService.DbCon == null) this._mainWindow.CloseAssessment();

            // Must come before SetupTheme, which writes to named XAML elements such as
            // MainMenuRow1 and the summary grids. Those fields are only set here.
            this.InitializeComponent();

            // Must exist before SetupTheme and DataTableTranslation, which both call it.
            this.languageTranslationService = new LanguageTranslationService();
            this.supplierService = new SupplierService();
            this.millInputExtractionService = new MillInputExtractionService();
            this.millInputProductionService = new MillInputProductionService();
            this.millInputPKCrushingService = new MillInputPKCrushingService();
            this.millInputPKSService = new MillInputPKSService();
            this.millInputPOMEService = new MillInputPOMEService();
            this.defaultValueMillService = new DefaultValueMillService();
            this.millInputElectricityService = new MillInputElectricityService();
            this.millInputMillFuelService = new MillInputMillFuelService();
            this.millInputEFBService = new MillInputEFBService();
            this.defaultValueFertiliserService = new DefaultValueFertiliserService();
            this.defaultValuePlantationService = new DefaultValuePlantationService();
            this.millInputCompostService = new MillInputCompostService();
            this.defaultValuePreviousLUCService = new DefaultValuePreviousLUCService();
            this.assessmentService = new AssessmentService();
            this.defaultValuePeatService = new DefaultValuePeatService();
            this.defaultValueCropSequestrationService = new DefaultValueCropSequestrationService();
            this.millInputFFBService = new MillInputFFBService();
            this.peatManagementVMList = new List<PeatManagementVM>();

            // SetupTheme runs before DataTableTranslation. Both need languageTranslationService
            // and _mainWindow, which are set above.
            SetupTheme();
            DataTableTranslation();

            // The summary grids start hidden; GenerateMillSummaryEmissionChart sets chart data
            // contexts but leaves these grids' visibility as it is.
            gridMillSummaryEmission.Visibility = Visibility.Hidden;
            GridMillSummaryDetails.Visibility = Visibility.Hidden;
            GridMillSummaryEmissionCredit.Visibility = Visibility.Hidden;

            GridMillSummaryPlantationEmissionSinks.Visibility = Visibility.Hidden;
            GridMillSummaryEmissionFromPKC.Visibility = Visibility.Hidden;
            GridMillSummaryPlatingDetails.Visibility = Visibility.Hidden;

            // The extraction comment popup starts closed so it does not cover the page when the
            // page first loads.
            this.GrdMillExtractionCommentPopup.IsOpen = false;
        }

        /// <summary>
        /// Method to Set Theme
        /// </summary>
        public void SetupTheme()
        {
            // A new ThemeService is created on each call, so calling SetupTheme again rereads
            // every size, colour and language value.
            this.themeService = new ThemeService();
            // The two menu row heights and the two outer column widths come straight from theme
            // values, in device-independent pixels.
            this.MainMenuRow1.Height = new GridLength(this.themeService.MenubarThemeHeight);
            this.MainMenuRow2.Height = new GridLength(this.themeService.TotalThemeHeight);
            this.MainMenuCol1.Width = new GridLength(this.themeService.LeftNavbarLogoWidth);
            this.Grid2Col2.Width = new GridLength(this.themeService.RightNavbarLogoWidth);
            // The decorative part of the page takes the theme background brush as it is.
            this.themePart.Fill = this.themeService.ThememBGColor;
            // Read from the theme, not from the assessment language used for the labels below. The
            // navigation bar variant and the label texts can therefore follow different settings.
            int lang = this.themeService.CurrentDefaultLanguage;

            this.Grid2Row1.Height = new GridLength(this.themeService.DataInputPageTitleHeight);
            this.Grid2Row2.Height = new GridLength(this.themeService.DataInputPageSubHeight);

            // A value of 2 selects LeftNavigationBarCN; any other value, 0 or unknown, gets
            // LeftNavigationBar. Each call puts a new instance in the content slot.
            if (lang != 2) this.LeftNavBar.Content = new LeftNavigationBar();
            else this.LeftNavBar.Content = new LeftNavigationBarCN();

            // Each label text is looked up by a fixed translation id in the assessment language.
            // Several labels below share id 80 and show the same text.
            this.lblDataInput.Content = this.languageTranslationService.FindById(159, this._mainWindow.GetAssessmentLanguage());
            // Kept in a local variable because it is used twice when the page title is built
            // further down.
            string mysubheader = this.languageTranslationService.FindById(157, this._mainWindow.GetAssessmentLanguage());
            
            this.lblAssociation.Content = this.languageTranslationService.FindById(74, this._mainWindow.GetAssessmentLanguage());
            this.lblNoOfEstate.Content = this.languageTranslationService.FindById(70, this._mainWindow.GetAssessmentLanguage());
            this.lblFFBPorccessed.Content = this.languageTranslationService.FindById(78, this._mainWindow.GetAssessmentLanguage());
            this.lblPlantedArea.Content = this.languageTranslationService.FindById(71, this._mainWindow.GetAssessmentLanguage());
            this.lblOwnPlantation.Content = this.languageTranslationService.FindById(72 , this._mainWindow.GetAssessmentLanguage());
            this.lblEstateOwn.Content = this.languageTranslationService.FindById(75, this._mainWindow.GetAssessmentLanguage());
            this.lblOwnPlantationFFBProcessed.Content = this.languageTranslationService.FindById(117, this._mainWindow.GetAssessmentLanguage());
            this.lblOwnPlantationPlantedArea.Content = this.languageTranslationService.FindById(76, this._mainWindow.GetAssessmentLanguage());
            this.lblGrpPlantation.Content = this.languageTranslationService.FindById(73, this._mainWindow.GetAssessmentLanguage());
            this.lblEstateGroup.Content = this.languageTranslationService.FindById(80, this._mainWindow.GetAssessmentLanguage());
            this.lblGroupPlantationFFBProcessed.Content = this.languageTranslationService.FindById(118, this._mainWindow.GetAssessmentLanguage());
            this.lblGroupPlantationPlantedArea.Content = this.languageTranslationService.FindById(80, this._mainWindow.GetAssessmentLanguage());
            this.lbl3prtyPlantation.Content = this.languageTranslationService.FindById(281, this._mainWindow.GetAssessmentLanguage());
            this.lblEstateOutgrower.Content = this.languageTranslationService.FindById(279, this._mainWindow.GetAssessmentLanguage());
            this.lblGroupPlantationFFBProcessedval.Content = this.languageTranslationService.FindById(308, this._mainWindow.GetAssessmentLanguage());
            this.lblOutgrowerPlantedArea.Content = this.languageTranslationService.FindById(80, this._mainWindow.GetAssessmentLanguage());
            this.lblTotal.Content = this.languageTranslationService.FindById(135, this._mainWindow.GetAssessmentLanguage());
            this.lblEstateTotal.Content = this.languageTranslationService.FindById(80, this._mainWindow.GetAssessmentLanguage());
            this.lblTotalFFBProcessed.Content = this.languageTranslationService.FindById(308, this._mainWindow.GetAssessmentLanguage());
            this.lblTotalPlantedArea.Content = this.languageTranslationService.FindById(80, this._mainWindow.GetAssessmentLanguage());

            // The same subheader text appears on both sides of the separator: if the lookup gives
            // "S", the title is "S >> S".
            base.Title = mysubheader + " >> " + mysubheader;
            this.lblSummaryEmi.Content = this.languageTranslationService.FindById(336, this._mainWindow.GetAssessmentLanguage());

            // Headers are joined with no separator between the first two lookups. With lookups
            // "P", "Q" and "R", the header reads "PQ (tCORe)", so any spacing must come from the
            // stored translation text. Columns[1] and Columns[2] require the grid to define at
            // least three columns.
            gridMillSummaryEmission.Columns[1].Header = this.languageTranslationService.FindById(336, this._mainWindow.GetAssessmentLanguage()) + this.languageTranslationService.FindById(250, this._mainWindow.GetAssessmentLanguage()) + " (tCO" + this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + "e)";
            gridMillSummaryEmission.Columns[2].Header = this.languageTranslationService.FindById(350, this._mainWindow.GetAssessmentLanguage()) + this.languageTranslationService.FindById(250, this._mainWindow.GetAssessmentLanguage()) + " (tCO" + this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + "e)";

            // Here a single space separates the pieces. With lookups "R" and "P", the header
            // becomes "R P (tCORe)".
            GridMillSummaryDetails.Columns[2].Header = this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + " " + this.languageTranslationService.FindById(350, this._mainWindow.GetAssessmentLanguage()) + " (tCO" + this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + "e)";
            GridMillSummaryDetails.Columns[1].Header = this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + " " + this.languageTranslationService.FindById(336, this._mainWindow.GetAssessmentLanguage()) + " (tCO" + this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + "e)";

            this.lblSummaryEmiAndCredit.Content = this.languageTranslationService.FindById(339, this._mainWindow.GetAssessmentLanguage());

            // Columns[1] uses the same pattern as the details grid; Columns[2] takes one
            // translation with no unit suffix.
            GridMillSummaryEmissionCredit.Columns[1].Header = this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + " " + this.languageTranslationService.FindById(336, this._mainWindow.GetAssessmentLanguage()) + " (tCO" + this.languageTranslationService.FindById(364, this._mainWindow.GetAssessmentLanguage()) + "e)";
            GridMillSummaryEmissionCredit.Columns[2].Header = this.languageTranslationService.FindById(345, this._mainWindow.GetAssessmentLanguage());

            // A fixed English text, so it stays in English whatever the assessment language is.
            this.lblSummaryPlantationFieldEmission.Content = "Summary Plantation Field Emissions and Sinks";
            this.lblSummaryEmissionFromPalmKernal.Content = this.languageTranslationService.FindById(351, this._mainWindow.GetAssessmentLanguage());

            // The unit suffix here is a literal " (tCO2e)", not built from a translation lookup
            // like the headers above.
            GridMillSummaryEmissionFromPKC.Columns[1].Header = this.languageTranslationService.FindById(350, this._mainWindow.GetAssessmentLanguage()) + " (tCO2e)";

            this.lblSummaryEmissionFromPalmKernal5.Content = this.languageTranslationService.FindById(354, this._mainWindow.GetAssessmentLanguage());

            // Columns[2] and Columns[3] require the planting details grid to define at least four
            // columns.
            GridMillSummaryPlatingDetails.Columns[2].Header = this.languageTranslationService.FindById(354, this._mainWindow.GetAssessmentLanguage()) + " (tCO2e)";
            GridMillSummaryPlatingDetails.Columns[3].Header = this.languageTranslationService.FindById(353, this._mainWindow.GetAssessmentLanguage()) + " (tCO2e)";

            // Each window is built with a null first argument and the main window, then hidden at
            // once. Building it here keeps the window object ready before any tab handler shows
            // it.
            this.fFBSupplierInfoFormWindow = new FFBSupplierInfoFormWindow(null, this._mainWindow);
            this.fFBSupplierInfoFormWindow.Hide();

            this.pksDescriptionFormWindow = new PksDescriptionFormWindow(null, this._mainWindow);
            this.pksDescriptionFormWindow.Hide();

            this.millFuelWindow = new MillFuelWindow(null, this._mainWindow);
            this.millFuelWindow.Hide();

            this.efbOtherDescWindow = new EfbOtherDescWindow(null, this._mainWindow);
            this.efbOtherDescWindow.Hide();

            this.palmOilMillFormWindow = new PalmOilMillFormWindow(null, this._mainWindow);
            this.palmOilMillFormWindow.Hide();

            this.collectionCenterFormWindow = new CollectionCenterFormWindow(null, this._mainWindow);
            this.collectionCenterFormWindow.Hide();

            this.supplierPlantationDataConservationTypeWindow = new SupplierPlantationDataConservationTypeWindow(null, this._mainWindow);
            this.supplierPlantationDataConservationTypeWindow.Hide();

            this.previousLUCWindow = new PreviousLUCWindow(null, this._mainWindow);
            this.previousLUCWindow.Hide();

            // This field has no initializer, so it holds no window until SetupTheme has run.
            this.cropSequestrationProfileFormWindow = new CropSequestrationProfileFormWindow(null, this._mainWindow);
            this.cropSequestrationProfileFormWindow.Hide();

            this.suplierEmissionCalculationSheetWindow = new SuplierEmissionCalculationSheetWindow(null, this._mainWindow);
            this.suplierEmissionCalculationSheetWindow.Hide();

            this.millEmissionCalculationWindow = new MillEmissionCalculationWindow(null, this._mainWindow);
            this.millEmissionCalculationWindow.Hide();
        }

        /// <summary>
        /// Method to show data table from database
        /// </summary>
        private void DataTableTranslation()
        {
            // A new service instance is created for each call and dropped when the method returns.
            DefaultValueAssessmentService ofDefaultValueAssessmentService = new DefaultValueAssessmentService();

            // Both tables are loaded here and then loaded again by the language branch below, so
            // each table ends up holding the result of the later query.
            this.dtCropSeqCombo = ofDefaultValueAssessmentService.GetDefaultValueCropSequestrationShortNames();
            this.dtPeatCombo = ofDefaultValueAssessmentService.GetDefaultValuePeatShortNames();

            if (this.languageTranslationService.GetCurrentLanguage(this._mainWindow.GetAssessmentLanguage()) == "Chinese")
            {
                this.dtCropSeqCombo = ofDefaultValueAssessmentService.GetDefaultValueCropSequestrationShortNames();
                this.dtPeatCombo = ofDefaultValueAssessmentService.GetDefaultValuePeatShortNames();
            }
            else
            {
                this.dtCropSeqCombo = ofDefaultValueAssessmentService.GetDefaultValueCropSequestrationShortNames();
                this.dtPeatCombo = ofDefaultValueAssessmentService.GetDefaultValuePeatShortNames();
            }
        }

        /// <summary>
        /// Application Of Language English Or Chinese
        /// </summary>
        public void AOL()
        {
            // The left bar is switched first and the menu row second. Each returned state goes to
            // AOLButtonControl, so the state from the menu row call decides the final enabled
            // state of both controls.
            this.AOLButtonControl(this.languageTranslationService.ChangeLanguage(this.LeftNavBar, this.GetCurrentLanguage()));
            this.AOLButtonControl(this.languageTranslationService.ChangeLanguage(this.MainMenuRow1, this.GetCurrentLanguage()));
        }

        /// <summary>
        /// Application Of Language English Or Chinese
        /// </summary>
        /// <param name="languageStateId">Langauge State</param>
        public void AOLButtonControl(int languageStateId)
        {
            // States 0 and 3 enable both controls, and states 1 and 2 disable them. Any other
            // value leaves both as they were. For example, state 2 leads to ButtonControl(false),
            // which disables the bar and the menu row.
            if (languageStateId == 0)
            {
                this.ButtonControl(true);
            }
            else if (languageStateId == 1)
            {
                this.ButtonControl(false);
            }
            else if (languageStateId == 2)
            {
                this.ButtonControl(false);
            }
            else if (languageStateId == 3)
            {
                this.ButtonControl(true);
            }
        }

        /// <summary>
        /// Method for show menu and left nav bar
        /// </summary>
        /// <param name="flag">flag</param>
        private void ButtonControl(bool flag)
        {
            // The same flag goes to the navigation bar and the menu row, so the two are always
            // switched together.
            this.LeftNavBar.IsEnabled = flag;
            this.MainMenuRow1.IsEnabled = flag;
        }

        /// <summary>
        /// Return language name by id
        /// </summary>
        /// <returns>Get Current Language</returns>
        public string GetCurrentLanguage()
        {
            // Turns the main window's assessment language into the name that DataTableTranslation
            // compares with "Chinese".
            return this.languageTranslationService.GetCurrentLanguage(this._mainWindow.GetAssessmentLanguage());
        }
        #region COMMON FUNCTION

        /// <summary>
        /// Method For Close Window Wise Date In Data base
        /// </summary>
        /// <param name="id">Supplier-Mill id</param>
        private void SaveDefaultInputModelData(int id)
        {
            // Records the local current time against the given id through the extraction service.
            this.millInputExtractionService.IsModelSaveDateInDatabase(id, DateTime.Now);
        }

        /// <summary>
        /// Control Enable With Approve and Reject Button
        /// </summary>
        /// <param name="flag">flag</param>
        public void ControlEnableWithApproveAndRejectButton(bool flag)
        {
            // One flag switches every save, upload, template-download and comment button listed
            // here together. Buttons left out of the list, such as BtnMillPkCrushing7 and 8 or
            // BtnMillPome3 to 8, keep their current state.
            this.BtnMillExtractionSave.IsEnabled = flag;
            this.AddFFBButtn.IsEnabled = flag;
            this.BtnMillPkCrushing1.IsEnabled = flag;
            this.BtnMillPkCrushing2.IsEnabled = flag;
            this.BtnMillPkCrushing3.IsEnabled = flag;
            this.BtnMillPkCrushing4.IsEnabled = flag;
            this.BtnMillPkCrushing5.IsEnabled = flag;
            this.BtnMillPkCrushing6.IsEnabled = flag;
            this.BtnMillPkCrushing1.IsEnabled = flag;
            this.BtnMillPks1.IsEnabled = flag;
            this.BtnMillPks2.IsEnabled = flag;
            this.BtnMillPks3.IsEnabled = flag;
            this.BtnMillPks4.IsEnabled = flag;
            this.BtnMillPome1.IsEnabled = flag;
            this.BtnMillPome2.IsEnabled = flag;
            this.btnElectricityViewAllComments.IsEnabled = flag;
            this.BtnEFBSave.IsEnabled = flag;
            this.BtnMillCompostSave.IsEnabled = flag;
            this.BtnOilMillAdd.IsEnabled = flag;
            this.BtnSupPalmOilMillDataTemplateDownload.IsEnabled = flag;
            this.BtnSupplierCollectionCenterAdd.IsEnabled = flag;
            this.BtnSupCollectionCenterDataTemplateDownload.IsEnabled = flag;
            this.BtnSupPlnDataUpload.IsEnabled = flag;
            this.BtnPlantingDataTemplateDownload.IsEnabled = flag;
            this.BtnSupPlnDataConservationType.IsEnabled = flag;
            this.BtnSupFertDataUpload.IsEnabled = flag;
            this.BtnSupFertDataTemplateDownload.IsEnabled = flag;
            this.BtnSupFetSrcSave.IsEnabled = flag;
            this.Btn3rdPartySave.IsEnabled = flag;
            this.BtnSupFieldFuelSave.IsEnabled = flag;
            this.BtnSupFuelDataUpload.IsEnabled = flag;
        }

        #endregion

        #region Extraction Tab

        /// <summary>
        /// Get Sum Of Extraction Rate
        /// </summary>
        /// <returns> Sum</returns>
        private decimal GetSumOfExtractionRate()
        {
            decimal sum = 0;

            return sum;
        }

        /// <summary>
        /// Each Tab All Comments One Page
        /// </summary>
        /// <param name="parameter">Tab Parameter</param>
        private void MillDataCommentPopupFunction(int parameter)
        {
           
            // Each tab number from 1 to 8 picks its own set of translation ids for the comment
            // boxes. For example, parameter 5 passes the single id 49 and tab 5.
            switch (parameter)
            {
                case 1:
                    MillDataCommentPopupElements(new List<int>() { 43, 44, 60, 61, 39 }, 1);
                    break;
                case 2:
                    MillDataCommentPopupElements(new List<int>() { 36, 62, 63 }, 2);
                    break;
                case 3:
                    MillDataCommentPopupElements(new List<int>() { 45, 64, 686, 687, 688 }, 3);
                    break;
                case 4:
                    MillDataCommentPopupElements(new List<int>() { 46, 47, 65, 66 }, 4);
                    break;
                case 5:
                    MillDataCommentPopupElements(new List<int>() { 49 }, 5);
                    break;
                case 6:
                    MillDataCommentPopupElements(new List<int>() { 679, 245 }, 6);
                    break;
                case 7:
                    MillDataCommentPopupElements(new List<int>() { 50, 51 }, 7);
                    break;
                case 8:
                    MillDataCommentPopupElements(new List<int>() { 52, 53 }, 8);
                    break;
                // Any number outside 1 to 8 throws here, before the items control is touched, so a
                // bad tab number never rebinds the comment list.
                default:
                    throw new InvalidOperationException("Illegal Operation");
            }

            // Binds the comment rows stored for the current supplier profile and this tab number.
            // This line is reached only after a valid case.
            this.MillDataCommentItemsControl.ItemsSource = this.millService.GetMillDataCommentTagDetail(this._mainWindow.GetSupplierProfileID(), parameter);
        }

        /// <summary>
        /// Comment Popup For Extraction Tab, Commentbox Control
        /// </summary>
        /// <param name="commentBoxTextId">textbox translation id</param>
        /// <param name="selectedMillCommentTabId"></param>
        private void MillDataCommentPopupElements(List<int> commentBoxTextId, int selectedMillCommentTabId)
        {
        }

        /// <summary>
        /// Mill Extraction Save
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">routed event data</param>
        private void MillExtractionSave(object sender, RoutedEventArgs e)
        {
            // Uses an exact decimal comparison, so a total of 99.99 or 100.01 counts as not equal
            // and shows the warning.
            if (this.GetSumOfExtractionRate() != 100)
            {
                // The title and message come from translation ids 203 and 202. The style is looked
                // up in the application resources under the key "Popup", and FindResource throws
                // if that key is missing.
                Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.FindById(202, this._mainWindow.GetAssessmentLanguage()), this.languageTranslationService.FindById(203, this._mainWindow.GetAssessmentLanguage()), MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.Yes, System.Windows.Application.Current.FindResource("Popup") as Style);
            }
            else
            {
                // The status bar text is switched on before the status check and off after the
                // chosen branch, in both branches.
                this._mainWindow.ChangeStatusBarText(true);

                // The status is cast to int; any value above 1 shows the main window's
                // RowCountEqualMessage in place of the save.
                if ((int)this._mainWindow.GetAssessmentStatus() > 1)
                {
                    this._mainWindow.RowCountEqualMessage();
                }
                else
                {
                    this.GridExtractionSave();
                }

                this._mainWindow.ChangeStatusBarText(false);
            }
        }

        /// <summary>
        /// Extration Grid Save
        /// </summary>
        private void GridExtractionSave()
        {
            // Reports progress for the current supplier profile with the fixed value 1.
            this._mainWindow.UpdateProgressBar(this._mainWindow.GetSupplierProfileID(), 1);
        }

        #endregion

        #region PKCrushing Tab

        /// <summary>
        /// Mill PkCrushing Data Comment Popup Elements
        /// </summary>
        /// <param name="commentBoxTextId">Text Box Comment Box id</param>
        private void MillPkCrushDataCommentPopupElements(List<int> commentBoxTextId)
        {
        }

        /// <summary>
        /// Save Mill PkCrush Data
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">routed event data</param>
        private void SaveMillPkCrushData(object sender, RoutedEventArgs e)
        {
            // The status bar is switched on and off whatever the status check decides.
            this._mainWindow.ChangeStatusBarText(true);
            // A status above 1 shows RowCountEqualMessage; at 1 or below, nothing else happens
            // between the two status bar calls.
            if ((int)this._mainWindow.GetAssessmentStatus() > 1)
            {
                this._mainWindow.RowCountEqualMessage();
            }

            this._mainWindow.ChangeStatusBarText(false);
        }

        /// <summary>
        /// EnergyCalculations
        /// </summary>
        public void EnergyCalculations()
        {
            // The form data, electricity array, assessment model and FFB total are all fetched for
            // the same supplier profile id before the food flow call uses them together.
            MillInputFormData millInputData = this.assessmentService.GetMillInputFormData(this._mainWindow.GetSupplierProfileID());

            VirtualFoodFlow foodFlowData = null;

            // This starting array is replaced by the service result on the next statement. The
            // code reads indexes 0 and 1, so the service must return at least two elements.
            float[] electricGeneration = new float[2] { 0, 0 };
            // The starting value 1 is overwritten by the service total before it is used.
            int TotalFFBProccessedByTheMill = 1;
            electricGeneration = this.millInputElectricityService.GetElectricity(this._mainWindow.GetSupplierProfileID());
            // Assigns the shared field, which AddMillGridElectricityData later reads for its own
            // form data.
            this.millAssessmentModel = this.assessmentService.GetAssessMentFormData(this._mainWindow.GetSupplierProfileID());
            TotalFFBProccessedByTheMill = this.millInputFFBService.GetTotalFFBProccessedByTheMill(this._mainWindow.GetSupplierProfileID());

            // The first argument is true only when electricGeneration[1] is above zero. For
            // example, [120, 0] passes false and [120, 35.5] passes true, and both elements are
            // passed on as well.
            foodFlowData = this.millAssessmentModel.GetFoodFlowData(electricGeneration[1] > 0, TotalFFBProccessedByTheMill, electricGeneration[0], electricGeneration[1], millInputData, this._mainWindow.GetAssessmentLanguage());
        }
        
        /// <summary>
        /// Calculate FFBProcessor
        /// </summary>
        public void CalculateFFBProcessor()
        {
        }

        /// <summary>
        /// Add Pk In Mill Input Crushing Model
        /// </summary>
        private void AddPkIntoMillInputCrushingModel()
        {
            //Add PK Data Into Mill Input Crushing Model

            this.millInputPKCrushingModel.ProductionKernel = Convert.ToDouble(this.txtMillPkc1.Text);
            // The comment field keeps the button's brush as text. For a SolidColorBrush, ToString
            // gives a "#AARRGGBB" string, which SetMillPkTabViewCommentBtnBackgroundColor turns
            // back into a brush.
            this.millInputPKCrushingModel.ProductionKernelComment = this.BtnMillPkCrushing1.Background.ToString();
            this.millInputPKCrushingModel.SaleOfExcessKernel = Convert.ToDouble(this.txtMillPkc2.Text);
            this.millInputPKCrushingModel.SaleOfExcessKernelComment = this.BtnMillPkCrushing2.Background.ToString();
            this.millInputPKCrushingModel.SaleOfExcessKernelPercentageOfFFB = Convert.ToDouble(this.txtMillPkc3.Text);
            this.millInputPKCrushingModel.SaleOfExcessKernelPercentageOfFFBComment = this.BtnMillPkCrushing3.Background.ToString();
            this.millInputPKCrushingModel.PurchasedKernel = Convert.ToDouble(this.txtMillPkc4.Text);
            this.millInputPKCrushingModel.PurchasedKernelComment = this.BtnMillPkCrushing4.Background.ToString();
            this.millInputPKCrushingModel.EmissionFromPurchasedKernel = Convert.ToDouble(this.txtMillPkc5.Text);
            this.millInputPKCrushingModel.EmissionFromPurchasedKernelComment = this.BtnMillPkCrushing5.Background.ToString();
            this.millInputPKCrushingModel.TotalKernelCrushed = Convert.ToDouble(this.txtMillPkc6.Text);
            this.millInputPKCrushingModel.TotalKernelCrushedComment = this.BtnMillPkCrushing6.Background.ToString();
            this.millInputPKCrushingModel.PKProduced = Convert.ToDouble(this.txtMillPkc7.Text);
            this.millInputPKCrushingModel.PKProducedComment = this.BtnMillPkCrushing7.Background.ToString();
            this.millInputPKCrushingModel.PKEProduced = Convert.ToDouble(this.txtMillPkc8.Text);
            this.millInputPKCrushingModel.PKEProducedComment = this.BtnMillPkCrushing8.Background.ToString();
            // The two rate fields have no comment colour attached; only values are taken from
            // txtMillPkc9 and txtMillPkc10.
            this.millInputPKCrushingModel.PKeSaleExcessRate = Convert.ToDouble(this.txtMillPkc9.Text);
            this.millInputPKCrushingModel.PKeProducedRate = Convert.ToDouble(this.txtMillPkc10.Text);

            // IsChecked is a nullable bool, so the comparison with true treats null as unchecked.
            // If neither radio is checked, the flag keeps whatever value the model already held.
            if (this.radioYes.IsChecked == true)
            {
                this.millInputPKCrushingModel.PurchaseKernelCrushedFlag = "Y";
            }

            if (this.radioNo.IsChecked == true)
            {
                this.millInputPKCrushingModel.PurchaseKernelCrushedFlag = "N";
            }
        }

        /// <summary>
        /// Set Mill Pk Crushing Tab View Comment Button Background Color
        /// </summary>
        private void SetMillPkTabViewCommentBtnBackgroundColor()
        {
            //Comment Button  Background Color Change From Database besed on values
            if (this.millInputPKCrushingModel.ProductionKernelComment != null && this.millInputPKCrushingModel.ProductionKernelComment != (this.BtnMillPkCrushing1.Background).ToString())
            {
                // Reached only when a stored colour exists and differs from the button's current
                // brush text, so an identical colour creates no new brush. BrushConverter accepts
                // strings such as "#FFFF0000" or named colours and throws on text it cannot parse.
                this.BtnMillPkCrushing1.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.ProductionKernelComment) as Brush;
            }

            if (this.millInputPKCrushingModel.SaleOfExcessKernelComment != null && this.millInputPKCrushingModel.SaleOfExcessKernelComment != (this.BtnMillPkCrushing2.Background).ToString())
            {
                this.BtnMillPkCrushing2.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.SaleOfExcessKernelComment) as Brush;
            }

            if (this.millInputPKCrushingModel.SaleOfExcessKernelPercentageOfFFBComment != null && this.millInputPKCrushingModel.SaleOfExcessKernelPercentageOfFFBComment != (this.BtnMillPkCrushing3.Background).ToString())
            {
                this.BtnMillPkCrushing3.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.SaleOfExcessKernelPercentageOfFFBComment) as Brush;
            }

            if (this.millInputPKCrushingModel.PurchasedKernelComment != null && this.millInputPKCrushingModel.PurchasedKernelComment != (this.BtnMillPkCrushing4.Background).ToString())
            {
                this.BtnMillPkCrushing4.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.PurchasedKernelComment) as Brush;
            }

            if (this.millInputPKCrushingModel.EmissionFromPurchasedKernelComment != null && this.millInputPKCrushingModel.EmissionFromPurchasedKernelComment != (this.BtnMillPkCrushing5.Background).ToString())
            {
                this.BtnMillPkCrushing5.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.EmissionFromPurchasedKernelComment) as Brush;
            }

            if (this.millInputPKCrushingModel.TotalKernelCrushedComment != null && this.millInputPKCrushingModel.TotalKernelCrushedComment != (this.BtnMillPkCrushing6.Background).ToString())
            {
                this.BtnMillPkCrushing6.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.TotalKernelCrushedComment) as Brush;
            }

            if (this.millInputPKCrushingModel.PKProducedComment != null && this.millInputPKCrushingModel.PKProducedComment != (this.BtnMillPkCrushing7.Background).ToString())
            {
                this.BtnMillPkCrushing7.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.PKProducedComment) as Brush;
            }

            if (this.millInputPKCrushingModel.PKEProducedComment != null && this.millInputPKCrushingModel.PKEProducedComment != (this.BtnMillPkCrushing8.Background).ToString())
            {
                this.BtnMillPkCrushing8.Background = new BrushConverter().ConvertFromString(this.millInputPKCrushingModel.PKEProducedComment) as Brush;
            }
        }

        #endregion

        #region PKS Tab

        /// <summary>
        /// Mill Pks Data Comment Popup Elements
        /// </summary>
        /// <param name="commentBoxTextId">comment box text</param>
        private void MillPksDataCommentPopupElements(List<int> commentBoxTextId)
        {
        }

        /// <summary>
        /// Save Mill PKS Data
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">routed event data</param>
        private void SaveMillPKSData(object sender, RoutedEventArgs e)
        {
            // A status above 1 shows RowCountEqualMessage. This handler does not touch the status
            // bar.
            if ((int)this._mainWindow.GetAssessmentStatus() > 1)
            {
                this._mainWindow.RowCountEqualMessage();
            }
        }

        /// <summary>
        /// Add Pks Into Mill Input PkS Model
        /// </summary>
        private void AddPKSIntoMillInputPKSModel()
        {
            this.millInputPKSModel.PKSProduced = Convert.ToDouble(this.txtBxPKS1.Text);
            this.millInputPKSModel.PKSProducedComment = this.BtnMillPks1.Background.ToString();
            this.millInputPKSModel.PKSSaleOfExcess = Convert.ToDouble(this.txtBxPKS2.Text);
            this.millInputPKSModel.PKSSaleOfExcessComment = this.BtnMillPks2.Background.ToString();
            this.millInputPKSModel.PKSIncinerated = Convert.ToDouble(this.txtBxPKS3.Text);
            this.millInputPKSModel.PKSIncineratedComment = this.BtnMillPks3.Background.ToString();
            this.millInputPKSModel.PKSPercentageOfFFB = Convert.ToDouble(this.txtBxPKS4.Text);

            // The percentage field's comment colour comes from BtnMillPks4, the fourth PKS comment
            // button.
            this.millInputPKSModel.PKSPercentageOfFFBComment = this.BtnMillPks4.Background.ToString();
        }

        /// <summary>
        /// Set Mill Pks Tab View Comment Button Background Color
        /// </summary>
        private void SetMillPksTabViewCommentBtnBackgroundColor()
        {
            //Comment Button  Background Color Change From Database besed on values
            if (this.millInputPKSModel.PKSProducedComment != null && this.millInputPKSModel.PKSProducedComment != (this.BtnMillPks1.Background).ToString())
            {
                // The brush is rebuilt from the stored text only when that text is non-null and
                // differs from the current background; the same rule applies to the other three
                // PKS buttons.
                this.BtnMillPks1.Background = new BrushConverter().ConvertFromString(this.millInputPKSModel.PKSProducedComment) as Brush;
            }

            if (this.millInputPKSModel.PKSSaleOfExcessComment != null && this.millInputPKSModel.PKSSaleOfExcessComment != (this.BtnMillPks2.Background).ToString())
            {
                this.BtnMillPks2.Background = new BrushConverter().ConvertFromString(this.millInputPKSModel.PKSSaleOfExcessComment) as Brush;
            }

            if (this.millInputPKSModel.PKSIncineratedComment != null && this.millInputPKSModel.PKSIncineratedComment != (this.BtnMillPks3.Background).ToString())
            {
                this.BtnMillPks3.Background = new BrushConverter().ConvertFromString(this.millInputPKSModel.PKSIncineratedComment) as Brush;
            }

            if (this.millInputPKSModel.PKSPercentageOfFFBComment != null && this.millInputPKSModel.PKSPercentageOfFFBComment != (this.BtnMillPks4.Background).ToString())
            {
                this.BtnMillPks4.Background = new BrushConverter().ConvertFromString(this.millInputPKSModel.PKSPercentageOfFFBComment) as Brush;
            }
        }
        #endregion

        #region POME Tab

        /// <summary>
        /// Save Mill POME Data
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">routed event data</param>
        private void SaveMillPOMEData(object sender, RoutedEventArgs e)
        {
            // A status above 1 shows RowCountEqualMessage; otherwise the view-all-comments handler
            // runs.
            if ((int)this._mainWindow.GetAssessmentStatus() > 1)
            {
                this._mainWindow.RowCountEqualMessage();
            }
            else
            {
                // Invoked with a null sender and null event args, so that handler must not depend
                // on either.
                this.BtnPomeViewAllComments_Click(null, null);
            }
        }

        /// <summary>
        /// Mill Pome Data Comment Popup Elements
        /// </summary>
        /// <param name="commentBoxTextId">Comment Box Text id</param>
        private void MillPomeDataCommentPopupElements(List<int> commentBoxTextId)
        {
        }

        /// <summary>
        /// Add Pome In Mill Input POME Model
        /// </summary>
        private void AddPomeInMillInputPomeModel()
        {
            // POMEProduced and POMEToDirectlyComposted are parsed as doubles, so decimal text such
            // as "12.5" is accepted.
            this.millInputPOMEModel.POMEProduced = Convert.ToDouble(this.txtMillPome1.Text);
            this.millInputPOMEModel.POMEProducedComment = this.BtnMillPome1.Background.ToString();
            this.millInputPOMEModel.POMEToDirectlyComposted = Convert.ToDouble(this.txtMillPome2.Text);
            this.millInputPOMEModel.POMEToDirectlyCompostedComment = this.BtnMillPome2.Background.ToString();
            // Parsed with Convert.ToInt32, so this box must hold a whole number. Text like "12.5"
            // throws FormatException, while the double fields accept it. The same applies to
            // MethaneToElectricity and CodValueAfterANRBC.
            this.millInputPOMEModel.POMEtoANRBC = Convert.ToInt32(this.txtMillPome3.Text);
            this.millInputPOMEModel.POMEtoANRBCComment = this.BtnMillPome3.Background.ToString();
            this.millInputPOMEModel.POMEtoANRBCOpenPond = Convert.ToDouble(this.txtMillPome4.Text);
            this.millInputPOMEModel.POMEtoANRBCOpenPondComment = this.BtnMillPome4.Background.ToString();
            this.millInputPOMEModel.MethaneToFlare = Convert.ToDouble(this.txtMillPome5.Text);
            this.millInputPOMEModel.MethaneToFlareComment = this.BtnMillPome5.Background.ToString();
            this.millInputPOMEModel.MethaneToElectricity = Convert.ToInt32(this.txtMillPome6.Text);
            this.millInputPOMEModel.MethaneToElectricityComment = this.BtnMillPome6.Background.ToString();
            this.millInputPOMEModel.MCorrectionFactor = Convert.ToDouble(this.txtMillPome7.Text);
            this.millInputPOMEModel.MCorrectionFactorComment = this.BtnMillPome7.Background.ToString();
            this.millInputPOMEModel.CodValueAfterANRBC = Convert.ToInt32(this.txtMillPome8.Text);
            this.millInputPOMEModel.CodValueAfterANRBCComment = this.BtnMillPome8.Background.ToString();

            // As on the crushing tab, "Y" or "N" is written only for a checked radio, and an
            // unchecked pair leaves the earlier flag in place.
            if (this.radioPomeYes.IsChecked == true)
            {
                this.millInputPOMEModel.IfPomeIsSoldFlag = "Y";
            }

            if (this.radioPomeNo.IsChecked == true)
            {
                this.millInputPOMEModel.IfPomeIsSoldFlag = "N";
            }
        }

        /// <summary>
        /// Mill Pome Tab View Comment Button Background Color
        /// </summary>
        private void SetMillPomeTabViewCommentBtnBackgroundColor()
        {
            //Comment Button  Background Color Change From Database besed on values
            if (this.millInputPOMEModel.POMEProducedComment != null && this.millInputPOMEModel.POMEProducedComment != (this.BtnMillPome1.Background).ToString())
            {
                // Applies the stored colour only when it is present and differs from the current
                // brush; the other seven POME buttons below follow the same rule.
                this.BtnMillPome1.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.POMEProducedComment) as Brush;
            }

            if (this.millInputPOMEModel.POMEToDirectlyCompostedComment != null && this.millInputPOMEModel.POMEToDirectlyCompostedComment != (this.BtnMillPome2.Background).ToString())
            {
                this.BtnMillPome2.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.POMEToDirectlyCompostedComment) as Brush;
            }

            if (this.millInputPOMEModel.POMEtoANRBCComment != null && this.millInputPOMEModel.POMEtoANRBCComment != (this.BtnMillPome3.Background).ToString())
            {
                this.BtnMillPome3.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.POMEtoANRBCComment) as Brush;
            }

            if (this.millInputPOMEModel.POMEtoANRBCOpenPondComment != null && this.millInputPOMEModel.POMEtoANRBCOpenPondComment != (this.BtnMillPome4.Background).ToString())
            {
                this.BtnMillPome4.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.POMEtoANRBCOpenPondComment) as Brush;
            }

            if (this.millInputPOMEModel.MethaneToFlareComment != null && this.millInputPOMEModel.MethaneToFlareComment != (this.BtnMillPome5.Background).ToString())
            {
                this.BtnMillPome5.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.MethaneToFlareComment) as Brush;
            }

            if (this.millInputPOMEModel.MethaneToElectricityComment != null && this.millInputPOMEModel.MethaneToElectricityComment != (this.BtnMillPome6.Background).ToString())
            {
                this.BtnMillPome6.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.MethaneToElectricityComment) as Brush;
            }

            if (this.millInputPOMEModel.MCorrectionFactorComment != null && this.millInputPOMEModel.MCorrectionFactorComment != (this.BtnMillPome7.Background).ToString())
            {
                this.BtnMillPome7.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.MCorrectionFactorComment) as Brush;
            }

            if (this.millInputPOMEModel.CodValueAfterANRBCComment != null && this.millInputPOMEModel.CodValueAfterANRBCComment != (this.BtnMillPome8.Background).ToString())
            {
                this.BtnMillPome8.Background = new BrushConverter().ConvertFromString(this.millInputPOMEModel.CodValueAfterANRBCComment) as Brush;
            }
        }

        #endregion

        #region Electricity Tab

        /// <summary>
        /// Mill Electricity Data Comment Popup Elements
        /// </summary>
        /// <param name="commentBoxTextId">comment box text id</param>
        private void MillElectricityDataCommentPopupElements(List<int> commentBoxTextId)
        {
        }

        /// <summary>
        /// Save Mill Electricity Data
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">routed event data</param>
        private void SaveMillElectricityData(object sender, RoutedEventArgs e)
        {
            // A status above 1 shows RowCountEqualMessage and saves nothing.
            if ((int)this._mainWindow.GetAssessmentStatus() > 1)
            {
                this._mainWindow.RowCountEqualMessage();
            }
            else
            {
                // The comments handler runs first with null arguments, and then the default mill
                // values are saved.
                this.BtnElectricityViewAllComments_Click(null, null);
                this.AddMillGridElectricityData();
            }
        }

        /// <summary>
        /// ptValues
        /// </summary>
        private double ptValues(DataGridRow dgrow, string name)
        {
            return 0;
        }

        /// <summary>
        /// Add Mill Grid Electricity Data
        /// </summary>
        private void AddMillGridElectricityData()
        {
            // Reads millAssessmentModel, which only EnergyCalculations assigns in this class, so
            // EnergyCalculations must have run first or this line dereferences null.
            MillInputFormData millInputFormData = this.millAssessmentModel.GetMillInputFormData(this._mainWindow.GetSupplierProfileID());
            // Cached in the field for use outside this method.
            this.ffbSupplierProductionValue = millInputFormData.FFBSupplierProductionValue;

            float[] electricGeneration = new float[2] { 0, 0 };
            // The service array needs at least two elements, since both indexes are passed on in
            // the next statement.
            electricGeneration = this.millInputElectricityService.GetElectricity(this._mainWindow.GetSupplierProfileID());

            // Saves both electricity figures as the mill default values for the current supplier
            // profile, index 0 first and index 1 second.
            this.defaultValueMillService.SaveDefaultValueMill(this._mainWindow.GetSupplierProfileID(), electricGeneration[0], electricGeneration[1]);
        }

        #endregion

        #region  Fuel Tab

        /// <summary>
        /// Get li Fuel Data
        /// </summary>
        /// <returns>Return List Mill Input MillFuelModel</returns>
        private List<MillInputMillFuelModel> GetliFuelData()
        {
            List<MillInputMillFuelModel> liMillFuel = new List<MillInputMillFuelModel>();

            return liMillFuel;
        }

        /// <summary>
        /// Mill Fuel Data Comment Popup Elements
        /// </summary>
        /// <param name="commentBoxTextId">comment box text id</param>
        private void MillFuelDataCommentPopupElements(List<int> commentBoxTextId)
        {
        }

        /// <summary>
        /// Check Grid TextBox Null
        /// </summary>
        /// <param name="dgrow">row to be compared</param>
        /// <returns>Return true or false</returns>
        private bool CheckForGridTextBoxNull(DataGridRow dgrow)
        {
            bool retval = false;

            return retval;
        }

        #endregion

        #region EFB Tab

        /// <summary>
        /// Mill EFB Data Comment Popup Elements
        /// </summary>
        /// <param name="commentBoxTextId">comment box text id</param>
        private void MillEFBDataCommentPopupElements(List<int> commentBoxTextId)
        {
        }

        /// <summary>
        /// Check EFB Before Add
        /// </summary>
        /// <returns>true or false</returns>
        private bool CheckEfbBeforeAdd()
        {
            bool retVal = false;

            return retVal;
        }

        #endregion

        #region COMPOST Tab

        /// <summary>
        /// Get li MillInputCompostModel
        /// </summary>
        /// <returns>Return MillInputCompostModelList</returns>
        private List<MillInputCompostModel> GetliMillInputCompostModel()
        {
            List<MillInputCompostModel> liMillInputCompostModel = new List<MillInputCompostModel>();

            return liMillInputCompostModel;
        }

        #endregion

        #region SUMMARY Tab

        /// <summary>
        /// Generate Mill Summary Emission Chart
        /// </summary>
        private void GenerateMillSummaryEmissionChart()
        {
            // The is test fails for a missing key and for any value that is not a string-to-double
            // pair list. In either case the charts keep their earlier data context.
            if (App.Current.Properties["MillSummaryEmissionPositive"] is List<KeyValuePair<string, double>>)
            {
                List<KeyValuePair<string, double>> millSummaryEmissionPositive = (List<KeyValuePair<string, double>>)App.Current.Properties["MillSummaryEmissionPositive"];

                // An empty list also leaves both charts bound to whatever they showed before.
                if (millSummaryEmissionPositive != null && millSummaryEmissionPositive.Count > 0)
                {
                    // The same list feeds both the emission chart and the emission-and-credits
                    // chart.
                    this.XMillSummaryEmissionChart.DataContext = millSummaryEmissionPositive;
                    this.XMillSummaryEmissionAndCreditsChart.DataContext = millSummaryEmissionPositive;
                }
            }

            // Same rule for plantation field emissions: the chart is bound only to a non-empty
            // list of the expected type.
            if (App.Current.Properties["MillSummaryPlantationFieldEmission"] is List<KeyValuePair<string, double>>)
            {
                List<KeyValuePair<string, double>> MillSummaryPlantationFieldEmission = (List<KeyValuePair<string, double>>)App.Current.Properties["MillSummaryPlantationFieldEmission"];

                if (MillSummaryPlantationFieldEmission != null && MillSummaryPlantationFieldEmission.Count > 0)
                {
                    this.XMillSummaryPlantationFieldEmissionChart.DataContext = MillSummaryPlantationFieldEmission;
                }
            }

            // Same rule for palm kernel emissions, bound to XMillSummaryEmissionPalmKernalChart.
            if (App.Current.Properties["MillSummaryEmissionFromPalmKernel"] is List<KeyValuePair<string, double>>)
            {
                List<KeyValuePair<string, double>> MillSummaryEmissionFromPalmKernel = (List<KeyValuePair<string, double>>)App.Current.Properties["MillSummaryEmissionFromPalmKernel"];

                if (MillSummaryEmissionFromPalmKernel != null && MillSummaryEmissionFromPalmKernel.Count > 0)
                {
                    this.XMillSummaryEmissionPalmKernalChart.DataContext = MillSummaryEmissionFromPalmKernel;
                }
            }
        }

        #endregion

    }
}
