/*
 * Handles two tabs of the data input page: one PKS value, and the POME inputs with their derived
 * results. The POME tab loads stored values by row position into numbered boxes.
 * millPomeLoadingDefaulValue then recomputes the derived boxes 9 to 13 from the input boxes, mill
 * default values, FFB totals and plantation and fertiliser defaults. The Yes/No radios, the key-up
 * handlers and the save button all call it again. millDataAvailableForPOMEAndCOD, set by the
 * radios, chooses which formulas run and which boxes are saved, while isMillPOMEEdit decides
 * whether a save deletes and updates or only inserts. Tab comments are saved and listed, with only
 * the first three shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WELVIRIO.Helpers;
using System.Windows.Input;
using System.Windows.Media;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>

    public partial class DataInputPage : Page
    {
        #region Mill Input PKS

        /// <summary>
        /// Deletes by assessment ID, then inserts a single row with ID 2 from txtBxPKS2, so
        /// repeated saves leave one row. When the text fails the numeric check, neither call runs.
        /// </summary>
        private void BtnPKSSave_Click(object sender, RoutedEventArgs e)
        {
            if (Validator.isNumaric(txtBxPKS2.Text))
            {
                millInputPKSService.DeletePKSValue(new GarveLin.Data.DataModel.MillInputPKSModel()
                {
                    MillAssessmentID = millAssessmentModel.MillAssessmentID
                });
                

                millInputPKSService.InsertPKSValue(new GarveLin.Data.DataModel.MillInputPKSModel()
                {
                    ID=2,
                    MillAssessmentID = millAssessmentModel.MillAssessmentID,
                    Value = txtBxPKS2.getDoubleValue()
                });
                MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
            }
            else
            {
                MessageBox.Show(languageTranslationService.TranslateString("Invalid Number value"));
            }


        }
        #endregion

        #region Mill Input POME

        /// <summary>
        /// Runs when the POME tab is selected. It creates fresh service objects, which the comment
        /// and save handlers below also use. It then greys the calculated boxes, loads stored
        /// values and the Yes/No status, recomputes the derived boxes, loads comments and finally
        /// locks the tab for auditors.
        /// </summary>
        private void tbItmPome_Selected(object sender, RoutedEventArgs e)
        {
            userComments = new GarveLin.Data.DataAccess.UserComments();
            millInputPOMEService = new GarveLin.Data.DataService.MillInputPOMEService();
            defaultValueMillService = new GarveLin.Data.DataService.DefaultValueMillService();

            for (int i = 9; i <= 13; i++)
            {
                // Boxes 9 to 13 hold calculated results, so they are disabled for every user.
                TextBox txtBx = (TextBox)FindName("txtMillPome" + i);
                txtBx.IsEnabled = false;
                txtBx.Background = (Brush)new BrushConverter().ConvertFrom("#e5e5e5");
            }

            // Any status row means the assessment was saved before. isMillPOMEEdit then makes a
            // later save delete old values first and update the status instead of inserting it.
            var dtStatus = millInputPOMEService.CheckingMillPOMEStatus(millAssessmentModel.MillAssessmentID);
            if (dtStatus.Rows.Count > 0)
            {
                isMillPOMEEdit = true;
            }

            var dt = millInputPOMEService.GetPOMEValueByMillID(millAssessmentModel.MillAssessmentID);
            bool millIsAvailable = false;

            // Column 1 of the first status row holds the choice as text. "1" selects Yes; any
            // other value, or no row, selects No.
            if (dtStatus != null && dtStatus.Rows.Count > 0 && Convert.ToString(dtStatus.Rows[0][1]) == "1")
            {
                millIsAvailable = true;
            }


            // Values are read by row position, so the result needs at least 12 rows; each row's
            // value is its DescriptionValue. Row 6 is not shown in any box; boxes 7 onward read
            // rows 7 to 11.
            txtMillPome1.Text = dt.Rows[0]["DescriptionValue"] != null ? dt.Rows[0]["DescriptionValue"].ToString() : "";
            // Setting the radios can raise their Checked handlers, which set the flag, enable or
            // clear boxes and recompute. With No, box 1 (filled above) is cleared and stays empty.
            // Boxes 7 and 8 are refilled below from stored rows, though they stay disabled.
            radioPomeYes.IsChecked = millIsAvailable;
            radioPomeNo.IsChecked = !radioPomeYes.IsChecked;
            // Box 2 goes through getDoubleValue, so it shows the numeric form rather than the
            // stored text.
            txtMillPome2.Text = dt.Rows[1]["DescriptionValue"].getDoubleValue().ToString();
            txtMillPome3.Text = dt.Rows[2]["DescriptionValue"] != null ? dt.Rows[2]["DescriptionValue"].ToString() : "";
            txtMillPome4.Text = dt.Rows[3]["DescriptionValue"] != null ? dt.Rows[3]["DescriptionValue"].ToString() : "";
            txtMillPome5.Text = dt.Rows[4]["DescriptionValue"] != null ? dt.Rows[4]["DescriptionValue"].ToString() : "";
            txtMillPome6.Text = dt.Rows[5]["DescriptionValue"] != null ? dt.Rows[5]["DescriptionValue"].ToString() : "";
            txtMillPome7.Text = dt.Rows[7]["DescriptionValue"] != null ? dt.Rows[7]["DescriptionValue"].ToString() : "";
            txtMillPome8.Text = dt.Rows[8]["DescriptionValue"] != null ? dt.Rows[8]["DescriptionValue"].ToString() : "";
            // Boxes 9, 10 and 11 filled here are overwritten by millPomeLoadingDefaulValue below,
            // which writes all three in either branch.
            txtMillPome9.Text = dt.Rows[9]["DescriptionValue"] != null ? dt.Rows[9]["DescriptionValue"].ToString() : "";
            txtMillPome10.Text = dt.Rows[10]["DescriptionValue"] != null ? dt.Rows[10]["DescriptionValue"].ToString() : "";
            txtMillPome11.Text = dt.Rows[11]["DescriptionValue"] != null ? Math.Round(dt.Rows[11]["DescriptionValue"].getDoubleValue(), 2).ToString() : "";

            // Must run after the boxes are filled, because it reads boxes 1 and 3 to 8 and writes
            // boxes 9 to 13.
            millPomeLoadingDefaulValue();
            _loadMillPomeTabComments();

            // Placed after the radios are set, because radioPomeYes_Checked re-enables boxes 1 to
            // 8. For auditors, boxes 1 to 9 and both radios are disabled and the save button is
            // hidden.
            if (Application.Current.Properties[WELVIRIO.Constants.Constants.USER_TYPE].ToString() == WELVIRIO.Constants.Constants.AUDITOR)
            {
                BtnMillPomeSave.Visibility = Visibility.Hidden;
                radioPomeYes.IsEnabled = false;
                radioPomeNo.IsEnabled = false;
                for (int i = 1; i <= 9; i++)
                {
                    TextBox txtBx = (TextBox)FindName("txtMillPome" + i);
                    txtBx.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Saves the comment text tagged with the POME tab constant, the assessment, the current
        /// user's ID and name and the current time, then clears the box and reloads the list. Any
        /// exception is only written to the console: the user sees no message and, because clearing
        /// comes after the insert, the text stays in the box.
        /// </summary>
        private void BtnMillPomeCommentSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                GarveLin.Data.DataModel.UserCommentModel cmt = new GarveLin.Data.DataModel.UserCommentModel();
                cmt.comment_constants = WELVIRIO.Constants.Constants.MILL_POME_TAB;
                cmt.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                cmt.created_by_id = Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_USERID].getIntValue();
                cmt.created_date = DateTime.Now;
                cmt.jhi_comment = millPomeTabCommentTxt.Text;
                cmt.user_name = Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_USERNAME].ToString();
                userComments.InsertComment(cmt);
                this.millPomeTabCommentTxt.Text = "";
                _loadMillPomeTabComments();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Fetches all POME-tab comments for the assessment and shows the first three in the order
        /// the service returns them, with the total in the label. For example, five comments give
        /// three items and "Comments - (5)".
        /// </summary>
        private void _loadMillPomeTabComments()
        {
            var listOfFinalComments = new System.Collections.Generic.List<GarveLin.Data.VirtualModel.UserCommentVM>();
            var allRecordsPome = new System.Collections.Generic.List<GarveLin.Data.DataModel.UserCommentModel>();
            allRecordsPome.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID, WELVIRIO.Constants.Constants.MILL_POME_TAB));
            int j = 0;
            foreach (var par in allRecordsPome)
            {
                if (j < 3)
                {
                    ++j;
                    listOfFinalComments.Add(new GarveLin.Data.VirtualModel.UserCommentVM { UserId = par.created_by_id, UserComment = par.jhi_comment, UserName = par.user_name });
                }
            }
            this.lblCommentPome.Content = "Comments - (" + allRecordsPome.Count + ")";
            this.MillPomeTabComment.ItemsSource = listOfFinalComments;
        }

        /// <summary>
        /// Recomputes the derived POME boxes. Box 9 comes from boxes 7 and 8; boxes 10 and 11 come
        /// from one of two formula sets chosen by millDataAvailableForPOMEAndCOD; box 12 comes from
        /// boxes 10 and 3; box 13 comes from box 10. It reads the current box text and reloads data
        /// from the services each time it runs.
        /// </summary>
        void millPomeLoadingDefaulValue()
        {
            #region Mill Input

            double diluationRatio = 0;
            double totalFFBProcessed = 0;
            double bOxygenDemand = 0;
            double individualizedLiquidEffluentLoading = 0;
            double swmaiCH4ToBeFlared = 0;
            double swmaiCH4ToWaterTreatment = 0;
            double theBiogasMethaneFractionOfAvailableBiogasToFlaringOrElectricity = 0;
            double swmaiRefBiogasEfficiencyForElectricity = 0;
            double codRemovedDuringDigestion = 0;//Formula
            double swmaitotalCH4 = 0;//Formula
            double swmaiEmissionReferenceOfFlaring = 0;
            double swmaiEmissionReferenceOfElectricity = 0;//Formula
            double bwat = 0;

            var dtMillInput = millInputFFBService.GetFFBValueTotal(millAssessmentModel.MillAssessmentID);
            if (dtMillInput.Rows.Count > 0)
            {
                // An empty totalFfbProcessed counts as 0, and with no row the total stays 0.
                totalFFBProcessed = double.Parse(dtMillInput.Rows[0]["totalFfbProcessed"].ToString() == "" ? "0" : dtMillInput.Rows[0]["totalFfbProcessed"].ToString());
            }

            // Each default row is matched by ID, and a non-empty CustomValue overrides
            // DefaultValue. For ID 5 with DefaultValue 20, an empty CustomValue gives 20 and a
            // CustomValue of 25 gives 25. Unlisted IDs are ignored, and an ID with no row leaves
            // its variable at 0.
            foreach (System.Data.DataRow dr in defaultValueMillService.GetDefaultValueMillForUser(int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID).Rows)
            {
                if (dr["ID"].ToString() == "1")
                {
                    diluationRatio = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "2")
                {
                    bOxygenDemand = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "5")
                {
                    individualizedLiquidEffluentLoading = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "6")
                {
                    swmaiCH4ToBeFlared = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "7")
                {
                    swmaiCH4ToWaterTreatment = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "8")
                {
                    theBiogasMethaneFractionOfAvailableBiogasToFlaringOrElectricity = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "17")
                {
                    swmaiEmissionReferenceOfFlaring = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "18")
                {
                    swmaiRefBiogasEfficiencyForElectricity = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "19")
                {
                    bwat = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
            }

            #region Formula
            // diverted_To_Energy is computed first because it feeds both the total-lost result and
            // swmaitotalCH4 below.
            var diverted_To_Energy = millInputPOMEFormula.Diverted_To_Energy(individualizedLiquidEffluentLoading,
                                                                           swmaiCH4ToBeFlared);
            swmaiEmissionReferenceOfElectricity = millInputPOMEFormula.Total_CH4_lost_to_atmosphere(individualizedLiquidEffluentLoading,
                                                                                                  swmaiCH4ToBeFlared,
                                                                                                  swmaiCH4ToWaterTreatment,
                                                                                                  diverted_To_Energy,
                                                                                                  theBiogasMethaneFractionOfAvailableBiogasToFlaringOrElectricity);
            // With individualizedLiquidEffluentLoading 20 and swmaiCH4ToWaterTreatment 50, this
            // gives 20 + 80 × 0.5 = 60.
            codRemovedDuringDigestion = individualizedLiquidEffluentLoading + ((100 - individualizedLiquidEffluentLoading) * (swmaiCH4ToWaterTreatment / 100));
            // With the same 20 and 50, swmaiCH4ToBeFlared 50, diverted_To_Energy 10 and a fraction
            // of 60, this gives 20 + 80 × 0.5 × 0.5 + 10 × 0.6 = 46.
            swmaitotalCH4 = individualizedLiquidEffluentLoading + (100 - individualizedLiquidEffluentLoading) * (swmaiCH4ToBeFlared / 100) * (swmaiCH4ToWaterTreatment / 100) + diverted_To_Energy * (theBiogasMethaneFractionOfAvailableBiogasToFlaringOrElectricity / 100);

            // Box 9 is recalculated from boxes 7 and 8 whichever radio is checked.
            txtMillPome9.Text = Math.Round(millInputPOMEFormula.COD_Removed_During_Digestion(txtMillPome7.getDoubleValue(), txtMillPome8.getDoubleValue()), 2).ToString();
            if (millDataAvailableForPOMEAndCOD)
            {
                // Yes branch: the entered POME amount in box 1 is copied to box 10. Box 11 uses it
                // together with the COD removal from boxes 7 and 8 and the shares in boxes 4 to 6.
                txtMillPome10.Text = this.txtMillPome1.Text;
                var codremoved = millInputPOMEFormula.COD_Removed_During_Digestion(txtMillPome7.getDoubleValue(), txtMillPome8.getDoubleValue());
                txtMillPome11.Text = Math.Round(millInputPOMEFormula.CH4_t_year_Yes(txtMillPome1.getDoubleValue(), codremoved, txtMillPome4.getDoubleValue(), txtMillPome5.getDoubleValue(), txtMillPome6.getDoubleValue()), 2).ToString();
            }
            else
            {


                // No branch: box 10 is estimated from the FFB total and the dilution ratio. Box 11
                // must be computed after it, because it reads box 10 back as an input.
                txtMillPome10.Text = Math.Round(millInputPOMEFormula.POME_t_yearNo(totalFFBProcessed, diluationRatio), 2).ToString();
                txtMillPome11.Text = Math.Round(millInputPOMEFormula.CH4_t_year_No(txtMillPome4.getDoubleValue(),
                                                                                   txtMillPome6.getDoubleValue(),
                                                                                   txtMillPome5.getDoubleValue(), 
                                                                                   txtMillPome10.getDoubleValue(),
                                                                                   bOxygenDemand, swmaiEmissionReferenceOfElectricity,
                                                                                   codRemovedDuringDigestion, swmaitotalCH4), 2).ToString();
            }
            #endregion

            #endregion

            #region Plantation Input

            // The plantation and fertiliser tables below are read by fixed row and column
            // positions, so the results depend on the row order the services return.
            defaultValuePlantationService = new GarveLin.Data.DataService.DefaultValuePlantationService();
            defaultValueFertiliserService = new GarveLin.Data.DataService.DefaultValueFertiliserService();
            

            var dtPlt = defaultValuePlantationService.GetDefaultValuePlantationForUser(int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            var dtFrt = defaultValueFertiliserService.GetDefaultValueFertiliserForUser(millAssessmentModel.MillAssessmentID);

            double CompostingEmissionFactor = dtPlt.Rows[3][3].getDoubleValue();
            double fffbFreshWeightOfEFB = double.Parse(dtFrt.Rows[11]["%N"].ToString());
            double MaximumNContentOfDenseAnaerobicSlurry = dtPlt.Rows[4][3].getDoubleValue();
            double DefaultFactorForNitrousOxideEmissionsFromDigestionPond = dtPlt.Rows[6]["DefaultValue"].getDoubleValue();
            double NLostThroughRunOff = double.Parse(dtFrt.Rows[10]["NLostThroughRunOff"].ToString());
            double NLostThroughVolatilisation = dtPlt.Rows[5][3].getDoubleValue();
            double NLostThroughVolatilisationDefault = double.Parse(dtFrt.Rows[11]["NLostThroughVolatilisation"].ToString());
            #endregion

            #region POME Calculation
            // Box 10 of 1000, box 3 of 40 and a %N of 0.5 give 10 × 40 × 0.005 = 2.
            double n2oPOMEInKG = (txtMillPome10.getDoubleValue() / 100) * txtMillPome3.getDoubleValue() * (fffbFreshWeightOfEFB / 100);
            txtMillPome12.Text = Math.Round((n2oPOMEInKG), 2).ToString();

            // Box 10 of 1,000,000 gives 450, then 7.065 and 3.002625. Their sum times 298, divided
            // by 1000, rounds to 3.
            double methaneInTonnes = txtMillPome10.getDoubleValue() * (0.45 / 1000);
            double nitrousoxideInTonnes1 = methaneInTonnes * 1.57 * 0.01;
            double Nitrous_2 = methaneInTonnes * 0.00425 * 1.57;
            double CO2EquivalentInTonnes = Math.Round(((nitrousoxideInTonnes1 + Nitrous_2) * 298) / 1000, 2);
            txtMillPome13.Text = CO2EquivalentInTonnes.ToString();

            #endregion
        }

        /// <summary>
        /// Sets the flag for entered mill data, enables boxes 1 to 8 with a white background and
        /// recomputes, so box 10 switches to the box 1 value.
        /// </summary>
        private void radioPomeYes_Checked(object sender, RoutedEventArgs e)
        {
            var converter = new System.Windows.Media.BrushConverter();
            millDataAvailableForPOMEAndCOD = true;
            for (int i = 1; i <= 8; i++)
            {
                TextBox txtBx = (TextBox)FindName("txtMillPome" + i);
                txtBx.IsEnabled = true;
                txtBx.Background = (Brush)converter.ConvertFrom("#fff");
            }

            this.millPomeLoadingDefaulValue();
        }

        /// <summary>
        /// Clears, disables and greys boxes 1, 7 and 8, which the No branch does not use for box 10
        /// and the save skips. The recompute switches box 10 to the FFB-based estimate.
        /// </summary>
        private void radioPomeNo_Checked(object sender, RoutedEventArgs e)
        {
            millDataAvailableForPOMEAndCOD = false;
            var converter = new System.Windows.Media.BrushConverter();
            txtMillPome1.IsEnabled = false;
            txtMillPome7.IsEnabled = false;
            txtMillPome8.IsEnabled = false;
            txtMillPome1.Text = "";
            txtMillPome7.Text = "";
            txtMillPome8.Text = "";
            txtMillPome1.Background = (Brush)converter.ConvertFrom("#e5e5e5");
            txtMillPome7.Background = (Brush)converter.ConvertFrom("#e5e5e5");
            txtMillPome8.Background = (Brush)converter.ConvertFrom("#e5e5e5");

            this.millPomeLoadingDefaulValue();
        }

        /// <summary>
        /// Every key release in boxes 1 and 4 to 8 reruns the full recompute, including its service
        /// reads, so the derived boxes follow the typing.
        /// </summary>
        private void txtMillPome1_KeyUp(object sender, KeyEventArgs e)
        {
            this.millPomeLoadingDefaulValue();
        }

        private void txtMillPome4_KeyUp(object sender, KeyEventArgs e)
        {
            this.millPomeLoadingDefaulValue();
        }

        private void txtMillPome5_KeyUp(object sender, KeyEventArgs e)
        {
            this.millPomeLoadingDefaulValue();
        }

        private void txtMillPome6_KeyUp(object sender, KeyEventArgs e)
        {
            this.millPomeLoadingDefaulValue();
        }

        private void txtMillPome7_KeyUp(object sender, KeyEventArgs e)
        {
            this.millPomeLoadingDefaulValue();
        }

        private void txtMillPome8_KeyUp(object sender, KeyEventArgs e)
        {
            this.millPomeLoadingDefaulValue();
        }


        /// <summary>
        /// Recomputes first so the derived values match the current inputs, then checks the two
        /// 100% totals. It builds one value per field ID from the boxes plus computed IDs 10 and
        /// 12, and writes them only if every required box is numeric.
        /// </summary>
        private void BtnMillPomeSave_Click(object sender, RoutedEventArgs e)
        {
            #region Formula
            this.millPomeLoadingDefaulValue();
            #endregion

            #region Save Mill POME

            double diluationRatio = 0;
            bool validateMillPOMEStatus = true;
            double totalFFBProcessed = 0;
            System.Collections.Generic.List<GarveLin.Data.DataModel.MillInputPOMEModel> millInputPOMEList = new System.Collections.Generic.List<GarveLin.Data.DataModel.MillInputPOMEModel>();

            
            #region Mill Input

            // The FFB total here is summed over SupplierProduction rows, not taken from the
            // totalFfbProcessed column the recompute uses. This sum feeds ID 12 in the No case.
            millInputFFBService = new GarveLin.Data.DataService.MillInputFFBService();

            var dtMillInput = millInputFFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);
            var dtPOMEInput = millInputFFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);

            foreach (System.Data.DataRow dr in defaultValueMillService.GetDefaultValueMillForUser(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].getIntValue(), Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID).Rows)
            {
                if (dr["ID"].ToString() == "1")
                {
                    diluationRatio = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
            }

            #region Get FFB Processed

            foreach (System.Data.DataRow dr in dtMillInput.Rows)
            {
                totalFFBProcessed = totalFFBProcessed + dr["SupplierProduction"].getDoubleValue();
            }

            #endregion

            #endregion

            #region Create Mill POME Input List
            #region Ratio Validation
            double dblPctExportedProcessedTogether = 0;
            // Boxes 4 to 6 must add up to exactly 100. The comparison is exact, so 33.3 + 33.3 +
            // 33.3 is rejected.
            for (int i = 4; i <= 6; i++)
            {
                TextBox txtBx = (TextBox)FindName("txtMillPome" + i);
                dblPctExportedProcessedTogether += txtBx.getDoubleValue();

            }

            if (dblPctExportedProcessedTogether != 100)
            {
                MessageBox.Show(languageTranslationService.TranslateString("Total POME diverted to anaerobic pond, POME diverted to methane capture (flaring) and POME diverted to methane capture (electricity generation) must be 100%"));
                return;
            }
            // Boxes 2 and 3 must likewise total exactly 100, for example 60 and 40.
            if ((txtMillPome2.Text.getDoubleValue() + txtMillPome3.Text.getDoubleValue()) != 100)
            {
                MessageBox.Show(languageTranslationService.TranslateString("Diverted to Compost and Diverted to Anaerobic digestion must be 100%"));
                return;
            }
            #endregion

            // Boxes map to field IDs as follows: 1 to 6 keep their number, 7 becomes 8, 8 becomes
            // 9, 9 becomes 10 and 11 becomes 13. Box 9's ID 10 is then excluded, so ID 10 comes
            // only from the COD value added after the loop, and IDs 7 and 11 are never written.
            for (int i = 1; i <= 11; i++)
            {
                //txtMillPome10 is saved separately below
                if (i == 10)
                {
                    continue;
                }
                //This is to match up field ids from front-end to database
                int matchingFieldIds = i < 7 ? i : (i == 11 ? 13 : i + 1);

                TextBox txtBx = (TextBox)FindName("txtMillPome" + i);
                // With No, boxes 1, 7 and 8 are skipped, so their empty text cannot fail
                // validation.
                if (!millDataAvailableForPOMEAndCOD)
                {
                    if (i == 1 || i == 7 || i == 8)
                    {
                        continue;
                    }
                }
                // A box failing the numeric check is left out and blocks the whole save, but the
                // loop still checks the rest.
                if (Validator.isNumaric(txtBx.Text) && matchingFieldIds != 10)
                {

                    millInputPOMEList.Add(new GarveLin.Data.DataModel.MillInputPOMEModel() { ID = matchingFieldIds, Value = txtBx.getDoubleValue(), MillAssessmentID = millAssessmentModel.MillAssessmentID });
                }
                else
                {
                    if (matchingFieldIds != 10)
                    {
                        validateMillPOMEStatus = false;
                    }
                }
            }

            // ID 10 is recomputed from boxes 7 and 8 instead of being read from box 9.
            double codRemovedDuringDigestion = millInputPOMEFormula.COD_Removed_During_Digestion(txtMillPome7.getDoubleValue(), txtMillPome8.getDoubleValue());
            millInputPOMEList.Add(new GarveLin.Data.DataModel.MillInputPOMEModel() { ID = 10, Value = codRemovedDuringDigestion, MillAssessmentID = millAssessmentModel.MillAssessmentID });
            // ID 12 is the box 1 amount with Yes, or the estimate from the summed FFB and dilution
            // ratio with No.
            if (millDataAvailableForPOMEAndCOD)
            {
                millInputPOMEList.Add(new GarveLin.Data.DataModel.MillInputPOMEModel() { ID = 12, Value = this.txtMillPome1.getDoubleValue(), MillAssessmentID = millAssessmentModel.MillAssessmentID });
            }
            else
            {
                var posYear = millInputPOMEFormula.POME_t_yearNo(totalFFBProcessed, diluationRatio);
                millInputPOMEList.Add(new GarveLin.Data.DataModel.MillInputPOMEModel() { ID = 12, Value = posYear, MillAssessmentID = millAssessmentModel.MillAssessmentID });
            }
            #endregion
            #endregion

            if (validateMillPOMEStatus)
            {
                // Existing values are deleted before the new list is inserted, so each ID appears
                // once per assessment. The delete only runs when a status row existed when the tab
                // was opened or was written by an earlier save.
                if (isMillPOMEEdit)
                {
                    millInputPOMEService.DeletePOMEValue(new GarveLin.Data.DataModel.MillInputPOMEModel()
                    {
                        MillAssessmentID = millAssessmentModel.MillAssessmentID
                    });
                }
                foreach (GarveLin.Data.DataModel.MillInputPOMEModel record in millInputPOMEList)
                {
                    millInputPOMEService.InsertPOMEValue(record);
                }
                // Status is 1 for Yes and 0 for No. It is updated when a status row exists and
                // inserted otherwise.
                if (isMillPOMEEdit)
                {
                    millInputPOMEService.UpdateStatusPOME(new GarveLin.Data.DataModel.MillInputPOMEModel()
                    {
                        MillAssessmentID = millAssessmentModel.MillAssessmentID,
                        Status = (radioPomeYes.IsChecked == true ? 1 : 0)

                    });
                }
                else
                {
                    millInputPOMEService.InsertStatusPOME(new GarveLin.Data.DataModel.MillInputPOMEModel()
                    {
                        MillAssessmentID = millAssessmentModel.MillAssessmentID,
                        Status = (radioPomeYes.IsChecked == true ? 1 : 0)

                    });
                }
                // A status row exists now, so a second save from this visit replaces these rows.
                isMillPOMEEdit = true;
                MessageBox.Show(languageTranslationService.TranslateString("Record saved Successfully"));
            }
            else
            {
                // Nothing is deleted or inserted when any required box failed the numeric check.
                MessageBox.Show(languageTranslationService.TranslateString("Invalid numeric values found"));
            }
        }
        #endregion
    }
}
