/*
 * Builds a WPF popup that shows, tab by tab, how a mill assessment's greenhouse-gas figures are
 * worked out: POME methane, mill fuel, grid electricity, palm kernel shell and EFB sales credits,
 * and nitrogen emissions from organic fertiliser. The constructor stores the assessment ids, loads
 * per-mill default factors into fields through loadDefaultValues, and fills or translates the
 * labels and grid headers. Each tab's Selected handler creates the services it needs and calls a
 * load method. That method reads DataTables by fixed row positions, computes values inline or
 * through the formula classes, and binds a fresh list to the tab's grid. Load methods share state
 * through fields: FFBProcessed is written by the POME and EFB-sale loads and PomeProduced by the
 * POME load, and the organic fertiliser load reads both and also uses the POME service that only
 * the POME tab handler creates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GarveLin.Data.DataService;
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.Formula;
using System.Windows.Threading;
using WELVIRIO;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for MillEmissionCalculationWindow.xaml
    /// </summary>
    public partial class MillEmissionCalculationWindow : Window
    {
        /// <summary>
        /// Total FFB processed for the assessment. The POME and EFB-sale loads refresh it from
        /// GetFFBValueTotal only when that query returns a row, so otherwise it keeps its previous
        /// value, which is 0 before any load.
        /// </summary>
        double FFBProcessed;
        /// <summary>
        /// POME tonnage that loadPOMEData picks from the POME table according to its Status row.
        /// loadOrganicFertData reuses this field rather than reading it again, so its POME row
        /// reflects the last POME tab load.
        /// </summary>
        double PomeProduced;
        int millAssessmentId;
        int assessmentId;
        /// <summary>
        /// These DV_ fields and the coefficients further down are filled once, in
        /// loadDefaultValues, from the mill default table by row ID. Each takes the row's
        /// CustomValue when it is non-empty and its DefaultValue otherwise, and stays 0 if its ID
        /// is absent.
        /// </summary>
        double DV_FFB_to_POME_Ratio;
        double DV_CH4_to_POME_Ratio;
        double DV_GWP_CH4;
        double DV_Lost_From_Digestion;
        double DV_Lost_In_Gas_Motor;
        double DV_Converted_To_Flare;
        /// <summary>
        /// COD removed during digestion. loadPOMEData sets it to the formula result rounded to two
        /// decimals on the actual-value route, or to 0 on the default route.
        /// </summary>
        double removeDuringDig;
        double DV_Lost_From_Digestion_To_flare;
        double DV_Lost_In_Flare;
        double DV_Lost_In_GasMotor;
        double DV_Lower_Heating;
        double DV_Model_Correction_Deep_Lagoon;
        double DV_tCH4_tCOD_Removed;
        double DV_Model_Correction_Uncertainties;
        double losttoAtmosphereFlaringofMethane;
        double losttoAtmosphereConversionofMethanetoElectricity;
        /// <summary>
        /// Percentages of methane reaching the atmosphere through the flare route and the
        /// electricity route, derived at the end of loadDefaultValues from the digestion, flare and
        /// gas-motor loss defaults.
        /// </summary>
        double FlaringMethane;
        double MethaneElectricity;
        /// <summary>
        /// Loaded from the same ID 3 row as DV_GWP_CH4, so both always hold the same value. The
        /// POME grid displays this one as the GWP, while the emission is multiplied by DV_GWP_CH4.
        /// </summary>
        double CH4Def;
        double DV_Diesel;
        /// <summary>
        /// Volume of PKS sold, read from the second row of the PKS table at construction. It is
        /// only displayed on the PKS tab; the PKS credit itself comes from the formula class.
        /// </summary>
        double DV_SaleOfPKS;
        /// <summary>
        /// Percentage of EFB sold, read from the saleofEFB column of the first default-table row.
        /// The EFB-sale load multiplies the EFB tonnage by this value divided by 100.
        /// </summary>
        double DV_SaleOfEFB;
        double DV_FFB_To_EFB_Ratio;
        double DV_Lower_HeatingX;
        double DV_EFB_Boiler_Efficiency;
        double DV_EFB_Turbine;
        double DV_Petrol;
        /// <summary>
        /// POME split percentages for pond, electricity and flaring, read by loadPOMEData from rows
        /// 3, 5 and 4 of the POME table.
        /// </summary>
        double PomePond;
        double PomeElectricity;
        double PomeFlaring;
        double Total_CH4_lost_to_atmosphere;
        /// <summary>
        /// Electricity emission coefficient from default-table ID 12. Both the grid electricity tab
        /// and the EFB sale credit use it.
        /// </summary>
        double millElectCoinficient;
        /// <summary>
        /// Coefficient from default-table ID 11, displayed beside the PKS credit.
        /// </summary>
        double pksCoinficient;

        /// <summary>
        /// The translation, default-value and PKS services are created in the constructor. The FFB,
        /// POME, fuel, electricity, EFB and compost services stay null until a tab handler creates
        /// them, and each selection of that tab replaces the instance.
        /// </summary>
        LanguageTranslationService languageTranslationService;
        MillInputFFBService millInputFFBService;
        MillInputPOMEService millInputPOMEService;
        DefaultValueMillService defaultValueMillService;
        DefaultValueFertiliserService defaultValueFertiliserService;
        DefaultValuePlantationService defaultValuePlantationService;
        MillInputMillFuelService millInputMillFuelService;
        MillInputElectricityService millInputElectricityService;
        MillInputPKSService millInputPKSService;
        MillInputEFBService millInputEFBService;
        MillInputCompostService millInputCompostService;

        /// <summary>
        /// Formula helpers are created with the window, so they exist before the constructor calls
        /// loadDefaultValues.
        /// </summary>
        GarveLin.Data.Formula.MillInputPOMEFormula millInputPOMEFormula = new GarveLin.Data.Formula.MillInputPOMEFormula();
        GarveLin.Data.Formula.MillInputEFBFormula millInputEFBFormula = new GarveLin.Data.Formula.MillInputEFBFormula();
        GarveLin.Data.Formula.SummaryFinalMillFormula2 summaryFinalMillFormula2 = new GarveLin.Data.Formula.SummaryFinalMillFormula2();

        /// <summary>
        /// Stores the two ids and creates the services that loadDefaultValues needs, then loads the
        /// default factors before any tab can be selected. The ids must be assigned first because
        /// the default queries filter by millAssessmentId. The rest sets explanation texts on
        /// several labels and replaces label, tab and column texts with TranslateString of their
        /// current text.
        /// </summary>
        public MillEmissionCalculationWindow(int _millAssessmentId, int _assessmentId)
        {
            this.InitializeComponent();
            millAssessmentId = _millAssessmentId;
            assessmentId = _assessmentId;
            this.languageTranslationService = new LanguageTranslationService();
            this.defaultValueMillService = new DefaultValueMillService();
            this.millInputPKSService = new MillInputPKSService();
            this.defaultValueFertiliserService = new DefaultValueFertiliserService();
            this.defaultValuePlantationService = new DefaultValuePlantationService();

            // Must come after the service creation above. It throws if the selected mill id or
            // language code is missing from Application.Current.Properties, or if the mill id is
            // not an integer.
            loadDefaultValues();

            lbl12.Content = "Emissions from grid electricity utilisation" + Environment.NewLine + "tCO2e/yr = Electricity imported kWh*(Electricity emission co-efficient, kgCO2e/kWh)*1/1000" + Environment.NewLine + Environment.NewLine + "Credit from excess electricity exported" + Environment.NewLine + "tCO2e/yr = Electricity exported kWh*(Electricity emission co-efficient, kgCO2e/kWh)*1/1000" + Environment.NewLine;
            // The EFB energy figure in this text is the product of its three defaults: 5.3 × 1000
            // × 0.85 × 0.35 = 1576.75 MJ per tonne.
            lbl16.Content = "EFB credit for electricity generation, tCO2e = Volume sold, t/yr*Energy production MJ/t EFB*Electricity emission co-efficient, tCO2e/MJ*1/1000" + Environment.NewLine + Environment.NewLine + "Energy production MJ/tEFB = Lower heating value of EFB MJ/kg (FW)*1000*EFB boiler efficiency %*EFB turbine alternator efficiency % = 1576.75"+Environment.NewLine+"Lower heating value of EFB MJ/kg (FW) = 5.3"+Environment.NewLine+"EFB boiler efficiency = 85%"+Environment.NewLine+"EFB turbine alternator efficiency = 35%"+Environment.NewLine;
            lbl18.Content = "Applied N (t/yr) = Applied volume (t)*N%"+Environment.NewLine+"Direct N2O loss (t) = Applied N*1.57*0.01"+Environment.NewLine+"Indirect N2O loss (t) = Applied N*[(20%*0.01)+(30%*0.0075)]*1.57"+Environment.NewLine+"Emissions from application (tCO2e)=(Direct + Indirect N2O loss)*298"+Environment.NewLine+Environment.NewLine+"GWP of N2O kgCO2e/kgN2O = 298"+Environment.NewLine+"Direct N2O production kgN2O-N/kg applied N = 0.01"+Environment.NewLine+"Indirect N2O production kgN2O-N/kg N lost through runoff and leaching = 0.0075"+Environment.NewLine+"Indirect N2O production kgN2O-N/kg N lost through volatilisation = 0.01"+Environment.NewLine+"N lost through runoff and leaching % = 30"+Environment.NewLine+"N volatilisation loss % = 20"+Environment.NewLine+"1kg N2O-N = (44/28)*1kg N2O = 1.57kg N2O"+Environment.NewLine;

            // Each header or content is replaced by the translation of its current text. These
            // lines therefore run after InitializeComponent has created the controls, and after
            // any code-set text that should be translated.
            tbPome.Header = languageTranslationService.TranslateString(tbPome.Header.ToString());
            tbFuel.Header = languageTranslationService.TranslateString(tbFuel.Header.ToString());
            tbElec.Header = languageTranslationService.TranslateString(tbElec.Header.ToString());
            tbPKS.Header = languageTranslationService.TranslateString(tbPKS.Header.ToString());
            tbEFB.Header = languageTranslationService.TranslateString(tbEFB.Header.ToString());
            tbOrg.Header = languageTranslationService.TranslateString(tbOrg.Header.ToString());

            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            lbl19.Content = languageTranslationService.TranslateString(lbl19.Content.ToString());
            lbl5.Content = languageTranslationService.TranslateString(lbl5.Content.ToString());
            lbl6.Content = languageTranslationService.TranslateString(lbl6.Content.ToString());
            lbl7.Content = languageTranslationService.TranslateString(lbl7.Content.ToString());

            // lbl8 and lbl89 get their formula texts here and are never passed through
            // TranslateString, so they always show this English text.
            lbl8.Content = "-Using default value (Conventional)" + Environment.NewLine + "Anaerobic Pond tCH4 / yr = Volume of POME × (13.1 / 1000) × (% pome to anaerobic digestion / 100) "+ Environment.NewLine + Environment.NewLine + "Flaring tCH4 / yr = Volume of POME × (13.1 / 1000) × (18.9 / 100) x(% Flare / 100) " + Environment.NewLine + "Methane capture tCH4 / yr = Volume of POME × (13.1 / 1000) ×(10.4 / 100) X(% Electricity generation / 100)" + Environment.NewLine + Environment.NewLine + "POME volume calculated based on tPOME/tFFB = 0.6725" + Environment.NewLine + "Emissions calculated based on kgCH4/tPOME = 13.1" + Environment.NewLine + "% CH4 lost to atmosphere (flare) = 18.9" + Environment.NewLine + "% CH4 lost to atmosphere (electricity generation) = 10.4  " + Environment.NewLine + Environment.NewLine + "-Using actual value" + Environment.NewLine + "Anaerobic PondtCH4 / yr = Volume of POME × COD removed × 0.8 × 0.25 × 0.89 × (% diverted to anaerobic pond / 100)" + Environment.NewLine + "Flaring tCH4 / yr = Volume of POME × COD removed × 0.8 × 0.25 × 0.89 × { ((% CH4 lost to atmosphere flaring)/ 100  X(% diverted to flare) / 100)  }" + Environment.NewLine + "Methane capture tCH4 / yr = Volume of POME × COD removed × 0.8 × 0.25 × 0.89 × { ((% CH4 to atmosphere conversion(electricity generation))/ 100  X(% diverted to electricity generation) / 100)} " + Environment.NewLine+ Environment.NewLine + "Model correction factor for deep lagoon = 0.8" + Environment.NewLine + "tCH4/t COD removed during digestion = 0.25" + Environment.NewLine + "Model correction factor for uncertainties = 0.89" + Environment.NewLine + "% CH4 lost to atmosphere flaring = 18.9" + Environment.NewLine + "% CH4 lost to atmosphere (electricity generation) = 10.4  " + Environment.NewLine ?? "";
            lbl89.Content = "Fuel Emission (litre/year) = Volume used x (Emission factor/1000)" + Environment.NewLine + "Default:" + Environment.NewLine + "- Diesel emission factor = 3.12" + Environment.NewLine + "- Petrol emission factor = 2.75" + Environment.NewLine + "- There is provision for bioethanol and biodiesel use but default has to be user defined as this is based on blend and feedstock";
            lbl18.Content = "- PalmGHG assumes that all POME is returned to the field" + Environment.NewLine + Environment.NewLine + "Applied N in POME (kgN2O/t POME) = Applied volume POME(t) x 0.045%" + Environment.NewLine + "Direct N2O loss (kgN2O/t POME) = Applied N in POME x 1.57 x 0.01" + Environment.NewLine + "Indirect N2O loss (kgN2O/t POME) = Applied N in POME x [(20% x 0.01)+(30% x 0.0075)] x 1.57" + Environment.NewLine + "Total N2O from POME (tCO2e) = (Direct + Indirect) x (298/1000) " + Environment.NewLine+Environment.NewLine + "Default:" + Environment.NewLine + "Default %N from POME = 0.045" + Environment.NewLine + "1kg N2O-N = (44/28)*1kg N2O = 1.57kg N2O"+ Environment.NewLine + "Direct N2O production kgN2O-N/kg applied N = 0.01"+ Environment.NewLine + "N volatilisation loss % = 20" + Environment.NewLine + "Indirect N2O production kgN2O-N/kg N lost through volatilisation = 0.01" + Environment.NewLine + "N lost through runoff and leaching % = 30" + Environment.NewLine + "Indirect N2O production kgN2O-N/kg N lost through runoff and leaching = 0.0075" + Environment.NewLine + "GWP of N2O kgCO2e/kgN2O = 298 (IPCC 2007)"+Environment.NewLine+Environment.NewLine+ "PalmGHG assumes that all EFB is returned to the field (unless stated otherwise)"+Environment.NewLine + "Applied volume (t/yr) = %EFB transported to field x EFB (t/yr)" + Environment.NewLine + "Applied N in EFB (kgN2O/t EFB) = Applied volume (t/yr) x 0.32%" + Environment.NewLine + "Direct N2O loss (kgN2O/t EFB) = Applied N in EFB (kgN2O/t EFB) x 1.57 x 0.01" + Environment.NewLine + "Indirect N2O loss (kgN2O/t EFB) = Applied N in EFB (kgN2O/t EFB) x [(20% x 0.01)+(30% x 0.0075)] x 1.57" + Environment.NewLine + "Total N2O from EFB (tCO2e) = (Direct + Indirect) x (298/1000) " + Environment.NewLine + "Default %N from EFB = 0.32" + Environment.NewLine + "1kg N2O-N = (44/28)*1kg N2O = 1.57kg N2O" + Environment.NewLine + "Direct N2O production kgN2O-N/kg applied N = 0.01" + Environment.NewLine + "N volatilisation loss % = 20" + Environment.NewLine + "Indirect N2O production kgN2O-N/kg N lost through volatilisation = 0.01" + Environment.NewLine + "N lost through runoff and leaching % = 30" + Environment.NewLine + "Indirect N2O production kgN2O-N/kg N lost through runoff and leaching = 0.0075" + Environment.NewLine + "GWP of N2O kgCO2e/kgN2O = 298 (IPCC 2007)";

            // lbl12, lbl16 and lbl18 were given code-built text above, so what is translated for
            // them is that text, not their XAML content.
            lbl9.Content = languageTranslationService.TranslateString(lbl9.Content.ToString());
            lbl10.Content = languageTranslationService.TranslateString(lbl10.Content.ToString());
            lbl11.Content = languageTranslationService.TranslateString(lbl11.Content.ToString());
            lbl12.Content = languageTranslationService.TranslateString(lbl12.Content.ToString());
            lbl13.Content = languageTranslationService.TranslateString(lbl13.Content.ToString());
            lbl14.Content = languageTranslationService.TranslateString(lbl14.Content.ToString());
            lbl15.Content = languageTranslationService.TranslateString(lbl15.Content.ToString());
            lbl16.Content = languageTranslationService.TranslateString(lbl16.Content.ToString());
            lbl17.Content = languageTranslationService.TranslateString(lbl17.Content.ToString());
            lbl18.Content = languageTranslationService.TranslateString(lbl18.Content.ToString());
            lbl19.Content = languageTranslationService.TranslateString(lbl19.Content.ToString());

            // Grid column headers are translated in place, in the same way as the labels.
            GridPomrProductionCol1.Header = languageTranslationService.TranslateString(GridPomrProductionCol1.Header.ToString());
            GridPomrProductionCol2.Header = languageTranslationService.TranslateString(GridPomrProductionCol2.Header.ToString());
            GridPomrProductionCol3.Header = languageTranslationService.TranslateString(GridPomrProductionCol3.Header.ToString());

            GridCH4EmissionCol1.Header = languageTranslationService.TranslateString(GridCH4EmissionCol1.Header.ToString());
            GridCH4EmissionCol3.Header = languageTranslationService.TranslateString(GridCH4EmissionCol3.Header.ToString());
            GridCH4EmissionCol4.Header = languageTranslationService.TranslateString(GridCH4EmissionCol4.Header.ToString());

            GridPomeEmissionCol1.Header = languageTranslationService.TranslateString(GridPomeEmissionCol1.Header.ToString());
            GridPomeEmissionCol2.Header = languageTranslationService.TranslateString(GridPomeEmissionCol2.Header.ToString());
            GridPomeEmissionCol4.Header = languageTranslationService.TranslateString(GridPomeEmissionCol4.Header.ToString());
            GridPomeEmissionCol5.Header = languageTranslationService.TranslateString(GridPomeEmissionCol5.Header.ToString());
            GridPomeEmissionCol6.Header = languageTranslationService.TranslateString(GridPomeEmissionCol6.Header.ToString());

            GridFuelCol1.Header = languageTranslationService.TranslateString(GridFuelCol1.Header.ToString());
            GridFuelCol2.Header = languageTranslationService.TranslateString(GridFuelCol2.Header.ToString());
            GridFuelCol3.Header = languageTranslationService.TranslateString(GridFuelCol3.Header.ToString());
            GridFuelCol4.Header = languageTranslationService.TranslateString(GridFuelCol4.Header.ToString());

            GridFuel2Col1.Header = languageTranslationService.TranslateString(GridFuel2Col1.Header.ToString());
            GridFuel2Col2.Header = languageTranslationService.TranslateString(GridFuel2Col2.Header.ToString());
            GridFuel2Col3.Header = languageTranslationService.TranslateString(GridFuel2Col3.Header.ToString());
            GridFuel2Col4.Header = languageTranslationService.TranslateString(GridFuel2Col4.Header.ToString());

            GridMillElecCol1.Header = languageTranslationService.TranslateString(GridMillElecCol1.Header.ToString());
            GridMillElecCol2.Header = languageTranslationService.TranslateString(GridMillElecCol2.Header.ToString());
            GridMillElecCol3.Header = languageTranslationService.TranslateString(GridMillElecCol3.Header.ToString());
            GridMillElecCol4.Header = languageTranslationService.TranslateString(GridMillElecCol4.Header.ToString());

            GridSaelOfPksCol1.Header = languageTranslationService.TranslateString(GridSaelOfPksCol1.Header.ToString());
            GridSaelOfPksCol2.Header = languageTranslationService.TranslateString(GridSaelOfPksCol2.Header.ToString());
            GridSaelOfPksCol3.Header = languageTranslationService.TranslateString(GridSaelOfPksCol3.Header.ToString());
            GridSaelOfPksCol4.Header = languageTranslationService.TranslateString(GridSaelOfPksCol4.Header.ToString());

            GridSaleOfEfbCol1.Header = languageTranslationService.TranslateString(GridSaleOfEfbCol1.Header.ToString());
            GridSaleOfEfbCol2.Header = languageTranslationService.TranslateString(GridSaleOfEfbCol2.Header.ToString());
            GridSaleOfEfbCol3.Header = languageTranslationService.TranslateString(GridSaleOfEfbCol3.Header.ToString());
            GridSaleOfEfbCol4.Header = languageTranslationService.TranslateString(GridSaleOfEfbCol4.Header.ToString());
            GridSaleOfEfbCol5.Header = languageTranslationService.TranslateString(GridSaleOfEfbCol5.Header.ToString());

            GridOrganicFertCol1.Header = languageTranslationService.TranslateString(GridOrganicFertCol1.Header.ToString());
            GridOrganicFertCol2.Header = languageTranslationService.TranslateString(GridOrganicFertCol2.Header.ToString());
            GridOrganicFertCol4.Header = languageTranslationService.TranslateString(GridOrganicFertCol4.Header.ToString());
            GridOrganicFertCol5.Header = languageTranslationService.TranslateString(GridOrganicFertCol5.Header.ToString());
            GridOrganicFertCol6.Header = languageTranslationService.TranslateString(GridOrganicFertCol6.Header.ToString());
            GridOrganicFertCol7.Header = languageTranslationService.TranslateString(GridOrganicFertCol7.Header.ToString());
        }

        /// <summary>
        /// Copies each recognised row ID of the mill default table into its field, then derives the
        /// methane loss percentages for the flaring and electricity routes. Rows with other IDs are
        /// ignored. A repeated ID leaves the value from the last such row. An absent ID leaves its
        /// field at 0.
        /// </summary>
        private void loadDefaultValues()
        {
            // The query is keyed by the selected mill id and language code from application
            // properties, plus this assessment.
            DataTable dt = defaultValueMillService.GetDefaultValueMillForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(),millAssessmentId);
            DataTable dt2 = millInputPKSService.GetPKSValue(millAssessmentId);
            // Rows[1] requires the PKS table to have at least two rows, and Rows[0] below requires
            // the default table to be non-empty; otherwise an exception is thrown.
            this.DV_SaleOfPKS = Converters.getDoubleValue(dt2.Rows[1]["DescriptionValue"]);
            this.DV_SaleOfEFB = Converters.getDoubleValue(dt.Rows[0]["saleofEFB"]);
            foreach (DataRow dr in dt.Rows)
            {
                // This check sits outside the else-if chain, so an ID 3 row sets DV_GWP_CH4 here
                // and also CH4Def in the chain below.
                if (dr["ID"].ToString() == "3")
                {
                    // A blank CustomValue falls back to DefaultValue. double.Parse uses the
                    // current culture and throws on text that is not a number, including a blank
                    // DefaultValue.
                    this.DV_GWP_CH4 = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                if (dr["ID"].ToString() == "1")
                {
                    this.DV_FFB_to_POME_Ratio = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "2")
                {
                    this.DV_CH4_to_POME_Ratio = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "3")
                {
                    this.CH4Def = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "4")
                {
                    // loadOrganicFertData reads ID 4 again itself rather than using this field.
                    this.DV_FFB_To_EFB_Ratio = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "5")
                {
                    this.DV_Lost_From_Digestion = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "6")
                {
                    this.DV_Converted_To_Flare = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "7")
                {
                    this.DV_Lost_In_Flare = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "8")
                {
                    this.DV_Lost_In_Gas_Motor = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                
                else if (dr["ID"].ToString() == "17")
                {
                    // IDs 17 to 19 are the three factors that multiply COD removed on the
                    // actual-value methane route in loadPOMEData.
                    this.DV_Model_Correction_Deep_Lagoon = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "18")
                {
                    this.DV_tCH4_tCOD_Removed = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "19")
                {
                    this.DV_Model_Correction_Uncertainties = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "20")
                {
                    // IDs 20 and 21 are the percentages lost to the atmosphere on the flaring and
                    // electricity branches of that route.
                    this.losttoAtmosphereFlaringofMethane = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "21")
                {
                    this.losttoAtmosphereConversionofMethanetoElectricity = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "12")
                {
                    this.millElectCoinficient = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "13")
                {
                    this.DV_Lower_HeatingX = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "14")
                {
                    this.DV_EFB_Boiler_Efficiency = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "15")
                {
                    this.DV_EFB_Turbine = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
                else if (dr["ID"].ToString() == "11")
                {
                    this.pksCoinficient = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
            }
            // Diverted_To_Energy comes from the formula class, using the digestion loss and the
            // flare share. It feeds both the total loss and the electricity-route figure below.
            double Diverted_To_Energy = this.millInputPOMEFormula.Diverted_To_Energy(this.DV_Lost_From_Digestion, this.DV_Converted_To_Flare);
            this.Total_CH4_lost_to_atmosphere = this.millInputPOMEFormula.Total_CH4_lost_to_atmosphere(this.DV_Lost_From_Digestion, this.DV_Converted_To_Flare, this.DV_Lost_In_Flare, Diverted_To_Energy, this.DV_Lost_In_Gas_Motor);
            // Adds the digestion loss to the flare loss applied to the remainder. With 5% lost in
            // digestion and 18.9% in the flare: 5 + 95 × 18.9 / 100 = 22.955%.
            this.FlaringMethane = this.DV_Lost_From_Digestion + (100 - this.DV_Lost_From_Digestion) * this.DV_Lost_In_Flare / 100;
            // Sums three parts: the digestion loss, the flare loss on the flared share, and the
            // gas-motor loss on Diverted_To_Energy. With digestion 5, flare share 10, flare loss
            // 18.9, gas-motor loss 10 and Diverted_To_Energy 50: 5 + 95 × 0.1 × 0.189 + 50 × 0.1 =
            // 11.7955.
            this.MethaneElectricity = this.DV_Lost_From_Digestion + ((100 - this.DV_Lost_From_Digestion) * (this.DV_Converted_To_Flare / 100) * (this.DV_Lost_In_Flare / 100)) + Diverted_To_Energy * (this.DV_Lost_In_Gas_Motor / 100);
        }

        /// <summary>
        /// Runs on every selection of the POME tab, recreating both services and recomputing all
        /// three POME grids. This is the only place millInputPOMEService is created, and
        /// loadOrganicFertData also depends on it.
        /// </summary>
        private void TabItem_Selected(object sender, RoutedEventArgs e)
        {
            millInputFFBService = new MillInputFFBService();
            millInputPOMEService = new MillInputPOMEService();
            loadPOMEData();
        }

        /// <summary>
        /// Fills three grids: production, methane by destination, and CO2e. The POME table is read
        /// by fixed row positions (0, 2 to 5, 7, 8, 11 and 12), so those rows must exist and hold
        /// numeric text. The Status and first-row values choose between the measured-COD route and
        /// the default-factor route.
        /// </summary>
        private void loadPOMEData()
        {
            List<MillSummaryEmissionDetailsGrid> millSummaryEmissionDetailsGridList = new List<MillSummaryEmissionDetailsGrid>();
            List<MillSummaryCH4EmissionVM> millsummaryCH4EmissionVMList = new List<MillSummaryCH4EmissionVM>();
            List<MillSummaryPOMEVM> millSummaryPOMEVMList = new List<MillSummaryPOMEVM>();

            DataTable dtPOMEValue = millInputPOMEService.GetPOMEValueByMillID(millAssessmentId);
            DataTable dtFFBValue = millInputFFBService.GetFFBValue(millAssessmentId);
            DataTable dtFFBTotalProcessed = millInputFFBService.GetFFBValueTotal(millAssessmentId);
            // If the total query returns no row, FFBProcessed keeps its earlier value.
            if (dtFFBTotalProcessed.Rows.Count > 0)
            {
                this.FFBProcessed = double.Parse(dtFFBTotalProcessed.Rows[0]["totalFfbProcessed"].ToString());
            }

            // Here Status is parsed as a number. A value of 0 takes production from row 11, any
            // other number takes it from row 0, and non-numeric text throws.
            if ( double.Parse(dtPOMEValue.Rows[0]["Status"].ToString()) == 0)
            {
                this.PomeProduced = Converters.getDoubleValue(dtPOMEValue.Rows[11]["DescriptionValue"]);
            }
            else
            {
                this.PomeProduced = dtPOMEValue.Rows[0] != null && dtPOMEValue.Rows[0]["DescriptionValue"] != null ? Converters.getDoubleValue(dtPOMEValue.Rows[0]["DescriptionValue"]) : 0;
            }

            millSummaryEmissionDetailsGridList.Add(new MillSummaryEmissionDetailsGrid { Description = "FFB Processed", Unit = "t/yr", Value = Math.Round(this.FFBProcessed, 2) });
            millSummaryEmissionDetailsGridList.Add(new MillSummaryEmissionDetailsGrid { Description = "POME Produced", Unit = "t/yr", Value = Math.Round(this.PomeProduced, 2) });

            GridPomrProduction.ItemsSource = null;
            GridPomrProduction.ItemsSource = millSummaryEmissionDetailsGridList;


            this.PomePond = double.Parse(dtPOMEValue.Rows[3]["DescriptionValue"].ToString());
            this.PomeElectricity = double.Parse(dtPOMEValue.Rows[5]["DescriptionValue"].ToString());
            this.PomeFlaring = double.Parse(dtPOMEValue.Rows[4]["DescriptionValue"].ToString());
            double YieldingCapacity = double.Parse(dtPOMEValue.Rows[2]["DescriptionValue"].ToString());
            double FFBCollected = double.Parse(dtPOMEValue.Rows[12]["DescriptionValue"].ToString());

            // bs is true when the first row's second column holds a non-zero number. The
            // actual-value route below runs when Status is the text "1" or bs is true, so a
            // non-zero first-row value selects that route even when Status is not 1.
            bool bs = dtPOMEValue.Rows[0][1] != null && Validator.isNumaric(dtPOMEValue.Rows[0][1].ToString()) && Converters.getDoubleValue(dtPOMEValue.Rows[0][1]) != 0;
            if (dtPOMEValue.Rows[0]["Status"].ToString() == "1" | bs)
            {

                // The formula class derives COD removed from the DescriptionValue of rows 7 and 8.
                this.removeDuringDig = this.millInputPOMEFormula.COD_Removed_During_Digestion(Converters.getDoubleValue(dtPOMEValue.Rows[7]["DescriptionValue"]), Converters.getDoubleValue(dtPOMEValue.Rows[8]["DescriptionValue"]));
            }
            else
            {
                this.removeDuringDig = 0;
            }
            // This is rounded to two decimals before the CH4 rows use it, so their CODRemoved
            // column, although rounded to four places, carries at most two.
            removeDuringDig = Math.Round(this.removeDuringDig, 2);
            double DV_Total_CH4_t_year_YES = 0;

            // The same route test as above, repeated. The actual route lists pond, electricity and
            // flaring in that order; the default route lists pond, flaring and electricity.
            if (dtPOMEValue.Rows[0]["Status"].ToString() == "1" | bs)
            {
                // The factors come from IDs 17 to 21; their defaults 0.8 × 0.25 × 0.89 = 0.178 match
                // the lbl8 text. For example, 10,000 t POME × 0.12 × 0.178 × 50% = 106.8 tCH4.
                millsummaryCH4EmissionVMList.Add(new MillSummaryCH4EmissionVM { Description = "POME to Anaerobic Pond", CODRemoved = Math.Round(this.removeDuringDig, 4), Percent = this.PomePond, CH4Emission = Math.Round(this.PomeProduced * this.removeDuringDig * this.DV_Model_Correction_Deep_Lagoon * this.DV_tCH4_tCOD_Removed * this.DV_Model_Correction_Uncertainties * (this.PomePond / 100), 2) });
                // The electricity and flaring rows apply the same COD chain, then that route's
                // atmospheric-loss percentage, then the route's POME share. With 10,000 t POME,
                // 0.12 COD, 10.4% and 20%: 10,000 × 0.12 × 0.178 × 0.104 × 0.2 = 4.44 tCH4.
                millsummaryCH4EmissionVMList.Add(new MillSummaryCH4EmissionVM { Description = "POME to Methane Capture (Electricity Generation)", CODRemoved = Math.Round(this.removeDuringDig, 4), Percent = this.PomeElectricity, CH4Emission = Math.Round(this.PomeProduced * this.removeDuringDig * this.DV_Model_Correction_Deep_Lagoon * this.DV_tCH4_tCOD_Removed * this.DV_Model_Correction_Uncertainties * (this.losttoAtmosphereConversionofMethanetoElectricity / 100) * (this.PomeElectricity / 100), 2) });
                millsummaryCH4EmissionVMList.Add(new MillSummaryCH4EmissionVM { Description = "POME to Methane Capture (Flaring)", CODRemoved = Math.Round(this.removeDuringDig, 4), Percent = this.PomeFlaring, CH4Emission = Math.Round(this.PomeProduced * this.removeDuringDig * this.DV_Model_Correction_Deep_Lagoon * this.DV_tCH4_tCOD_Removed * this.DV_Model_Correction_Uncertainties * (this.losttoAtmosphereFlaringofMethane / 100) * (this.PomeFlaring / 100), 2) });

                // The formula class computes the total from the three rows. The total is shown in
                // lbl19 with an untranslated prefix.
                DV_Total_CH4_t_year_YES = this.millInputPOMEFormula.ch4TotalEmission(millsummaryCH4EmissionVMList);

                lbl19.Content = "Total CH4 :" + Math.Round(DV_Total_CH4_t_year_YES, 2);
            }
            else
            {
                double DryWeight = double.Parse(dtFFBValue.Rows[0]["ratio"].ToString());
                // The default route ignores the loaded factors and uses 13.1 kg CH4 per tonne,
                // showing 13.1 in the CODRemoved column. With 10,000 t and 60% to the pond: 10,000
                // × 13.1 / 1000 × 0.6 = 78.6 tCH4.
                millsummaryCH4EmissionVMList.Add(new MillSummaryCH4EmissionVM { Description = "POME to Anaerobic Pond", CODRemoved = Math.Round(13.1, 2), Percent = this.PomePond, CH4Emission = Math.Round(this.PomeProduced * (13.1 / 1000) * (this.PomePond / 100), 2) });
                // Flaring also applies the fixed 18.9% loss. At 20% flared: 10,000 × 0.0131 ×
                // 0.189 × 0.2 = 4.95 tCH4.
                millsummaryCH4EmissionVMList.Add(new MillSummaryCH4EmissionVM { Description = "POME to Methane Capture (Flaring)", CODRemoved = Math.Round(13.1, 2), Percent = this.PomeFlaring, CH4Emission = Math.Round(this.PomeProduced * (13.1 / 1000) * (18.9 / 100) * (this.PomeFlaring / 100), 2) });
                // 0.0013624 equals 13.1 / 1000 × 10.4 / 100. With 20% to electricity: 10,000 ×
                // 0.0013624 × 0.2 = 2.72 tCH4.
                millsummaryCH4EmissionVMList.Add(new MillSummaryCH4EmissionVM { Description = "POME to Methane Capture (Electricity Generation)", CODRemoved = Math.Round(13.1, 2), Percent = this.PomeElectricity, CH4Emission = Math.Round(this.PomeProduced * 0.0013624 * (this.PomeElectricity / 100), 2) });
                DV_Total_CH4_t_year_YES = this.millInputPOMEFormula.ch4TotalEmission(millsummaryCH4EmissionVMList);
                lbl19.Content = "Total CH4 :" + Math.Round(DV_Total_CH4_t_year_YES, 2);

                // lbl3 is retitled only on the default route; the actual route does not set it.
                lbl3.Content = languageTranslationService.TranslateString("Part 2a: CH4 emission (default) ");
            }
            // Clearing ItemsSource first makes the grid rebind to the new list on every reload.
            GridCH4Emission.ItemsSource = null;
            GridCH4Emission.ItemsSource = millsummaryCH4EmissionVMList;

            // CO2e equals total CH4 times DV_GWP_CH4. For example, 106.8 tCH4 with a GWP of 25
            // gives 2,670 tCO2e. The percentage column shows row 2 of the POME table.
            double Emissions = DV_Total_CH4_t_year_YES * this.DV_GWP_CH4;
            millSummaryPOMEVMList.Add(new MillSummaryPOMEVM { Description = "POME Emissions", PomeProduced = Math.Round(this.PomeProduced, 2), PercentPomeToAnaerobic = Math.Round(YieldingCapacity, 2), CH4Emission = Math.Round(DV_Total_CH4_t_year_YES, 2), GWP100OfCH4 = Math.Round(this.CH4Def, 2), Emissions = Math.Round(Emissions, 2) });
            GridPomeEmission.ItemsSource = null;
            GridPomeEmission.ItemsSource = millSummaryPOMEVMList;
            
        }

        /// <summary>
        /// Creates a new fuel service on each selection and reloads both fuel grids.
        /// </summary>
        private void TabItem_Selected_1(object sender, RoutedEventArgs e)
        {
            millInputMillFuelService = new MillInputMillFuelService();
            loadFuelData();
        }

        /// <summary>
        /// Fetches two calculation sheets for the assessment, with first argument 1 and 2, and maps
        /// each DataTable into MillSummaryFuelConsumptionMillingVM items for GridFuel and
        /// GridFuel2. The values are displayed as the service returns them; nothing is computed
        /// here.
        /// </summary>
        private void loadFuelData()
        {
            OMMapper<MillSummaryFuelConsumptionMillingVM> MyMapper = new OMMapper<MillSummaryFuelConsumptionMillingVM>();
            MillSummaryFuelConsumptionMillingVM mod = new MillSummaryFuelConsumptionMillingVM();
            List<MillSummaryFuelConsumptionMillingVM> millSummaryFuelConsumptionMillingVMList = new List<MillSummaryFuelConsumptionMillingVM>();
            List<MillSummaryFuelConsumptionMillingVM> millSummaryFuelConsumptionMillingVMList2 = new List<MillSummaryFuelConsumptionMillingVM>();

            DataTable dtGridFuel = millInputMillFuelService.GetMillFuelCalcSheet(1, millAssessmentId);
            DataTable dtGridFuel2 = millInputMillFuelService.GetMillFuelCalcSheet(2, millAssessmentId);
            // One mapper and the single template instance mod serve both mappings, and each result
            // replaces the empty list created above.
            millSummaryFuelConsumptionMillingVMList = MyMapper.MapDataTableToObject(dtGridFuel, mod);
            millSummaryFuelConsumptionMillingVMList2 = MyMapper.MapDataTableToObject(dtGridFuel2, mod);
            GridFuel.ItemsSource = null;
            GridFuel.ItemsSource = millSummaryFuelConsumptionMillingVMList;
            GridFuel2.ItemsSource = null;
            GridFuel2.ItemsSource = millSummaryFuelConsumptionMillingVMList2;
        }

        /// <summary>
        /// Creates a new electricity service on each selection and reloads the electricity grid.
        /// </summary>
        private void TabItem_Selected_2(object sender, RoutedEventArgs e)
        {
            millInputElectricityService = new MillInputElectricityService();
            loadMillElecData();
        }

        /// <summary>
        /// Row 0 of the electricity table is imported kWh and row 1 is exported kWh; both rows must
        /// exist and hold numeric text. Both use the ID 12 coefficient and divide by 1000 to
        /// convert kg to tonnes.
        /// </summary>
        private void loadMillElecData()
        {
            List<MillSummaryElectricityVM> millSummaryElectricityVMList = new List<MillSummaryElectricityVM>();
            DataTable dtGridMilElec = millInputElectricityService.GetElectricityValue(millAssessmentId);
            double electricity = double.Parse(dtGridMilElec.Rows[0]["DescriptionValue"].ToString());
            double electricity2 = double.Parse(dtGridMilElec.Rows[1]["DescriptionValue"].ToString());
            millSummaryElectricityVMList.Add(new MillSummaryElectricityVM { Description = "Grid Electricity Utilization", kwhYr = electricity, elecEmissionCoEf = this.millElectCoinficient, emission = Math.Round(electricity * this.millElectCoinficient / 1000, 2) });
            // Exports count as a credit and are negated. With 100,000 kWh and 0.6 kgCO2e/kWh,
            // imports give 60 tCO2e and the same export gives -60.
            millSummaryElectricityVMList.Add(new MillSummaryElectricityVM { Description = "Excess electricity exported to workers housing/or National Grid", kwhYr = electricity2, elecEmissionCoEf = this.millElectCoinficient, emission = Math.Round((electricity2 * this.millElectCoinficient / 1000) * -1, 2) });
            GridMillElec.ItemsSource = null;
            GridMillElec.ItemsSource = millSummaryElectricityVMList;
        }

        /// <summary>
        /// Unlike the other handlers, this one creates no service, because loadPksData uses only
        /// values loaded in the constructor and the formula class.
        /// </summary>
        private void TabItem_Selected_3(object sender, RoutedEventArgs e)
        {
            loadPksData();
        }

        private void loadPksData()
        {
          
            List<MillSummaryElectricityVM> millSummaryElectricityVMList2 = new List<MillSummaryElectricityVM>();

            // The credit comes from cal_shell_credittco2e with the selected mill id, this
            // assessment id and "1". It is rounded to two decimals for display next to
            // DV_SaleOfPKS and pksCoinficient.
            double emissionPKS = this.summaryFinalMillFormula2.cal_shell_credittco2e(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),this.millAssessmentId,"1");
   
            millSummaryElectricityVMList2.Add(new MillSummaryElectricityVM { Description = "Sale of PKS for Elecricity Generation", kwhYr = this.DV_SaleOfPKS, elecEmissionCoEf = this.pksCoinficient, emission = Math.Round(emissionPKS, 2) });

            GridSaelOfPks.ItemsSource = null;
            GridSaelOfPks.ItemsSource = millSummaryElectricityVMList2;
        }

        /// <summary>
        /// Creates a new FFB service on each selection and reloads the EFB sale grid.
        /// </summary>
        private void TabItem_Selected_4(object sender, RoutedEventArgs e)
        {
            millInputFFBService = new MillInputFFBService();
            loadSalesOfEfbData();
        }

        /// <summary>
        /// Refreshes FFBProcessed, then derives EFB tonnage, energy per tonne and the electricity
        /// credit through the EFB formula class. The grid shows only the sold volume, the
        /// coefficient, the energy production and the credit.
        /// </summary>
        private void loadSalesOfEfbData()
        {
            List<MillSummarySaleOfEFBVM> millSummarySaleOfEFBVMList = new List<MillSummarySaleOfEFBVM>();
            DataTable dtGridMilFFB = millInputFFBService.GetFFBValue(millAssessmentId);
            DataTable dtFFBProcessed = millInputFFBService.GetFFBValueTotal(millAssessmentId);
            if (dtFFBProcessed.Rows.Count > 0)
            {
                this.FFBProcessed = double.Parse(dtFFBProcessed.Rows[0]["totalFfbProcessed"].ToString());
            }


            // Each step is rounded to two decimals, and the rounded value is what feeds the next
            // formula call.
            double SumOfEFB = Math.Round(this.millInputEFBFormula.SumOfEFB(this.FFBProcessed, this.DV_FFB_To_EFB_Ratio),2);
            double EnergyProduction = Math.Round(this.millInputEFBFormula.EnergyProduction(this.DV_Lower_HeatingX, this.DV_EFB_Boiler_Efficiency, this.DV_EFB_Turbine),2);
            double GrossCredit = Math.Round(this.millInputEFBFormula.GrossCredit(EnergyProduction, this.millElectCoinficient),2);
            double NetCredit = Math.Round(this.millInputEFBFormula.NetCredit(GrossCredit),2);
            // The credit combines the sale percentage, EFB tonnage, rounded energy production and
            // the ID 12 coefficient.
            double ElecCredit = Math.Round(this.millInputEFBFormula.EFBCredit(this.DV_SaleOfEFB, SumOfEFB, EnergyProduction, this.millElectCoinficient),2);
            // The sold volume is EFB tonnage times the sale percentage. For example, 20,000 t at
            // 30% gives 6,000 t.
            millSummarySaleOfEFBVMList.Add(new MillSummarySaleOfEFBVM { Description = "Sale of EFB for Electricity Generation", Volume = Math.Round((SumOfEFB) * (this.DV_SaleOfEFB / 100),2), ElecEmissionCooEf = Math.Round(this.millElectCoinficient,2), EnergyProduction = EnergyProduction, ElecCredit = ElecCredit });
            GridSaleOfEfb.ItemsSource = null;
            GridSaleOfEfb.ItemsSource = millSummarySaleOfEFBVMList;
        }

        /// <summary>
        /// Creates new FFB, EFB and compost services on each selection. The POME service it also
        /// needs is left to the POME tab handler.
        /// </summary>
        private void TabItem_Selected_5(object sender, RoutedEventArgs e)
        {
            millInputFFBService = new MillInputFFBService();
            millInputEFBService = new MillInputEFBService();
            millInputCompostService = new MillInputCompostService();
            loadOrganicFertData();
        }

        /// <summary>
        /// Builds the POME, EFB and compost rows of N2O emissions from fixed row positions in the
        /// POME, default, fertiliser, plantation, EFB and compost tables. It takes POME tonnage and
        /// FFBProcessed from fields set by earlier tab loads, so opening those tabs first
        /// determines its inputs.
        /// </summary>
        private void loadOrganicFertData()
        {
            List<MillSumaryOrganicFertVM> millSumaryOrganicFertVMList = new List<MillSumaryOrganicFertVM>();
            double DV_FFB_To_EFB_Ratio = 0;
            double DV_Run_Off_to_Leaching = 0;
            double DV_Volatilisation = 0;

            DataTable dtpome = millInputPOMEService.GetPOMEValueByMillID(millAssessmentId);
            DataTable defaultValueMillDT = defaultValueMillService.GetDefaultValueMillForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentId);
            DataTable defaultValuefertiliserDT = defaultValueFertiliserService.GetDefaultValueFertiliserForUser(millAssessmentId);
            DataTable defaultValuePlantationDT = defaultValuePlantationService.GetDefaultValuePlantationForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentId);
            // Plantation factors come from rows 3 to 6 and use only DefaultValue, ignoring any
            // custom value. Only the compost emission uses them.
            double directN2O = double.Parse(defaultValuePlantationDT.Rows[3]["DefaultValue"].ToString());
            double indirectN2O1 = double.Parse(defaultValuePlantationDT.Rows[4]["DefaultValue"].ToString());
            double indirectN2O2 = double.Parse(defaultValuePlantationDT.Rows[5]["DefaultValue"].ToString());
            double indirectN2O3 = double.Parse(defaultValuePlantationDT.Rows[6]["DefaultValue"].ToString());
            // Fertiliser row 10 supplies the runoff and volatilisation percentages and the %N
            // displayed for EFB. Row 11 supplies the %N displayed for POME.
            DV_Run_Off_to_Leaching = double.Parse(defaultValuefertiliserDT.Rows[10]["NLostThroughRunOff"].ToString());
            DV_Volatilisation = double.Parse(defaultValuefertiliserDT.Rows[10]["NLostThroughVolatilisation"].ToString());
            double C1 = double.Parse(defaultValuefertiliserDT.Rows[10]["%N"].ToString());
            double C3 = double.Parse(defaultValuefertiliserDT.Rows[11]["%N"].ToString());
            DataTable dtGridMilFFB = millInputFFBService.GetFFBValue(millAssessmentId);
            double FFBCollected = 0;
            double YieldingCapacity = 0;
            double PomePond = 0;
            double PomeFlaring = 0;
            double PomeElectricity = 0;
            double PomeProduced = 0;
            double pomeAppliedNper = 0;

            YieldingCapacity = double.Parse(dtpome.Rows[2]["DescriptionValue"].ToString());
            PomePond = double.Parse(dtpome.Rows[3]["DescriptionValue"].ToString());
            PomeFlaring = double.Parse(dtpome.Rows[4]["DescriptionValue"].ToString());
            PomeElectricity = double.Parse(dtpome.Rows[5]["DescriptionValue"].ToString());
            FFBCollected = double.Parse(dtpome.Rows[12]["DescriptionValue"].ToString());

            // POME uses fixed factors. N is 0.045% of tonnage, direct N2O is N × 1.57 × 0.01, and
            // indirect N2O is N × (0.2 × 0.01 + 0.3 × 0.0075) × 1.57. For 10,000 t: N = 4.5,
            // direct 0.0707, indirect 0.0300, emission 0.1007 × 298 / 1000 ≈ 0.03.
            PomeProduced = this.PomeProduced;
            pomeAppliedNper = PomeProduced * (0.045 / 100);
            double DirectN2Opome = pomeAppliedNper * 1.57 * 0.01;
            double InDirectN2Opome = pomeAppliedNper * (((0.2 * 0.01) + (0.3 * 0.0075)) * 1.57);
            millSumaryOrganicFertVMList.Add(new MillSumaryOrganicFertVM { Description = "POME", AppliedVolume = Math.Round(PomeProduced,2), PercentN = C3, AppliedN = Math.Round(pomeAppliedNper, 2), DirectN2OLoss = Math.Round(DirectN2Opome, 2), IndirectN2OLoss = Math.Round(InDirectN2Opome, 2), Emission = Math.Round((DirectN2Opome + InDirectN2Opome) * 298 / 1000, 2) });

            // Re-reads the FFB-to-EFB ratio (ID 4) from a fresh default table into a local, with
            // the same rule that a custom value wins over the default.
            foreach (DataRow dr in defaultValueMillDT.Rows)
            {
                if (dr["ID"].ToString() == "4")
                {
                    DV_FFB_To_EFB_Ratio = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                }
            }

            double Sumofefb = Math.Round(this.millInputEFBFormula.SumOfEFB(FFBProcessed, DV_FFB_To_EFB_Ratio),2);
            DataTable dtGridEFBValue = millInputEFBService.GetEFBValue(millAssessmentId);
            double EFBPant = 0;
            // Row 2 of the EFB table gives the percentage of EFB applied to the field, and 0.0032
            // is the 0.32% N content.
            EFBPant = Converters.getDoubleValue(dtGridEFBValue.Rows[2]["DescriptionValue"]);
            double Applied = EFBPant / 100  * Sumofefb * 0.0032;
            // 0.00425 is 0.2 × 0.01 + 0.3 × 0.0075, and 0.0157 is 1.57 × 0.01. For 20,000 t EFB
            // with 50% applied: N = 10,000 × 0.0032 = 32, 32 × 0.00425 × 1.57 = 0.2135, and 32 ×
            // 0.0157 = 0.5024.
            double DirectN20 = Applied * 0.00425 * 1.57;
            double IndirectN20 = 0.015700000000000002 * Applied;
            // The emission is the sum of both losses times 298 / 1000. In the example above this
            // gives 0.7159 × 0.298 ≈ 0.21.
            millSumaryOrganicFertVMList.Add(new MillSumaryOrganicFertVM { Description = "EFB", AppliedVolume = Math.Round((EFBPant / 100 * Sumofefb), 2), PercentN = C1, AppliedN = Math.Round(Applied, 2), DirectN2OLoss = Math.Round(IndirectN20, 2), IndirectN2OLoss = Math.Round(DirectN20, 2), Emission = Math.Round((IndirectN20 + DirectN20) * 298.0 / 1000, 2) });

            double comptot1 = 0;
            double comptot2 = 0;
            DataTable dtGridCompost = millInputCompostService.GetCompostValue(millAssessmentId);
            // Compost row 0 is the applied volume and row 1 its %N. Applied N is volume × %N /
            // 100, so 1,000 t at 2% gives 20 t N, and this value is displayed unrounded.
            comptot1 = Converters.getDoubleValue(dtGridCompost.Rows[0]["DescriptionValue"]);
            comptot2 = Converters.getDoubleValue(dtGridCompost.Rows[1]["DescriptionValue"]);
            double AppliedNCompost = comptot1 * comptot2 / 100;
            double DirectLossCompost = AppliedNCompost * 0.00425 * 1.57;
            double InDirectLossCompost = (0.0157 * AppliedNCompost);
            // The compost emission uses the plantation factors and the fertiliser loss percentages
            // instead of the fixed factors: directN2O × 1.57 × AppliedN × (indirectN2O1 +
            // volatilisation / 100 × indirectN2O3 + runoff / 100 × indirectN2O2). The two loss
            // columns still use the fixed factors.
            double EmissionCompost = directN2O * 1.57 * (AppliedNCompost * indirectN2O1 + AppliedNCompost * (DV_Volatilisation / 100 * indirectN2O3 + DV_Run_Off_to_Leaching / 100 * indirectN2O2));
            millSumaryOrganicFertVMList.Add(new MillSumaryOrganicFertVM { Description = "Compost", AppliedVolume = comptot1, PercentN = comptot2, AppliedN = AppliedNCompost, DirectN2OLoss = Math.Round((InDirectLossCompost), 2), IndirectN2OLoss = Math.Round((DirectLossCompost), 2), Emission = Math.Round(EmissionCompost, 2) });
            // Rebinds the grid to the three new rows, as the other load methods do.
            GridOrganicFert.ItemsSource = null;
            GridOrganicFert.ItemsSource = millSumaryOrganicFertVMList;
        }
    }
}
