/*
 * Builds the data-input page for one mill assessment. The constructor subscribes the page to the
 * main window's resize event and creates the data services. It then applies translations and the
 * theme, hides the per-field comment toggles, loads the mill assessment and stores its year in the
 * application properties. Page size comes from the stored main-frame size, with a fixed fallback.
 * For users who are not auditors, the comment labels, buttons and scroll viewers are hidden. The
 * header text is built from the selected mill name and the year stored earlier.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization.Charting.Primitives;


using WELVIRIO;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataModel;
using TALMETEC.View.Popups;
using GarveLin.Data.Formula;
using GarveLin.Data;
using System.Windows.Media.Effects;

using System.Windows.Media.TextFormatting;
using Xceed.Wpf.Toolkit;
using System.Dynamic;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Collections;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Passed in by the caller. Used both to load the mill assessment and to look up the
        /// assessment year for the selected mill.
        /// </summary>
        private int assessmentID;
        private bool millOperateKernalCrusher = true;
        private bool millDataAvailableForPOMEAndCOD = true;

        /// <summary>
        /// Filled in the constructor from the selected mill id in the application properties and
        /// this page's assessment id.
        /// </summary>
        MillAssessmentModel millAssessmentModel;

        SortedList<int, string> peatList = new SortedList<int, string>();
        SortedList<int, string> cropSequestrationList = new SortedList<int, string>();

        /// <summary>
        /// These service fields stay null until the constructor assigns them, so any helper that
        /// reads them, such as setTheme, must run after that assignment.
        /// </summary>
        LanguageTranslationService languageTranslationService;
        ThemeService themeService;
        SupplierService supplierService;
        MillInputExtractionService millInputExtractionService;
        MillInputProductionService millInputProductionService;
        MillService millService;
        AssessmentService assessmentService;

        List<SupplierPlantingDataVM> supplierPlantingDataVMListConservation = new List<SupplierPlantingDataVM>();

        SupplierModel supplierModel = new SupplierModel();

        MillInputFFBService millInputFFBService;
        MillExtractionVM millExtractionVM = new MillExtractionVM();
        MillSummarySaveService millSummarySaveService = new MillSummarySaveService();

        UserComments userComments = new UserComments();

        LoadingWindow loadingWindow = new LoadingWindow();

        /// <summary>
        /// One formula instance of each kind is created per page, when the fields are initialised
        /// and before the constructor body runs.
        /// </summary>
        MillInputExtractionFormula millInputExtractionFormula = new MillInputExtractionFormula();
        MillInputPKCrushingFormula millInputPKCrushingFormula = new MillInputPKCrushingFormula();
        MillInputPKSFormula MillInputPKSFormula = new MillInputPKSFormula();
        MillInputPOMEFormula millInputPOMEFormula = new MillInputPOMEFormula();
        MillInputElectricityFormula millInputElectricityFormula = new MillInputElectricityFormula();
        MillInputEFBFormula millInputEFBFormula = new MillInputEFBFormula();
        DefaultValuePeatFormula DefaultValuePeatFormula = new DefaultValuePeatFormula();
        FFBSupplierFormula fFBSupplierFormula = new FFBSupplierFormula();
        SummaryFinalMillFormula2 summaryFinalMillFormula2 = new SummaryFinalMillFormula2();

        /// <summary>
        /// Kept so the navigation bar can be given the main window, and as the source of resize
        /// events.
        /// </summary>
        MainWindow _mainWindow;

        public DataInputPage(int assessmentID, MainWindow _parent)
        {
            try
            {
                InitializeComponent();

                _mainWindow = _parent;
                // The main window now holds a reference to this page through the handler for as
                // long as the subscription lasts.
                _mainWindow.mainWindowResized += SystemEvents_DisplaySettingsChanged; ;
                this.assessmentID = assessmentID;

                // The services are created before settingTranslations and setTheme because
                // setTheme reads the active theme from themeService.
                languageTranslationService = new LanguageTranslationService();
                themeService = new ThemeService();
                supplierService = new SupplierService();
                millInputProductionService = new MillInputProductionService();
                millInputExtractionService = new MillInputExtractionService();
                millService = new MillService();
                millInputFFBService = new MillInputFFBService();
                assessmentService = new AssessmentService();

                settingTranslations();
                setTheme();
                // Each named toggle is cast straight from FindName. If a name does not resolve,
                // the exception reaches the outer catch and the remaining constructor steps do not
                // run.
                setCommentField();

                // The selected mill id is stored as an object and parsed from its string form. A
                // missing or non-numeric value throws into the outer catch before the assessment
                // is loaded.
                millAssessmentModel = millService.GetMillAssessment(int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),this.assessmentID);

                // The year is written back to the application properties so the header built below
                // can read it from there.
                Application.Current.Properties[WELVIRIO.Constants.Constants.SELECTED_ASSESSMENT_YEAR] = 
                    assessmentService.GetAssesmentYearById(this.assessmentID,
                    int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                // This inner try lets a missing or unparsable stored frame size fall back to a
                // fixed size instead of ending construction.
                try
                {
                    this.Height = double.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_MAINFRAME_HEIGHT].ToString());
                    this.Width= double.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_MAINFRAME_WIDTH].ToString());
                }
                catch (Exception ex)
                {
                    // Fallback size used when either stored dimension cannot be read.
                    this.Height = 670;
                    this.Width = 1200;
                }
               

                //NavBar
                LeftNavBar.Content = new TALMETEC.View.Partials.NavBarControl(_mainWindow);

                setCommentAbility();

                // Only the auditor user type keeps the comment labels, view-all buttons and
                // comment scroll viewers visible. Hidden, unlike Collapsed, keeps their layout
                // space reserved.
                if (Application.Current.Properties[WELVIRIO.Constants.Constants.USER_TYPE].ToString() != WELVIRIO.Constants.Constants.AUDITOR)
                {

                    lblCommentExtraction.Visibility = Visibility.Hidden;
                    btnExtractionViewAllComments.Visibility = Visibility.Hidden;

                    lblCommentPkCrush.Visibility = Visibility.Hidden;
                    btnPkCrushViewAllComments.Visibility = Visibility.Hidden;

                    lblCommentPks.Visibility = Visibility.Hidden;
                    btnPksViewAllComments.Visibility = Visibility.Hidden;

                    lblCommentPome.Visibility = Visibility.Hidden;
                    btnPomeViewAllComments.Visibility = Visibility.Hidden;

                    lblCommentElectricity.Visibility = Visibility.Hidden;
                    btnElectricityViewAllComments.Visibility = Visibility.Hidden;

                    lblCommentMillFuel.Visibility = Visibility.Hidden;
                    btnMillFuelViewAllComments.Visibility = Visibility.Hidden;

                    lblCommentEfb.Visibility = Visibility.Hidden;
                    btnEfbViewAllComments.Visibility = Visibility.Hidden;

                    lblCommentCompost.Visibility = Visibility.Hidden;
                    btnCompostViewAllComments.Visibility = Visibility.Hidden;

                    // Looks up MillDataCommentScrol1 through MillDataCommentScrol8 by name. Unlike
                    // setCommentField, names that do not resolve are skipped through the null
                    // check.
                    for (int cntMillDataCommentScrol = 1; cntMillDataCommentScrol <= 8; cntMillDataCommentScrol++)
                    {

                        if (this.FindName("MillDataCommentScrol" + cntMillDataCommentScrol) != null)
                        {
                            ((ScrollViewer)this.FindName("MillDataCommentScrol" + cntMillDataCommentScrol)).Visibility = Visibility.Hidden;
                        }
                    }
                }

                
                // If the mill name or year property is missing, the error is swallowed here and
                // the header keeps its existing content. For example, mill A and year Y give "Data
                // input ( A - Y summary )".
                try
                {
                    var currentName = Application.Current.Properties[WELVIRIO.Constants.Constants.SELECTED_MILL_NAME].ToString();
                    lblDataInput.Content = "Data input ( " + currentName+ " - " + Application.Current.Properties[WELVIRIO.Constants.Constants.SELECTED_ASSESSMENT_YEAR].ToString() + " summary )";

                    
                }
                catch (Exception ex)
                {
                }
                

                
            }
            catch (Exception ex)
            {
                // Any failure above stops construction at that step and is only written to the
                // console, so later set-up steps are skipped.
                Console.WriteLine(ex.Message);
            }
        }
        
        #region Static BC No.2
        /// <summary>
        /// Hides comment toggles by name pattern: BtnMillPome1–8, BtnMillPkCrushing1–8,
        /// BtnMillPks1–4, then the supplier toggles, then fixed-name buttons and grids. A name that
        /// does not resolve makes the cast or member access throw.
        /// </summary>
        private void setCommentField()
        {
            for (int mi = 1; mi <= 8; mi++)
            {

                ((ToggleButton)FindName("BtnMillPome" + mi)).Visibility = Visibility.Hidden;
            }
            for (int mi = 1; mi <= 8; mi++)
            {

                ((ToggleButton)FindName("BtnMillPkCrushing" + mi)).Visibility = Visibility.Hidden;
            }
            for (int mi = 1; mi <= 4; mi++)
            {

                ((ToggleButton)FindName("BtnMillPks" + mi)).Visibility = Visibility.Hidden;
            }

            // Supplier-side toggles: BtnSupPlantingData1–5, SupPeatComment1–3,
            // BtnSupCropSeqComment1–3 and BtnSupConservationComment1–5.
            for (int si = 1; si <= 5; si++)
            {

                ((ToggleButton)FindName("BtnSupPlantingData" + si)).Visibility = Visibility.Hidden;
            }
            for (int i = 1; i <= 3; i++)
            {
                ((ToggleButton)FindName("SupPeatComment" + i)).Visibility = Visibility.Hidden;
            }

            for (int si = 1; si <= 3; si++)
            {
                ((ToggleButton)FindName("BtnSupCropSeqComment" + si)).Visibility = Visibility.Hidden;
            }


            for (int si = 1; si <= 5; si++)
            {

                ((ToggleButton)FindName("BtnSupConservationComment" + si)).Visibility = Visibility.Hidden;
            }
            // Fixed-name supplier comment buttons and the grids that hold supplier comments,
            // hidden the same way as the numbered toggles above.
            BtnSupThirdPartyComment2.Visibility = Visibility.Hidden;
            BtnSupThirdPartyComment1.Visibility = Visibility.Hidden;
            GrdSupPlmOilComment.Visibility = Visibility.Hidden;
            GrdSupPlmCollectionComment.Visibility = Visibility.Hidden;
            GrdSupPlantingDataComment.Visibility = Visibility.Hidden;
            GrdSupFertSourceComment.Visibility = Visibility.Hidden;
            GrdSupFieldFuelComment.Visibility = Visibility.Hidden;
            GrdSupPeatComment.Visibility = Visibility.Hidden;
            GrdSupCropSeqComment.Visibility = Visibility.Hidden;
            
        }

        /// <summary>
        /// Handles the main window's size change. It copies the new height and width onto the page,
        /// then forces a layout pass at once rather than waiting for the next scheduled one.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
            this.Width = e.NewSize.Width;
            this.UpdateLayout();
        }
        #endregion

        private void tabCtrDataInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Turns the theme string from themeService into a brush with BrushConverter and paints
        /// themePart with it. A string the converter cannot parse throws into the constructor's
        /// outer catch.
        /// </summary>
        private void setTheme()
        {

            var converter = new System.Windows.Media.BrushConverter();
            var _brush = (Brush)converter.ConvertFromString(themeService.ActiveTheme());
            themePart.Fill = _brush;
        }

        private void settingTranslations()
        {
            _settingTranslations();
        }
    }
}
