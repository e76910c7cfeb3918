/*
 * Popup that adds or edits one mill fuel value for a mill assessment. The constructor fills the
 * description and type combo boxes from the service. When an edit ID is given, it also preloads
 * the stored value and both selections. Saving checks the number, builds a model from the two
 * combos and the text box, then inserts or updates depending on whether the edit ID is the -1
 * sentinel. After a successful save, the owning data input page reloads its mill fuel grid and the
 * window closes.
 */
using WELVIRIO.Helpers;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using WELVIRIO.Constants;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for MillFuelWindow.xaml
    /// </summary>
    public partial class MillFuelWindow : Window
    {
        /// <summary>
        /// Assessment the saved record is attached to; it is 0 when the caller passes none.
        /// </summary>
        private int millAssessmentId;
        /// <summary>
        /// -1 means a new record; any other value is the mill fuel ID being edited, and it makes
        /// save call update instead of insert.
        /// </summary>
        private int editID = -1;
        private DataInputPage dataInputPage;
        private LanguageTranslationService languageTranslationService;
        private MillInputMillFuelService inputMillFuelService;

        /// <summary>
        /// Both services are created before setLanguageTranslation and loadDefaultData run, because
        /// those two methods call into them.
        /// </summary>
        public MillFuelWindow(DataInputPage _dataPage, int editID = -1, int millAssessmentId = 0)
        {
            InitializeComponent();
            this.editID = editID;
            this.millAssessmentId = millAssessmentId;
            this.dataInputPage = _dataPage;
            languageTranslationService = new LanguageTranslationService();
            inputMillFuelService = new MillInputMillFuelService();
            setLanguageTranslation();
            loadDefaultData();
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            lbl4.Content = languageTranslationService.TranslateString(lbl4.Content.ToString());
            BtnMillFuelcSave.Content = languageTranslationService.TranslateString(BtnMillFuelcSave.Content.ToString());
        }

        private void BtnMillFuelcSave_Click(object sender, RoutedEventArgs e)
        {
            // Empty text is rejected before the helper's numeric check, so double.Parse below only
            // sees text that passed both tests.
            if (txtValue.Text == string.Empty || !Validator.isNumaric(txtValue.Text))
            {
                MessageBox.Show(languageTranslationService.TranslateString("Invalid numaric value"));
                return;
            }
            try
            {

                MillInputMillFuelModel millInputMillFuelModel = new MillInputMillFuelModel();
                // If a combo has no selection, SelectedValue is null and ToString throws; the
                // catch below shows that message and the window stays open.
                millInputMillFuelModel.DescID = int.Parse(combxDescription.SelectedValue.ToString());
                millInputMillFuelModel.TypeID = int.Parse(combxType.SelectedValue.ToString());
                millInputMillFuelModel.Value = double.Parse(txtValue.Text);
                millInputMillFuelModel.MillAssessmentID = millAssessmentId;
                if (editID == -1)
                {
                    // A new record takes the ID returned by GetMaxMillFuelID as it is, with no
                    // increment applied here.
                    millInputMillFuelModel.MillFuelID = inputMillFuelService.GetMaxMillFuelID();
                    inputMillFuelService.InsertMillFuelValues(millInputMillFuelModel);
                }
                else
                {
                    millInputMillFuelModel.MillFuelID = editID;
                    inputMillFuelService.UpdateMillFuelValues(millInputMillFuelModel);
                }
                MessageBox.Show(languageTranslationService.TranslateString("Record saved successfully"));
                // The parent grid is refreshed only after the insert or update call returned
                // without throwing.
                dataInputPage.loadMillFuelGridData();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(languageTranslationService.TranslateString(ex.Message));
            }
        }

        private void loadDefaultData()
        {
            DataSet dtsType = inputMillFuelService.GetDescriptionMillFuel();
            // Requires the selected mill ID in Application.Current.Properties; the int assessment
            // ID is turned into a long through its string form.
            DataSet dtsDesc = inputMillFuelService.GetTypeMillFuelCustom(long.Parse(this.millAssessmentId.ToString()), long.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
            combxDescription.Items.Clear();
            combxDescription.ItemsSource = null;
            // The description combo is bound to the rows from GetDescriptionMillFuel, and the type
            // combo to the mill- and assessment-specific list; each shows one column and selects
            // by the ID column.
            combxDescription.ItemsSource = dtsType.Tables[0].DefaultView;
            combxDescription.DisplayMemberPath = dtsType.Tables[0].Columns["Description"].ToString();
            combxDescription.SelectedValuePath = dtsType.Tables[0].Columns["ID"].ToString();

            combxType.Items.Clear();
            combxType.ItemsSource = null;
            combxType.ItemsSource = dtsDesc.Tables[0].DefaultView;
            combxType.DisplayMemberPath = dtsDesc.Tables[0].Columns["EmissionSource"].ToString();
            combxType.SelectedValuePath = dtsDesc.Tables[0].Columns["ID"].ToString();
            if (editID != -1)
            {
                // If no stored row is found, the form stays blank, as it would for a new record.
                DataRow dr = inputMillFuelService.GetMillFuelValueByMillFuelID(editID, millAssessmentId);
                if (dr != null)
                {
                    txtValue.Text = dr != null && dr["DescriptionValue"] != null ? dr["DescriptionValue"].ToString() : " ";
                    combxDescription.SelectedValue = dr["ID"].ToString();
                    combxType.SelectedValue = dr["TypeID"].ToString();
                }
            }
        }

        //set default languageTranslation
        private void setLanguageTranslation()
        {
            // Expects labels named lbl1 to lbl4 that have text content; a missing name gives a
            // null label and throws here.
            for (int i = 1; i <= 4; i++)
            {
                Label lbl = (Label)this.FindName("lbl" + i);
                lbl.Content = languageTranslationService.TranslateString(lbl.Content.ToString());
            }
        }
    }
}
