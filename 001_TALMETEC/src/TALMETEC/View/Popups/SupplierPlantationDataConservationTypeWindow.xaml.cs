/*
 * Builds the text of a read-only guidance popup on which conservation areas count as forested. The
 * constructor creates a translation service, passes each English sentence through it one at a
 * time, and joins the results into one string shown in txtVal.
 */
using GarveLin.Data.DataService;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for SupplierPlantationDataConservationTypeWindow.xaml
    /// </summary>
    public partial class SupplierPlantationDataConservationTypeWindow : Window
    {
        /// <summary>
        /// Created in the constructor and used only while the text is built.
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        public SupplierPlantationDataConservationTypeWindow()
        {
            InitializeComponent();
            languageTranslationService = new LanguageTranslationService();
            // Must run after InitializeComponent, because txtVal is only assigned by that call.
            setTranlations();
        }
        private void setTranlations()
        {
            // Each sentence is translated on its own, so every argument must match its source
            // string exactly. A double newline ends a paragraph and a single newline ends a
            // numbered item.
            String strContents = "";
            strContents += languageTranslationService.TranslateString("Only forested conservation areas are to be included in the accounting of emissions 'sink' based on sequestration potentials of the areas.") + Environment.NewLine + Environment.NewLine;
            strContents += languageTranslationService.TranslateString("Follow the guide below to indicate if conservation areas can be categorised as 'forested'") + Environment.NewLine + Environment.NewLine;
            strContents += languageTranslationService.TranslateString("1)   Africa: Semi-deciduous moist forest with Guineo-Congolian domain with no recent logging history and the canopy is dominated by species from the Cannabaceae, Myristicaceae and Meliaceae families.") + Environment.NewLine;
            strContents += languageTranslationService.TranslateString("2)   South East Asia: Post logging secondary tropical forests, excludes all dry forests.") + Environment.NewLine;
            strContents += languageTranslationService.TranslateString("3)   South America: Forest with post logging impacts (e.g. logging damages assessment); at least one pre-logging and at least two post-logging censuses.") + Environment.NewLine + Environment.NewLine;
            strContents += languageTranslationService.TranslateString("This can only be claimed for forested area with active management for protection/rehabilitation") + Environment.NewLine;
            // Assigned once at construction, and nothing rebuilds the text later.
            txtVal.Text = strContents;
        }
    }
}
