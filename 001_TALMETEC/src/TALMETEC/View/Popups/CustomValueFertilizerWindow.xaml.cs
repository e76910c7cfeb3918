/*
 * Lets the user create or edit a custom fertiliser record for a mill assessment. The record holds
 * nutrient percentages, a material emission factor and the source compound of the N, P2O5 and K2O
 * content. Three combo boxes set one-hot groups of boolean flags. Any change to a flag group, or a
 * key event in a field wired to TextDataFieldValueChanged, runs UpdateMaterialKgCO2Value, which
 * combines the flag-dependent factors from DefaultValueFertiliserFormula with the typed
 * percentages and writes the rounded result into the material emission box. On save the form is
 * validated, the record is inserted or updated through DefaultValueFertiliserService, and the
 * parent DefaultValuePage reloads its fertiliser list before the window closes.
 */
using TALMETEC.View;
using WELVIRIO.Helpers;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for CustomValueFertilizerWindow.xaml
    /// </summary>
    public partial class CustomValueFertilizerWindow : Window
    {
        /// <summary>
        /// Parent page whose fertiliser list is reloaded after a successful save.
        /// </summary>
        DefaultValuePage defaultValuePage;
        /// <summary>
        /// Supplies the MillAssessmentID stamped onto each saved record.
        /// </summary>
        MillAssessmentModel millAssessmentModel;
        LanguageTranslationService languageTranslationService;
        DefaultValueFertiliserService defaultValueFertiliserService;

        /// <summary>
        /// Shared calculator: its Sum methods give the per-nutrient factors, and
        /// CO2EmissionsMaterialKgCO2et combines those factors with the percentages.
        /// </summary>
        DefaultValueFertiliserFormula defaultValueFertiliserFormula = new DefaultValueFertiliserFormula();

        /// <summary>
        /// Source flags for N. The selection handler keeps at most one of the five true, and all
        /// false stands for the Unknown entry. They are saved as 1 or 0 and feed SumN.
        /// </summary>
        bool NFromUrea;
        bool NFromAmmoniumNitrate;
        bool NFromAmmoniumSulphate;
        bool NFromAmmoniumChloride;
        bool NFromDiammoniumPhosphate;

        /// <summary>
        /// Same scheme for P2O5: the handler sets at most one of the three, and all false means
        /// Unknown.
        /// </summary>
        bool P2O5FromDiammoniumPhosphate;
        bool P2O5FromTripleSuperPhosphate;
        bool P2O5FromRockPhosphate;

        /// <summary>
        /// Same scheme for K2O, with two sources.
        /// </summary>
        bool K2OFromPotassiumChloride;
        bool K2OFromPotassiumSulphate;

        /// <summary>
        /// Zero means a new record is being created. Any other value is the ID of the row being
        /// edited; it is used both to load that row and to update it on save.
        /// </summary>
        decimal editId = 0;

        public CustomValueFertilizerWindow(DefaultValuePage _defaultValuePage, MillAssessmentModel _millAssessmentModel, decimal _editId = 0)
        {
            InitializeComponent();
            millAssessmentModel = _millAssessmentModel;
            defaultValuePage = _defaultValuePage;
            editId = _editId;

            languageTranslationService = new LanguageTranslationService();
            defaultValueFertiliserService = new DefaultValueFertiliserService();
            // The combo boxes are filled before any edit values are loaded, because loadEditValues
            // selects entries by index and those indices must match the lists built here.
            loadP2O5ComboBx();
            loadK2OComboBx();
            loadPNComboBx();
            // Default N-loss percentages for a new record; loadEditValues replaces them with
            // stored values when editing.
            txtNLostThroughRunOff.Text = "30";
            txtNLostThroughVolatilisation.Text = "10";
            if (editId != 0)
            {
                loadEditValues();
            }

            // Each label's design-time text is passed to the translation service as the key and
            // replaced with the result.
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            lbl7.Content = languageTranslationService.TranslateString(lbl7.Content.ToString());
            lbl8.Content = languageTranslationService.TranslateString(lbl8.Content.ToString());
            lbl15.Content = languageTranslationService.TranslateString(lbl15.Content.ToString());
            lbl16.Content = languageTranslationService.TranslateString(lbl16.Content.ToString());
            lbl17.Content = languageTranslationService.TranslateString(lbl17.Content.ToString());
        }

        /// <summary>
        /// Reads the row for editId and copies it into the flags, the combo boxes and the text
        /// boxes. Only the first row is used, and an empty result leaves the defaults set by the
        /// constructor untouched.
        /// </summary>
        private void loadEditValues()
        {
            System.Data.DataTable dtFertiliser = defaultValueFertiliserService.GetDefaultValueFertiliserForUserByID(editId);
            if (dtFertiliser.Rows.Count > 0)
            {
                // These locals shadow the fields of the same name. A column value counts as true
                // only when its text is exactly "1"; any other text, including an empty database
                // value, reads as false.
                bool NFromUrea = dtFertiliser.Rows[0]["NFromUrea"].ToString() == "1" ? true : false;
                bool NFromAmmoniumNitrate = dtFertiliser.Rows[0]["NFromAmmoniumNitrate"].ToString() == "1" ? true : false;
                bool NFromAmmoniumSulphate = dtFertiliser.Rows[0]["NFromAmmoniumSulphate"].ToString() == "1" ? true : false;
                bool NFromAmmoniumChloride = dtFertiliser.Rows[0]["NFromAmmoniumChloride"].ToString() == "1" ? true : false;
                bool NFromDiammoniumPhosphate = dtFertiliser.Rows[0]["NFromDiammoniumPhosphate"].ToString() == "1" ? true : false;
                // Copies the locals into the fields and recalculates the material value. This is
                // why the later N check can read this.NFromUrea and get the same answer as the
                // local.
                SetNutrientTypeForN(NFromUrea, NFromAmmoniumNitrate, NFromAmmoniumSulphate, NFromAmmoniumChloride, NFromDiammoniumPhosphate);

                bool P2O5FromDiammoniumPhosphate = dtFertiliser.Rows[0]["P2O5FromDiammoniumPhosphate"].ToString() == "1" ? true : false;
                bool P2O5FromTripleSuperPhosphate = dtFertiliser.Rows[0]["P2O5FromTripleSuperPhosphate"].ToString() == "1" ? true : false;
                bool P2O5FromRockPhosphate = dtFertiliser.Rows[0]["P2O5FromRockPhosphate"].ToString() == "1" ? true : false;
                SetNutrientTypeForP2O5(P2O5FromDiammoniumPhosphate, P2O5FromTripleSuperPhosphate, P2O5FromRockPhosphate);

                bool K2OFromPotassiumChloride = dtFertiliser.Rows[0]["K2OFromPotassiumChloride"].ToString() == "1" ? true : false;
                bool K2OFromPotassiumSulphate = dtFertiliser.Rows[0]["K2OFromPotassiumSulphate"].ToString() == "1" ? true : false;
                SetNutrientTypeForK2O(K2OFromPotassiumChloride, K2OFromPotassiumSulphate);

                // Runs after the three Set calls, so the stored MaterialKgCO2et shown here
                // replaces the value they computed, until the combo selections below trigger a new
                // calculation.
                txtCa.Text = dtFertiliser.Rows[0]["%Ca"].ToString();
                txtS.Text = dtFertiliser.Rows[0]["%S"].ToString();
                txtCuO.Text = dtFertiliser.Rows[0]["%CuO"].ToString();
                txtFeSO4.Text = dtFertiliser.Rows[0]["%FeSO4"].ToString();
                txtB2O3.Text = dtFertiliser.Rows[0]["%B2O3"].ToString();
                txtZnO.Text = dtFertiliser.Rows[0]["%ZnO"].ToString();
                txtCommonName.Text = dtFertiliser.Rows[0]["CommonName"].ToString();
                txtAcronym.Text = dtFertiliser.Rows[0]["ShortName"].ToString();
                txtMaterialKgCO2e.Text = dtFertiliser.Rows[0]["MaterialKgCO2et"].ToString();
                txtPN.Text = dtFertiliser.Rows[0]["%N"].ToString();
                txtMgo.Text = dtFertiliser.Rows[0]["%MgO"].ToString();
                txtK2O.Text = dtFertiliser.Rows[0]["%K2O"].ToString();
                txtPP2O5.Text = dtFertiliser.Rows[0]["%P2O5"].ToString();
                txtNLostThroughRunOff.Text = dtFertiliser.Rows[0]["NLostThroughRunOff"].ToString();
                txtNLostThroughVolatilisation.Text = dtFertiliser.Rows[0]["NLostThroughVolatilisation"].ToString();

                // Chooses the combo entry from the flags, with the first true flag in list order
                // winning. For example, NFromUrea false and NFromAmmoniumSulphate true selects
                // index 3. Changing SelectedIndex raises combxNSource_SelectionChanged, which
                // rewrites the same flags and recomputes the material value from the percentages
                // just loaded.
                if(this.NFromUrea)
                {
                    combxNSource.SelectedIndex = 1;
                } else if (this.NFromAmmoniumNitrate)
                {
                    combxNSource.SelectedIndex = 2;
                } else if (this.NFromAmmoniumSulphate)
                {
                    combxNSource.SelectedIndex = 3;
                }
                else if (this.NFromAmmoniumChloride)
                {
                    combxNSource.SelectedIndex = 4;
                }
                else if (this.NFromDiammoniumPhosphate)
                {
                    combxNSource.SelectedIndex = 5;
                } else
                {
                    combxNSource.SelectedIndex = 0;
                }

                // Same mapping for P2O5, using the locals, which equal the fields after
                // SetNutrientTypeForP2O5; index 0 means none of the three was set.
                if (P2O5FromDiammoniumPhosphate)
                {
                    combxP2O5Source.SelectedIndex = 1;
                }
                else if (P2O5FromTripleSuperPhosphate)
                {
                    combxP2O5Source.SelectedIndex = 2;
                }
                else if (P2O5FromRockPhosphate)
                {
                    combxP2O5Source.SelectedIndex = 3;
                } else
                {
                    combxP2O5Source.SelectedIndex = 0;
                }

                // K2O mapping: index 1 for potassium chloride, 2 for potassium sulphate, otherwise
                // Unknown.
                if (K2OFromPotassiumChloride)
                {
                    combxK2oSource.SelectedIndex = 1;
                }
                else if (K2OFromPotassiumSulphate)
                {
                    combxK2oSource.SelectedIndex = 2;
                } else
                {
                    combxK2oSource.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Validates, builds a DefaultValueFertiliserModel from the controls and flags, then
        /// updates or inserts it, reports success, refreshes the parent page and closes. Any
        /// exception from building or storing the record is shown with its message, and the window
        /// stays open so the input is kept.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (validateForm())
                {
                    DefaultValueFertiliserModel defaultValueFertiliserModel = new DefaultValueFertiliserModel();
                    defaultValueFertiliserModel.millAssessmentId = this.millAssessmentModel.MillAssessmentID;
                    defaultValueFertiliserModel.CommonName = txtCommonName.Text;
                    defaultValueFertiliserModel.ShortName = txtAcronym.Text;
                    // Percentages and factors are passed as the raw text of the boxes, so a box
                    // left empty, which validation allows, is passed on as an empty string.
                    defaultValueFertiliserModel.N = txtPN.Text;
                    defaultValueFertiliserModel.MgO = txtMgo.Text;
                    defaultValueFertiliserModel.K2O = txtK2O.Text;
                    defaultValueFertiliserModel.P2O5 = txtPP2O5.Text;
                    defaultValueFertiliserModel.Ca = txtCa.Text;
                    defaultValueFertiliserModel.S = txtS.Text;
                    defaultValueFertiliserModel.CuO = txtCuO.Text;
                    defaultValueFertiliserModel.FeSO4 = txtFeSO4.Text;
                    defaultValueFertiliserModel.B2O3 = txtB2O3.Text;
                    defaultValueFertiliserModel.ZnO = txtZnO.Text;
                    defaultValueFertiliserModel.MaterialKgCO2et = txtMaterialKgCO2e.Text;
                    defaultValueFertiliserModel.NLostThroughRunOff = txtNLostThroughRunOff.Text;
                    defaultValueFertiliserModel.NLostThroughVolatilisation = txtNLostThroughVolatilisation.Text;
                    // Flags are stored as 1 or 0, the same encoding loadEditValues reads back by
                    // comparing with "1".
                    defaultValueFertiliserModel.NFromUrea = NFromUrea ? 1 : 0;
                    defaultValueFertiliserModel.NFromAmmoniumNitrate = NFromAmmoniumNitrate ? 1 : 0;
                    defaultValueFertiliserModel.NFromAmmoniumSulphate = NFromAmmoniumSulphate ? 1 : 0;
                    defaultValueFertiliserModel.NFromAmmoniumChloride = NFromAmmoniumChloride ? 1 : 0;
                    defaultValueFertiliserModel.NFromDiammoniumPhosphate = NFromDiammoniumPhosphate ? 1 : 0;
                    defaultValueFertiliserModel.P2O5FromDiammoniumPhosphate = P2O5FromDiammoniumPhosphate ? 1 : 0;
                    defaultValueFertiliserModel.P2O5FromTripleSuperPhosphate = P2O5FromTripleSuperPhosphate ? 1 : 0;
                    defaultValueFertiliserModel.P2O5FromRockPhosphate = P2O5FromRockPhosphate ? 1 : 0;
                    defaultValueFertiliserModel.K2OFromPotassiumChloride = K2OFromPotassiumChloride ? 1 : 0;
                    defaultValueFertiliserModel.K2OFromPotassiumSulphate = K2OFromPotassiumSulphate ? 1 : 0;
                    defaultValueFertiliserModel.Reference = "";
                    // Edit mode reuses editId. Otherwise a new ID is the current maximum for the
                    // user plus one, so with a maximum of 41 the new record gets 42.
                    if (editId != 0)
                    {
                        defaultValueFertiliserModel.ID = editId;
                        defaultValueFertiliserService.UpdateDefaultValueFertiliser(defaultValueFertiliserModel, WELVIRIO.Constants.Constants.USER_ROLE);
                    }
                    else
                    {
                        defaultValueFertiliserModel.ID = defaultValueFertiliserService.GetMaxIDForUser() + 1;
                        defaultValueFertiliserService.InsertDefaultValueFertiliser(defaultValueFertiliserModel, WELVIRIO.Constants.Constants.USER_ROLE);
                    }
                    // The success message and the reload happen only after the insert or update
                    // returned without throwing.
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
                    this.defaultValuePage.loadDefFertilizerData();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to ") + ex.Message);
            }
        }

        /// <summary>
        /// Public setter for the N flags that also refreshes the material value. Callers pass the
        /// whole group at once, so keeping at most one flag true is up to them.
        /// </summary>
        public void SetNutrientTypeForN(bool NFromUrea, bool NFromAmmoniumNitrate, bool NFromAmmoniumSulphate, bool NFromAmmoniumChloride, bool NFromDiammoniumPhosphate)
        {
            this.NFromUrea = NFromUrea;
            this.NFromAmmoniumNitrate = NFromAmmoniumNitrate;
            this.NFromAmmoniumSulphate = NFromAmmoniumSulphate;
            this.NFromAmmoniumChloride = NFromAmmoniumChloride;
            this.NFromDiammoniumPhosphate = NFromDiammoniumPhosphate;
            this.UpdateMaterialKgCO2Value();
        }

        /// <summary>
        /// Replaces the three P2O5 flags and recalculates.
        /// </summary>
        public void SetNutrientTypeForP2O5(bool P2O5FromDiammoniumPhosphate, bool P2O5FromTripleSuperPhosphate, bool P2O5FromRockPhosphate)
        {
            this.P2O5FromDiammoniumPhosphate = P2O5FromDiammoniumPhosphate;
            this.P2O5FromTripleSuperPhosphate = P2O5FromTripleSuperPhosphate;
            this.P2O5FromRockPhosphate = P2O5FromRockPhosphate;
            this.UpdateMaterialKgCO2Value();
        }

        /// <summary>
        /// Replaces both K2O flags and recalculates.
        /// </summary>
        public void SetNutrientTypeForK2O(bool K2OFromPotassiumChloride, bool K2OFromPotassiumSulphate)
        {
            this.K2OFromPotassiumChloride = K2OFromPotassiumChloride;
            this.K2OFromPotassiumSulphate = K2OFromPotassiumSulphate;
            this.UpdateMaterialKgCO2Value();
        }

        /// <summary>
        /// Checks every field and collects all problems into one message instead of stopping at the
        /// first, then shows that message once if anything failed. Acronym and common name are
        /// required; the numeric fields may be empty but otherwise must pass Validator.isNumaric.
        /// </summary>
        private bool validateForm()
        {
            bool boolRes = true;
            string alertMessage = "";
            if (txtAcronym.Text == "")
            {
                alertMessage = alertMessage + "Acronym is requered " + Environment.NewLine;
                boolRes = false;
            }
            if (txtCommonName.Text == "")
            {
                alertMessage = alertMessage + "Common name is requered " + Environment.NewLine;
                boolRes = false;
            }

            // An empty percentage is accepted here; only non-empty text is tested for being
            // numeric.
            if (txtPN.Text != "")
            {
                if (!Validator.isNumaric(txtPN.Text))
                {
                    alertMessage = alertMessage + "Invalid %N value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            if (txtPP2O5.Text != "")
            {
                if (!Validator.isNumaric(txtPP2O5.Text))
                {
                    alertMessage = alertMessage + "Invalid %P2O5 value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            if (txtK2O.Text != "")
            {
                if (!Validator.isNumaric(txtK2O.Text))
                {
                    alertMessage = alertMessage + "Invalid %K2O value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            if (txtCa.Text != "")
            {
                if (!Validator.isNumaric(txtCa.Text))
                {
                    alertMessage = alertMessage + "Invalid Ca value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            if (txtMgo.Text != "")
            {
                if (!Validator.isNumaric(txtMgo.Text))
                {
                    alertMessage = alertMessage + "Invalid Mgo value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            if (txtS.Text != "")
            {
                if (!Validator.isNumaric(txtS.Text))
                {
                    alertMessage = alertMessage + "Invalid S value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            if (txtCuO.Text != "")
            {
                if (!Validator.isNumaric(txtCuO.Text))
                {
                    alertMessage = alertMessage + "Invalid CuO value " + Environment.NewLine;
                    boolRes = false;
                }
            }
            if (txtFeSO4.Text != "")
            {
                if (!Validator.isNumaric(txtFeSO4.Text))
                {
                    alertMessage = alertMessage + "Invalid  FeSO4 value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            if (txtB2O3.Text != "")
            {
                if (!Validator.isNumaric(txtB2O3.Text))
                {
                    alertMessage = alertMessage + "Invalid B2O3 value " + Environment.NewLine;
                    boolRes = false;
                }
            }
            if (txtZnO.Text != "")
            {
                if (!Validator.isNumaric(txtZnO.Text))
                {
                    alertMessage = alertMessage + "Invalid ZnO value " + Environment.NewLine;
                    boolRes = false;
                }
            }
            // The material emission value is checked as well, since it is saved as text and the
            // user may have typed over it.
            if (txtMaterialKgCO2e.Text != "")
            {
                if (!Validator.isNumaric(txtMaterialKgCO2e.Text))
                {
                    alertMessage = alertMessage + "Invalid  Material KgCO2e value " + Environment.NewLine;
                    boolRes = false;
                }
            }

            // The alert lists one line per failing field; for example, an empty acronym and a
            // non-numeric %N give two lines.
            if (!boolRes)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(alertMessage);
            }

            return boolRes;
        }

        /// <summary>
        /// Key event handler that recalculates the material value while the user types into a field
        /// it is attached to.
        /// </summary>
        private void TextDataFieldValueChanged(object sender, KeyEventArgs e)
        {
            UpdateMaterialKgCO2Value();
        }

        /// <summary>
        /// Fills the N source box. The list position of each entry is the SelectedIndex that
        /// combxNSource_SelectionChanged and loadEditValues rely on, so the order here must match
        /// both.
        /// </summary>
        private void loadPNComboBx()
        {
            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            list.Add(new KeyValuePair<int, string>(0, "Unknown"));
            list.Add(new KeyValuePair<int, string>(1, "N From Urea"));
            list.Add(new KeyValuePair<int, string>(2, "N From Ammonium Nitrate"));
            list.Add(new KeyValuePair<int, string>(3, "N From Ammonium Sulphate"));
            list.Add(new KeyValuePair<int, string>(4, "N From Ammonium Chloride"));
            list.Add(new KeyValuePair<int, string>(5, "N From Diammonium Phosphate"));

            // Items is cleared before ItemsSource is set, since a WPF ComboBox cannot take an
            // ItemsSource while it still holds direct items.
            combxNSource.Items.Clear();
            combxNSource.ItemsSource = list;
            // SelectedValue becomes the integer key, and the displayed text is the description.
            combxNSource.SelectedValuePath = "Key";
            combxNSource.DisplayMemberPath = "Value";
        }

        /// <summary>
        /// P2O5 list; indices 1 to 3 map to the three P2O5 flags.
        /// </summary>
        private void loadP2O5ComboBx()
        {
            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            list.Add(new KeyValuePair<int, string>(0, "Unknown"));
            list.Add(new KeyValuePair<int, string>(1, "P2O5 From Diammonium Phosphate"));
            list.Add(new KeyValuePair<int, string>(2, "P2O5 From Triple Super Phosphate"));
            list.Add(new KeyValuePair<int, string>(3, "P2O5 From Rock Phosphate"));

            combxP2O5Source.Items.Clear();
            combxP2O5Source.ItemsSource = list;
            combxP2O5Source.SelectedValuePath = "Key";
            combxP2O5Source.DisplayMemberPath = "Value";
        }

        /// <summary>
        /// K2O list; indices 1 and 2 map to the two K2O flags.
        /// </summary>
        private void loadK2OComboBx()
        {
            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            list.Add(new KeyValuePair<int, string>(0, "Unknown"));
            list.Add(new KeyValuePair<int, string>(1, "K2O From Potassium Chloride"));
            list.Add(new KeyValuePair<int, string>(2, "K2O From Potassium Sulphate"));

            combxK2oSource.Items.Clear();
            combxK2oSource.ItemsSource = list;
            combxK2oSource.SelectedValuePath = "Key";
            combxK2oSource.DisplayMemberPath = "Value";
        }

        /// <summary>
        /// Turns the selected index into the one-hot N flags. Indices 1 to 5 set exactly one flag,
        /// and anything else, including 0 for Unknown and -1 for no selection, clears all five. The
        /// material value is then recomputed.
        /// </summary>
        private void combxNSource_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = (sender as ComboBox).SelectedIndex;
            if (index == 1)
            {
                this.NFromUrea =  true;
                this.NFromAmmoniumNitrate = false;
                this.NFromAmmoniumSulphate = false;
                this.NFromAmmoniumChloride = false;
                this.NFromDiammoniumPhosphate = false;
            } else if (index == 2)
            {
                this.NFromUrea = false;
                this.NFromAmmoniumNitrate = true;
                this.NFromAmmoniumSulphate = false;
                this.NFromAmmoniumChloride = false;
                this.NFromDiammoniumPhosphate = false;
            }
            else if (index == 3)
            {
                this.NFromUrea = false;
                this.NFromAmmoniumNitrate = false;
                this.NFromAmmoniumSulphate = true;
                this.NFromAmmoniumChloride = false;
                this.NFromDiammoniumPhosphate = false;
            }
            else if (index == 4)
            {
                this.NFromUrea = false;
                this.NFromAmmoniumNitrate = false;
                this.NFromAmmoniumSulphate = false;
                this.NFromAmmoniumChloride = true;
                this.NFromDiammoniumPhosphate = false;
            }
            else if (index == 5)
            {
                this.NFromUrea = false;
                this.NFromAmmoniumNitrate = false;
                this.NFromAmmoniumSulphate = false;
                this.NFromAmmoniumChloride = false;
                this.NFromDiammoniumPhosphate = true;
            } else
            {
                this.NFromUrea = false;
                this.NFromAmmoniumNitrate = false;
                this.NFromAmmoniumSulphate = false;
                this.NFromAmmoniumChloride = false;
                this.NFromDiammoniumPhosphate = false;
            }
            this.UpdateMaterialKgCO2Value();
        }

        /// <summary>
        /// Same pattern for P2O5: indices 1 to 3 set one flag, and every other index clears them.
        /// </summary>
        private void combxP2O5Source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = (sender as ComboBox).SelectedIndex;
            if (index == 1)
            {
                this.P2O5FromDiammoniumPhosphate = true;
                this.P2O5FromTripleSuperPhosphate = false;
                this.P2O5FromRockPhosphate = false;
            }
            else if (index == 2)
            {
                this.P2O5FromDiammoniumPhosphate = false;
                this.P2O5FromTripleSuperPhosphate = true;
                this.P2O5FromRockPhosphate = false;
            }
            else if (index == 3)
            {
                this.P2O5FromDiammoniumPhosphate = false;
                this.P2O5FromTripleSuperPhosphate = false;
                this.P2O5FromRockPhosphate = true;
            }
            else
            {
                this.P2O5FromDiammoniumPhosphate = false;
                this.P2O5FromTripleSuperPhosphate = false;
                this.P2O5FromRockPhosphate = false; ;
            }
            this.UpdateMaterialKgCO2Value();
        }

        /// <summary>
        /// Same pattern for K2O, with indices 1 and 2.
        /// </summary>
        private void combxK2oSource_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = (sender as ComboBox).SelectedIndex;
            if (index == 1)
            {
                this.K2OFromPotassiumChloride = true;
                this.K2OFromPotassiumSulphate = false;

            }
            else if (index == 2)
            {
                this.K2OFromPotassiumChloride = false;
                this.K2OFromPotassiumSulphate = true;
            }
            else
            {
                this.K2OFromPotassiumChloride = false;
                this.K2OFromPotassiumSulphate = false; ;
            }
            this.UpdateMaterialKgCO2Value();
        }

        /// <summary>
        /// Recomputes txtMaterialKgCO2e from the current flags and percentage boxes, overwriting
        /// whatever the box held. The N, P2O5 and K2O factors depend on the chosen sources, while
        /// the other factors take no input.
        /// </summary>
        private void UpdateMaterialKgCO2Value()
        {
            double SN = defaultValueFertiliserFormula.SumN(NFromUrea, NFromAmmoniumNitrate, NFromAmmoniumSulphate, NFromAmmoniumChloride, NFromDiammoniumPhosphate);
            double SP2O5 = defaultValueFertiliserFormula.SumP2O5(P2O5FromDiammoniumPhosphate, P2O5FromTripleSuperPhosphate, P2O5FromRockPhosphate);
            double SK2O = defaultValueFertiliserFormula.SumK2O(K2OFromPotassiumChloride, K2OFromPotassiumSulphate);
            double SMgO = defaultValueFertiliserFormula.SumMgO();
            double SCa = defaultValueFertiliserFormula.SumCa();
            double SSulfur = defaultValueFertiliserFormula.SumS();
            double SCuO = defaultValueFertiliserFormula.SumCuO();
            double SFeSO4 = defaultValueFertiliserFormula.SumFeSO4();
            double SB2O3 = defaultValueFertiliserFormula.SumB2O3();
            double SZnO = defaultValueFertiliserFormula.SumZnO();

            // Percentages are read through Converters.getDoubleValue, some from the TextBox itself
            // and some from its Text, and each is paired with its factor in the call below.
            double PN = Converters.getDoubleValue(txtPN);
            double PP2O5 = Converters.getDoubleValue(txtPP2O5);
            double PK2O = Converters.getDoubleValue(txtK2O.Text);
            double PMgO = Converters.getDoubleValue(txtMgo);
            double PCa = Converters.getDoubleValue(txtCa.Text);
            double PS = Converters.getDoubleValue(txtS.Text);
            double PCuO = Converters.getDoubleValue(txtCuO.Text);
            // PSe holds the FeSO4 percentage and is paired with SFeSO4 in the call below.
            double PSe = Converters.getDoubleValue(txtFeSO4.Text);
            double PB2O3 = Converters.getDoubleValue(txtB2O3.Text);
            double PZnO = Converters.getDoubleValue(txtZnO.Text);


            // The formula result is turned into text and parsed back, then rounded to two decimals
            // with Math.Round's default round-to-even rule: 0.125 becomes 0.12 and 3.14159 becomes
            // 3.14. Setting Text in code raises no key events, so this write does not re-enter the
            // key handler.
            txtMaterialKgCO2e.Text = Convert.ToString(Math.Round(double.Parse(defaultValueFertiliserFormula.CO2EmissionsMaterialKgCO2et(PN, SN, PP2O5, SP2O5, PK2O, SK2O, PMgO, SMgO, PCa, SCa, PS, SSulfur, PCuO, SCuO, PSe, SFeSO4, PB2O3, SB2O3, PZnO, SZnO).ToString()), 2));
        }
    }
}
