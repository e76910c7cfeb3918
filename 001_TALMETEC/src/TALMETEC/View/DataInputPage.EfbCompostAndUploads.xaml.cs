/*
 * Runs the EFB, compost and supplier-upload tabs of the data input page. It reads stored mill
 * inputs and default values through the data services, computes derived EFB and compost figures
 * with millInputEFBFormula and inline formulas, and binds the results to DataGrids and text boxes.
 * The EFB grid is built by loadMillEFBGridData, recomputed after each cell edit by
 * reLoadMillEFBGridData, and saved by BtnEFBSave_Click; load and save then call EFBNotrogenCalc,
 * which reads the grid's list by position. Selecting the compost tab loads compost values and
 * comments and creates the userComments service that saving a comment needs. The supplier oil mill
 * and collection center lists are replaced from Excel sheets read through OLE DB, and template
 * workbooks are written from embedded resources.
 */
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization.Charting.Primitives;
using System.Linq;
using System.Windows.Documents;
using Xceed.Wpf.Toolkit;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View
{
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Builds the EFB grid in three stages: it sums collected FFB, reads the mill defaults, and
        /// computes the derived totals; then it writes those totals into the stored EFB rows, drops
        /// rows 7 and 8, binds the list, and refreshes the nitrogen text boxes.
        /// </summary>
        private void loadMillEFBGridData()
        {
            MillInputFFBService _FFBService = new MillInputFFBService();
            millInputPOMEService = new MillInputPOMEService();
            defaultValueMillService = new DefaultValueMillService();

            //get required data
            double efbPercentage = 0, tph = 0, effectivePercentage = 0,
            hr = 0, mw = 0, collectedFFB = 0, sumOfEFB = 0,
            energyProduction = 0, grossCredit = 0, netCredit = 0, percent = 0, efbCredit = 0;

            millInputPOMEService.GetPOMEValueByMillID(millAssessmentModel.MillAssessmentID);

            // Only rows whose Type is "1", "2" or "3" add to collectedFFB; any other Type is
            // skipped, and an empty MillAmount counts as 0.
            foreach (DataRow dr in _FFBService.GetFFBValue(millAssessmentModel.MillAssessmentID).Rows)
            {
                if (dr["Type"].ToString() == "1")
                {
                    collectedFFB += dr["MillAmount"].ToString() == "" ? 0 : double.Parse(dr["MillAmount"].ToString());
                }
                else if (dr["Type"].ToString() == "2")
                {
                    collectedFFB += dr["MillAmount"].ToString() == "" ? 0 : double.Parse(dr["MillAmount"].ToString());
                }
                else if (dr["Type"].ToString() == "3")
                {
                    collectedFFB += dr["MillAmount"].ToString() == "" ? 0 : double.Parse(dr["MillAmount"].ToString());
                }
            }

            // Each needed default is matched by its ID string, with a non-empty CustomValue taking
            // precedence over DefaultValue: CustomValue "" and DefaultValue "20" gives 20. If both
            // are empty, double.Parse("") throws a FormatException. A value whose ID never appears
            // stays 0.
            foreach (DataRow dr in defaultValueMillService.GetDefaultValueMillForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID).Rows)
            {
                if (dr["ID"].ToString() == "4")
                {
                    efbPercentage = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "12")
                {
                    mw = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "13")
                {
                    tph = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());

                }
                else if (dr["ID"].ToString() == "14")
                {

                    hr = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "15")
                {

                    effectivePercentage = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
            }

            // Each figure is rounded to two decimals before it feeds the next one, so GrossCredit
            // receives the rounded energyProduction and NetCredit the rounded grossCredit.
            sumOfEFB = Math.Round(millInputEFBFormula.SumOfEFB(collectedFFB, efbPercentage), 2);
            energyProduction = Math.Round(millInputEFBFormula.EnergyProduction(tph, hr, effectivePercentage), 2);
            grossCredit = Math.Round(millInputEFBFormula.GrossCredit(energyProduction, mw), 2);
            netCredit = Math.Round(millInputEFBFormula.NetCredit(grossCredit), 2);

            //load data
            List<MillInputEFBModel> _millEFBList = millInputEFBService.GetEFBValueAsList(millAssessmentModel.MillAssessmentID);
            List<MillInputEFBModel> _millInputEFBModels = new List<MillInputEFBModel>();
            foreach (MillInputEFBModel _millInputEFBModel in _millEFBList)
            {
                // Only the row with ID 5 is flagged visible; every other row gets visible = false.
                if (_millInputEFBModel.ID == 5)
                {
                    _millInputEFBModel.visible = true;
                }
                else
                {
                    _millInputEFBModel.visible = false;
                }
                // Rows 1, 6, 7, 8 and 9 are overwritten with the freshly computed values, so
                // whatever is stored for them is replaced on every load.
                if (_millInputEFBModel.ID == 1)
                {
                    _millInputEFBModel.DescriptionValue = sumOfEFB;
                }
                if (_millInputEFBModel.ID == 2)
                {
                    // The stored row-2 value is captured for the ID 9 calculation. This works only
                    // if row 2 comes before row 9 in the list order; otherwise percent is still 0
                    // when row 9 is computed.
                    percent = _millInputEFBModel.DescriptionValue;

                }
                if (_millInputEFBModel.ID == 6)
                {
                    _millInputEFBModel.DescriptionValue = energyProduction;
                }
                if (_millInputEFBModel.ID == 7)
                {
                    _millInputEFBModel.DescriptionValue = grossCredit;
                }
                if (_millInputEFBModel.ID == 8)
                {
                    _millInputEFBModel.DescriptionValue = netCredit;
                }
                if (_millInputEFBModel.ID == 9)
                {
                    // EFBCredit takes the row-2 value, the rounded sumOfEFB and energyProduction,
                    // and the mw default, and the result is rounded to two decimals.
                    efbCredit = Math.Round(millInputEFBFormula.EFBCredit(percent, sumOfEFB, energyProduction, mw), 2);
                    _millInputEFBModel.DescriptionValue = efbCredit;
                }
                // Rows 7 and 8 receive their values but are left out of the bound list. They are
                // therefore not shown, not recomputed by reLoadMillEFBGridData, and not written by
                // BtnEFBSave_Click.
                if (_millInputEFBModel.ID != 7 && _millInputEFBModel.ID != 8)
                {
                    _millInputEFBModels.Add(_millInputEFBModel);
                }
            }
            // EFBNotrogenCalc reads this ItemsSource by index, so the list has to be bound before
            // it is called.
            MillEFBGrid.ItemsSource = _millInputEFBModels;
            EFBNotrogenCalc();
        }

        private void MillEFBGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // The cast assumes the editing element is a TextBox; any other editing control throws
            // an InvalidCastException here.
            var element = (System.Windows.Controls.TextBox)e.EditingElement;
            MillInputEFBModel _MillInputEFBModel = (MillInputEFBModel)e.Row.Item;
            // IDs 1, 6, 7, 8 and 9 hold computed values that are overwritten on every recompute,
            // so their editor is disabled.
            if (_MillInputEFBModel.ID == 1 || _MillInputEFBModel.ID == 6 || _MillInputEFBModel.ID == 7 || _MillInputEFBModel.ID == 8 || _MillInputEFBModel.ID == 9)
            {
                element.IsEnabled = false;
            }
        }

        private void MillEFBGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The editor text is checked before anything changes; invalid text shows a message and
            // skips both the model update and the recompute.
            var element = (System.Windows.Controls.TextBox)e.EditingElement;
            MillInputEFBModel _millInputEFBModel = (MillInputEFBModel)e.Row.Item;
            if (!Validator.isNumaric(element.Text))
            {
                MessageBox.Show(@languageTranslationService.TranslateString("Invalid numeric value"));
                return;
            }

            // e.Row.Item is the item from the bound list, so this assignment already changes the
            // entry that the percentage check in reLoadMillEFBGridData adds up.
            _millInputEFBModel.DescriptionValue = Converters.getDoubleValue(element);
            reLoadMillEFBGridData(_millInputEFBModel);

        }
        /// <summary>
        /// Recomputes the derived EFB rows after one edit, working on the list the grid already
        /// shows instead of reloading the stored rows; it stops early when the percentage rows do
        /// not total 100.
        /// </summary>
        private void reLoadMillEFBGridData(MillInputEFBModel millInputEFBModel)
        {
            MillInputFFBService _FFBService = new MillInputFFBService();
            millInputPOMEService = new MillInputPOMEService();
            defaultValueMillService = new DefaultValueMillService();

            //get required data
            double efbPercentage = 0, tph = 0, effectivePercentage = 0,
            hr = 0, mw = 0, collectedFFB = 0, sumOfEFB = 0,
            energyProduction = 0, grossCredit = 0, netCredit = 0, percent = 0, efbCredit = 0, t = 0;

            // The check runs before any value is recomputed. A failing edit keeps the new value on
            // its row, but the computed rows and the grid display are left as they were.
            if (!_millEfbPercentValidate((List<MillInputEFBModel>)MillEFBGrid.ItemsSource))
            {
                MessageBox.Show(@languageTranslationService.TranslateString("Total % value must be 100"));
                return;
            }

            millInputPOMEService.GetPOMEValueByMillID(millAssessmentModel.MillAssessmentID);

            DataTable dt = _FFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);

            foreach (DataRow dr in dt.Rows)
            {
                // collectedFFB sums MillAmount over the suppliers, as the load does. With no rows
                // it stays 0, so sumOfEFB is computed from 0.
                collectedFFB += Converters.getDoubleValue(dr["MillAmount"]);
            }


            // Reads the same five defaults as loadMillEFBGridData, with the same
            // CustomValue-over-DefaultValue rule and the same FormatException when both are empty.
            foreach (DataRow dr in defaultValueMillService.GetDefaultValueMillForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID).Rows)
            {
                if (dr["ID"].ToString() == "4")
                {
                    efbPercentage = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "12")
                {
                    mw = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "13")
                {
                    tph = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());

                }
                else if (dr["ID"].ToString() == "14")
                {

                    hr = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "15")
                {

                    effectivePercentage = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
            }

            sumOfEFB = Math.Round(millInputEFBFormula.SumOfEFB(collectedFFB, efbPercentage), 2);
            energyProduction = Math.Round(millInputEFBFormula.EnergyProduction(tph, hr, effectivePercentage), 2);
            grossCredit = Math.Round(millInputEFBFormula.GrossCredit(energyProduction, mw), 2);
            netCredit = Math.Round(millInputEFBFormula.NetCredit(grossCredit), 2);

            List<MillInputEFBModel> _millInputEFBModels = new List<MillInputEFBModel>();
            // The loop walks the current ItemsSource, which is the list bound by the load, so rows
            // 7 and 8 are not in it.
            foreach (MillInputEFBModel _millInputEFBModel in MillEFBGrid.ItemsSource)
            {
                // The edited value is copied onto the list entry with the same ID before the
                // computed rows are filled in, so it becomes part of the row-2 value when row 2 is
                // the one edited.
                if (millInputEFBModel.ID == _millInputEFBModel.ID)
                {
                    _millInputEFBModel.DescriptionValue = millInputEFBModel.DescriptionValue;
                }
                if (_millInputEFBModel.ID == 1)
                {
                    _millInputEFBModel.DescriptionValue = sumOfEFB;
                }
                else if (_millInputEFBModel.ID == 2)
                {
                    // t plays the part that percent plays in the load: row 2 must come before row
                    // 9 for EFBCredit to receive it.
                    t = _millInputEFBModel.DescriptionValue;
                }
                else if (_millInputEFBModel.ID == 6)
                {
                    _millInputEFBModel.DescriptionValue = energyProduction;
                }
                else if (_millInputEFBModel.ID == 7)
                {
                    _millInputEFBModel.DescriptionValue = grossCredit;

                }
                else if (_millInputEFBModel.ID == 8)
                {
                    _millInputEFBModel.DescriptionValue = netCredit;
                }
                else if (_millInputEFBModel.ID == 9)
                {
                    efbCredit = Math.Round(millInputEFBFormula.EFBCredit(t, sumOfEFB, energyProduction, mw), 2);
                    _millInputEFBModel.DescriptionValue = efbCredit;
                }
                _millInputEFBModels.Add(_millInputEFBModel);
            }
            //refresh grid
            MillEFBGrid.ItemsSource = null;
            // Setting ItemsSource to null just before this makes the DataGrid drop its old
            // binding, so assigning the rebuilt list redraws the recomputed cells.
            MillEFBGrid.ItemsSource = _millInputEFBModels;
        }

        /// <summary>
        /// Adds the DescriptionValue of the rows with IDs 2, 3, 4 and 5 and ignores all others. The
        /// test is exact equality: 40, 30, 20 and 10 pass, while 40, 30, 20 and 9.5 (total 99.5)
        /// fail. An empty list totals 0 and fails.
        /// </summary>
        private bool _millEfbPercentValidate(List<MillInputEFBModel> _millInputEFBModelList)
        {
            double _total_value = 0;
            foreach (MillInputEFBModel _millInputEFBModel in _millInputEFBModelList)
            {
                
                if (_millInputEFBModel.ID == 2)
                {
                    _total_value = _total_value + _millInputEFBModel.DescriptionValue;
                }
                else if (_millInputEFBModel.ID == 3)
                {
                    _total_value = _total_value + _millInputEFBModel.DescriptionValue;
                }
                else if (_millInputEFBModel.ID == 4)
                {
                    _total_value = _total_value + _millInputEFBModel.DescriptionValue;
                }
                else if (_millInputEFBModel.ID == 5)
                {
                    _total_value = _total_value + _millInputEFBModel.DescriptionValue;
                }
            }
            return (_total_value == 100);
        }

        /// <summary>
        /// Saves the EFB grid by replacing every stored EFB value for the assessment with the rows
        /// now in the grid.
        /// </summary>
        private void BtnEFBSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cast requires ItemsSource to be a List<MillInputEFBModel>, which holds after
                // either the load or the recompute has bound the grid.
                if (!_millEfbPercentValidate((List<MillInputEFBModel>)MillEFBGrid.ItemsSource))
                {
                    MessageBox.Show(@languageTranslationService.TranslateString("Total % value must be 100"));
                    return;
                }

                // All existing values are deleted first, then one row is inserted per grid entry.
                // If an insert fails partway, the rows inserted so far stay, and the catch only
                // shows the message.
                millInputEFBService.DeleteEFBValue(millAssessmentModel.MillAssessmentID);
                foreach (MillInputEFBModel _millEFBModelItems in MillEFBGrid.ItemsSource)
                {
                    MillInputEFBModel _millInputEFBModel = new MillInputEFBModel();
                    _millInputEFBModel.ID = _millEFBModelItems.ID;
                    // The edited DescriptionValue is stored as Value on a new model, so only ID,
                    // Value and MillAssessmentID are sent to InsertEFBValue.
                    _millInputEFBModel.Value = _millEFBModelItems.DescriptionValue;
                    _millInputEFBModel.MillAssessmentID = millAssessmentModel.MillAssessmentID;
                    millInputEFBService.InsertEFBValue(_millInputEFBModel);
                }
                MessageBox.Show(@languageTranslationService.TranslateString("Record saved successfully"));
                // After saving, the nitrogen boxes are recomputed from the grid list; the
                // recompute after an edit does not refresh them.
                EFBNotrogenCalc();
            }
            catch (Exception ee)
            {
                MessageBox.Show(@languageTranslationService.TranslateString("Something went wrong " + ee.Message));
            }
        }

        /// <summary>
        /// Computes applied nitrogen and N2O for the EFB tab. It takes plantation and fertiliser
        /// defaults from fixed row positions and EFB inputs from fixed positions in the grid list,
        /// and writes both results, rounded to two decimals, to text boxes.
        /// </summary>
        private void EFBNotrogenCalc()
        {

            defaultValueFertiliserService = new DefaultValueFertiliserService();
            defaultValuePlantationService = new DefaultValuePlantationService();

            double effandress, EL = 0, v = 0, nloss = 0, vloss = 0, n2 = 0, a8 = 0, a10 = 0, a11 = 0, a12 = 0;

            // Rows 3 to 6 are read by position, so the table must keep its order and have at least
            // seven rows; row 5 goes to a12 and row 6 to a11.
            DataTable dtc = defaultValuePlantationService.GetDefaultValuePlantationForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            a8 = double.Parse(dtc.Rows[3]["DefaultValue"].ToString());
            a10 = double.Parse(dtc.Rows[4]["DefaultValue"].ToString());
            a12 = double.Parse(dtc.Rows[5]["DefaultValue"].ToString());
            a11 = double.Parse(dtc.Rows[6]["DefaultValue"].ToString());

            // Row 10 supplies the run-off, volatilisation and %N values, so the fertiliser table
            // needs at least eleven rows or an IndexOutOfRangeException is thrown.
            DataTable dt = defaultValueFertiliserService.GetDefaultValueFertiliserForUser(millAssessmentModel.MillAssessmentID);
            nloss = double.Parse(dt.Rows[10]["NLostThroughRunOff"].ToString());//h4
            vloss = double.Parse(dt.Rows[10]["NLostThroughVolatilisation"].ToString());//h5
            v = double.Parse(dt.Rows[10]["%N"].ToString());//j24

            List<MillInputEFBModel> _millEFBList = (List<MillInputEFBModel>)MillEFBGrid.ItemsSource;

            // Index 0 and index 2 of the bound list are used by position, not by ID, so they
            // depend on the order the rows come back from GetEFBValueAsList.
            EL = _millEFBList[0].DescriptionValue;

            // Worked from left to right: with list[2] = 60, EL = 1000 and v = 0.5, the result is
            // 60/100 = 0.6, times 1000 = 600, times 0.5 = 300, divided by 100 = 3.
            effandress = _millEFBList[2].DescriptionValue / 100 * EL * v / 100;//f40

            // The fixed factor 1.57 multiplies a8 and the bracket. For example, with effandress =
            // 2.5, a8 = 1, a10 = 0.01 and both loss values 0, n2 = 1.57 × 0.025 = 0.03925, shown
            // as 0.04.
            n2 = a8 * double.Parse("1.57") * ((effandress) * a10 + (effandress) * (vloss / 100 * a11 + nloss / 100 * a12));

            txtBxAppliedN.Text = Math.Round((effandress), 2).ToString();
            txtBxEfbTotalN2o.Text = Math.Round((n2), 2).ToString();

        }

        /// <summary>
        /// For auditors, the compost tab hides the save button and makes the value column
        /// read-only. It then creates the compost service and the comments service before loading
        /// the grid and comments, both of which use them.
        /// </summary>
        private void tbItmCompost_Selected(object sender, RoutedEventArgs e)
        {
            // BtnMillCompostCommentSave_Click and _loadMillCompostTabComments both use
            // userComments, so this tab must be selected before a compost comment can be saved.
            userComments = new UserComments();
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnMillCompostSave.Visibility = Visibility.Hidden;
                GrdColMillCompost4.IsReadOnly = true;
            }
            millInputCompostService = new MillInputCompostService();
            loadMillCompostGridData();
            _loadMillCompostTabComments();
        }

        /// <summary>
        /// Stores the text box content as a new comment tagged with the compost-tab constant, the
        /// current assessment, and the user id and name from the application properties, then
        /// reloads the list.
        /// </summary>
        private void BtnMillCompostCommentSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserCommentModel _userCommentMode = new UserCommentModel();
                _userCommentMode.comment_constants = Constants.MILL_CPOMPOST_TAB;
                _userCommentMode.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                _userCommentMode.created_by_id = Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]);
                _userCommentMode.created_date = DateTime.Now;
                _userCommentMode.jhi_comment = millCompostTabCommentTxt.Text;
                _userCommentMode.user_name = Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString();
                userComments.InsertComment(_userCommentMode);
                _loadMillCompostTabComments();
                // The text box is cleared only after the insert and reload succeed; on an
                // exception the text stays and the error goes only to the console.
                millCompostTabCommentTxt.Text = "";
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Fetches every comment for the assessment and the compost tab and binds the first three
        /// in the order returned, while the label shows the full count: five stored comments show
        /// three entries under "Comments - (5)".
        /// </summary>
        private void _loadMillCompostTabComments()
        {
            List<UserCommentVM> _userCommentVMList = new List<UserCommentVM>();
            List<UserCommentModel> _UserCommentModelList = new List<UserCommentModel>();
            _UserCommentModelList.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID, Constants.MILL_CPOMPOST_TAB));

            int i = 0;
            foreach (UserCommentModel _userCommentModel in _UserCommentModelList)
            {
                if (i < 3)
                {
                    i++;
                    _userCommentVMList.Add(new UserCommentVM() { UserId = _userCommentModel.created_by_id, UserComment = _userCommentModel.jhi_comment, UserName = _userCommentModel.user_name });
                }
            }
            lblCommentCompost.Content = "Comments - (" + _UserCommentModelList.Count + ")";
            MillCompostTabComment.ItemsSource = _userCommentVMList;
        }

        /// <summary>
        /// Computes applied nitrogen and N2O for the compost tab from the first two compost rows
        /// and positional defaults, then binds the compost list to the grid.
        /// </summary>
        private void loadMillCompostGridData()
        {
           
            double uNH4N = 0, totalCompost = 0, e6 = 0, n2 = 0, diesel = 0, methan = 0, a6 = 0, a8 = 0, a12 = 0, a11 = 0;
            defaultValueFertiliserService = new DefaultValueFertiliserService();
            defaultValuePlantationService = new DefaultValuePlantationService();

            DataTable dtc = defaultValuePlantationService.GetDefaultValuePlantationForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            DataTable dt = defaultValueFertiliserService.GetDefaultValueFertiliserForUser(millAssessmentModel.MillAssessmentID);

            // Same plantation rows 3 to 6 as EFBNotrogenCalc, here assigned to a6, a8, a12 and
            // a11. Row 10 columns 21 and 22 of the fertiliser table are taken by index.
            a6 = double.Parse(dtc.Rows[3]["DefaultValue"].ToString());
            a8 = double.Parse(dtc.Rows[4]["DefaultValue"].ToString());
            a12 = double.Parse(dtc.Rows[5]["DefaultValue"].ToString());
            a11 = double.Parse(dtc.Rows[6]["DefaultValue"].ToString());
            diesel = double.Parse(dt.Rows[10][21].ToString());
            methan = double.Parse(dt.Rows[10][22].ToString());

            List<MillInputCompostModel> _millinputcomPostList = millInputCompostService.GetCompostValueAsList(millAssessmentModel.MillAssessmentID);

            // The null checks cover a null entry, but a list with fewer than two items throws
            // ArgumentOutOfRangeException before any value is shown.
            uNH4N = _millinputcomPostList[0] != null ? _millinputcomPostList[0].DescriptionValue : 0;
            totalCompost = _millinputcomPostList[1] != null ? _millinputcomPostList[1].DescriptionValue : 0;
            // With uNH4N = 2 and totalCompost = 500, e6 = 2 × 500 / 100 = 10.
            e6 = uNH4N * totalCompost / 100;//E6
            // Same structure as the EFB N2O formula. With e6 = 10, a6 = 1, a8 = 0.01 and methan
            // and diesel both 0, n2 = 1.57 × 0.1 = 0.157, shown as 0.16.
            n2 = a6 * double.Parse("1.57") * ((e6) * a8 + (e6) * (methan / 100 * a11 + diesel / 100 * a12));

            txtBxMillCOmpostAppliedNinFFB.Text = Math.Round(e6, 2).ToString();
            txtBxMillCOmpostTotN2OEmi.Text = Math.Round(n2, 2).ToString();



            MillCompostGrid.ItemsSource = null;
            MillCompostGrid.ItemsSource = _millinputcomPostList;
        }

        /// <summary>
        /// Only warns about non-numeric text; nothing is recomputed here, so the two compost text
        /// boxes change only after a save reloads the grid.
        /// </summary>
        private void MillCompostGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var element = (System.Windows.Controls.TextBox)e.EditingElement;
            if (!Validator.isNumaric(element.Text))
            {
                MessageBox.Show(@languageTranslationService.TranslateString("Invalid Numeric value"));
                return;
            }
        }

        /// <summary>
        /// Replaces all compost values for the assessment with the grid items and then reloads,
        /// which recomputes the two text boxes. Unlike the EFB save, there is no percentage check.
        /// </summary>
        private void BtnMillCompostSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // The delete runs before the inserts, so an exception during the loop leaves only
                // the rows already inserted.
                millInputCompostService.DeleteCompostValue(new MillInputCompostModel() { MillAssessmentID = millAssessmentModel.MillAssessmentID });
                foreach (var item in MillCompostGrid.Items)
                {
                    MillInputCompostModel _millInputCompostModel = (MillInputCompostModel)item;
                    millInputCompostService.InsertCompostValue(new MillInputCompostModel()
                    {
                        ID = _millInputCompostModel.ID,
                        Value = _millInputCompostModel.DescriptionValue,
                        MillAssessmentID = millAssessmentModel.MillAssessmentID
                    });

                }
                MessageBox.Show(@languageTranslationService.TranslateString("Record saved successfully"));
                loadMillCompostGridData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(@languageTranslationService.TranslateString("Error occurs while saving due to " + ex.Message));
            }
        }

        /// <summary>
        /// When the supplier tab is selected, auditors lose the save, add and upload buttons and
        /// two grid columns; the supplier data is then loaded. Any exception is swallowed without a
        /// message.
        /// </summary>
        private void tbItmS1_Selected(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
                {
                    BtnFFBSave.Visibility = Visibility.Hidden;

                    BtnOilMillAdd.Visibility = Visibility.Hidden;
                    BtnSupplierCollectionCenterAdd.Visibility = Visibility.Hidden;

                    GrdColSupPlm6.Visibility = Visibility.Hidden;

                    BtnSupPalmOilMillDataUpload.Visibility = Visibility.Hidden;
                    BtnSupCollectionCntrDataUpload.Visibility = Visibility.Hidden;
                    GrdColSupCc4.Visibility = Visibility.Hidden;
                }
                loadSupplierFFBData();
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Writes the embedded oil mill template bytes to the path chosen in a save dialog.
        /// File.Create overwrites any existing file at that path.
        /// </summary>
        private void BtnSupPalmOilMillDataTemplateDownload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog openFileDialog = new System.Windows.Forms.SaveFileDialog();
                openFileDialog.DefaultExt = ".xlsx"; // Default file extension
                openFileDialog.FileName = "FFB_Palm_Oil_Mill";
                openFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = openFileDialog.FileName;
                    string FName = path.Split('.')[0];
                    Byte[] bytes = null;
                    bytes = WELVIRIO.AppResource.FFB_Palm_Oil_Mill;
                    using (System.IO.FileStream file = System.IO.File.Create(path))
                    {
                        file.Write(bytes, 0, bytes.Length);
                    }
                    MessageBox.Show(@languageTranslationService.TranslateString("File Downloaded"));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(@languageTranslationService.TranslateString("File Download failed " + exception.Message));
            }
        }

        /// <summary>
        /// Imports oil mill rows from the "FFB Palm Oil Mill" sheet of a chosen workbook, replaces
        /// the stored oil mills of the selected supplier list with them, and reloads the supplier
        /// data.
        /// </summary>
        private void BtnSupPalmOilMillDataUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                supplierService = new SupplierService();

                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx"; // Default file extension
                openFileDialog.FileName = "";
                openFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = openFileDialog.FileName;
                    string[] name = path.Split('.');
                    string extension = name[name.Length - 1];
                    string propvalueText = "";
                    string propvalueTitle = "";
                    DataTable FFB_Palm_Oil_Mill = new DataTable();

                    // The OLE DB provider follows the file extension: "xls" uses Jet 4.0 and
                    // "xlsx" uses ACE 12.0. For any other extension the provider stays empty and
                    // the connection fails, which lands in the catch.
                    if (extension == "xls")
                    {
                        propvalueText = "Microsoft.Jet.OLEDB.4.0";
                        propvalueTitle = "Excel 8.0";
                    }
                    else if (extension == "xlsx")
                    {
                        propvalueText = "Microsoft.ACE.OLEDB.12.0";
                        propvalueTitle = "Excel 12.0 Xml";
                    }

                    // HDR=Yes treats the first sheet row as column names, and IMEX=1 makes the
                    // driver read mixed-type columns as text.
                    OleDbConnection con = new OleDbConnection("Provider=" + propvalueText + ";Data Source='" + path + "';Extended Properties= '" + propvalueTitle + ";HDR=Yes;IMEX=1'");
                    String FFB_Palm_Oil_MillSheet = "FFB Palm Oil Mill";
                    // The sheet name is fixed, so a workbook without a sheet with exactly this
                    // name makes Fill throw.
                    OleDbDataAdapter adapter = new OleDbDataAdapter("Select * from [" + FFB_Palm_Oil_MillSheet + "$] ", con);
                    adapter.Fill(FFB_Palm_Oil_Mill);

                    List<FFBSupplierOilMillModel> _ffbSupplierOilMillModelList = FfbSupplierMapper.ConvertToOilMill(FFB_Palm_Oil_Mill);
                    // Existing oil mill rows for the selected supplier list are deleted before the
                    // insert, so an import replaces rather than appends.
                    supplierService.DeleteFFBOilMillBySupplierList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                    for (int i = 0; i < _ffbSupplierOilMillModelList.Count; i++)
                    {
                        FFBSupplierOilMillModel _ffbSupplierOilMillModel = _ffbSupplierOilMillModelList[i];
                        FFBSupplierOilMillModel _insertValue = new FFBSupplierOilMillModel();
                        _insertValue.SupplierListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                        _insertValue.Type = _ffbSupplierOilMillModel.Type;
                        _insertValue.FFBOilMillName = _ffbSupplierOilMillModel.FFBOilMillName;
                        _insertValue.FFBPurchaseLicense = "";
                        _insertValue.Company = "";
                        _insertValue.Group = "";
                        _insertValue.MembershipNo = "";
                        // Every imported mill is stored as ZENBERELCertified = 1, with blank contact and
                        // location fields.
                        _insertValue.ZENBERELCertified = 1;
                        _insertValue.Street = "";
                        _insertValue.District = "";
                        _insertValue.State = "";
                        _insertValue.Country = "";
                        _insertValue.PostCode = "";
                        _insertValue.Phone = "";
                        _insertValue.Fax = "";
                        _insertValue.ContactPerson = "";
                        _insertValue.Email = "";
                        _insertValue.CoordinateX = "";
                        _insertValue.CoordinateY = "";
                        _insertValue.AssessmentID = assessmentID;
                        _insertValue.FFBOilMillValue = _ffbSupplierOilMillModel.FFBOilMillValue;
                        // Each new ID is the current maximum plus one, queried again for every
                        // row: with a maximum of 41, the rows get 42, 43 and so on. The record
                        // insert must therefore finish before the next query.
                        _insertValue.FFBOilMillID = supplierService.GetMaxFFBOilMillID() + 1;
                        supplierService.InsertFFBOilMill(_insertValue);
                        // Two inserts are made per row, one for the oil mill record and one for
                        // its value, both using the same ID.
                        supplierService.InsertFFBOilMillValue(_insertValue);

                    }
                    loadSupplierFFBData();
                }
            }
            catch (Exception exception)
            {
                // The message is translated first and the exception text is appended afterwards,
                // so the text passed to TranslateString stays fixed.
                MessageBox.Show(@languageTranslationService.TranslateString("Something went wrong ") + exception.Message);
            }
        }

        /// <summary>
        /// Same as the oil mill template download, but it writes the collection center resource
        /// under a different default file name.
        /// </summary>
        private void BtnSupCollectionCenterDataTemplateDownload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog openFileDialog = new System.Windows.Forms.SaveFileDialog();
                openFileDialog.DefaultExt = ".xlsx"; // Default file extension
                openFileDialog.FileName = "FFB_Collection_Center";
                openFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = openFileDialog.FileName;
                    string FName = path.Split('.')[0];
                    Byte[] bytes = null;
                    bytes = WELVIRIO.AppResource.FFB_Collection_Center;
                    using (System.IO.FileStream file = System.IO.File.Create(path))
                    {
                        file.Write(bytes, 0, bytes.Length);
                    }
                    MessageBox.Show(@languageTranslationService.TranslateString("File Downloaded"));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(@languageTranslationService.TranslateString("File Download failed " + exception.Message));
            }
        }

        /// <summary>
        /// Mirrors the oil mill import for collection centers: same provider choice,
        /// delete-then-insert, and max-plus-one IDs, but it reads a sheet named "Sheet1" and sets
        /// no type, membership or certification fields.
        /// </summary>
        private void BtnSupCollectionCntrDataUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                supplierService = new SupplierService();

                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx"; // Default file extension
                openFileDialog.FileName = "";
                openFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = openFileDialog.FileName;
                    string[] name = path.Split('.');
                    string extension = name[name.Length - 1];
                    string propvalueText = "";
                    string propvalueTitle = "";
                    DataTable FFB_Palm_Oil_Mill = new DataTable();

                    if (extension == "xls")
                    {
                        propvalueText = "Microsoft.Jet.OLEDB.4.0";
                        propvalueTitle = "Excel 8.0";
                    }
                    else if (extension == "xlsx")
                    {
                        propvalueText = "Microsoft.ACE.OLEDB.12.0";
                        propvalueTitle = "Excel 12.0 Xml";
                    }

                    OleDbConnection con = new OleDbConnection("Provider=" + propvalueText + ";Data Source='" + path + "';Extended Properties= '" + propvalueTitle + ";HDR=Yes;IMEX=1'");
                    String FFB_Palm_Oil_MillSheet = "Sheet1";
                    OleDbDataAdapter adapter = new OleDbDataAdapter("Select * from [" + FFB_Palm_Oil_MillSheet + "$] ", con);
                    adapter.Fill(FFB_Palm_Oil_Mill);

                    // ConvertToCollectionCenter is given the table read from the sheet; only the
                    // name and value of each converted row are copied into the insert model.
                    List<FFBSupplierCollectionCenterModel> _ffbSupplierCollectionCenterModel = FfbSupplierMapper.ConvertToCollectionCenter(FFB_Palm_Oil_Mill);
                    supplierService.DeleteFFBCollectionCenterBySupplierList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                    for (int i = 0; i < _ffbSupplierCollectionCenterModel.Count; i++)
                    {
                        FFBSupplierCollectionCenterModel _ffbSupplierCollectionCenter = _ffbSupplierCollectionCenterModel[i];
                        FFBSupplierCollectionCenterModel _insertValue = new FFBSupplierCollectionCenterModel();
                        _insertValue.SupplierListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                        _insertValue.FFBCollectionCenterName = _ffbSupplierCollectionCenter.FFBCollectionCenterName;
                        _insertValue.FFBPurchaseLicense = "";
                        _insertValue.Company = "";
                        _insertValue.Group = "";
                        _insertValue.Street = "";
                        _insertValue.District = "";
                        _insertValue.State = "";
                        _insertValue.Country = "";
                        _insertValue.PostCode = "";
                        _insertValue.Phone = "";
                        _insertValue.Fax = "";
                        _insertValue.ContactPerson = "";
                        _insertValue.Email = "";
                        _insertValue.CoordinateX = "";
                        _insertValue.CoordinateY = "";
                        _insertValue.AssessmentID = assessmentID;
                        _insertValue.FFBCollectionCenterValue = _ffbSupplierCollectionCenter.FFBCollectionCenterValue;
                        // As with oil mills, each ID is the maximum plus one at the time of that
                        // row, and two inserts per row share it.
                        _insertValue.FFBCollectionCenterID = supplierService.GetMaxFFBCollectionCenterID() + 1;
                        supplierService.InsertFFBCollectionCenter(_insertValue);
                        supplierService.InsertFFBCollectionCenterValue(_insertValue);

                    }
                    loadSupplierFFBData();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(@languageTranslationService.TranslateString("Something went wrong ") + exception.Message);
            }
        }
    }
}
