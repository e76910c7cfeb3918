/*
 * Code-behind for a WPF page that shows one mill assessment's FFB supplier grid and its input
 * tabs: supply totals, extraction rates, PK crushing and PKS, each with its own comment list. Data
 * is read and written through service objects held in fields, mostly keyed by
 * millAssessmentModel.MillAssessmentID, and derived text boxes are recomputed through formula
 * objects whenever an input changes. Each tab-selected handler creates the userComments instance,
 * hides save buttons and locks inputs for auditors, then loads data; the comment save handlers use
 * that instance afterwards. On the PK crushing tab, the two radio buttons set the
 * millOperateKernalCrusher flag, and the save handler reads it to decide whether values are stored
 * or cleared.
 */
using TALMETEC.View.Popups;
using WELVIRIO.Constants;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using WELVIRIO.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Fills the supplier grid and the summary labels. It makes two passes over the FFB table,
        /// one summing MillAmount and one counting rows, each split by Type "1", "2" and "3", and
        /// then one pass over the supplier list that sums planted area by supplier type. Rows or
        /// suppliers with any other type are left out of every total.
        /// </summary>
        public void loadGridData()
        {
            // One running total per group; the P, G and O suffixes follow the label names they are
            // written to below.
            double totalPFFB = 0;
            double totalGFFB = 0;
            double totalFabricationGFFB = 0;
            double totalPArea = 0;
            double totalGArea = 0;
            double totalOArea = 0;
            int countPRecord = 0;
            int countGRecord = 0;
            int countORecord = 0;
            

            // The same list feeds both the grid and the planted-area loop further down.
            List<SupplierGrid> tableSupplyFFB = supplierService.GetListSupplierAsList(this.millAssessmentModel.MillAssessmentID);
            // When the service returns null, the grid keeps whatever source it already had.
            if (tableSupplyFFB != null)
            {
                ffbSupplyGrid.ItemsSource = tableSupplyFFB;
            }

            // Each row carries a Type code and a MillAmount, which are read as strings in the
            // passes below.
            DataTable valForFFB = millInputFFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);

            foreach (DataRow dr in valForFFB.Rows)
            {
                if (dr["Type"].ToString() == "1")
                {
                    // An empty MillAmount adds 0, and any other text goes through Double.Parse,
                    // which throws if the text is not a number. For example, Type "1" rows with
                    // "10" and "" give totalPFFB = 10.
                    totalPFFB += dr["MillAmount"].ToString() == "" ? 0 : Double.Parse(dr["MillAmount"].ToString());
                    
                }
                else if (dr["Type"].ToString() == "2")
                {
                    totalGFFB += dr["MillAmount"].ToString() == "" ? 0 : Double.Parse(dr["MillAmount"].ToString());
                }
                else if (dr["Type"].ToString() == "3")
                {
                    totalFabricationGFFB += dr["MillAmount"].ToString() == "" ? 0 : Double.Parse(dr["MillAmount"].ToString());
                }
            }

            // The second pass counts rows per type without looking at their amounts, so a row with
            // an empty MillAmount still counts as one estate.
            foreach (DataRow dr in valForFFB.Rows)
            {
                if (dr["Type"].ToString() == "1")
                {

                    // Inside this branch Type is "1", so the empty test is never true and every
                    // matching row adds exactly one. With the rows (1,"10"), (1,""), (2,"5"), the
                    // counts come to P = 2 and G = 1.
                    countPRecord += dr["Type"].ToString() == "" ?  0 : 1;
                }
                else if (dr["Type"].ToString() == "2")
                {
                    countGRecord += dr["Type"].ToString() == "" ? 0 : 1;
                }
                else if (dr["Type"].ToString() == "3")
                {
                    countORecord += dr["Type"].ToString() == "" ? 0 : 1;
                }
            }

            // Planted area comes from one GetPlantedArea call per supplier, keyed by
            // SupplierListId and not SupplierId.
            foreach (SupplierGrid dr in tableSupplyFFB)
            {
                int supSupplierID = dr.SupplierListId;
                int type = dr.Type;
                switch (type)
                {
                    case 1:
                        totalPArea += supplierService.GetPlantedArea(supSupplierID);
                        break;
                    case 2:
                        totalGArea += supplierService.GetPlantedArea(supSupplierID);
                        break;
                    case 3:
                        totalOArea += supplierService.GetPlantedArea(supSupplierID);
                        break;
                    default:
                        break;
                }
            }


            // Each total is shown through the default ToString formatting of double or int, with
            // no rounding.
            lblOwnPlantationFFBProcessed.Content = totalPFFB.ToString();
            lblGroupPlantationFFBProcessed.Content = totalGFFB.ToString();
            lblGroupPlantationFFBProcessedval.Content = totalFabricationGFFB.ToString();
            lblEstateOwn.Content = countPRecord.ToString();
            lblEstateGroup.Content = countGRecord.ToString();
            lblEstateOutgrower.Content = countORecord.ToString();
            lblOwnPlantationPlantedArea.Content = totalPArea.ToString();
            lblGroupPlantationPlantedArea.Content = totalGArea.ToString();
            lblOutgrowerPlantedArea.Content = totalOArea.ToString();
            // The grand totals are the sums of the three group values already shown, so they
            // always match the individual labels.
            lblTotalFFBProcessed.Content = (totalPFFB + totalGFFB + totalFabricationGFFB).ToString();
            lblEstateTotal.Content = (countPRecord + countGRecord + countORecord).ToString();
            double.Parse(lblTotalFFBProcessed.Content.ToString());
            lblTotalPlantedArea.Content = (totalPArea + totalGArea + totalOArea).ToString();
        }

        /// <summary>
        /// Each click creates a new window and overwrites the field, so the field always points at
        /// the window opened most recently.
        /// </summary>
        private void PksDescriptionBtnClick(object sender, RoutedEventArgs e)
        {
            this.pksDescriptionFormWindow = new PksDescriptionFormWindow();
            pksDescriptionFormWindow.Show();
        }

        private void PksDescriptionPopupCloseBtnClick(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the supplier form with 0 where the edit-by-ID handler passes the selected
        /// SupplierId. The page passes itself in as the first argument.
        /// </summary>
        private void AddFFBBtnClick(object sender, RoutedEventArgs e)
        {
            this.fFBSupplierInfoFormWindow = new FFBSupplierInfoFormWindow(this, this.assessmentID, 0, millAssessmentModel.MillAssessmentID);
            this.fFBSupplierInfoFormWindow.Show();
        }

        /// <summary>
        /// Switches the page from the mill panel to the supplier panel for the selected grid row.
        /// </summary>
        private void BtnFFBSupplierEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedItems[0] throws when no row is selected; the catch below writes the
                // message to the console and the panels stay as they were.
                SupplierGrid selectedRow = (SupplierGrid)ffbSupplyGrid.SelectedItems[0];
                int selectedSupplierID = selectedRow.SupplierId;
                // The selected row's production value is kept in a field while the supplier panel
                // is open.
                this.ffbSupplierProductionValue = selectedRow.SupplierProduction;

                MyMillStackPannel.Visibility = Visibility.Hidden;
                MySupplierStackPannel.Visibility = Visibility.Visible;
                // The ID is placed in application-wide properties before loadSupplierFFBData runs,
                // so anything that reads the property during that load sees the new supplier.
                Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIERID] = selectedSupplierID;
                BackToMyMillBtn.Visibility = Visibility.Visible;
                this.loadSupplierFFBData();
                // Opens the supplier tab control on its first tab each time a supplier is chosen.
                MySupplierTabCtr.SelectedIndex = 0;


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the selected supplier and its FFB rows after the user confirms, then reloads the
        /// grid.
        /// </summary>
        private void BtnFFBSupplierDelete_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // Auditors are turned away before the selection is read, so they get the
                // permission message even when no row is selected.
                if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("You do not have permission to delete Suppliers "));
                    return;               
                }
                SupplierGrid selectedRow = (SupplierGrid)ffbSupplyGrid.SelectedItems[0];
                int selectedSupplierID = selectedRow.SupplierId;

                
                // Nothing is deleted unless the user answers Yes; No leaves the grid untouched.
                if (Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Do you want to delete this record?"), languageTranslationService.TranslateString("Delete"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    // The supplier record is deleted by SupplierId, while its FFB rows are deleted
                    // by SupplierListId, which is a different field of the same grid row.
                    supplierService.DeleteSupplierBySupplierID(selectedSupplierID);
                    millInputFFBService.DeleteSupplierFFB(new MillInputFFBModel { SupplierListID = selectedRow.SupplierListId });
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was deleted successfully "));
                    // The source is cleared and then set to a freshly fetched list, so the grid
                    // rebinds to a new list.
                    ffbSupplyGrid.ItemsSource = null;
                    List<SupplierGrid> tableSupplyFFB = supplierService.GetListSupplierAsList(this.millAssessmentModel.MillAssessmentID);
                    ffbSupplyGrid.ItemsSource = tableSupplyFFB;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from an empty selection, ends up here, and its
                // message is appended to the translated text.
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not deleted due to an error at ") + ex.Message);
            }
        }

        /// <summary>
        /// Opens the supplier form for the selected row's SupplierId; when nothing is selected, the
        /// exception is only written to the console.
        /// </summary>
        private void BtnFFBSupplierId_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SupplierGrid selectedRow = (SupplierGrid)ffbSupplyGrid.SelectedItems[0];
                int selectedSupplierID = selectedRow.SupplierId;

                this.fFBSupplierInfoFormWindow = new FFBSupplierInfoFormWindow(this, this.assessmentID, selectedSupplierID, this.millAssessmentModel.MillAssessmentID);
                this.fFBSupplierInfoFormWindow.Show();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Runs whenever the extraction tab is selected. It replaces userComments, applies the
        /// auditor restrictions, and then loads the grids and comments in that order.
        /// </summary>
        private void tbItmExtraction_Selected(object sender, RoutedEventArgs e)
        {
            this.userComments = new UserComments();
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnMillExtractionSave.Visibility = Visibility.Hidden;
                // For auditors, this column is made read-only in addition to hiding the save
                // button.
                GrdColFFBSup9.IsReadOnly = true;
            }
            this.loadMillExtractionGridData();
            this._loadMillExtractionTabComments();
        }

        /// <summary>
        /// Stores a new extraction-tab comment tagged with MILL_EXTRACTION_TAB and the current
        /// assessment, then reloads the list. It uses the userComments instance that the
        /// tab-selected handler created.
        /// </summary>
        private void BtnMillExtractionCommentSave_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                UserCommentModel userComment = new UserCommentModel();
                userComment.comment_constants = Constants.MILL_EXTRACTION_TAB;
                userComment.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                userComment.created_by_id = Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]);
                userComment.created_date = DateTime.Now;
                userComment.jhi_comment = millExtractionTabCommentTxt.Text;
                userComment.user_name = Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString();
                userComments.InsertComment(userComment);
                // The box is cleared only after InsertComment returns; if it throws, the typed
                // text stays and the message goes to the console.
                millExtractionTabCommentTxt.Text = "";

                this._loadMillExtractionTabComments();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows at most the first three comments in the order the service returns them, while the
        /// label shows the full count. For example, five stored comments give the label "Comments -
        /// (5)" and a list of three.
        /// </summary>
        private void _loadMillExtractionTabComments()
        {
            List<UserCommentVM> commentList = new List<UserCommentVM>();
            List<UserCommentModel> recordsInDB = new List<UserCommentModel>();
            recordsInDB.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID, Constants.MILL_EXTRACTION_TAB));
            int counter = 0;
            foreach (UserCommentModel userComment in recordsInDB)
            {

                // Once three comments are taken, the loop still runs to the end but adds nothing
                // more.
                if (counter < 3)
                {
                    counter++;
                    commentList.Add(new UserCommentVM { UserId = userComment.created_by_id, UserComment = userComment.jhi_comment, UserName = userComment.user_name });
                }
            }


            lblCommentExtraction.Content = "Comments - (" + recordsInDB.Count + ")";
            MillExtractionTabComment.ItemsSource = commentList;
        }

        /// <summary>
        /// Loads the production and rate lists and fills in the rate of the first two rows from
        /// each production value, with plantedA as the divisor input. Both lists must hold at least
        /// two entries, because indexes 0 and 1 are read without a check.
        /// </summary>
        private void loadMillExtractionGridData()
        {
            List<MillExtractionVM> dataGridMillExtractionProduction = this.millInputProductionService.GetProductionValueAsList(millAssessmentModel.MillAssessmentID);
            // The rate list is fetched without an assessment ID; only its RateValue is overwritten
            // here.
            List<MillExtractionVM> dataGridMillExtractionRate = this.millInputExtractionService.GetExtractionValueAsList();

            double oer;
            double plantedA = 0;
            // plantedA is the sum of every supplier's SupplierProduction, not the planted-area
            // figure used on the summary labels.
            List<SupplierGrid> tableSupplyFFB = supplierService.GetListSupplierAsList(this.millAssessmentModel.MillAssessmentID);
            foreach (SupplierGrid dr in tableSupplyFFB)
            {
                plantedA = plantedA + dr.SupplierProduction;
            }

            for (int i = 0; i < 2; i++)
            {
                double totalFFB = dataGridMillExtractionProduction[i].DescriptionValue;
                // The production row's DescriptionValue is the first argument to ExtractionRate,
                // and the summed SupplierProduction is the second.
                oer = dataGridMillExtractionProduction[i].DescriptionValue;
                // Each rate is rounded to two decimals before display.
                dataGridMillExtractionRate[i].RateValue = Math.Round(this.millInputExtractionFormula.ExtractionRate(oer, plantedA), 2);
            }


            // Setting the source to null first makes the grid rebind even if the same list
            // instance were assigned again.
            MillExtractionProductionGrid.ItemsSource = null;
            MillExtractionProductionGrid.ItemsSource = dataGridMillExtractionProduction;
            MillExtractionRateGrid.ItemsSource = dataGridMillExtractionRate;
        }

        /// <summary>
        /// Recomputes both extraction rates when a cell edit ends. The edited row uses the typed
        /// value, and the other row uses its stored production value.
        /// </summary>
        private void MillExtractionRateGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The cast assumes the editing element is a TextBox; any other cell editor would throw
            // here.
            TextBox t = (TextBox)e.EditingElement;
            if (Validator.isNumaric(t.Text))
            {
                DataGridRow row = e.Row;
                // WPF raises CellEditEnding before the new text is written back to the row item,
                // so the typed value has to be parsed from the TextBox.
                double newVal = Double.Parse(t.Text);

                MillExtractionVM meVM = (MillExtractionVM)row.Item;
                // The model is only built and kept in the shared field here; runSaveExtraction
                // later replaces it while saving.
                this.millInputProductionModel = new MillInputProductionModel { MillAssessmentID = millAssessmentModel.MillAssessmentID, Value = newVal, ID = meVM.ID };

                // A freshly fetched rate list is used, so rates computed earlier and not
                // re-derived here come back as the service returns them.
                List<MillExtractionVM> dataGridMillExtractionRate = this.millInputExtractionService.GetExtractionValueAsList();
                List<MillExtractionVM> dataGridMillExtractionProduction = MillExtractionProductionGrid.ItemsSource as List<MillExtractionVM>;
                double oer;
                double valForTotalFFB;
                double plantedA = 0;

                List<SupplierGrid> tableSupplyFFB = supplierService.GetListSupplierAsList(this.millAssessmentModel.MillAssessmentID);
                foreach (SupplierGrid dr in tableSupplyFFB)
                {
                    plantedA = plantedA + dr.SupplierProduction;
                }

                // The row ID is 1-based, and ID − 1 gives its index in the rate list. This assumes
                // IDs 1 and 2 match list positions 0 and 1.
                dataGridMillExtractionRate[meVM.ID - 1].RateValue = Math.Round(this.millInputExtractionFormula.ExtractionRate(newVal, plantedA), 2);

                // The other row's index comes from flipping the edited one: editing ID 1
                // recomputes index 1 from its stored value, and editing ID 2 recomputes index 0.
                valForTotalFFB = dataGridMillExtractionProduction[meVM.ID - 1 == 0 ? 1 : 0].DescriptionValue;
                oer = dataGridMillExtractionProduction[meVM.ID - 1 == 0 ? 1 : 0].DescriptionValue;
                dataGridMillExtractionRate[meVM.ID - 1 == 0 ? 1 : 0].RateValue = Math.Round(this.millInputExtractionFormula.ExtractionRate(oer, plantedA), 2);

                MillExtractionRateGrid.ItemsSource = dataGridMillExtractionRate;
            }
            else
            {
                // A non-numeric entry only shows a message; no rate is recomputed.
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid Numeric value"));
                return;
            }
        }

        /// <summary>
        /// Saves the production values, then reloads the grid so that the rates are rebuilt from
        /// what is now stored.
        /// </summary>
        private void BtnMillExtractionSave_Click(object sender, RoutedEventArgs e)
        {

            runSaveExtraction();
            this.loadMillExtractionGridData();
            Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Records were Saved Successfully"));
        }

        /// <summary>
        /// Replaces each stored production value with the one in the grid's bound list, row by row.
        /// It casts ItemsSource to a list, so it needs loadMillExtractionGridData to have run
        /// first.
        /// </summary>
        public void runSaveExtraction()
        {
            List<MillExtractionVM> dataExtraction = (List<MillExtractionVM>)MillExtractionProductionGrid.ItemsSource;

            foreach (MillExtractionVM obj in dataExtraction)
            {
                this.millInputProductionModel = new MillInputProductionModel { MillAssessmentID = millAssessmentModel.MillAssessmentID, Value = obj.DescriptionValue, ID = obj.ID };
                // The row is deleted before it is inserted, so saving twice leaves one value per
                // ID instead of duplicates.
                this.millInputProductionService.DeleteProductionValue(millAssessmentModel.MillAssessmentID, obj.ID);
                this.millInputProductionService.InsertProductionValue(this.millInputProductionModel);
                this.millInputProductionModel = null;
            }
        }

        /// <summary>
        /// Reverses the panel switch made by the supplier edit handler.
        /// </summary>
        private void BacktoMyMillBtnClick(object sender, RoutedEventArgs e)
        {
            MyMillStackPannel.Visibility = Visibility.Visible;
            MySupplierStackPannel.Visibility = Visibility.Hidden;
            BackToMyMillBtn.Visibility = Visibility.Hidden;
        }

        private void MySupplierTabCtr_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs whenever the PK crushing tab is selected. The comments are loaded before the
        /// auditor restrictions, and the data is loaded last.
        /// </summary>
        private void tbItmPkCrush_Selected(object sender, RoutedEventArgs e)
        {
            this.userComments = new UserComments();
            this._loadMillPkCrushTabComments();
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnPKCrushingSave.Visibility = Visibility.Hidden;
                this.radioYes.IsEnabled = false;
                this.radioNo.IsEnabled = false;
            }
            this.loadPkCrushingData();
        }

        /// <summary>
        /// Fills the PK crushing text boxes: box 1 from production, the radios from the stored
        /// status, and boxes 2, 4, 5, 7 and 9 from stored values. It then recomputes the derived
        /// boxes 3, 6, 8 and 10.
        /// </summary>
        public void loadPkCrushingData()
        {

            // A new service and a new production model are created on every load, replacing any
            // earlier instances in those fields.
            this.millInputPKCrushingService = new MillInputPKCrushingService();
            this.millInputProductionModel = new MillInputProductionModel();

            DataTable valOfPkCrushing = millInputPKCrushingService.GetPKCrushingValueByMillID(millAssessmentModel.MillAssessmentID);

            var ret = millInputProductionService.GetProductionValueAsList(millAssessmentModel.MillAssessmentID);

            // Box 1 shows the second production row's value, or "0" when fewer than two production
            // rows exist.
            txtMillPkc1.Text = "0";
            if (ret.Count > 1){
                txtMillPkc1.Text = ret[1].DescriptionValue.ToString();
            }
           
            // Without any stored row, the tab shows No.
            if (valOfPkCrushing.Rows.Count > 0)
            {
                if (valOfPkCrushing.Rows[0]["Status"].ToString() == "1")
                {
                    // Setting IsChecked raises the matching Checked handler when the state
                    // changes. Choosing No therefore clears every txtMillPkc box, including box 1
                    // set just above, and choosing Yes unlocks the input boxes.
                    radioYes.IsChecked = true;
                    radioNo.IsChecked = false;
                }
                else
                {
                    radioYes.IsChecked = false;
                    radioNo.IsChecked = true;
                }
            }
            else
            {
                radioYes.IsChecked = false;
                radioNo.IsChecked = true;
            }

            // Once any row exists, at least nine are needed, because Rows[1] to Rows[8] are read.
            // Row n fills txtMillPkc(n+1) from its DescriptionValue, and Rows[0] only supplies the
            // Status shown by the radios.
            if (valOfPkCrushing.Rows.Count > 0 && valOfPkCrushing.Rows[1]["DescriptionValue"] != null && valOfPkCrushing.Rows[1]["DescriptionValue"].ToString() != "")
            {
                // Marks the data as already saved; the save handler recomputes this flag from the
                // stored status before it uses it.
                this.isMillPKCrushingEdit = true;
                txtMillPkc2.Text = valOfPkCrushing.Rows[1]["DescriptionValue"] != null ? valOfPkCrushing.Rows[1]["DescriptionValue"].ToString() : "";
                txtMillPkc4.Text = valOfPkCrushing.Rows[3]["DescriptionValue"] != null ? valOfPkCrushing.Rows[3]["DescriptionValue"].ToString() : "";
                txtMillPkc5.Text = valOfPkCrushing.Rows[4]["DescriptionValue"] != null ? valOfPkCrushing.Rows[4]["DescriptionValue"].ToString() : "";
                txtMillPkc7.Text = valOfPkCrushing.Rows[6]["DescriptionValue"] != null ? valOfPkCrushing.Rows[6]["DescriptionValue"].ToString() : "";
                txtMillPkc9.Text = valOfPkCrushing.Rows[8]["DescriptionValue"] != null ? valOfPkCrushing.Rows[8]["DescriptionValue"].ToString() : "";
                // The updates run in this order because the two rate boxes read box 6, which
                // updateMillTotalPkCrushed writes.
                this.updateMillOwnPkCrushed();
                this.updateMillTotalPkCrushed();
                this.updateMillPkoExRate();
                this.updateMillPkeExRate();
            }

        }

        /// <summary>
        /// Stores a PK crushing tab comment and reloads the list, in the same way as the extraction
        /// tab comment save.
        /// </summary>
        private void BtnMillPkCrushCommentSave_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                UserCommentModel userComment = new UserCommentModel();
                userComment.comment_constants = Constants.MILL_PK_CRUSHING_TAB;
                userComment.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                userComment.created_by_id = Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]);
                userComment.created_date = DateTime.Now;
                userComment.jhi_comment = millPkCrushTabCommentTxt.Text;
                userComment.user_name = Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString();
                userComments.InsertComment(userComment);
                millPkCrushTabCommentTxt.Text = "";

                this._loadMillPkCrushTabComments();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same rule as the extraction tab: the first three comments are listed and the label
        /// carries the total count.
        /// </summary>
        private void _loadMillPkCrushTabComments()
        {
            List<UserCommentVM> commentList = new List<UserCommentVM>();
            List<UserCommentModel> recordsInDB = new List<UserCommentModel>();
            recordsInDB.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID, Constants.MILL_PK_CRUSHING_TAB));
            int counter = 0;
            foreach (UserCommentModel userComment in recordsInDB)
            {

                if (counter < 3)
                {
                    counter++;
                    commentList.Add(new UserCommentVM { UserId = userComment.created_by_id, UserComment = userComment.jhi_comment, UserName = userComment.user_name });
                }
            }


            lblCommentPkCrush.Content = "Comments - (" + recordsInDB.Count + ")";
            MillPkCrushTabComment.ItemsSource = commentList;

        }

        /// <summary>
        /// Unlocks boxes 1 to 10 and then locks again the ones that are not typed in, and marks the
        /// crusher as operating. The box names must exist in XAML as txtMillPkc1 to txtMillPkc10,
        /// or the cast of FindName's result leaves txt null and the next line throws.
        /// </summary>
        private void radioYes_Checked(object sender, RoutedEventArgs e)
        {
            for (int i = 1; i <= 10; i++)
            {
                TextBox txt = (TextBox)FindName("txtMillPkc" + i);
                txt.IsReadOnly = false;
            }
            // Box 1 comes from production, and boxes 3, 6, 8 and 10 are computed, so only 2, 4, 5,
            // 7 and 9 stay editable.
            txtMillPkc1.IsReadOnly = true;
            txtMillPkc3.IsReadOnly = true;
            txtMillPkc6.IsReadOnly = true;
            txtMillPkc8.IsReadOnly = true;
            txtMillPkc10.IsReadOnly = true;
            this.millOperateKernalCrusher = true;
        }

        /// <summary>
        /// Locks and empties all ten boxes and clears the crusher flag, so a later save under No
        /// stores status 0 and no values.
        /// </summary>
        private void radioNo_Checked(object sender, RoutedEventArgs e)
        {
            for (int i = 1; i <= 10; i++)
            {
                TextBox txt = (TextBox)FindName("txtMillPkc" + i);
                txt.IsReadOnly = true;
                txt.Text = "";
            }

            this.millOperateKernalCrusher = false;
        }

        /// <summary>
        /// Every input KeyUp handler reruns all four updates in the same order, because boxes 8 and
        /// 10 depend on box 6.
        /// </summary>
        private void txtMillPkc2_KeyUp(object sender, KeyEventArgs e)
        {
            this.updateMillOwnPkCrushed();
            this.updateMillTotalPkCrushed();
            this.updateMillPkoExRate();
            this.updateMillPkeExRate();
        }

        private void txtMillPkc4_KeyUp(object sender, KeyEventArgs e)
        {
            this.updateMillOwnPkCrushed();
            this.updateMillTotalPkCrushed();
            this.updateMillPkoExRate();
            this.updateMillPkeExRate();
        }

        private void txtMillPkc7_KeyUp(object sender, KeyEventArgs e)
        {
            this.updateMillOwnPkCrushed();
            this.updateMillTotalPkCrushed();
            this.updateMillPkoExRate();
            this.updateMillPkeExRate();
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            this.updateMillOwnPkCrushed();
            this.updateMillTotalPkCrushed();
            this.updateMillPkoExRate();
            this.updateMillPkeExRate();
        }

        /// <summary>
        /// Box 3 is PersenOwnPKCrushed of box 2 against box 1, rounded to two decimals.
        /// </summary>
        private void updateMillOwnPkCrushed()
        {
            try
            {
                txtMillPkc3.Text = Math.Round(this.millInputPKCrushingFormula.PersenOwnPKCrushed(Converters.getDoubleValue(txtMillPkc2), Converters.getDoubleValue(txtMillPkc1)), 2).ToString();
            }
            catch (Exception ex)
            {
                // Any exception from conversion or the formula shows "0.00" instead of leaving
                // stale text in the box.
                txtMillPkc3.Text = "0.00";
            }
            
        }

        /// <summary>
        /// Box 6 is TotalPKCrushed of boxes 2 and 4, rounded to two decimals; the two rate boxes
        /// are computed from it.
        /// </summary>
        private void updateMillTotalPkCrushed()
        {
            try
            {
                txtMillPkc6.Text = Math.Round(this.millInputPKCrushingFormula.TotalPKCrushed(Converters.getDoubleValue(txtMillPkc2), Converters.getDoubleValue(txtMillPkc4)), 2).ToString();
            }
            catch(Exception ex)
            {
                txtMillPkc6.Text = "0.00";
            }
             
        }

        /// <summary>
        /// Box 8 is the extraction rate of box 7 over box 6, rounded to two decimals, with "0.00"
        /// on any exception.
        /// </summary>
        private void updateMillPkoExRate()
        {
            try
            {
                txtMillPkc8.Text = Math.Round(this.millInputPKCrushingFormula.ExtractionRate(Converters.getDoubleValue(txtMillPkc7), Converters.getDoubleValue(txtMillPkc6)), 2).ToString();
            }
            catch (Exception ex)
            {
                txtMillPkc8.Text = "0.00";
            }
        }

        /// <summary>
        /// Box 10 uses the same ExtractionRate formula as box 8, but with box 9 over box 6.
        /// </summary>
        private void updateMillPkeExRate()
        {
            try
            {
                txtMillPkc10.Text = Math.Round(this.millInputPKCrushingFormula.ExtractionRate(Converters.getDoubleValue(txtMillPkc9), Converters.getDoubleValue(txtMillPkc6)), 2).ToString();
            }
            catch (Exception ex)
            {
                txtMillPkc10.Text = "0.00";
            }

        }

        /// <summary>
        /// Saves PK crushing under Yes or No. Under Yes it checks the rate limit and the number
        /// format of every field before it deletes or inserts anything; under No it clears the
        /// values and stores status 0.
        /// </summary>
        private void BtnPKCrushingSave_Click(object sender, RoutedEventArgs e)
        {
            bool canSave = true;
            // A stored status row means an earlier save (this visit or before, Yes or No), so its
            // values are replaced and its status updated rather than added a second time.
            this.isMillPKCrushingEdit = this.millInputPKCrushingService.CheckingMillPKCrushingStatus(millAssessmentModel.MillAssessmentID).Rows.Count > 0;
            if (millOperateKernalCrusher)
            {
                // The two computed rates together may not exceed 100. For example, 45 + 50 = 95 is
                // saved, while 60 + 45 = 105 is rejected with a message.
                if (Converters.getDoubleValue(txtMillPkc8) + Converters.getDoubleValue(txtMillPkc10) <= 100)
                {
                    List<MillInputPKCrushingModel> pkCrushingValues = new List<MillInputPKCrushingModel>();

                    // Only IDs 2, 4, 5, 7 and 9 are stored, each ID equal to its box number; boxes
                    // 1 and 10 fall outside the loop bounds.
                    for (int i = 2; i <= 9; i++)
                    {

                        this.millInputPKCrushingModel = null;

                        //Calculated filed , no need to save
                        if (i == 3 || i == 6 || i == 8)
                        {
                            continue;
                        }

                        TextBox txt = (TextBox)FindName("txtMillPkc" + i);
                        // Every field is checked before anything is deleted or inserted, so a
                        // non-numeric field leaves the stored values as they were.
                        if (Validator.isNumaric(txt.Text))
                        {
                            // Status follows the Yes radio, and the ID matches the box number, so
                            // loadPkCrushingData can read the value back from the row whose index
                            // equals that number minus one.
                            this.millInputPKCrushingModel = new MillInputPKCrushingModel
                            {
                                ID = i,
                                MillAssessmentID = millAssessmentModel.MillAssessmentID,
                                Value = Converters.getDoubleValue(txt),
                                Status = radioYes.IsChecked == true ? 1 : 0
                            };

                            pkCrushingValues.Add(millInputPKCrushingModel);
                        }
                        else
                        {
                            canSave = false;
                        }
                    }

                    // A single non-numeric box blocks the whole save; the five models collected so
                    // far are dropped.
                    if (canSave)
                    {
                        if (this.isMillPKCrushingEdit)
                        {
                            // Earlier values are removed first, so the insert below does not add a
                            // second set for this assessment.
                            this.millInputPKCrushingService.DeletePKCrushingValue(new MillInputPKCrushingModel { MillAssessmentID = millAssessmentModel.MillAssessmentID });
                        }
                        pkCrushingValues.ForEach(this.millInputPKCrushingService.InsertPKCrushingValue);

                        if (!this.isMillPKCrushingEdit)
                        {
                            // On a first save, the status row is inserted from the field, which
                            // still holds the model built for box 9, the last one the loop
                            // created.
                            this.millInputPKCrushingService.InsertStatusPKCrushing(millInputPKCrushingModel);
                        }
                        else
                        {
                            // On later saves the existing status row is switched to 1 in place.
                            this.millInputPKCrushingService.UpdateStatusPKCrushing(new MillInputPKCrushingModel { Status = 1, MillAssessmentID = millAssessmentModel.MillAssessmentID });
                        }

                        Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record saved Successfully"));
                    }
                    else
                    {
                        Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Records were not saved as some Invalid Number format found"));
                    }
                }
                else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Total Extraction rate for both PKE and PKO cannot be more than 100%"));
                }
            }
            else
            {
                // Under No, the stored values are deleted whether or not any existed, and then the
                // status row is updated or inserted with 0.
                this.millInputPKCrushingService.DeletePKCrushingValue(new MillInputPKCrushingModel { MillAssessmentID = millAssessmentModel.MillAssessmentID });
                if (this.isMillPKCrushingEdit)
                {
                    this.millInputPKCrushingService.UpdateStatusPKCrushing(new MillInputPKCrushingModel { Status = 0, MillAssessmentID = millAssessmentModel.MillAssessmentID });
                }
                else
                {
                    this.millInputPKCrushingService.InsertStatusPKCrushing(new MillInputPKCrushingModel { Status = 0, MillAssessmentID = millAssessmentModel.MillAssessmentID });
                }

                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record saved Successfully"));
            }
          

        }

        /// <summary>
        /// Runs whenever the PKS tab is selected. It shows PKS box 1 from production and box 2 from
        /// its stored value, computes box 4 from box 1 and the summed SupplierProduction, derives
        /// box 3, then loads the comments.
        /// </summary>
        private void tbItmPks_Selected(object sender, RoutedEventArgs e)
        {
            this.millInputPKSService = new MillInputPKSService();
            this.millInputPKSModel = new MillInputPKSModel();
            this.userComments = new UserComments();
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnPKSSave.Visibility = Visibility.Hidden;
                txtBxPKS2.IsReadOnly = true;
            }
            // As on the PK crushing tab, box 1 is the second production row's value, or "0" when
            // that row is missing.
            var ret = millInputProductionService.GetProductionValueAsList(millAssessmentModel.MillAssessmentID);

            txtBxPKS1.Text = "0";
            if (ret.Count > 1)
            {
                txtBxPKS1.Text = ret[1].DescriptionValue.ToString();
            }

            // The same sum of SupplierProduction that the extraction tab uses as plantedA.
            double plantedA = 0;
            List<SupplierGrid> tableSupplyFFB = supplierService.GetListSupplierAsList(this.millAssessmentModel.MillAssessmentID);
            foreach (SupplierGrid dr in tableSupplyFFB)
            {
                plantedA = plantedA + dr.SupplierProduction;
            }

            DataTable valPksVal = millInputPKSService.GetPKSValue(millAssessmentModel.MillAssessmentID);

            // Only the row with ID "2" is read; if several match, the last one wins, and if none
            // match, box 2 keeps its earlier text.
            foreach (DataRow val in valPksVal.Rows)
            {
                if (val["ID"].ToString() == "2")
                {

                    txtBxPKS2.Text = val["DescriptionValue"] != null ? val["DescriptionValue"].ToString() : "";
                }
            }

            this.txtBxPKS4.Text = "";
            // Box 4 is not rounded, unlike the PK crushing boxes.
            this.txtBxPKS4.Text = MillInputPKSFormula.PKSPersenFFB(Converters.getDoubleValue(txtBxPKS1), plantedA).ToString();
            // Box 3 is computed after box 2 is loaded, so it reflects the stored value.
            this.updateMillPksIncineratedField();
            this._loadMillPksTabComments();
        }

        /// <summary>
        /// Stores a PKS tab comment and reloads that tab's list, in the same way as the other
        /// comment save handlers.
        /// </summary>
        private void BtnMillPksCommentSave_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                UserCommentModel userComment = new UserCommentModel();
                userComment.comment_constants = Constants.MILL_PKS_TAB;
                userComment.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                userComment.created_by_id = Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]);
                userComment.created_date = DateTime.Now;
                userComment.jhi_comment = millPksTabCommentTxt.Text;
                userComment.user_name = Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString();
                userComments.InsertComment(userComment);
                millPksTabCommentTxt.Text = "";

                this._loadMillPksTabComments();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same rule as the other tabs: the first three comments are listed and the label carries
        /// the total count.
        /// </summary>
        private void _loadMillPksTabComments()
        {
            List<UserCommentVM> commentList = new List<UserCommentVM>();
            List<UserCommentModel> recordsInDB = new List<UserCommentModel>();
            recordsInDB.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID, Constants.MILL_PKS_TAB));
            int counter = 0;
            foreach (UserCommentModel userComment in recordsInDB)
            {

                if (counter < 3)
                {
                    counter++;
                    commentList.Add(new UserCommentVM { UserId = userComment.created_by_id, UserComment = userComment.jhi_comment, UserName = userComment.user_name });
                }
            }


            lblCommentPks.Content = "Comments - (" + recordsInDB.Count + ")";
            MillPksTabComment.ItemsSource = commentList;
        }

        /// <summary>
        /// Recomputes box 3 after each key press in box 2.
        /// </summary>
        private void txtBxPKS2_KeyUp(object sender, KeyEventArgs e)
        {
            this.updateMillPksIncineratedField();
        }

        /// <summary>
        /// Box 3 is box 1 minus box 2, with no rounding; for example, 120 and 30 give 90.
        /// </summary>
        private void updateMillPksIncineratedField()
        {

            this.txtBxPKS3.Text = (Converters.getDoubleValue(txtBxPKS1) - Converters.getDoubleValue(txtBxPKS2)).ToString();
        }
    }
}
