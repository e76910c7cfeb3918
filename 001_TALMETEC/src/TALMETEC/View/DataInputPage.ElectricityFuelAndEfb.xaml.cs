/*
 * Handles the POME, electricity, mill fuel and EFB data-entry tabs of the mill assessment page,
 * all keyed by the current millAssessmentModel.MillAssessmentID. manualPomeSaver reads the saved
 * POME rows and the manual-calculation status, merges them with the mill's default or custom
 * parameters, recomputes tonnes per year and emission, then replaces the stored POME rows and
 * status. Each tab's Selected handler creates the service it needs, hides editing controls for
 * auditors, loads its grid and shows the latest tab comments. On the electricity grid, rows 3 and
 * 4 are derived from rows 1 and 2 and the emission coefficient loaded when the tab is selected,
 * and only rows 1 and 2 are saved. Fuel rows are added or edited in a popup window and deleted
 * after a Yes/No prompt.
 */
using TALMETEC.View.Popups;
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Xceed.Wpf.Toolkit;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Recomputes and re-saves the POME rows for the current assessment from what is already
        /// stored, without reading the POME grid. The result is a list of rows with IDs 1 to 6 and
        /// 8 to 13, written after any existing rows are deleted. savedPomeValues must hold at least
        /// 12 rows, because cells are read by fixed row index up to 11.
        /// </summary>
        public void manualPomeSaver()
        {
            // Both services are created fresh on each call. millInputFFBService is not created
            // until further down, yet it is used before then, so that field must already be set
            // when this method runs.
            this.millInputPOMEService = new MillInputPOMEService();
            this.defaultValueMillService = new DefaultValueMillService();

            // Any returned row means a POME status record already exists for this assessment. That
            // flag later switches the save from insert to delete-then-insert and from
            // InsertStatusPOME to UpdateStatusPOME.
            DataTable DtMillInputPomeCheck = millInputPOMEService.CheckingMillPOMEStatus(millAssessmentModel.MillAssessmentID);

            if (DtMillInputPomeCheck.Rows.Count > 0)
            {
                this.isMillPOMEEdit = true;
            }

            DataTable savedPomeValues = millInputPOMEService.GetPOMEValueByMillID(millAssessmentModel.MillAssessmentID);
            // Saved values (DescriptionValue) are taken by row position, not by ID: row 0 is the
            // manual POME figure and row 6 is never read.
            double _pome = Converters.getDoubleValue(savedPomeValues.Rows[0]["DescriptionValue"]);

            bool isManuallyCalculatePome = false;
            // Manual mode is on only when column 1 of the first status row reads "1". Any other
            // value, such as "0" or an empty cell, leaves the automatic calculation in force.
            if ((DtMillInputPomeCheck != null && DtMillInputPomeCheck.Rows.Count > 0) && Convert.ToString(DtMillInputPomeCheck.Rows[0][1]) == "1")
                isManuallyCalculatePome = true;

            //Pome
            double _cod = Converters.getDoubleValue(savedPomeValues.Rows[1]["DescriptionValue"]);
            // Rows 2 to 11 fall back to 0 when their cell is null. Row 1 has no such fallback and
            // goes straight through Converters.
            double _bod = (savedPomeValues.Rows[2]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[2]["DescriptionValue"]) : 0;
            double _vss = (savedPomeValues.Rows[3]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[3]["DescriptionValue"]) : 0;
            double _oil = (savedPomeValues.Rows[4]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[4]["DescriptionValue"]) : 0;
            double _ss = (savedPomeValues.Rows[5]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[5]["DescriptionValue"]) : 0;
            double _methaneCapture = (savedPomeValues.Rows[7]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[7]["DescriptionValue"]) : 0;
            double _pometpy = (savedPomeValues.Rows[8]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[8]["DescriptionValue"]) : 0;
            double _tpymanual = (savedPomeValues.Rows[9]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[9]["DescriptionValue"]) : 0;
            double _tpytotal = (savedPomeValues.Rows[10]["DescriptionValue"] != null) ? Converters.getDoubleValue(savedPomeValues.Rows[10]["DescriptionValue"]) : 0;
            // The stored emission is rounded to two decimals as it is read, so 12.3456 becomes
            // 12.35. In both branches below it is recomputed anyway.
            double _emission = (savedPomeValues.Rows[11]["DescriptionValue"] != null) ? Math.Round(Converters.getDoubleValue(savedPomeValues.Rows[11]["DescriptionValue"]), 2) : 0;


            // Parameters filled from the mill default-value table in the loop below. Any ID
            // missing from that table leaves its variable at 0.
            double _production = 0;
            double _ffbland = 0;
            double _csomillmethane = 0;
            double _sompondmethane = 0;
            double _hwpfferate = 0;
            double _cpoextrarate = 0;

            double _howorkingdays = 0;
            double _processingfac = 0;
            double _stepslaughter = 0;
            double _production2 = 0;
            double _codremovalden = 0;


            double _methaneGas = 0;

            double _cagcodload = 0;

            double _ch4emission = 0;
            double _cpometh = 0;


            // Total FFB processed for the assessment. Only the automatic branch uses it.
            double SumTotalFFbProcesed = 0;

            DataTable dtcheckSumTotalFFbProcesed = millInputFFBService.GetFFBValueTotal(this.millAssessmentModel.MillAssessmentID);
            if (dtcheckSumTotalFFbProcesed.Rows.Count > 0)
            {
               
                // An empty totalFfbProcessed cell is treated as "0" so that double.Parse does not
                // throw. Any other non-numeric text would still throw.
                SumTotalFFbProcesed = double.Parse(dtcheckSumTotalFFbProcesed.Rows[0]["totalFfbProcessed"].ToString() ==""?"0": dtcheckSumTotalFFbProcesed.Rows[0]["totalFfbProcessed"].ToString());
            }

            // The selected mill ID and language code come from Application.Current.Properties.
            // int.Parse fails if the mill ID is missing or not numeric.
            DataTable dtecode = defaultValueMillService.GetDefaultValueMillForUser(
               int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
               Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(),
                this.millAssessmentModel.MillAssessmentID
            );


            //get value from table and push to variable

            foreach (DataRow dr in dtecode.Rows)
            {
                // A row's custom value wins when it is non-empty; otherwise its default is used.
                // For example, CustomValue "" with DefaultValue "3.2" gives 3.2, and CustomValue
                // "4" gives 4. IDs are compared as strings, and rows with other IDs are ignored.
                if (dr["ID"].ToString() == "1") // _production
                {
                    _production = double.Parse(dr["CustomValue"].ToString()==""?dr["DefaultValue"].ToString(): dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "2") // _ffbland
                {
                    _ffbland = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "5") // _csomillmethane
                {
                    _csomillmethane = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "6") // _sompondmethane
                {
                    _sompondmethane = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "7") // _hwpfferate
                {
                    _hwpfferate = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "8") // _cpoextrarate
                {
                    _cpoextrarate = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }

                else if (dr["ID"].ToString() == "17") // _howorkingdays
                {
                    _howorkingdays = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "18") // _processingfac
                {
                    _processingfac = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "19") // _stepslaughter
                {
                    _stepslaughter = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }

            }


            //// Carry out calculation
            _methaneGas = millInputPOMEFormula.Diverted_To_Energy(_csomillmethane, _sompondmethane);

            // Total CH4 lost is computed from the mill and pond methane shares, the rate in
            // _hwpfferate, the diverted methane from the line above and the rate in _cpoextrarate.
            _ch4emission = millInputPOMEFormula.Total_CH4_lost_to_atmosphere(_csomillmethane, _sompondmethane,
                    _hwpfferate, _methaneGas, _cpoextrarate);

               // Worked example: with _csomillmethane 20 and _hwpfferate 50, the result is 20 +
               // (80 × 50 / 100) = 60.
               _cagcodload = _csomillmethane + ((100 - _csomillmethane) * _hwpfferate / 100);
               // Worked example: with cso 20, som 50, hwp 50, _methaneGas 10 and cpo 30, the
               // result is 20 + 80 × 0.5 × 0.5 + 10 × 0.3 = 20 + 20 + 3 = 43.
               _cpometh = _csomillmethane + ((100 - _csomillmethane) * (_sompondmethane / 100) * (_hwpfferate / 100)) + (_methaneGas * (_cpoextrarate / 100));


            millInputPOMEFormula.COD_Removed_During_Digestion(Converters.getDoubleValue(txtMillPome7), Converters.getDoubleValue(txtMillPome8));


            // In manual mode the saved row-0 POME figure becomes the yearly total. The emission
            // comes from the COD removed, which is derived from the saved methane-capture and POME
            // t/yr values, together with vss, oil and ss.
            if (isManuallyCalculatePome)
            {

                _tpytotal = _pome;

                _codremovalden = millInputPOMEFormula.COD_Removed_During_Digestion(Converters.getDoubleValue(_methaneCapture), Converters.getDoubleValue(_pometpy));

                _emission = Math.Round( millInputPOMEFormula.CH4_t_year_Yes(_pome, _codremovalden, Converters.getDoubleValue(_vss), Converters.getDoubleValue(_oil), Converters.getDoubleValue(_ss)),2);
               
            }   
            else
            {
                    // In automatic mode the yearly POME total is derived from total FFB processed
                    // and the production parameter (ID 1), then rounded to two decimals.
                    _tpytotal = Math.Round(millInputPOMEFormula.POME_t_yearNo(SumTotalFFbProcesed, _production),2);

                // Here the arguments go in the order vss, ss, oil, while the manual branch passes
                // vss, oil, ss. Each order has to match its own formula's parameter list.
                _emission =
                        Math.Round(
                              millInputPOMEFormula.CH4_t_year_No(
                                    Converters.getDoubleValue(_vss),
                                    Converters.getDoubleValue(_ss),
                                     Converters.getDoubleValue(_oil),
                                     Converters.getDoubleValue(_tpytotal),
                                    _ffbland,
                                    _ch4emission,
                                    _cagcodload,
                                    _cpometh
                            ),
                        2);
                }


            this.defaultValuePlantationService = new DefaultValuePlantationService();
            this.defaultValueFertiliserService = new DefaultValueFertiliserService();

            // Plantation defaults are read later by fixed row index, some through column index 3
            // and one through DefaultValue. The table's row order therefore decides which
            // parameter each variable receives.
            DataTable dtcalc = defaultValuePlantationService.GetDefaultValuePlantationForUser(
                int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(),
                this.millAssessmentModel.MillAssessmentID
            );

            // Fertiliser rows 10 and 11 supply the N percentages. double.Parse throws if those
            // cells are empty.
            DataTable dtn = defaultValueFertiliserService.GetDefaultValueFertiliserForUser(this.millAssessmentModel.MillAssessmentID);

            var _ption20 = Converters.getDoubleValue(dtcalc.Rows[3][3]);
            var _nconPOMEsludge = double.Parse(dtn.Rows[11]["%N"].ToString());
            var _fertiliserpric = Converters.getDoubleValue(dtcalc.Rows[4][3]);
            var _mineralfertifact = Converters.getDoubleValue(dtcalc.Rows[6]["DefaultValue"]);
            var _nthroroff = double.Parse(dtn.Rows[10]["NLostThroughRunOff"].ToString());
            var _costmineralfertiliser = Converters.getDoubleValue(dtcalc.Rows[5][3]);
            var _nvolatil = double.Parse(dtn.Rows[11]["NLostThroughVolatilisation"].ToString());

            // Takes its inputs from the txtMillPome10 and txtMillPome3 text boxes, not from the
            // saved rows. For example, 10 / 100 × 200 × 2 / 100 = 0.4.
            var _nsludge = (Converters.getDoubleValue(txtMillPome10) / 100 * Converters.getDoubleValue(txtMillPome3) * _nconPOMEsludge) / 100;
             Math.Round(_nsludge, 2);
             Math.Round(
            _ption20 * double.Parse("1.57") * (
                (_nsludge * _fertiliserpric) +
                (_nsludge * ((_nvolatil / 100) * _mineralfertifact + (_nthroroff / 100) * _costmineralfertiliser))), 2);


            List<MillInputPOMEModel> millInputPOMEModelList = new List<MillInputPOMEModel>();

            // millInputFFBService is replaced by a new instance here, after its earlier use for
            // the FFB total.
            this.millInputFFBService = new MillInputFFBService();
            DataTable dtFFBValue = this.millInputFFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);

            // Reads the production parameter again with the same custom-over-default rule as the
            // first loop. It gives the same value, because dtecode has not changed.
            foreach (DataRow dr in dtecode.Rows)
            {
                if (dr["ID"].ToString() == "1") // _production
                {
                    _production = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
            }

            // Sums SupplierProduction over every FFB row. For example, rows of 100 and 250 give
            // 350, and no rows give 0.
            _production2 = 0;

            foreach (DataRow dr in dtFFBValue.Rows)
            {
                _production2 = _production2 + Converters.getDoubleValue(dr["SupplierProduction"]);
            }



            // IDs 1 to 6 are written back with the values just read. No row with ID 7 is written,
            // which matches saved row 6 never being read.
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 1, Value = Converters.getDoubleValue(_pome), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 2, Value = Converters.getDoubleValue(_cod), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 3, Value = Converters.getDoubleValue(_bod), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 4, Value = Converters.getDoubleValue(_vss), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 5, Value = Converters.getDoubleValue(_oil), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 6, Value = Converters.getDoubleValue(_ss), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 8, Value = Converters.getDoubleValue(_methaneCapture), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 9, Value = Converters.getDoubleValue(_pometpy), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            // ID 11 takes the saved row-9 value. ID 13 takes the emission recomputed in whichever
            // branch ran.
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 11, Value = Converters.getDoubleValue(_tpymanual), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 13, Value = Converters.getDoubleValue(_emission), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });

            //save ID 10 for 'COD Removed During Digestion (kg/m3)'
            millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 10, Value = millInputPOMEFormula.COD_Removed_During_Digestion(Converters.getDoubleValue(_methaneCapture), Converters.getDoubleValue(_pometpy)), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });

            // ID 12 is the saved manual figure in manual mode. Otherwise it is recomputed from the
            // summed SupplierProduction, unrounded, which is a different input from the
            // totalFfbProcessed used for _tpytotal.
            if (isManuallyCalculatePome)
            {
                millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 12, Value = Converters.getDoubleValue(_pome), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            }
            else
            {
                millInputPOMEModelList.Add(new MillInputPOMEModel { ID = 12, Value = millInputPOMEFormula.POME_t_yearNo(_production2, _production), MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            }

            // Existing rows are deleted before the inserts so the assessment does not end up with
            // two copies of each ID. The delete must come before the insert loop.
            if (this.isMillPOMEEdit)
            {
                millInputPOMEService.DeletePOMEValue(new MillInputPOMEModel { MillAssessmentID = this.millAssessmentModel.MillAssessmentID });
            }

            foreach (MillInputPOMEModel millInputPOMEModel in millInputPOMEModelList)
            {
                millInputPOMEService.InsertPOMEValue(millInputPOMEModel);
            }

            if (this.isMillPOMEEdit)
            {
                // Status 1 marks manual mode and 0 marks automatic, which is the same "1" test
                // used when the status is read at the top.
                millInputPOMEService.UpdateStatusPOME(new MillInputPOMEModel { MillAssessmentID = this.millAssessmentModel.MillAssessmentID, Status = (isManuallyCalculatePome) ? 1 : 0 });
            }
            else
            {
                millInputPOMEService.InsertStatusPOME(new MillInputPOMEModel { MillAssessmentID = this.millAssessmentModel.MillAssessmentID, Status = (isManuallyCalculatePome) ? 1 : 0 });
            }
        }


        // Methods
        #region Electricity
        private void tbItmElect_Selected(object sender, RoutedEventArgs e)
        {
            // Services and userComments are recreated each time the tab is selected. Later
            // handlers on this tab, including the save, depend on these fields being set here
            // first.
            this.millInputElectricityService = new MillInputElectricityService();
            this.defaultValueMillService = new DefaultValueMillService();

            userComments = new UserComments();

            // Auditors get a read-only view: the save button is hidden and the value column cannot
            // be edited.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnMillElectricitySave.Visibility = System.Windows.Visibility.Hidden;
                GrdColElec4.IsReadOnly = true;
            }

            //Fill 'Electricity Generation Parameter'
            List<MillInputElectricityModel> millInputElectricityModelList = this.millInputElectricityService.GetElectricityValueAsList(this.millAssessmentModel.MillAssessmentID);

            // The emission coefficient is taken from the mill default row with ID 12, custom value
            // first. If no such row exists, the field keeps whatever value it already held.
            DataTable dtdefaultValueMill = defaultValueMillService.GetDefaultValueMillForUser(
                int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(),
                this.millAssessmentModel.MillAssessmentID
            );

            foreach (DataRow dr in dtdefaultValueMill.Rows)
            {
                if (dr["ID"].ToString() == "12") // Electricity Emission Coefficient 
                    this.millElectricityEmissionCoefficientValue = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
            }

            // The grid source is set before ReLoadMillElectricityGridData because that method
            // reads its rows from MillElectricityGrid.ItemsSource.
            MillElectricityGrid.ItemsSource = millInputElectricityModelList;
            this.ReLoadMillElectricityGridData();

            this._loadMillElectricityTabComments();
        }

        /// <summary>
        /// Saves the typed comment under the electricity-tab constant, with the user ID and name
        /// taken from application properties. The box is cleared and the list reloaded only on
        /// success. Any exception is written to the console and the typed text stays in place.
        /// </summary>
        private void BtnMillElectricityCommentSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserCommentModel userCommentModel = new UserCommentModel();
                userCommentModel.comment_constants = Constants.MILL_ELETRICITY_TAB;
                userCommentModel.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                userCommentModel.created_by_id = Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]);
                userCommentModel.created_date = DateTime.Now;
                userCommentModel.jhi_comment = millElectricityTabCommentTxt.Text;
                userCommentModel.user_name = Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString();

                userComments.InsertComment(userCommentModel);
                millElectricityTabCommentTxt.Text = "";
                this._loadMillElectricityTabComments();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Fetches every comment for this assessment and tab but displays only the first three, in
        /// the order the service returns them. The label still shows the full count.
        /// </summary>
        private void _loadMillElectricityTabComments()
        {
            List<UserCommentVM> commentVMList = new List<UserCommentVM>();
            List<UserCommentModel> commentModelList = new List<UserCommentModel>();
            commentModelList.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID,
                Constants.MILL_ELETRICITY_TAB));

            int iii = 0;
            foreach (UserCommentModel model in commentModelList)
            {
                if (iii < 3)
                {
                    iii++;
                    commentVMList.Add(new UserCommentVM
                    {
                        UserId = model.created_by_id,
                        UserComment = model.jhi_comment,
                        UserName = model.user_name
                    });
                }
            }
            // For example, five stored comments show three entries under the label "Comments -
            // (5)".
            lblCommentElectricity.Content = "Comments - (" + commentModelList.Count + ")";
            MillElectricityTabComment.ItemsSource = commentVMList;
        }
        /// <summary>
        /// Makes a single pass in grid order. Rows 3 and 4 use the generated and exported values
        /// seen earlier in the same pass, so rows 1 and 2 must come before them. If they do not,
        /// rows 3 and 4 are computed from 0. When an edited model is passed, its value is copied
        /// onto the row with the same ID before the calculation.
        /// </summary>
        private void ReLoadMillElectricityGridData(MillInputElectricityModel _millInputElectricityModelPrm = null)
        {
            double electricityGeneratedValue = 0;
            double electricityExportedValue = 0;
            List<MillInputElectricityModel> millInputElectricityModelList = new List<MillInputElectricityModel>();
            foreach (MillInputElectricityModel millInputElectricityModel in MillElectricityGrid.ItemsSource) //Calculate Electricity based on user input entered
            {
                if (_millInputElectricityModelPrm != null && millInputElectricityModel.ID == _millInputElectricityModelPrm.ID)
                {
                    millInputElectricityModel.DescriptionValue = _millInputElectricityModelPrm.DescriptionValue;
                }

                if (millInputElectricityModel.ID == 1)
                {
                    electricityGeneratedValue = millInputElectricityModel.DescriptionValue;
                }
                else if (millInputElectricityModel.ID == 2)
                {
                    electricityExportedValue = millInputElectricityModel.DescriptionValue;
                }
                else if (millInputElectricityModel.ID == 3) // Calculate Grid Electricity
                {
                    millInputElectricityModel.DescriptionValue = millInputElectricityFormula.GridElectricity(electricityGeneratedValue, this.millElectricityEmissionCoefficientValue);
                }
                else if (millInputElectricityModel.ID == 4)  // Calculate Electricity Credit
                {
                    millInputElectricityModel.DescriptionValue = millInputElectricityFormula.ElectricityCredit(electricityExportedValue, this.millElectricityEmissionCoefficientValue);
                }
                millInputElectricityModelList.Add(millInputElectricityModel);
            }

            // Setting ItemsSource to null and then to a new list makes the DataGrid rebind, so the
            // recalculated rows 3 and 4 are shown.
            MillElectricityGrid.ItemsSource = null;
            MillElectricityGrid.ItemsSource = millInputElectricityModelList;
        }

        /// <summary>
        /// Rejects the edit with a message when the emission coefficient is 0 or the text is not
        /// numeric, leaving the model unchanged. Otherwise it stores the value in both
        /// DescriptionValue and Value and recalculates the derived rows.
        /// </summary>
        private void MillElectricityGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The cast assumes the column edits through a TextBox; any other editing element would
            // throw here.
            TextBox editingTb = (TextBox)e.EditingElement;
            MillInputElectricityModel millInputElectricityModel = (MillInputElectricityModel)e.Row.Item;

            if (millElectricityEmissionCoefficientValue == 0)
            {
                MessageBox.Show(languageTranslationService.TranslateString("The Default Electricity Emission Coefficient value and the Custom Electricity Emission Coefficient value cannot be empty!Please key in a custom value for Electricity Emission Coefficient"));
                return;
            }

            if (!Validator.isNumaric(editingTb.Text))
            {
                MessageBox.Show(languageTranslationService.TranslateString("Invalid Numeric value"));
                return;
            }

            millInputElectricityModel.DescriptionValue = Converters.getDoubleValue(editingTb);
            millInputElectricityModel.Value = millInputElectricityModel.DescriptionValue;

            this.ReLoadMillElectricityGridData(millInputElectricityModel);
        }

        private void MillElectricityGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            TextBox editingTb = (TextBox)e.EditingElement;
            MillInputElectricityModel millInputElectricityModel = (MillInputElectricityModel)e.Row.Item;
            //Enable or Disable row editing
            if (millInputElectricityModel.ID == 3 || millInputElectricityModel.ID == 4)
            {
                // Rows 3 and 4 are derived values, so their editor is disabled and only rows 1 and
                // 2 take user input.
                editingTb.IsEnabled = false;
            }
        }
        /// <summary>
        /// Deletes all electricity values for the assessment and then inserts only rows 1 and 2.
        /// Rows 3 and 4 are not stored and are recomputed whenever the tab is selected.
        /// millInputElectricityService must already be set by tbItmElect_Selected.
        /// </summary>
        private void BtnMillElectricitySave_Click(object sender, RoutedEventArgs e)
        {
            millInputElectricityService.DeleteElectricityValue(this.millAssessmentModel.MillAssessmentID);

            foreach (MillInputElectricityModel millInputElectricityModel in MillElectricityGrid.ItemsSource)
            {
                if (millInputElectricityModel.ID == 1 || millInputElectricityModel.ID == 2)
                {
                    millInputElectricityModel.MillAssessmentID = this.millAssessmentModel.MillAssessmentID;
                    millInputElectricityModel.Value = millInputElectricityModel.DescriptionValue;
                    millInputElectricityService.InsertElectricityValue(millInputElectricityModel);
                }
            }
            MessageBox.Show(languageTranslationService.TranslateString("Record saved successfully"));
        }
        #endregion Electricity

        #region Mill Grid logic


        #region Mill Grid Fuel
        private void tbItmMillFuel_Selected(object sender, RoutedEventArgs e)
        {
            userComments = new UserComments();
            // For auditors, the add button and grid column 6 are hidden.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnMillFuelAdd.Visibility = System.Windows.Visibility.Hidden;
                GrdColMillF6.Visibility = System.Windows.Visibility.Hidden;
            }

            this.millInputMillFuelService = new MillInputMillFuelService();
            loadMillFuelGridData();

            this._loadMillMillFuelTabComments();

        }

        /// <summary>
        /// Same flow as the electricity comment save, under the mill-fuel constant. Here the list
        /// is reloaded before the text box is cleared.
        /// </summary>
        private void BtnMillMillFuelCommentSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserCommentModel userCommentModel = new UserCommentModel();
                userCommentModel.comment_constants = Constants.MILL_MILL_FUEL_TAB;
                userCommentModel.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                userCommentModel.created_by_id = Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]);
                userCommentModel.created_date = DateTime.Now;
                userCommentModel.jhi_comment = millMillFuelTabCommentTxt.Text;
                userCommentModel.user_name = Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString();

                userComments.InsertComment(userCommentModel);
                this._loadMillMillFuelTabComments();
                millMillFuelTabCommentTxt.Text = "";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows at most the first three mill-fuel comments, while the label carries the total
        /// count.
        /// </summary>
        private void _loadMillMillFuelTabComments()
        {
            List<UserCommentVM> commentVMList = new List<UserCommentVM>();
            List<UserCommentModel> commentModelList = new List<UserCommentModel>();
            commentModelList.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID,
                Constants.MILL_MILL_FUEL_TAB));

            int iii = 0;
            foreach (UserCommentModel model in commentModelList)
            {
                if (iii < 3)
                {
                    iii++;
                    commentVMList.Add(new UserCommentVM
                    {
                        UserId = model.created_by_id,
                        UserComment = model.jhi_comment,
                        UserName = model.user_name
                    });
                }
            }
            lblCommentMillFuel.Content = "Comments - (" + commentModelList.Count + ")";
            MillMillFuelTabComment.ItemsSource = commentVMList;
        }

        /// <summary>
        /// load mill fuel grid
        /// </summary>
        public void loadMillFuelGridData()
        {
            // Reloads the grid from the service. Setting ItemsSource to null first makes the grid
            // rebind even when a list is assigned again.
            List<MillFuelVM> millFuelVMList = this.millInputMillFuelService.GetMillFuelValueAsList(millAssessmentModel.MillAssessmentID);

            MillFuelGrid.ItemsSource = null;
            MillFuelGrid.ItemsSource = millFuelVMList;
        }

        /// <summary>
        ///  mill fuel add button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMillFuelAdd_Click(object sender, RoutedEventArgs e)
        {
            // Opens the fuel window with -1 as the fuel ID, where the edit button passes a real
            // ID, together with this page and the assessment ID. Show does not block, so this
            // handler returns at once.
            this.millFuelWindow = new MillFuelWindow(this, -1, this.millAssessmentModel.MillAssessmentID);
            this.millFuelWindow.Show();
        }

        /// <summary>
        // mill grid edit button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMillFuelGridEdit_Click(object sender, RoutedEventArgs e)
        {
            // The fuel ID is read from the clicked button's Tag; int.Parse throws if the Tag is
            // missing or not numeric.
            int millFuelID = int.Parse(((Button)sender).Tag.ToString());
            this.millFuelWindow = new MillFuelWindow(this, millFuelID, this.millAssessmentModel.MillAssessmentID);
            this.millFuelWindow.Show();
        }

        /// <summary>
        /// mill grid delete button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMillFuelGridDelete_Click(object sender, RoutedEventArgs e)
        {
            int millFuelID = int.Parse(((Button)sender).Tag.ToString());

            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show(languageTranslationService.TranslateString("Do you want to delete this record?"),
                 languageTranslationService.TranslateString("Delete"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                // Deletes by MillFuelID alone, then confirms the deletion and reloads the grid so
                // the removed row disappears.
                this.millInputMillFuelService.DeleteMillFuelValues(new MillInputMillFuelModel { MillFuelID = millFuelID });
                MessageBox.Show(languageTranslationService.TranslateString("Record was deleted successfully"));
                loadMillFuelGridData();
            }
        }
        #endregion

        #region EFB

        private void tbItmEfb_Selected(object sender, RoutedEventArgs e)
        {
            userComments = new UserComments();
            // For auditors, the EFB save button is hidden and the value column is made read-only.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnEFBSave.Visibility = System.Windows.Visibility.Hidden;
                GrdColMillEFB4.IsReadOnly = true;
            }
            this.millInputEFBService = new MillInputEFBService();
            loadMillEFBGridData();
            this._loadMillEfbTabComments();
        }

        /// <summary>
        /// Same comment-save flow as the other tabs, under the EFB constant.
        /// </summary>
        private void BtnMillEfbnCommentSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserCommentModel userCommentModel = new UserCommentModel();
                userCommentModel.comment_constants = Constants.MILL_EFB_TAB;
                userCommentModel.mill_assessment_id = millAssessmentModel.MillAssessmentID;
                userCommentModel.created_by_id = Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]);
                userCommentModel.created_date = DateTime.Now;
                userCommentModel.jhi_comment = millEfbTabCommentTxt.Text;
                userCommentModel.user_name = Application.Current.Properties[Constants.APP_PROPERTY_USERNAME].ToString();

                userComments.InsertComment(userCommentModel);
                this._loadMillEfbTabComments();
                millEfbTabCommentTxt.Text = "";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows at most the first three EFB comments, while the label carries the total count.
        /// </summary>
        private void _loadMillEfbTabComments()
        {
            List<UserCommentVM> commentVMList = new List<UserCommentVM>();
            List<UserCommentModel> commentModelList = new List<UserCommentModel>();
            commentModelList.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID,
                Constants.MILL_EFB_TAB));

            int iii = 0;
            foreach (UserCommentModel model in commentModelList)
            {
                if (iii < 3)
                {
                    iii++;
                    commentVMList.Add(new UserCommentVM
                    {
                        UserId = model.created_by_id,
                        UserComment = model.jhi_comment,
                        UserName = model.user_name
                    });
                }
            }
            lblCommentEfb.Content = "Comments - (" + commentModelList.Count + ")";
            MillEfbTabComment.ItemsSource = commentVMList;
        }

        private void BtnMillEfbGridEditInfo_Click(object sender, RoutedEventArgs e)
        {
            // A new info window is created and shown without blocking on every click.
            this.efbOtherDescWindow = new EfbOtherDescWindow();
            this.efbOtherDescWindow.Show();
        }
        #endregion
        #endregion
    }
}
