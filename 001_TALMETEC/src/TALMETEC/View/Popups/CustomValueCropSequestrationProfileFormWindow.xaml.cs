/*
 * Shows a default crop sequestration profile. It finds the header row whose ProfileID matches the
 * constructor argument, then loads that profile's crop rows. For each row in list order, it
 * computes total biomass, per-hectare biomass and CO2e, using the previous row's total. Labels and
 * column headers are passed through the translation service after the grid is bound.
 */
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for CustomValueCropSequestrationProfileFormWindow.xaml
    /// </summary>
    public partial class CustomValueCropSequestrationProfileFormWindow : Window
    {
        DefaultValuePage defaultValuePage;
        /// <summary>
        /// Profile to show, set once in the constructor before loadData reads it.
        /// </summary>
        private int profileId;
        LanguageTranslationService languageTranslationService;
        DefaultValueCropSequestrationService defaultValueCropSequestrationService;
        DefaultValueCropSequestrationFormula defaultValueCropSequestrationFormula = new DefaultValueCropSequestrationFormula();

        public CustomValueCropSequestrationProfileFormWindow(int _profileId)
        {
            InitializeComponent();
            profileId = _profileId;
            languageTranslationService = new LanguageTranslationService();
            defaultValueCropSequestrationService = new DefaultValueCropSequestrationService();
            loadData();
        }

        private void loadData()
        {
            // Scans every profile row instead of filtering. If several rows share the ID, the last
            // match fills the text boxes; if none match, the boxes keep their current text.
            foreach (DataRow row in defaultValueCropSequestrationService.GetDefaultValueProfileForUser().Rows)
            {
                if (profileId == Int32.Parse(row["ProfileID"].ToString()))
                {
                    txtProfileDesc.Text = row["ProfileName"].ToString();
                    txtCriteria.Text = row["Criteria"].ToString();
                    txtSourceRef.Text = row["SourceReference"].ToString();
                }
            }

            double previousBiomass = 0;
            double biomassPerHaYear = 0;
            double co2PerHaYear = 0;
            CropProfileVM itemIndex = null;

            var dt2 = defaultValueCropSequestrationService.GetCropDetailByProfileForUserAsList(profileId);
            List<CropProfileVM> dtt = new List<CropProfileVM>();

            // The first row uses a previous total of 0, and each later row uses the total of the
            // row before it; e.g. rows totalling 20 and 26 pass 0, then 20, to CropSeqBiomass.
            foreach (CropProfileVM item in dt2)
            {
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

            // Clearing ItemsSource first makes the grid rebind to the list assigned next.
            GridCropSeq.ItemsSource = null;
            GridCropSeq.ItemsSource = dt2;

            //Translate
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());

            // Each header is translated from the text it holds when this runs and is overwritten
            // in place.
            GridCropSeqCol1.Header = languageTranslationService.TranslateString(GridCropSeqCol1.Header.ToString());
            GridCropSeqCol2.Header = languageTranslationService.TranslateString(GridCropSeqCol2.Header.ToString());
            GridCropSeqCol3.Header = languageTranslationService.TranslateString(GridCropSeqCol3.Header.ToString());
            GridCropSeqCol4.Header = languageTranslationService.TranslateString(GridCropSeqCol4.Header.ToString());
            GridCropSeqCol5.Header = languageTranslationService.TranslateString(GridCropSeqCol5.Header.ToString());
            GridCropSeqCol6.Header = languageTranslationService.TranslateString(GridCropSeqCol6.Header.ToString());
            GridCropSeqCol7.Header = languageTranslationService.TranslateString(GridCropSeqCol7.Header.ToString());
            GridCropSeqCol8.Header = languageTranslationService.TranslateString(GridCropSeqCol8.Header.ToString());

        }
    }
}
