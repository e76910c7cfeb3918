/*
 * Edits and saves a mill's custom crop sequestration profile, made of a header (description,
 * criteria, source reference) plus one grid row per planting year holding four biomass components.
 * On open, loadGridData looks up the mill's existing profile. If none is found, the window stays
 * in new-profile mode and seeds the grid from profile 1. updateGridData and the cell-edit handler
 * both walk the rows in grid order, sum each row's components, and pass that total with the
 * previous row's total to the formula class for per-hectare biomass and CO2e. Saving validates the
 * header, inserts or updates the profile and each row depending on isNewProfile, refreshes the
 * calling DataInputPage and closes.
 */
using WELVIRIO.Helpers;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for CropSequestrationProfileFormWindow.xaml
    /// </summary>
    public partial class CropSequestrationProfileFormWindow : Window
    {
        /// <summary>
        /// Profile being edited. loadGridData replaces it with the ProfileID of the mill's existing
        /// profile, and save uses it only when isNewProfile is false.
        /// </summary>
        private int profileId = 101;
        /// <summary>
        /// Mill whose profile is edited. The constructor defaults it to 0, and it is used both to
        /// look up the existing profile and as MillID on save.
        /// </summary>
        private int millId;

        /// <summary>
        /// Stays true unless loadGridData finds a profile for the mill. It picks insert versus
        /// update for the profile and for every row, and decides whether the grid is seeded from
        /// profile 1.
        /// </summary>
        private bool isNewProfile = true;
        DataInputPage dataInputPage;
        LanguageTranslationService languageTranslationService;
        DefaultValueCropSequestrationService defaultValueCropSequestrationService;
        /// <summary>
        /// Calculator used by updateGridData and the cell-edit handler for the per-year biomass and
        /// CO2e columns.
        /// </summary>
        DefaultValueCropSequestrationFormula defaultValueCropSequestrationFormula = new DefaultValueCropSequestrationFormula();

        public CropSequestrationProfileFormWindow(DataInputPage _dataInput, int millId = 0)
        {
            InitializeComponent();
            this.millId = millId;
            dataInputPage = _dataInput;
            languageTranslationService = new LanguageTranslationService();
            defaultValueCropSequestrationService = new DefaultValueCropSequestrationService();

            // Runs after the services above are created, because it queries them to fill the
            // header and grid before the window is shown.
            loadGridData();

        }

        /// <summary>
        /// Saves the header and then every grid row through one reused model object. The header
        /// fields set first ride along with each row insert or update; only the row-level values
        /// and ID change per iteration.
        /// </summary>
        private void BtnCropSeqSave_Click(object sender, RoutedEventArgs e)
        {
            if (validateForm())
            {
                try
                {
                    DefaultValueCropSequestrationModel defaultValueCropSequestration = new DefaultValueCropSequestrationModel();
                    defaultValueCropSequestration.ProfileName = txtProfileDesc.Text;
                    defaultValueCropSequestration.Criteria = txtCriteria.Text;
                    defaultValueCropSequestration.SourceReference = txtSourceRef.Text;
                    defaultValueCropSequestration.MillID = millId;

                    if (isNewProfile)
                    {
                        // A new profile takes the next ID after the current maximum, e.g. a
                        // maximum of 7 gives 8. The same value becomes the ProfileID of every row
                        // inserted below.
                        defaultValueCropSequestration.ProfileID = defaultValueCropSequestrationService.GetMaxCustomValueProfileID() + 1;
                        defaultValueCropSequestrationService.InsertCustomValueProfile(defaultValueCropSequestration);
                    }
                    else
                    {
                        defaultValueCropSequestration.ProfileID = profileId;
                        defaultValueCropSequestrationService.UpdateCustomValueProfile(defaultValueCropSequestration);
                    }
                    foreach (CropProfileVM item in GridCropSeq.ItemsSource)
                    {
                        defaultValueCropSequestration.PalmRoots = item.PalmRoots;
                        defaultValueCropSequestration.GroundCover = item.GroundCover;
                        defaultValueCropSequestration.FrontPiles = item.FrontPiles;
                        defaultValueCropSequestration.PalmLitter = item.PalmLitter;
                        defaultValueCropSequestration.BiomassPerHaYear = item.BiomassPerHaYear;
                        defaultValueCropSequestration.CO2ePerHaYear = item.CO2ePerHaYear;
                        defaultValueCropSequestration.tBiomassHaYear25Avg = item.tBiomassHaYear25Avg;
                        defaultValueCropSequestration.tCO2eHaYear25Avg = item.tCO2eHaYear25Avg;
                        defaultValueCropSequestration.PlantingYear = item.PlantingYear;
                        if (isNewProfile)
                        {
                            // The maximum is re-read before each insert, so rows inserted one
                            // after another get consecutive IDs, e.g. a maximum of 40 gives 41, 42
                            // and 43 for three rows.
                            defaultValueCropSequestration.ID = defaultValueCropSequestrationService.GetMaxCustomValueCropProfileID() + 1;
                            defaultValueCropSequestrationService.InsertCustomValueCropProfile(defaultValueCropSequestration);
                        }
                        else
                        {
                            // Existing rows keep the ID they were loaded with, so each update
                            // targets the record it came from.
                            defaultValueCropSequestration.ID = item.ID;
                            defaultValueCropSequestrationService.UpdateCustomValueCropProfile(defaultValueCropSequestration);
                        }
                    }
                    // Refreshes the caller's grid with the saved profile before closing. If an
                    // exception is thrown earlier, none of this runs and the window stays open.
                    dataInputPage.loadGridSupCropSeqData(defaultValueCropSequestration.ProfileID);
                    MessageBox.Show(languageTranslationService.TranslateString("Record saved successfully"));
                    this.Close();
                }
                catch (Exception ex)
                {
                    // The user sees the exception message after the translated prefix.
                    MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to ") + ex.Message);

                }
            }
            // Runs after every click, whether validation passed or not, passing the current label
            // and header texts through the translation service again.
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());

            GridCropSeqCol1.Header = languageTranslationService.TranslateString(GridCropSeqCol1.Header.ToString());
            GridCropSeqCol2.Header = languageTranslationService.TranslateString(GridCropSeqCol2.Header.ToString());
            GridCropSeqCol3.Header = languageTranslationService.TranslateString(GridCropSeqCol3.Header.ToString());
            GridCropSeqCol4.Header = languageTranslationService.TranslateString(GridCropSeqCol4.Header.ToString());
            GridCropSeqCol5.Header = languageTranslationService.TranslateString(GridCropSeqCol5.Header.ToString());
            GridCropSeqCol6.Header = languageTranslationService.TranslateString(GridCropSeqCol6.Header.ToString());
            GridCropSeqCol7.Header = languageTranslationService.TranslateString(GridCropSeqCol7.Header.ToString());
            GridCropSeqCol8.Header = languageTranslationService.TranslateString(GridCropSeqCol8.Header.ToString());
        }

        /// <summary>
        /// Checks only that the three header text boxes are not exactly empty. It gathers one
        /// translated message per empty field and shows them together in one box; e.g. a blank
        /// criteria and a blank source reference give a two-line message and return false.
        /// </summary>
        private bool validateForm()
        {
            string strMsg = "";
            bool isValid = true;
            if (txtProfileDesc.Text == "")
            {
                isValid = false;
                strMsg += languageTranslationService.TranslateString("Profile Description is requred") + Environment.NewLine;
            }

            if (txtCriteria.Text == "")
            {
                isValid = false;
                strMsg += languageTranslationService.TranslateString("Profile Criteria is requred") + Environment.NewLine;
            }

            if (txtSourceRef.Text == "")
            {
                isValid = false;
                strMsg += languageTranslationService.TranslateString("Profile Source reference is requred") + Environment.NewLine;
            }

            if (!isValid)
            {
                MessageBox.Show(strMsg);
            }

            return isValid;
        }

        /// <summary>
        /// Fills the header from the first row of the mill's profile table, if there is one, then
        /// binds the crop rows and computes their derived columns.
        /// </summary>
        private void loadGridData()
        {
            DataTable dt = defaultValueCropSequestrationService.GetCustomValueProfileByMill(millId);
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read, and finding one switches the window into update
                // mode.
                profileId = Int32.Parse(dt.Rows[0]["ProfileID"].ToString());
                isNewProfile = false;
                txtProfileDesc.Text = dt.Rows[0]["ProfileName"].ToString();
                txtCriteria.Text = dt.Rows[0]["Criteria"].ToString();
                txtSourceRef.Text = dt.Rows[0]["SourceReference"].ToString();
            }

            // For a new profile this loads the rows of the default profile 1 as its seed; save gives
            // them fresh IDs.
            var dt2 = defaultValueCropSequestrationService.GetCropDetailByProfileForUserAsList(isNewProfile ? 1 : profileId);
            // Clearing ItemsSource before reassigning it makes the grid rebind to the new list.
            GridCropSeq.ItemsSource = null;
            GridCropSeq.ItemsSource = dt2;
            updateGridData();
        }

        /// <summary>
        /// Recomputes each row's total biomass, then its per-hectare biomass and CO2e, walking rows
        /// in grid order so each row can use the total of the row before it. The first row uses 0
        /// as the previous total.
        /// </summary>
        private void updateGridData()
        {
            double previousBiomass = 0;
            double biomassPerHaYear = 0;
            double co2PerHaYear = 0;
            CropProfileVM itemIndex = null;
            List<CropProfileVM> dtt = new List<CropProfileVM>();

            foreach (CropProfileVM item in GridCropSeq.ItemsSource)
            {
                // Sum of the four editable biomass components, e.g. 10 + 2 + 3 + 5 = 20; the next
                // row reads this as its previous total.
                item.TotalBiomass = (item.PalmRoots + item.GroundCover + item.FrontPiles + item.PalmLitter);
                if (itemIndex != null)
                {
                    previousBiomass = itemIndex.TotalBiomass;
                }
                biomassPerHaYear = defaultValueCropSequestrationFormula.CropSeqBiomass(item.PlantingYear, item.TotalBiomass, previousBiomass);

                co2PerHaYear = defaultValueCropSequestrationFormula.CropSeqCO2(biomassPerHaYear);
                item.BiomassPerHaYear = biomassPerHaYear;
                item.CO2ePerHaYear = co2PerHaYear;
                itemIndex = item;
                dtt.Add(item);
            }
            GridCropSeq.ItemsSource = null;
            GridCropSeq.ItemsSource = dtt;
        }

        /// <summary>
        /// Applies an edited value to the row with the same planting year, then recomputes every
        /// row in order as updateGridData does, so rows after the edit see the new previous total.
        /// It also sets the 25-year averages on all rows.
        /// </summary>
        private void GridCropSeq_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            DataGrid dg1 = (DataGrid)sender;

            CropProfileVM drv = (CropProfileVM)e.Row.Item;

            TextBox col = (TextBox)e.EditingElement;
            // Non-numeric input leaves all rows unchanged and only shows a message.
            if (Validator.isNumaric(col.Text))
            {
                double previousBiomass = 0;
                double biomassPerHaYear = 0;
                double co2PerHaYear = 0;
                double tBiomassHaYear25Avg = 0;
                double tCO2eHaYear25Avg = 0;

                CropProfileVM itemIndex = null;
                List<CropProfileVM> dtt = new List<CropProfileVM>();

                foreach (CropProfileVM item in GridCropSeq.ItemsSource)
                {

                    if (itemIndex != null)
                    {
                        previousBiomass = itemIndex.TotalBiomass;
                    }

                    if (drv.PlantingYear == item.PlantingYear)
                    {
                        // Display indexes 1 to 4 are the four biomass components. Other columns
                        // are disabled in GridCropSeq_PreparingCellForEdit, and here they fall to
                        // the default case and change nothing.
                        switch (e.Column.DisplayIndex)
                        {
                            case 1:
                                item.PalmRoots = Converters.getDoubleValue(col);

                                break;
                            case 2:
                                item.GroundCover = Converters.getDoubleValue(col);

                                break;
                            case 3:
                                item.FrontPiles = Converters.getDoubleValue(col);

                                break;
                            case 4:
                                item.PalmLitter = Converters.getDoubleValue(col);

                                break;
                            default: break;
                        }
                    }


                    item.TotalBiomass = (item.PalmRoots + item.GroundCover + item.FrontPiles + item.PalmLitter);

                    biomassPerHaYear = defaultValueCropSequestrationFormula.CropSeqBiomass(item.PlantingYear, item.TotalBiomass, previousBiomass);
                    co2PerHaYear = defaultValueCropSequestrationFormula.CropSeqCO2(biomassPerHaYear);
                    item.BiomassPerHaYear = biomassPerHaYear;
                    item.CO2ePerHaYear = co2PerHaYear;
                    itemIndex = item;
                    dtt.Add(item);
                }

                // Reads the 25th row in grid order, so this needs at least 25 rows. The total is
                // summed from that row's components rather than read from its TotalBiomass.
                double total25yrs = dtt[24].PalmRoots + dtt[24].GroundCover + dtt[24].FrontPiles + dtt[24].PalmLitter;

                // Worked example: a 25th-row total of 100 gives 100 / 25 = 4, times 0.5 is 2,
                // times 44/12 is 7.333, which rounds to 7.33.
                tCO2eHaYear25Avg = Math.Round(((total25yrs / 25.0) * 0.5) * 44 / 12, 2);

                // The same example gives 4.0. Both averages are copied to every row, and save
                // writes them with each row.
                tBiomassHaYear25Avg = Math.Round(total25yrs / 25.0, 2);

                foreach (CropProfileVM item in GridCropSeq.ItemsSource)
                {
                    item.tBiomassHaYear25Avg = tBiomassHaYear25Avg;
                    item.tCO2eHaYear25Avg = tCO2eHaYear25Avg;
                }

                GridCropSeq.ItemsSource = null;
                GridCropSeq.ItemsSource = dtt;
            }
            else
            {
                MessageBox.Show(languageTranslationService.TranslateString("Invalid Numaric value"));
            }
        }

        /// <summary>
        /// Disables the editor for display indexes 0, 5, 6 and 7, leaving only the four biomass
        /// component columns (1 to 4) editable.
        /// </summary>
        private void GridCropSeq_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            TextBox txt = (TextBox)e.EditingElement;

            if (e.Column.DisplayIndex == 0 || e.Column.DisplayIndex == 5 || e.Column.DisplayIndex == 6 || e.Column.DisplayIndex == 7)
            {
                txt.IsEnabled = false;
            }
        }
    }
}
