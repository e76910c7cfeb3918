/*
 * Handles three supplier data-entry tabs: fertiliser sources, field fuel and peat management.
 * Fertiliser and field-fuel rows come from a grid or from Sheet1 of an Excel workbook read through
 * OLE DB. They are shown in a grid and saved row by row, inserting rows whose ID is 0 and updating
 * the rest. The tab Selected handlers create the services the loaders use, and mill, supplier list
 * and user type come from Application.Current.Properties. Peat rows are joined to a parameter
 * table. Each parameter change or cell edit recomputes every row's CO2 values and the footer
 * totals, and the save writes parameter and depth of water back.
 */
using TALMETEC.View;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Linq;
using Xceed.Wpf.Toolkit;
using WELVIRIO.Helpers;
using WELVIRIO.Constants;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.Formula;
using GarveLin.Data.DataService;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.DataModel;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;
using Application = System.Windows.Application;
using TextBox = System.Windows.Controls.TextBox;
using ComboBox = System.Windows.Controls.ComboBox;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        #region Supplier
        /// <summary>
        /// Imports fertiliser sources from an Excel sheet and saves them at once. It builds an
        /// ID-to-short-name lookup from the fertiliser list and lets the user pick a workbook. It
        /// then reads every row of Sheet1 into a DataTable, maps it to source models, shows them in
        /// GridSupFertilizerSource and calls saveFfbFertilizer, which validates and writes them.
        /// Cancelling the dialog changes nothing. Any failure, such as an unset service or an
        /// unreadable file, ends in the catch with a translated message.
        /// </summary>
        private void BtnSupFertDataUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // defaultValueFertiliserService is assigned when the fertiliser consumption tab is
                // selected; the lookup built from its list lets FertilizerDataMapper turn sheet
                // values into fertiliser IDs.
                DataTable dt = defaultValueFertiliserService.GetFertiliserListForComboBox();
                SortedList<long, string> fertiliserSlist = new SortedList<long, string>();
                fertiliserSlist.Clear();

                // SortedList.Add throws on a repeated key, so a duplicate ID in the fertiliser
                // list aborts the import before the dialog opens; long.Parse also throws if an ID
                // is not a whole number.
                foreach (DataRow row in dt.Rows)
                {
                    fertiliserSlist.Add(long.Parse(row["ID"].ToString()), row["ShortName"].ToString());
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx";
                openFileDialog.FileName = "";
                openFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string strFilePath = openFileDialog.FileName;
                    string[] splitString = strFilePath.Split('.');
                    string strCon = "";
                    string Extended = "";
                    DataTable dtAccess = new DataTable();

                    // The text after the last dot picks the OLE DB provider: Jet 4.0 for .xls, ACE
                    // 12.0 for .xlsx. The comparison is case-sensitive, and a name matching
                    // neither branch leaves the provider empty, so the connection cannot be opened
                    // and the error reaches the catch.
                    if (splitString[splitString.Length - 1] == "xls")
                    {
                        strCon = "Microsoft.Jet.OLEDB.4.0";
                        Extended = "Excel 8.0";
                    }
                    else if (splitString[splitString.Length - 1] == "xlsx")
                    {
                        strCon = "Microsoft.ACE.OLEDB.12.0";
                        Extended = "Excel 12.0 Xml";
                    }

                    // HDR=Yes makes the first sheet row the column names that the mapper reads,
                    // and IMEX=1 tells the driver to read mixed-type columns as text. Fill opens
                    // and closes the connection itself.
                    OleDbConnection OleDBConn = new OleDbConnection("Provider=" + strCon + ";Data Source='" + strFilePath + "';Extended Properties= '" + Extended + ";HDR=Yes;IMEX=1'");
                    string sheet = "Sheet1";
                    // Only the worksheet named Sheet1 is read; a workbook whose sheet has another
                    // name makes Fill throw.
                    OleDbDataAdapter OleDBda = new OleDbDataAdapter("Select * from [" + sheet + "$] ", OleDBConn);
                    OleDBda.Fill(dtAccess);

                    List<FFBSupplierFertiliserSourceModel> fertilizerSource = FertilizerDataMapper.Convert(dtAccess, fertiliserSlist);
                    // The mapped rows are copied into a new list so the grid is bound to a list
                    // instance of its own.
                    List<FFBSupplierFertiliserSourceModel> fertilizerSource1 = new List<FFBSupplierFertiliserSourceModel>();

                    fertilizerSource1.AddRange(fertilizerSource);

                    // Clearing ItemsSource first makes the DataGrid drop its old rows before the
                    // imported ones are bound.
                    GridSupFertilizerSource.ItemsSource = null;
                    GridSupFertilizerSource.ItemsSource = fertilizerSource1;

                    // saveFfbFertilizer reads its rows from the grid, so it saves exactly the
                    // imported rows; if validation fails they stay in the grid unsaved and can be
                    // corrected and saved with the save button.
                    saveFfbFertilizer();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(languageTranslationService.TranslateString("Something went wrong ") + ex.Message);
            }
        }

        /// <summary>
        /// Writes the Fertilizer_Source workbook held in the application resources to a path the
        /// user chooses, as a template for the import above. File.Create overwrites an existing
        /// file at that path, and the using block closes the stream before the success message
        /// appears.
        /// </summary>
        private void BtnSupFertDataTemplateDownload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog sf = new SaveFileDialog();
                sf.DefaultExt = ".xlsx";
                sf.FileName = "Fertilizer_Source";
                sf.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    string path = sf.FileName;
                    path.Split('.');

                    byte[] Arr = null;
                    Arr = WELVIRIO.AppResource.Fertilizer_Source;

                    using (System.IO.FileStream fs = System.IO.File.Create(path))
                    {
                        fs.Write(Arr, 0, Arr.Length);
                    }

                    MessageBox.Show(languageTranslationService.TranslateString("File Downloaded"));

                }
            }
            catch (Exception ax)
            {
                MessageBox.Show(languageTranslationService.TranslateString("File Download failed " + ax.Message));
            }
        }

        private void BtnSupFetSrcSave_Click(object sender, RoutedEventArgs e)
        {
            saveFfbFertilizer();
        }

        #region private fuctions
        /// <summary>
        /// Saves every FFBSupplierFertiliserSourceModel in GridSupFertilizerSource together with a
        /// matching consumption record. It runs only after validateSupplierFertilizerForm passes
        /// for the whole grid, so one bad row blocks all rows. Items of other types are skipped. An
        /// exception, for instance from a null ItemsSource or an unset application property, stops
        /// the loop at that row, leaves rows already written in place and shows the translated
        /// failure message.
        /// </summary>
        private void saveFfbFertilizer()
        {
            try
            {
                if (validateSupplierFertilizerForm())
                {
                    foreach (var item in GridSupFertilizerSource.ItemsSource)
                    {
                        if (tryParseFFBSupFertSource(item))
                        {
                            FFBSupplierFertiliserConsumptionModel FertilizerConsumption = new FFBSupplierFertiliserConsumptionModel();

                            FFBSupplierFertiliserSourceModel fertilizerSource = (FFBSupplierFertiliserSourceModel)item;

                            // Mill and supplier list IDs are taken from the application-wide
                            // selection and stamped onto the source row; int.Parse throws if a
                            // property does not hold a whole number.
                            fertilizerSource.MillID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString());
                            fertilizerSource.SupplierListId = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                            // The consumption record copies value, type and supplier list from the
                            // source row and adds the current assessment.
                            FertilizerConsumption.FertiliserConsumptionValue = fertilizerSource.FertiliserConsumptionValue;
                            FertilizerConsumption.FertiliserType = fertilizerSource.FertiliserType;
                            FertilizerConsumption.SupplierListID = fertilizerSource.SupplierListId;
                            FertilizerConsumption.AssessmentID = assessmentID;
                            // Group 1 is the same group number that
                            // loadSupplierFertilizerConsumptionData passes when it reads
                            // consumption back.
                            FertilizerConsumption.FertiliserGroupID = 1;

                            int FertiliserSourceID = fertilizerSource.FertiliserSourceID;

                            // A non-zero FertiliserSourceID marks a row that already exists, so
                            // its source, consumption and consumption value are updated in place.
                            if (FertiliserSourceID != 0)
                            {
                                supplierService.UpdateFertiliserSource(fertilizerSource);
                                FertilizerConsumption.FertiliserSourceID = fertilizerSource.FertiliserSourceID;
                                supplierService.UpdateFertiliserConsumption(FertilizerConsumption);
                                supplierService.UpdateFertiliserConsumptionValue(FertilizerConsumption);
                            }
                            else
                            {

                                // For a new row the source is inserted first and the largest
                                // stored source ID is then read back and used as its ID, so both
                                // consumption records point to the row just inserted.
                                supplierService.InsertFertiliserSource(fertilizerSource);
                                int fertiliserSourceID = supplierService.GetMaxFertiliserSourceID();
                                FertilizerConsumption.FertiliserSourceID = fertiliserSourceID;

                                // The consumption ID is set before the insert as the current
                                // maximum plus one; with 57 as the stored maximum, the new record
                                // gets 58.
                                FertilizerConsumption.FertiliserConsumptionID = supplierService.GetMaxFertiliserConsumptionID() + 1;
                                //insert FFBFertilizerConsumption
                                supplierService.InsertFertiliserConsumption(FertilizerConsumption);
                                supplierService.InsertFertiliserConsumptionValue(FertilizerConsumption);

                            }

                        }
                    }
                    // The success message appears once after the loop, also when no row was
                    // written, for example with an empty grid.
                    MessageBox.Show(languageTranslationService.TranslateString("Record saved successfully "));
                    loadSupplierFertilizerSourceData();
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record did not save due to ") + ex.Message);
            }

        }

        /// <summary>
        /// Checks every source row and collects one message line per failed check, so a row missing
        /// both name and storage adds two lines. All errors show in one message box, and the result
        /// is false if any check failed. Only an empty string fails the name and storage checks,
        /// because a null value is not equal to "" and passes. An empty grid returns true.
        /// </summary>
        private bool validateSupplierFertilizerForm()
        {
            bool flag = true;
            string errMsg = "";
            foreach (var item in this.GridSupFertilizerSource.ItemsSource)
            {
                if (tryParseFFBSupFertSource(item))
                {
                    FFBSupplierFertiliserSourceModel fertilizerSource = (FFBSupplierFertiliserSourceModel)item;
                    if (fertilizerSource.FertiliserSourceName == "")
                    {
                        flag = false;
                        errMsg = errMsg + languageTranslationService.TranslateString("Source name required " + Environment.NewLine);
                    }
                    if (fertilizerSource.FertiliserStorage == "")
                    {
                        flag = false;
                        errMsg = errMsg + languageTranslationService.TranslateString("Storage required " + Environment.NewLine);
                    }

                    if (!Validator.isNumaric(fertilizerSource.FertiliserConsumptionValue.ToString()))
                    {
                        flag = false;
                        errMsg = errMsg + languageTranslationService.TranslateString("Invalid Consumption Value " + Environment.NewLine);
                    }


                }
            }
            if (!flag)
            {
                MessageBox.Show(errMsg);
            }
            return flag;
        }

        /// <summary>
        /// Reports whether the item is an FFBSupplierFertiliserSourceModel by attempting the cast
        /// and turning the cast exception into false, so the loops above skip items of any other
        /// type.
        /// </summary>
        private bool tryParseFFBSupFertSource(object obj)
        {
            try
            {
                var s = (FFBSupplierFertiliserSourceModel)obj;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #endregion
        #region Annex
        /************************Supplier Information TAB******************************/
        #region Fertilizer Consumption Tab : tbItmS13 ; variable name suffix : FetCons

        private void tbItmS13_Selected(object sender, RoutedEventArgs e)
        {
            //Initialization and Service Binding
            defaultValueFertiliserService = new DefaultValueFertiliserService();

            // The loader needs the fertiliser service, which the handler creates again on every
            // selection of this tab; supplierService, which the loader also uses, is not assigned
            // in this handler.
            loadSupplierFertilizerConsumptionData();


        }

        /// <summary>
        /// Reads the group 1 consumption rows and the fertiliser sources for the selected mill and
        /// supplier list, and builds an ID-to-short-name lookup from the fertiliser list. This
        /// lookup uses int keys, while the upload button's lookup uses long. A duplicate ID makes
        /// SortedList.Add throw.
        /// </summary>
        private void loadSupplierFertilizerConsumptionData()
        {
            List<FFBSupplierFertiliserConsumptionModel> consumptionList = supplierService.GetFertiliserConsumptionAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), 1);

            List<FFBSupplierFertiliserSourceModel> sourceList = supplierService.GetFertiliserSourceAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));

            DataTable dtNScombo = defaultValueFertiliserService.GetFertiliserListForComboBox();

            SortedList<int, string> NSfertiliserSlist = new SortedList<int, string>();
            NSfertiliserSlist.Clear();

            foreach (DataRow row in dtNScombo.Rows)
            {
                NSfertiliserSlist.Add(int.Parse(row["ID"].ToString()), row["ShortName"].ToString());
            }
        }

        /// <summary>
        /// The success message and the reload run only when the consumption validation passes; an
        /// error during the reload is shown with the translated message.
        /// </summary>
        private void BtnSupFetConsSave_Click(object sender, RoutedEventArgs e)
        {
            if (validateSupplierFertilizerConsumptionForm())
            {
                try
                {
                    MessageBox.Show(languageTranslationService.TranslateString("Records were saved successfully"));
                    loadSupplierFertilizerConsumptionData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to ") + ex.Message);
                }
            }
        }

        #region private functions
        /// <summary>
        /// Walks the items of GridSupFertilizerSource and reads the consumption value of each one
        /// that is an FFBSupplierFertiliserConsumptionModel. errMsg is shown only when flag is
        /// false.
        /// </summary>
        private bool validateSupplierFertilizerConsumptionForm()
        {
            bool flag = true;
            string errMsg = "";
            foreach (var item in this.GridSupFertilizerSource.ItemsSource)
            {
                if (tryParseFFBSupFertConsumption(item))
                {
                    FFBSupplierFertiliserConsumptionModel fertilizerConsumption = (FFBSupplierFertiliserConsumptionModel)item;

                    double consumptionValue = fertilizerConsumption.FertiliserConsumptionValue;

                }
            }
            if (!flag)
            {
                MessageBox.Show(errMsg);
            }
            return flag;
        }

        /// <summary>
        /// Same cast test as tryParseFFBSupFertSource, for consumption models.
        /// </summary>
        private bool tryParseFFBSupFertConsumption(object obj)
        {
            try
            {
                var ci = (FFBSupplierFertiliserConsumptionModel)obj;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #endregion
        #endregion
        

        
        #region Plantation and Field:
        #region Supplier : tbItmS5 ; variable name suffix : FieldFuel

        private void tbItmS5_Selected(object sender, RoutedEventArgs e)
        {

            // Auditors do not get the save and upload buttons on this tab. ToString throws if the
            // USER_TYPE property is not set.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnSupFieldFuelSave.Visibility = Visibility.Hidden;
                BtnSupFuelDataUpload.Visibility = Visibility.Hidden;
            }

            //Initialization and Service Binding
            supplierService = new SupplierService();
            // Both services are created before loadSupFieldFuelData because it queries
            // supplierService for the rows and defaultValuePlantationService for the fuel types of
            // the current mill assessment.
            defaultValuePlantationService = new DefaultValuePlantationService();
           

            loadSupFieldFuelData();

        }
        /// <summary>
        /// Imports field-fuel rows from Sheet1 of a workbook. It reads the file the same way as the
        /// fertiliser import, with the fuel types of the current mill assessment as the ID-to-name
        /// lookup, but replaces the stored rows instead of only saving. Any failure shows the
        /// translated message from the catch.
        /// </summary>
        private void BtnSupFuelDataUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // millAssessmentModel must already be set, since its MillAssessmentID selects
                // which fuel types form the lookup.
                DataTable dt = defaultValuePlantationService.GetFuelTypeListForComboBox(millAssessmentModel.MillAssessmentID);
                SortedList<int, string> fuelTypeSlist = new SortedList<int, string>();

                // A duplicate fuel type ID makes SortedList.Add throw, which aborts the import
                // before the file dialog opens.
                foreach (DataRow row in dt.Rows)
                {
                    fuelTypeSlist.Add(int.Parse(row["ID"].ToString()), row["Type"].ToString());
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx";
                openFileDialog.FileName = "";
                openFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string strFilePath = openFileDialog.FileName;
                    string[] splitString = strFilePath.Split('.');
                    string strCon = "";
                    string Extended = "";
                    DataTable dtAccess = new DataTable();

                    // Provider selection by extension, the Sheet1 query and the HDR and IMEX
                    // settings work as in the fertiliser import.
                    if (splitString[splitString.Length - 1] == "xls")
                    {
                        strCon = "Microsoft.Jet.OLEDB.4.0";
                        Extended = "Excel 8.0";
                    }
                    else if (splitString[splitString.Length - 1] == "xlsx")
                    {
                        strCon = "Microsoft.ACE.OLEDB.12.0";
                        Extended = "Excel 12.0 Xml";
                    }

                    OleDbConnection OleDBConn = new OleDbConnection("Provider=" + strCon + ";Data Source='" + strFilePath + "';Extended Properties= '" + Extended + ";HDR=Yes;IMEX=1'");
                    string sheet = "Sheet1";
                    OleDbDataAdapter OleDBda = new OleDbDataAdapter("Select * from [" + sheet + "$] ", OleDBConn);
                    OleDBda.Fill(dtAccess);

                    // FertilizerMapper.Convert maps the sheet rows to field-fuel models using the
                    // fuel-type lookup.
                    List<FFBSupplierFieldFuelModel> peatSource = FertilizerMapper.Convert(dtAccess, fuelTypeSlist);
                    List<FFBSupplierFieldFuelModel> peatSource1 = new List<FFBSupplierFieldFuelModel>();

                    peatSource1.AddRange(peatSource);

                    GridSupFieldFuel.ItemsSource = null;
                    GridSupFieldFuel.ItemsSource = peatSource1;
                    // Import replaces rather than merges: once the imported rows pass validation,
                    // every stored field-fuel row for the selected supplier list is deleted, and
                    // saveFfbFieldFuel then saves the imported rows.
                    if (validateSupplierFieldFuelForm())
                    {
                        supplierService.DeleteFFBFieldFuelBySupplierList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                        // If validation fails, nothing is deleted or saved and the imported rows
                        // remain in the grid. saveFfbFieldFuel runs the same validation again
                        // before writing, then reloads the grid from storage.
                        saveFfbFieldFuel();
                    }
                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(languageTranslationService.TranslateString("Something went wrong ") + ex.Message);
            }
        }

        /// <summary>
        /// Writes the Field_Fuel workbook from the application resources to the chosen path, in the
        /// same way as the fertiliser template download.
        /// </summary>
        private void BtnSupFuelDataTemplateDownload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog sf = new SaveFileDialog();
                sf.DefaultExt = ".xlsx";
                sf.FileName = "Field_Fuel";
                sf.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    string path = sf.FileName;
                    path.Split('.');

                    byte[] Arr = null;
                    Arr = WELVIRIO.AppResource.Field_Fuel;

                    using (System.IO.FileStream fs = System.IO.File.Create(path))
                    {
                        fs.Write(Arr, 0, Arr.Length);
                    }

                    MessageBox.Show(languageTranslationService.TranslateString("File Downloaded"));

                }
            }
            catch (Exception ax)
            {
                MessageBox.Show(languageTranslationService.TranslateString("File Download failed " + ax.Message));
            }
        }

        private void BtnSupFieldFuelSave_Click(object sender, RoutedEventArgs e)
        {
            saveFfbFieldFuel();
        }

        #region private fuctions
        /// <summary>
        /// Validates the grid, then writes each FFBSupplierFieldFuelModel. Rows with a non-zero
        /// FieldFuelID are updated, and the others get a new ID and are inserted along with their
        /// value record. Validation runs outside the try, so an exception there reaches the caller.
        /// After the loop the success message shows and loadSupFieldFuelData replaces the grid list
        /// with the stored rows.
        /// </summary>
        private void saveFfbFieldFuel()
        {
            if (validateSupplierFieldFuelForm())
            {
                try
                {
                    foreach (var item in GridSupFieldFuel.ItemsSource)
                    {
                        if (tryParseFFBSupFieldFuel(item))
                        {
                            FFBSupplierFieldFuelModel fieldFuel = (FFBSupplierFieldFuelModel)item;

                            // Every row is stamped with the current assessment and the selected
                            // supplier list before the write, whatever those fields held before.
                            fieldFuel.AssessmentID = assessmentID;
                            fieldFuel.SupplierListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());

                            int fieldFuelID = fieldFuel.FieldFuelID;

                            if (fieldFuelID != 0)
                            {
                                supplierService.UpdateFieldFuel(fieldFuel);

                                supplierService.UpdateFieldFuelValue(fieldFuel);

                            }
                            else
                            {

                                // The new ID is the stored maximum plus one and is set on the
                                // model before both inserts, so the fuel row and its value row
                                // share it. Each new row in the loop queries again, so if the
                                // first insert stored 42, the next new row gets 43.
                                fieldFuel.FieldFuelID = supplierService.GetMaxFieldFuelID() + 1;

                                supplierService.InsertFieldFuel(fieldFuel);

                                supplierService.InsertFieldFuelValue(fieldFuel);
                            }
                        }
                    }
                    MessageBox.Show(languageTranslationService.TranslateString("Records were  saved successfully"));
                    loadSupFieldFuelData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to ") + ex.Message);
                }
            }
        }

        /// <summary>
        /// Collects one translated line for each row whose fuel value fails Validator.isNumaric and
        /// shows them together. It returns false if any row failed and true for an empty grid.
        /// </summary>
        private bool validateSupplierFieldFuelForm()
        {
            bool flag = true;
            string errMsg = "";
            foreach (var item in this.GridSupFieldFuel.ItemsSource)
            {
                if (tryParseFFBSupFieldFuel(item))
                {
                    FFBSupplierFieldFuelModel fieldFuel = (FFBSupplierFieldFuelModel)item;

                    double fuelValue = fieldFuel.FieldFuelValue;
                    if (!Validator.isNumaric(fuelValue.ToString()))
                    {
                        flag = false;
                        errMsg = errMsg + languageTranslationService.TranslateString("Invalid fuel value" + Environment.NewLine);
                    }
                }
            }
            if (!flag)
            {
                MessageBox.Show(errMsg);
            }
            return flag;
        }

        /// <summary>
        /// Same cast test as the fertiliser version, for field-fuel models.
        /// </summary>
        private bool tryParseFFBSupFieldFuel(object obj)
        {
            try
            {
                var s = (FFBSupplierFieldFuelModel)obj;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region generic function


        /// <summary>
        /// Loads the stored field-fuel rows for the selected supplier list and binds the fuel type
        /// combo column to an ID-to-name lookup for the current mill assessment. A SortedList
        /// enumerates KeyValuePair items, which is why the column selects by Key and shows Value: a
        /// row stores the fuel type ID while the cell shows its name.
        /// </summary>
        private void loadSupFieldFuelData()
        {
            List<FFBSupplierFieldFuelModel> fieldFuelList = supplierService.GetFieldFuelAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
            DataTable dtFtcombo = defaultValuePlantationService.GetFuelTypeListForComboBox(millAssessmentModel.MillAssessmentID);
            SortedList<int, string> fieldFuelTypeList = new SortedList<int, string>();

            foreach (DataRow row in dtFtcombo.Rows)
            {
                fieldFuelTypeList.Add(int.Parse(row["ID"].ToString()), row["Type"].ToString());
            }

            GrdColSupFieldFuel1.ItemsSource = fieldFuelTypeList;
            GrdColSupFieldFuel1.SelectedValuePath = "Key";
            GrdColSupFieldFuel1.DisplayMemberPath = "Value";

            GridSupFieldFuel.ItemsSource = null;
            GridSupFieldFuel.ItemsSource = fieldFuelList;
        }
        #endregion
        #endregion
        #endregion
        #region Peat
        /************************Plantation TAB : tbItmS6******************************/
        #region Supplier : tbItmS6 ;variable name suffix : Fule

        private void tbItmS6_Selected(object sender, RoutedEventArgs e)
        {
            // For auditors the save button is hidden and the parameter column GridSupPeatCol4 is
            // made read-only.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnSupPeatSave.Visibility = Visibility.Hidden;
                GridSupPeatCol4.IsReadOnly = true;
            }
            //Initialization and Service Binding
            supplierService = new SupplierService();
            defaultValuePeatService = new DefaultValuePeatService();
            // dtPeatCombo is the parameter table of the current mill assessment; the code below
            // reads its ID, ParameterName, DefaultDepthOfWater and DefValue columns. It must be
            // filled before loadSupplierPeatData, which maps names to IDs and fills the combo list
            // from it.
            dtPeatCombo = defaultValuePeatService.GetDefaultValuePeatForComboBox(millAssessmentModel.MillAssessmentID);
            // With no rows the user is warned but the grid still loads; the parameter combo is
            // then empty and the lookups by ID or name find no match.
            if (dtPeatCombo.Rows.Count < 1)
            {
                MessageBox.Show("Please save the Default value peat for this Mill Assessment");
            }
            loadSupplierPeatData();

        }

        /// <summary>
        /// Builds the peat grid. It reads the planting rows of the selected supplier list, converts
        /// them to PeatManagementVM rows and resolves each row's ParameterId from its parameter
        /// name. It then recomputes emissions, sums the footer totals, refills peatList for the
        /// combo column and binds the grid.
        /// </summary>
        private void loadSupplierPeatData()
        {
            double totalFertilizerConsumptionByKGPerHa = 0;
            double totalCO2 = 0;
            double totaltCO2 = 0;
            double totalPlantedArea = 0;
            DataTable dt = supplierService.GetPeatManagementList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));

            this.peatManagementVMList = PeatManagementMapper.convert(dt);

            foreach (PeatManagementVM pmvm in this.peatManagementVMList)
            {
                // The stored row carries the parameter name, so the ID used by the combo column is
                // looked up in dtPeatCombo by that name.
                pmvm.ParameterId = PeatManagementMapper.getPeatComboIdValueByName(this.dtPeatCombo, pmvm.ParameterName);
                // CO2Emission is computed from the row's depth of water and default value, and
                // TotalCO2 from HalnPeat and that emission; both are overwritten here on every
                // load.
                pmvm.CO2Emission = DefaultValuePeatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(pmvm.DefaultDeptOfWater, pmvm.DefValue);
                pmvm.TotalCO2 = fFBSupplierFormula.TotalCO2(pmvm.HalnPeat, pmvm.CO2Emission);


                // The sum of HalnPeat is what the footer shows as total planted area, while
                // totalPlantedArea, the sum of PlantedArea, only serves as the divisor for the
                // average emission.
                totalFertilizerConsumptionByKGPerHa += pmvm.HalnPeat;

                totalCO2 += pmvm.CO2Emission;

                totaltCO2 += pmvm.TotalCO2;

                totalPlantedArea += pmvm.PlantedArea;



            }

            // peatList is a shared field, refilled here and reused by the combo and cell-edit
            // handlers when they rebind the parameter column.
            peatList.Clear();

            foreach (DataRow row in dtPeatCombo.Rows)
            {
                peatList.Add(int.Parse(row["ID"].ToString()), row["ParameterName"].ToString());
            }

            // The column selects by Key and shows Value, so each row stores the parameter ID while
            // its cell displays the parameter name.
            GridSupPeatCol4.ItemsSource = peatList;
            GridSupPeatCol4.SelectedValuePath = "Key";
            GridSupPeatCol4.DisplayMemberPath = "Value";



            // ItemsSource is cleared before the new list is bound so the DataGrid rebuilds its
            // rows.
            GridSupPeat.ItemsSource = null;
            GridSupPeat.ItemsSource = peatManagementVMList;


            SetSupplierPeatFooterTextFields(totalFertilizerConsumptionByKGPerHa, totalCO2, totaltCO2, totalPlantedArea);
        }



        /// <summary>
        /// Writes each peat row back as a planting data update. The model carries only the chosen
        /// parameter ID, the depth of water and the PlantingDataID that identifies the row; the
        /// computed emission values are not copied into it. It runs only if
        /// validateSupllierPeatForm passes, and the grid is not reloaded afterwards.
        /// </summary>
        private void BtnSupPeatSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.validateSupllierPeatForm())
                {
                    var updatePeatValues = this.GridSupPeat.ItemsSource;


                    foreach (var item in updatePeatValues)
                    {
                        if (tryParsePeatManagementVM(item))
                        {
                            PeatManagementVM pmvm1 = (PeatManagementVM)item;
                            FFBSupplierPlantingDataModel pmvm = new FFBSupplierPlantingDataModel();
                            pmvm.PeatDefaultValue = pmvm1.ParameterId;
                            pmvm.PeatManagementValue = pmvm1.DefaultDeptOfWater;
                            pmvm.PlantingDataID = pmvm1.PlantingDataID;
                            supplierService.UpdatePlantingData(pmvm);

                        }
                    }
                    MessageBox.Show(languageTranslationService.TranslateString("Record saved successfully"));

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(languageTranslationService.TranslateString("An error occured due to ") + ex.Message);
            }
        }

        #region private functions

        /// <summary>
        /// Checks the depth of water of every peat row with Validator.isNumaric; any failure shows
        /// a message box and returns false. errMsg is assigned rather than appended, so the box
        /// holds a single line however many rows fail.
        /// </summary>
        private bool validateSupllierPeatForm()
        {
            bool flag = true;
            string errMsg = "";
            foreach (var item in this.GridSupPeat.ItemsSource)
            {
                if (tryParsePeatManagementVM(item))
                {
                    PeatManagementVM pmvm = (PeatManagementVM)item;

                    if (!Validator.isNumaric(pmvm.DefaultDeptOfWater.ToString()))
                    {
                        flag = false;
                        errMsg = this.languageTranslationService.TranslateString("Invalid value for Depth of water") + Environment.NewLine;
                    }
                }
            }
            if (!flag)
            {
                MessageBox.Show(errMsg);
                return false;

            }
            else return true;
        }

        /// <summary>
        /// Runs when a row's parameter combo changes. It decides whether the depth-of-water column
        /// GridSupPeatCol5 is editable and takes the default depth and default value of the chosen
        /// parameter. It applies them to the row the combo belongs to, recomputes all rows, rebinds
        /// the grid and updates the footer. The combo's DataContext is that row's PeatManagementVM.
        /// </summary>
        private void GridSupPeatComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                double totalFertilizerConsumptionByKGPerHa = 0;
                double totalCO2 = 0;
                double totaltCO2 = 0;
                double totalPlantedArea = 0;

                double peatManagementVM = 0;
                double defValue = 0;

                ComboBox cmbParameter = (ComboBox)sender;

                PeatManagementVM reportModelFfb = (PeatManagementVM)cmbParameter.DataContext;

                // && binds tighter than ||, so the column becomes editable when the selected value
                // is "4" or when its integer value is a multiple of 4. ID 8 gives 8 % 4 = 0 and
                // makes it editable; ID 6 gives 2 and makes it read-only. IsReadOnly applies to
                // the whole column, not just this row.
                int remainer = Converters.getIntValue(cmbParameter.SelectedValue) % 4;
                if (cmbParameter.SelectedValue != null && cmbParameter.SelectedValue.ToString().CompareTo("4") == 0 || remainer == 0)
                {
                    this.GridSupPeatCol5.IsReadOnly = false;

                }
                else if (cmbParameter.SelectedValue != null)
                {
                    this.GridSupPeatCol5.IsReadOnly = true;
                }

                // If no parameter row has the selected ID, depth and default value stay 0 and the
                // row's emission is computed from zeros. int.Parse on a null selection throws; the
                // empty catch below swallows that and the remaining steps are skipped.
                foreach (DataRow row in dtPeatCombo.Rows)
                {
                    if (int.Parse(row["ID"].ToString()) == int.Parse(cmbParameter.SelectedValue.ToString()))
                    {
                        peatManagementVM = double.Parse(row["DefaultDepthOfWater"].ToString());
                        defValue = double.Parse(row["DefValue"].ToString());
                        break;
                    }
                }


                // The changed row, matched by PlantingDataID, takes the chosen parameter's default
                // depth, so picking a parameter overwrites any depth typed earlier. All other rows
                // are recomputed from their own depth and default value so the totals cover the
                // whole grid.
                foreach (PeatManagementVM pmvm in this.GridSupPeat.ItemsSource)
                {
                    if (pmvm.PlantingDataID == reportModelFfb.PlantingDataID)
                    {
                        pmvm.CO2Emission = DefaultValuePeatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(peatManagementVM, defValue);
                        pmvm.TotalCO2 = fFBSupplierFormula.TotalCO2(pmvm.HalnPeat, pmvm.CO2Emission);
                        pmvm.DefaultDeptOfWater = peatManagementVM;
                        pmvm.ParameterId = int.Parse(cmbParameter.SelectedValue.ToString());
                    }
                    else
                    {
                        pmvm.CO2Emission = DefaultValuePeatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(pmvm.DefaultDeptOfWater, pmvm.DefValue);
                        pmvm.TotalCO2 = fFBSupplierFormula.TotalCO2(pmvm.HalnPeat, pmvm.CO2Emission);
                    }


                    totalFertilizerConsumptionByKGPerHa += pmvm.HalnPeat;

                    totalCO2 += pmvm.CO2Emission;

                    totaltCO2 += pmvm.TotalCO2;

                    totalPlantedArea += pmvm.PlantedArea;
                }


                // Both the combo column and the grid are rebound so the DataGrid shows the new
                // values; peatManagementVMList holds the same row objects that were just updated.
                this.GridSupPeatCol4.ItemsSource = null;
                this.GridSupPeatCol4.ItemsSource = peatList;
                GridSupPeatCol4.SelectedValuePath = "Key";
                GridSupPeatCol4.DisplayMemberPath = "Value";


                this.GridSupPeat.ItemsSource = null;
                this.GridSupPeat.ItemsSource = this.peatManagementVMList;

                SetSupplierPeatFooterTextFields(totalFertilizerConsumptionByKGPerHa, totalCO2, totaltCO2, totalPlantedArea);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Recomputes emissions when a text cell of the peat grid is edited, treating the typed
        /// text as the row's new depth of water. CellEditEnding fires before the edit is committed
        /// to the bound row, so the new value is read from the TextBox rather than from the row.
        /// Edits made in other editors, such as the parameter combo, are ignored here.
        /// </summary>
        private void GridSupPeat_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                if (e.EditingElement.GetType() == typeof(TextBox))
                {
                    PeatManagementVM pVM = (PeatManagementVM)(e.Row.Item);

                    TextBox columnEdit = (TextBox)e.EditingElement;

                    // Non-numeric text only shows a message; the edit is not cancelled, and the
                    // other rows and the footer keep their previous values.
                    if (Validator.isNumaric(columnEdit.Text))
                    {
                        double totalFertilizerConsumptionByKGPerHa = 0;
                        double totalCO2 = 0;
                        double totaltCO2 = 0;
                        double totalPlantedArea = 0;
                        List<PeatManagementVM> peatManagementList = new List<PeatManagementVM>();

                        double defValue = 0;

                        // The edited row's default value is taken from dtPeatCombo by its
                        // ParameterId and stays 0 if no parameter matches, while the other rows
                        // use their own DefValue.
                        foreach (DataRow row in dtPeatCombo.Rows)
                        {
                            if (int.Parse(row["ID"].ToString()) == pVM.ParameterId)
                            {
                                defValue = double.Parse(row["DefValue"].ToString());
                                break;
                            }
                        }

                        double columnEditvalue = Converters.getDoubleValue(columnEdit);



                        // Every row is recomputed and collected into a new list. Items that are
                        // not PeatManagementVM are left out of it, and the grid is rebound to that
                        // list.
                        foreach (object item in this.GridSupPeat.ItemsSource)
                        {
                            if (this.tryParsePeatManagementVM(item))
                            {
                                PeatManagementVM peatManagementVM = (PeatManagementVM)item;
                                if (peatManagementVM.PlantingDataID == pVM.PlantingDataID)
                                {
                                    peatManagementVM.CO2Emission = DefaultValuePeatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(columnEditvalue, defValue);
                                    peatManagementVM.TotalCO2 = fFBSupplierFormula.TotalCO2(peatManagementVM.HalnPeat, peatManagementVM.CO2Emission);
                                    peatManagementVM.DefaultDeptOfWater = columnEditvalue;
                                }
                                else
                                {
                                    peatManagementVM.CO2Emission = DefaultValuePeatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(peatManagementVM.DefaultDeptOfWater, peatManagementVM.DefValue);
                                    peatManagementVM.TotalCO2 = fFBSupplierFormula.TotalCO2(peatManagementVM.HalnPeat, peatManagementVM.CO2Emission);
                                }


                                totalFertilizerConsumptionByKGPerHa += peatManagementVM.HalnPeat;

                                totalCO2 += peatManagementVM.CO2Emission;

                                totaltCO2 += peatManagementVM.TotalCO2;

                                totalPlantedArea += peatManagementVM.PlantedArea;


                                peatManagementList.Add(peatManagementVM);
                            }
                        }




                        // The parameter column is rebound to peatList as well, keeping its Key and
                        // Value mapping when the grid rows are rebuilt.
                        this.GridSupPeatCol4.ItemsSource = null;
                        this.GridSupPeatCol4.ItemsSource = peatList;
                        GridSupPeatCol4.SelectedValuePath = "Key";
                        GridSupPeatCol4.DisplayMemberPath = "Value";

                        this.GridSupPeat.ItemsSource = null;
                        this.GridSupPeat.ItemsSource = peatManagementList;


                        SetSupplierPeatFooterTextFields(totalFertilizerConsumptionByKGPerHa, totalCO2, totaltCO2, totalPlantedArea);


                    }
                    else
                    {
                        MessageBox.Show(languageTranslationService.TranslateString("Invalid numeric value"));

                    }




                }
            }
            catch (Exception ex)
            {
                // Any error, including a failed cast of the edited row, is reported with the
                // translated message and leaves the grid as it was at that point.
                MessageBox.Show(languageTranslationService.TranslateString("Error ") + ex.Message);
            }

        }


        /// <summary>
        /// Fills the footer. The first argument, the HalnPeat sum, is shown as total planted area,
        /// and total tCO2 is shown as it is. The average emission is total tCO2 divided by the
        /// summed PlantedArea and rounded to two places: 120.456 over 40 gives 3.0114, shown as
        /// 3.01. Zero tCO2 over zero area gives NaN, which is replaced by 0, while a non-zero total
        /// over zero area gives infinity and is shown as it is.
        /// </summary>
        private void SetSupplierPeatFooterTextFields(double totalPeatHa, double totalCO2Emission, double totaltCO2, double totalPlantedArea)
        {

            double avgCO2Emission = Math.Round((double)(totaltCO2 / totalPlantedArea), 2);
            if (avgCO2Emission.ToString() == "NaN")
            {
                avgCO2Emission = 0;
            }
            this.txtBxSupPeatTotPlantedArea.Text = totalPeatHa.ToString();
            this.txtBxSupPeatTotEmission.Text = totaltCO2.ToString();
            this.txtBxSupPeatAvgEmission.Text = avgCO2Emission.ToString();
        }

        /// <summary>
        /// Same cast test as the other tryParse methods, for PeatManagementVM rows.
        /// </summary>
        private bool tryParsePeatManagementVM(object obj)
        {
            try
            {
                var s = (PeatManagementVM)obj;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
