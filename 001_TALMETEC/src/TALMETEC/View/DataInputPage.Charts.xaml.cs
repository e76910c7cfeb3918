using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        #region Mill Summary Charts
        /// <summary>
        /// Fills the pie chart with the emissions allocated to own, group and third-party
        /// suppliers and the mill's emission credit total, then saves the four values as the
        /// assessment's pie chart.
        /// </summary>
        private void loadMillSummaryPieChart(double own, double group, double thirdParty, double total)
        {
            XMillSummaryEmissionChart.DataContext = chartPoints(
                new string[] { "Own", "Group", "3rd Party", "Mill" },
                new double[] { own, group, thirdParty, total });

            try
            {
                millSummarySaveService.InsertPieChat(own, group, thirdParty, total, millAssessmentModel.MillAssessmentID);
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to an error " + ex.Message));
            }
        }

        /// <summary>
        /// Fills the mill emissions and credits chart, one bar per row of the credits grid.
        /// </summary>
        private void loadMillSummaryBarChart(double pome, double fuelConsumption, double gridElectricity, double exportedElectricity, double saleOfPKS, double saleOfEFB)
        {
            XMillSummaryEmissionAndCreditsChart.DataContext = chartPoints(
                new string[] { "POME", "Fuel Consumption", "Grid Electricity Utilisation", "Export of Excess Electricity to Housing & Grid ", "Sale Of PKS", "Sale Of EFB" },
                new double[] { pome, fuelConsumption, gridElectricity, exportedElectricity, saleOfPKS, saleOfEFB });
        }

        /// <summary>
        /// Fills the chart of all emission sources and credits: the seven field categories summed
        /// over the supplier types, then POME, fuel, imported electricity and the other credits.
        /// </summary>
        private void loadMillSummaryBarEmissionPalmKernalChart(double landConversion, double cropSequestration, double fertiliserCO2, double fertiliserN2O, double fieldFuel, double peatOxidation,
            double conservationSequestration, double pome, double millFuel, double importedElectricity, double otherCredits)
        {
            XMillSummaryEmissionPalmKernalChart.DataContext = chartPoints(
                new string[] { "Land Conversion", "Crop Sequestration", "CO2 Emission from Fertilizer", "N2O Emissions from Fertilizer", "Fuel Consumption", "Peat Oxidation",
                    "Crop Sequestration in Conservation Areas", "POME", "Mill Fuel Consumption", "Grid Electricity Utilisation", "Other Credits" },
                new double[] { landConversion, cropSequestration, fertiliserCO2, fertiliserN2O, fieldFuel, peatOxidation,
                    conservationSequestration, pome, millFuel, importedElectricity, otherCredits });
        }

        /// <summary>
        /// Fills the field emissions and sinks chart with one series each for own, group and
        /// third-party suppliers. The values come in threes (own, group, third party) per category,
        /// in the order of the category names below, the last three being the totals.
        /// </summary>
        private void loadMillSummaryBarFieldEmissionAndSinkChart(double landOwn, double landGroup, double landThirdParty, double fertiliserOwn, double fertiliserGroup, double fertiliserThirdParty,
            double n2oOwn, double n2oGroup, double n2oThirdParty, double fuelOwn, double fuelGroup, double fuelThirdParty, double peatOwn, double peatGroup, double peatThirdParty,
            double cropSeqOwn, double cropSeqGroup, double cropSeqThirdParty, double conservationOwn, double conservationGroup, double conservationThirdParty,
            double totalOwn, double totalGroup, double totalThirdParty)
        {
            string[] categories = { "Land Conversion", "CO2 Emission from Fertilizer", "N2O Emissions from Fertilizer", "Fuel Consumption", "Peat Oxidation",
                "Crop Sequestration", "Crop Sequestration in Conservation Areas", "Total" };

            // The chart's three series bind to items 0, 1 and 2 of this list.
            XMillSummaryPlantationFieldEmissionChart.DataContext = new List<List<KeyValuePair<string, double>>>
            {
                chartPoints(categories, new double[] { landOwn, fertiliserOwn, n2oOwn, fuelOwn, peatOwn, cropSeqOwn, conservationOwn, totalOwn }),
                chartPoints(categories, new double[] { landGroup, fertiliserGroup, n2oGroup, fuelGroup, peatGroup, cropSeqGroup, conservationGroup, totalGroup }),
                chartPoints(categories, new double[] { landThirdParty, fertiliserThirdParty, n2oThirdParty, fuelThirdParty, peatThirdParty, cropSeqThirdParty, conservationThirdParty, totalThirdParty })
            };
        }

        /// <summary>
        /// Pairs each translated name with its value rounded to 2 decimals, as the summary grids
        /// show them.
        /// </summary>
        private List<KeyValuePair<string, double>> chartPoints(string[] names, double[] values)
        {
            List<KeyValuePair<string, double>> points = new List<KeyValuePair<string, double>>();
            for (int i = 0; i < names.Length; i++)
            {
                points.Add(new KeyValuePair<string, double>(languageTranslationService.TranslateString(names[i]), Math.Round(values[i], 2)));
            }
            return points;
        }
        #endregion
    }
}
