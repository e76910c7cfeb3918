/*
 * Lets the user copy fertiliser default values from one assessment year into the mill assessment
 * the window was opened for. The constructor fills the year combo box, either from the remote
 * service (through DataSyncer) or from the local assessment table, depending on the selected-mill
 * application property. BtnClone_Click re-tests that same property so that it reads the combo key
 * the same way, fetches the source rows, and passes each one to saveVal or saveValFromObj. Both of
 * those build a model for currentMillAssessmentModel and insert it under the next free ID. The
 * calling page is then reloaded and the window closes.
 */
using TALMETEC.Helpers;
using TALMETEC.View;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataModel.WebIntegration;
using WELVIRIO.Constants;
using GarveLin.Data.DataService;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace WELVIRIO.View.Popups
{
    /// <summary>
    /// Interaction logic for CloneFertilizerDefaultValueWindow.xaml
    /// </summary>
    public partial class CloneFertilizerDefaultValueWindow : Window
    {
        DefaultValuePage defaultValuePage;
        AssessmentService assessmentService;
        MillService millService;
        DataSyncer dataSyncer;
        DefaultValueFertiliserService defaultValueFertiliserService;
        /// <summary>
        /// Filled only on the local path of the constructor; the remote path never sets it.
        /// </summary>
        List<AssessmentModel> assessmentList;
        /// <summary>
        /// The assessment that receives every copied row; source rows never change it.
        /// </summary>
        MillAssessmentModel currentMillAssessmentModel;
        public CloneFertilizerDefaultValueWindow(DefaultValuePage _defaultValuePage, MillAssessmentModel _currentMillAssessmentModel)
        {
            InitializeComponent();
            defaultValuePage = _defaultValuePage;
            currentMillAssessmentModel = _currentMillAssessmentModel;
            assessmentService = new AssessmentService();
            assessmentService = new AssessmentService();
            defaultValueFertiliserService = new DefaultValueFertiliserService();
            millService = new MillService();
            dataSyncer = new DataSyncer();
            List<KeyValuePair<int, string>> keyvalue1 = new List<KeyValuePair<int, string>>();
            // A selected mill ID other than -1 takes the remote path, and the combo keys become
            // mill assessment IDs. With -1, the local path is taken and the keys are assessment
            // IDs.
            if (int.Parse(Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()) != -1)
            {
                // Without a connection the combo stays empty, so a later click on Clone copies
                // nothing and only reloads the page.
                if(dataSyncer._connectionChecker())
                {
                    List<MillAssessment> pullAssessmentYearList = dataSyncer.pullAssessmentYearList(long.Parse(System.Windows.Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                    if(pullAssessmentYearList!=null)
                    {
                        foreach(MillAssessment add in pullAssessmentYearList)
                      {
                        // The key is the remote mill assessment id, converted to int through its
                        // text. The shown text is the nested assessment year.
                        keyvalue1.Add(new KeyValuePair<int, string>(int.Parse(add.id.ToString()), add.assessmentYear.assessmentYear.ToString()));
                      }
                    }

                }
                else
                {
                    // The window stays open with an empty list. The user can only close it or
                    // click Clone, which copies nothing.
                    MessageBox.Show("Please make sure you have a proper internet connection");
                }
                
            }
            else
            {
                // The local assessments are looked up with the same selected-mill property value
                // that chose this branch.
                assessmentList = assessmentService.GetAll(int.Parse(Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                foreach (AssessmentModel add in assessmentList)
                {
                    // Here the key is the local AssessmentID, not a mill assessment ID.
                    // BtnClone_Click turns it into a mill assessment before reading any rows.
                    keyvalue1.Add(new KeyValuePair<int, string>(add.AssessmentID, add.AssessmentYear + ""));
                }
            }
            // Set the items 
            combxAssessmentYear.Items.Clear();
            // With SelectedValuePath set to Key, SelectedValue in BtnClone_Click is the int key
            // and not the display text.
            combxAssessmentYear.ItemsSource = keyvalue1;
            combxAssessmentYear.SelectedValuePath = "Key";
            combxAssessmentYear.DisplayMemberPath = "Value";
        }

        private void BtnClone_Click(object sender, RoutedEventArgs e)
        {
            if (int.Parse(Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()) != -1)
            {
                if (combxAssessmentYear.SelectedValue != null)
                {
                    // On this path the key is already a mill assessment ID, so it goes straight to
                    // the remote fetch.
                    long currentAssessmentYearId = long.Parse(combxAssessmentYear.SelectedValue.ToString());
                    foreach (DefaultValueFertiliserForUser i in dataSyncer.pullCustomFertilzerValeusByMillAssessmentId(currentAssessmentYearId))
                    {
                        // Each remote record is inserted one at a time. Each insert reads the
                        // current maximum ID, so the order of calls decides the new IDs.
                        saveValFromObj(i);
                    }
                }
            }
            else
            {
                if (combxAssessmentYear.SelectedValue != null)
                {
                    // On the local path the key is an AssessmentID, which has to be paired with
                    // the selected mill to find the mill assessment.
                    int currentAssessmentYearId = int.Parse(combxAssessmentYear.SelectedValue.ToString());
                    //Get the Selected Mill Assessment From Mill Ids
                    MillAssessmentModel millAssessment = millService.GetMillAssessment(int.Parse(Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), currentAssessmentYearId);
                    // If the mill has no assessment for that year, nothing is copied, but the page
                    // is still reloaded below.
                    if (millAssessment != null)
                    {
                        // The returned table uses column names such as "%N". saveVal reads the
                        // columns by exactly those names.
                        DataTable dt = defaultValueFertiliserService.GetUserDefaultValue(millAssessment.MillAssessmentID);
                        foreach (DataRow i in dt.Rows)
                        {
                            saveVal(i);
                        }
                    }
                }
            }
            
            // Runs after all inserts, and also when no year was chosen, so the page always shows
            // the current state before the window closes.
            defaultValuePage.loadDefFertilizerData();
            Close();
        }
        public void saveVal(DataRow dt)
        {
            DefaultValueFertiliserModel defaultValueFertiliserModel = new DefaultValueFertiliserModel();

            // Copies are tied to the target assessment passed to the constructor, not to the
            // source year the row came from.
            defaultValueFertiliserModel.millAssessmentId = currentMillAssessmentModel.MillAssessmentID;
            // A database null arrives from the DataRow indexer as DBNull.Value, not null.
            // DBNull.Value.ToString() gives an empty string, so null text cells are stored as "".
            defaultValueFertiliserModel.CommonName = dt["CommonName"] != null ? dt["CommonName"].ToString() : "";
            defaultValueFertiliserModel.ShortName = dt["ShortName"] != null ? dt["ShortName"].ToString() : "";
            defaultValueFertiliserModel.N = dt["%N"] != null ? dt["%N"].ToString() : "";

            defaultValueFertiliserModel.MgO = dt["%MgO"] != null ? dt["%MgO"].ToString() : "";
            defaultValueFertiliserModel.K2O = dt["%K2O"] != null ? dt["%K2O"].ToString() : "";
            defaultValueFertiliserModel.P2O5 = dt["%P2O5"] != null ? dt["%P2O5"].ToString() : "";
            defaultValueFertiliserModel.Ca = dt["%Ca"] != null ? dt["%Ca"].ToString() : "";
            defaultValueFertiliserModel.S = dt["%S"] != null ? dt["%S"].ToString() : "";
            defaultValueFertiliserModel.CuO = dt["%CuO"] != null ? dt["%CuO"].ToString() : "";
            defaultValueFertiliserModel.FeSO4 = dt["%FeSO4"] != null ? dt["%FeSO4"].ToString() : "";
            defaultValueFertiliserModel.B2O3 = dt["%B2O3"] != null ? dt["%B2O3"].ToString() : "";
            defaultValueFertiliserModel.ZnO = dt["%ZnO"] != null ? dt["%ZnO"].ToString() : "";

            defaultValueFertiliserModel.MaterialKgCO2et = dt["MaterialKgCO2et"] != null ? dt["MaterialKgCO2et"].ToString() : "";
            defaultValueFertiliserModel.NLostThroughRunOff = dt["NLostThroughRunOff"] != null ? dt["NLostThroughRunOff"].ToString() : "";
            defaultValueFertiliserModel.NLostThroughVolatilisation = dt["NLostThroughVolatilisation"] != null ? dt["NLostThroughVolatilisation"].ToString() : "";
            // IsNull catches DBNull, so an empty cell becomes 0. A value that is not whole-number
            // text, such as "2.5", makes int.Parse throw, and rows after it are not copied.
            defaultValueFertiliserModel.NFromUrea = !dt.IsNull("NFromUrea") ? int.Parse(dt["NFromUrea"].ToString()) : 0;
            defaultValueFertiliserModel.NFromAmmoniumNitrate = !dt.IsNull("NFromAmmoniumNitrate") ? int.Parse(dt["NFromAmmoniumNitrate"].ToString()) : 0;
            defaultValueFertiliserModel.NFromAmmoniumSulphate = !dt.IsNull("NFromAmmoniumSulphate") ? int.Parse(dt["NFromAmmoniumSulphate"].ToString()) : 0;
            defaultValueFertiliserModel.NFromAmmoniumChloride = !dt.IsNull("NFromAmmoniumChloride") ? int.Parse(dt["NFromAmmoniumChloride"].ToString()) : 0;
            defaultValueFertiliserModel.NFromDiammoniumPhosphate = !dt.IsNull("NFromDiammoniumPhosphate") ? int.Parse(dt["NFromDiammoniumPhosphate"].ToString()) : 0;
            defaultValueFertiliserModel.P2O5FromDiammoniumPhosphate = !dt.IsNull("P2O5FromDiammoniumPhosphate") ? int.Parse(dt["P2O5FromDiammoniumPhosphate"].ToString()) : 0;
            defaultValueFertiliserModel.P2O5FromTripleSuperPhosphate = !dt.IsNull("P2O5FromTripleSuperPhosphate") ? int.Parse(dt["P2O5FromTripleSuperPhosphate"].ToString()) : 0;
            defaultValueFertiliserModel.P2O5FromRockPhosphate = !dt.IsNull("P2O5FromRockPhosphate") ? int.Parse(dt["P2O5FromRockPhosphate"].ToString()) : 0;
            defaultValueFertiliserModel.K2OFromPotassiumChloride = !dt.IsNull("K2OFromPotassiumChloride") ? int.Parse(dt["K2OFromPotassiumChloride"].ToString()) : 0;
            defaultValueFertiliserModel.K2OFromPotassiumSulphate = !dt.IsNull("K2OFromPotassiumSulphate") ? int.Parse(dt["K2OFromPotassiumSulphate"].ToString()) : 0;
            // Every copied row gets an empty Reference, whatever the source row held.
            defaultValueFertiliserModel.Reference = "";
            // The ID is read again for each row. If the maximum is 41, the first copy gets 42 and
            // the next call sees 42 and gives 43. This only holds because each insert finishes
            // before the next read.
            defaultValueFertiliserModel.ID = (decimal)(defaultValueFertiliserService.GetMaxIDForUser() + 1);
            defaultValueFertiliserService.InsertDefaultValueFertiliser(defaultValueFertiliserModel, Constants.Constants.USER_ROLE);

        }
        /// <summary>
        /// Mirrors saveVal for records fetched from the remote service, with the same target
        /// assessment, empty Reference and next-ID rule.
        /// </summary>
        public void saveValFromObj(DefaultValueFertiliserForUser dt)
        {
            DefaultValueFertiliserModel defaultValueFertiliserModel = new DefaultValueFertiliserModel();

            defaultValueFertiliserModel.millAssessmentId = currentMillAssessmentModel.MillAssessmentID;
            // Null text properties become "". Any other value is stored through its ToString form.
            defaultValueFertiliserModel.CommonName = dt.commonName != null ? dt.commonName.ToString() : "";
            defaultValueFertiliserModel.ShortName = dt.shortName != null ? dt.shortName.ToString() : "";
            defaultValueFertiliserModel.N = dt.percentageOfN != null ? dt.percentageOfN.ToString() : "";

            defaultValueFertiliserModel.MgO = dt.percentageOfMgO != null ? dt.percentageOfMgO.ToString() : "";
            defaultValueFertiliserModel.K2O = dt.percentageOfK2O != null ? dt.percentageOfK2O.ToString() : "";
            defaultValueFertiliserModel.P2O5 = dt.percentageOfP2O5 != null ? dt.percentageOfP2O5.ToString() : "";
            defaultValueFertiliserModel.Ca = dt.percentageOfCa != null ? dt.percentageOfCa.ToString() : "";
            defaultValueFertiliserModel.S = dt.percentageOfS != null ? dt.percentageOfS.ToString() : "";
            defaultValueFertiliserModel.CuO = dt.percentageOfCuO != null ? dt.percentageOfCuO.ToString() : "";
            defaultValueFertiliserModel.FeSO4 = dt.percentageOfFeSO4 != null ? dt.percentageOfFeSO4.ToString() : "";
            defaultValueFertiliserModel.B2O3 = dt.percentageOfB2O3 != null ? dt.percentageOfB2O3.ToString() : "";
            defaultValueFertiliserModel.ZnO = dt.percentageOfZnO != null ? dt.percentageOfZnO.ToString() : "";

            defaultValueFertiliserModel.MaterialKgCO2et = dt.materialKgCO2et != null ? dt.materialKgCO2et.ToString() : "";
            defaultValueFertiliserModel.NLostThroughRunOff = dt.nLostThroughRunOff != null ? dt.nLostThroughRunOff.ToString() : "";
            defaultValueFertiliserModel.NLostThroughVolatilisation = dt.nLostThroughVolatilisation != null ? dt.nLostThroughVolatilisation.ToString() : "";
            // The value is turned into text and parsed back, so 12 becomes "12" and then 12. Null
            // gives 0, and text with a decimal part makes int.Parse throw.
            defaultValueFertiliserModel.NFromUrea = dt.nFromUrea != null ? int.Parse(dt.nFromUrea.ToString()) : 0;
            defaultValueFertiliserModel.NFromAmmoniumNitrate = dt.nFromAmmoniumNitrate != null ? int.Parse(dt.nFromAmmoniumNitrate.ToString()) : 0;
            defaultValueFertiliserModel.NFromAmmoniumSulphate = dt.nFromAmmoniumSulphate != null ? int.Parse(dt.nFromAmmoniumSulphate.ToString()) : 0;
            defaultValueFertiliserModel.NFromAmmoniumChloride = dt.nFromAmmoniumChloride != null ? int.Parse(dt.nFromAmmoniumChloride.ToString()) : 0;
            defaultValueFertiliserModel.NFromDiammoniumPhosphate = dt.nFromDiammoniumPhosphate != null ? int.Parse(dt.nFromDiammoniumPhosphate.ToString()) : 0;
            defaultValueFertiliserModel.P2O5FromDiammoniumPhosphate = dt.p2O5FromDiammoniumPhosphate != null ? int.Parse(dt.p2O5FromDiammoniumPhosphate.ToString()) : 0;
            defaultValueFertiliserModel.P2O5FromTripleSuperPhosphate = dt.p2O5FromTripleSuperPhosphate != null ? int.Parse(dt.p2O5FromTripleSuperPhosphate.ToString()) : 0;
            defaultValueFertiliserModel.P2O5FromRockPhosphate = dt.p2O5FromRockPhosphate != null ? int.Parse(dt.p2O5FromRockPhosphate.ToString()) : 0;
            defaultValueFertiliserModel.K2OFromPotassiumChloride = dt.k2OFromPotassiumChloride != null ? int.Parse(dt.k2OFromPotassiumChloride.ToString()) : 0;
            defaultValueFertiliserModel.K2OFromPotassiumSulphate = dt.k2OFromPotassiumSulphate != null ? int.Parse(dt.k2OFromPotassiumSulphate.ToString()) : 0;
            defaultValueFertiliserModel.Reference = "";
            // Same per-row maximum-plus-one rule as saveVal, so records are numbered in the order
            // the remote list returns them.
            defaultValueFertiliserModel.ID = (decimal)(defaultValueFertiliserService.GetMaxIDForUser() + 1);
            defaultValueFertiliserService.InsertDefaultValueFertiliser(defaultValueFertiliserModel, Constants.Constants.USER_ROLE);

        }
    }
}
