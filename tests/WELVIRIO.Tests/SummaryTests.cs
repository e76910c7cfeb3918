using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// Supplier and mill emission summaries and calculation sheets, through the library
    /// calls the WPF handlers make, in their order. Seeded defaults: transport 1, diesel 2.68 kg/l,
    /// GWP N2O 298, N2O factors 1, peat N2O 16, urea carbon 1, peat 60 cm x 0.91, profile 1 all 1
    /// (TotalBiomass 4), UREA 46 %N / 1518 kg, AS 21 %N / 567 kg (losses 30 / 10 %), mill defaults 1.
    /// </summary>
    [Collection("Database")]
    public class SummaryTests
    {
        const string Lang = "EN";
        readonly SupplierService sup = new SupplierService();
        readonly FFBSupplierFormula ffb = new FFBSupplierFormula();
        readonly SummaryFinalMillFormula2 f2 = new SummaryFinalMillFormula2();
        int millId, assessmentId, maId, option, year;

        public SummaryTests()
        {
            TestDatabase.Create();
        }

        [Fact]
        public void SupplierSummaryIsWorkedOutAndSaved()
        {
            NewMill(1);
            var a = EstateA();
            var b = OutgrowerB();
            SaveSupplierSummary(a.id, a.list);
            SaveSupplierSummary(b.id, b.list);
            // Estate A: total, per ha (150), per t FFB produced (500), allocated (400 / 500).
            var expected = new double[,]
            {
                { 2112.11, 14.08, 4.22, 1689.69 },  // land conversion (100 x 500 + 50 x 1) / 25 x 1.055
                { -150, -1, -0.3, -120 },           // crop sequestration -(100 + 50) ha x 1
                { 56.07, 0.37, 0.11, 44.86 },       // (10 x (100 + 2 x 20 + 1518) + 4 x (140 + 567)) / 1000 + 10 x 44/12
                { 149.72, 1, 0.3, 119.77 },         // N2O peat 20 ha x 16 x 1.57 x 298 / 1000
                { 3563.22, 23.75, 7.13, 2850.58 },  // N2O fertiliser (10 x 46 + 4 x 21) x 10 x 1.57 x 1.4 x 298 / 1000
                { 2.68, 0.02, 0.01, 2.14 },         // 1000 l x 2.68 / 1000
                { 1092, 7.28, 2.18, 873.6 },        // peat oxidation 20 ha x 60 x 0.91
                { -20, -0.13, -0.04, -16 },         // conservation -10 x 2
                { 6805.8, 45.37, 13.61, 5444.64 },  // total
            };
            DataRow[] rows = new MillService().GetSummaryFFBBySupplierListID(a.list).Select("", "SummaryID");
            Assert.Equal(9, rows.Length);
            string[] cols = { "TotalEmission", "TotalEmissionPerHa", "TotalEmissionPerFFB", "TotalEmissionAllocated", "PlantedHaAllocated", "FFBAllocated", "SummaryID" };
            for (int i = 0; i < 9; i++)
                Assert.Equal(new[] { expected[i, 0], expected[i, 1], expected[i, 2], expected[i, 3], 150, 500 }, cols.Take(6).Select(c => D(rows[i][c])));
            // Outgrower B, incomplete data: 0.5 x 200 t = 100, allocated 200 / 400 -> 50, stored as line 1.
            DataRow bRow = new MillService().GetSummaryFFBBySupplierListID(b.list).Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { 100, 0, 0.5, 50, 0, 400, 1 }, cols.Select(c => D(bRow[c])));
        }

        [Fact]
        public void SupplierCalculationSheetShowsTheSummaryFigures()
        {
            NewMill(1);
            var a = EstateA();
            int year = new AssessmentService().GetAssesmentYearById(assessmentId, millId);
            // Planting grid: LUC per year (x 1.055 with 5.5 % other land use), mineral and peat ha.
            DataRow[] plant = sup.GetPlantingDataCalculationSheet(year, a.list).Select();
            Assert.Equal(new[] { 10.0, 500, 50000, 2000, 2110, 100, 0 }, new[] { "Age", "tCO2Ha", "TotaltCO2Ha", "tCO2HaPerYear", "tCO2HaPerYearIncludeOtherLand", "MineralHa", "PeatHa" }.Select(n => D(plant[0][n])));
            Assert.Equal(new[] { 1, 2.11, 30, 20 }, new[] { "tCO2Ha", "tCO2HaPerYearIncludeOtherLand", "MineralHa", "PeatHa" }.Select(n => D(plant[1][n])));
            var ms = new MillService();
            ms.ChangeSelectedMill(millId);
            Assert.Equal(1, ms.GetSelectedMill(0).PalmGHGOption);
            Assert.Equal(25, sup.GetLanduseEmissionFromSequestrationProfile(a.list));  // 25 profile years x 1
            // Fertiliser transport and manufacture (sea 100 km x 1, road 20 km x 1 x 2, material),
            // application N2O (Count4) and urea; fuel, peat and peat N2O; crop sequestration per planting year.
            var dvp = new DefaultValuePlantationService();
            var tm = sup.GetFertiliserCalculationSheet(a.list).Rows.Cast<DataRow>().Select(r => D(r["Value"]) * (D(r["SeaDistance"]) * D(dvp.GetValueByID(a.list, 1)) + D(r["LandDistance"]) * D(dvp.GetValueByID(a.list, 2)) * 2 + D(r["MaterialEmission"])) / 1000);
            Assert.Equal(new[] { 16.58, 2.828 }, tm.Select(t => Math.Round(t, 3)));
            Assert.Equal(3563.22, sup.GetFertiliserCalculationSheet2(a.list).Rows.Cast<DataRow>().Sum(r => D(r["Count4x"])), 2);
            Assert.Equal(36.67, D(sup.GetFertiliserCalculationSheet3(a.list).Rows[0]["Count1X"]));
            Assert.Equal(2.68, D(sup.GetFuelCalculationSheet(a.list).Rows[0]["TotaltCO2e"]), 6);
            DataRow peat = sup.GetPeatManagementCalculationSheet(a.list).Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { 20, 60, 54.6, 1092 }, new[] { "HaInPeat", "cm", "CO2Emission", "TotalCO2" }.Select(n => Math.Round(D(peat[n]), 6)));
            Assert.Equal(149.72, D(sup.GetPeatN2O(a.list).Rows[0]["Count1"]));
            int profile = int.Parse(sup.GetSequestrationProfile(a.list));
            Assert.Equal(new[] { 50.0, 100 }, sup.GetCropSequestrationList(a.list, year, profile, millId).Rows.Cast<DataRow>().Select(r => D(r["TotalCO2ePerHaYear"])));
            var cropSeq = new DefaultValueCropSequestrationService();
            int shown = int.Parse(cropSeq.GetProfileSequestration(a.list).Rows[0]["SequestrationProfile"].ToString());
            Assert.Equal("Default", cropSeq.GetProfileForCalcSheet(shown).Rows[0]["ProfileName"]);
        }

        [Fact]
        public void MillSummarySavesItsTablesAndLines()
        {
            NewMill(1);
            var a = EstateA();
            var b = OutgrowerB();
            SaveSupplierSummary(a.id, a.list);
            SaveSupplierSummary(b.id, b.list);
            MillInput(false, 100, 0, 0);
            Dictionary<string, double> r = MillSummary();
            // Field lines as allocated to the mill: Own land conversion, N2O peat and fertiliser, all
            // Own lines; outgrower B's single line 1 and its allocated total.
            Assert.Equal(new[] { 1689.69, 119.77, 2850.58, 5444.64, 50, 50 }, new[] { "Own1", "Own4", "Own5", "Own", "3rd Party1", "3rd" }.Select(n => Math.Round(r[n], 2)));
            // Per tonne of FFB, 3rd party takes the outgrower rows for the emission as for the tonnes: 50 / 400 t.
            Assert.Equal(0.125, f2.cal_field_emission_tco2effb("3rd Party", "1", maId), 9);
            // POME 600 t x 0.0131 x 100 % = 7.86 tCH4 x 22.25; diesel 5000 x 2.68 / 1000; grid 10000 x 1 / 1000;
            // export -2000 / 1000; shell -100 x 1 / 1000; EFB -(50 % x 600 t x 0.1 MJ x 1 / 3.6 / 1000) -> -0.01.
            Assert.Equal(new[] { 174.885, 13.4, 10, -2, -0.1, -0.01, 196.175 }, new[] { "POME", "Fuel", "Grid", "Export", "PKS", "EFB", "Credits" }.Select(n => Math.Round(r[n], 6)));
            // Table 1: 5444.64 + 50 + 196.175 over 120 t CPO + 30 t PK = 37.94 t/t each; crusher
            // 30 t x 37.939 + 2.68 over 13.5 t PKO + 15 t PKE = 40.03 t/t each. Table 2: 100 + 30 ha
            // mineral, 20 ha peat, 10 ha forested, 150 ha planted, OER 20, KER 5. Table 6 per supplier.
            var save = new MillSummarySaveService();
            var t = save.getTable1(maId);
            Assert.Equal(new double?[] { 37.94, 37.94, 40.03, 40.03, 130, 20, 10, 150, 20, 5 }, new[] { t.sumEmmissionProductCPO, t.sumEmmissionProductPK, t.sumEmmissionProductPKO, t.sumEmmissionProductPKE, t.oilPalmPlantedOnMineralSoil, t.oilPalmPlantedOnPeat, t.conservationAreaForested, t.totalOilPalmPlantedArea, t.oer, t.ker });
            // Pie chart: allocated lines 1-7 per supplier type (5444.64 + 16 without conservation) and the mill.
            var pie = save.getPieChart(maId);
            Assert.Equal(new double?[] { 5460.64, 0, 50, 196.175 }, new[] { pie.ownEmission, pie.groupEmission, pie.outGrowerEmmission, pie.millEmission }.Select(v => (double?)Math.Round(v.Value, 3)));
            Assert.Equal(new[] { "Estate A 500 400 80", "Outgrower B 400 200 50" }, save.getTable6(maId).Select(s => s.supplierName + " " + s.ffbProductionByEstatePlantation + " " + s.ffbSupplierByEstatePlantation + " " + s.percentageOfFfbSuppliedByEstatePlantation));

            // The crusher's carried-forward emission counts 10 t of kernel purchased at 0.5 tCO2e/t as 5 t.
            Func<double> carried = () => f2.cal_crusher_carried_forward(maId, Lang, true, 1, 20, 5, 1, millId, assessmentId);
            double without = carried();
            var pkc = new MillInputPKCrushingService();
            pkc.DeletePKCrushingValue(new MillInputPKCrushingModel { MillAssessmentID = maId });
            foreach (var (id, v) in new[] { (2, 30.0), (4, 10.0), (5, 0.5), (7, 13.5), (9, 15.0) })
                pkc.InsertPKCrushingValue(new MillInputPKCrushingModel { ID = id, MillAssessmentID = maId, Value = v, Status = 1 });
            Assert.Equal(5, carried() - without, 9);
        }

        [Fact]
        public void MillCalculationSheetShowsEachSource()
        {
            NewMill(1);
            EstateA();
            OutgrowerB();
            MillInput(false, 100, 0, 0);
            var d = MillDefaults();
            double efbSold = D(new DefaultValueMillService().GetDefaultValueMillForUser(millId, Lang, maId).Rows[0]["saleofEFB"]);
            // POME: the summary's three CH4 rows, 7.86 tCH4, times GWP (mill default 3). Fuel: 5000 l
            // and 1000 l x 2.68 / 1000. PKS: 100 t x 1 / 1000. EFB: 600 t, 50 % sold = 300 t, 0.1 MJ/t,
            // credit -0.01.
            Assert.Equal(7.86, PomeCO2e() / 22.25 * d[3], 9);
            var fuel = new MillInputMillFuelService();
            Assert.Equal(new[] { 13.4, 2.68 }, new[] { 1, 2 }.Select(id => D(fuel.GetMillFuelCalcSheet(id, maId).Rows[0]["sumResult"])));
            Assert.Equal(0.1, f2.cal_shell_credittco2e(millId, maId, "1"), 9);
            var ef = new MillInputEFBFormula();
            double efb = Math.Round(ef.SumOfEFB(FfbProcessed(), d[4]), 2), energy = Math.Round(ef.EnergyProduction(d[13], d[14], d[15]), 2);
            Assert.Equal(new[] { 300, 0.1, -0.01 }, new[] { Math.Round(efb * efbSold / 100, 2), energy, Math.Round(ef.EFBCredit(efbSold, efb, energy, d[12]), 2) });
            // Organic fertiliser, compost: 100 t x 2 % = 2 t N; plantation rows 3-6 by position
            // (298, 1, 1, 1), fertiliser row 10 losses (10 %, 30 %): 298 x 1.57 x (2 + 2 x 0.4).
            DataTable dp = new DefaultValuePlantationService().GetDefaultValuePlantationForUser(millId, Lang, maId);
            DataTable df = new DefaultValueFertiliserService().GetDefaultValueFertiliserForUser(maId);
            DataTable comp = new MillInputCompostService().GetCompostValue(maId);
            double n = D(comp.Rows[0]["DescriptionValue"]) * D(comp.Rows[1]["DescriptionValue"]) / 100;
            Func<int, double> dv = i => D(dp.Rows[i]["DefaultValue"]);
            Assert.Equal(1310.008, dv(3) * 1.57 * (n * dv(4) + n * (D(df.Rows[10]["NLostThroughVolatilisation"]) / 100 * dv(6) + D(df.Rows[10]["NLostThroughRunOff"]) / 100 * dv(5))), 6);
        }

        [Fact]
        public void LandConversionAndCropSequestrationFollowPalmGHGOption()
        {
            NewMill(3);
            var s = NewSupplier("Estate C", 1, 100, 100);
            Plant(s.list, "F0", 10, 2005, 1, 0, 0, 1);  // saved with land use 8: before 2006 on an option-3 mill
            Plant(s.list, "F1", 20, 2010, 1, 0, 0, 1);  // forest
            Plant(s.list, "F2", 20, 2010, 8, 0, 0, 1);  // replanted oil palm
            sup.InsertCropSequestrationProfile(sup.GetMaxCropSequestrationID() + 1, s.list, 1);
            // First-rotation stock of profile 1: TotalBiomass of year 25 (4) x 0.5 x 44/12 = 7.33 tCO2/ha;
            // forest 1 tCO2/ha. F0 (land use 8) and F2 are oil palm: 30 x 7.33 / 25 x 1.055 = 9.284, plus
            // F1 20 x 1 / 25 x 1.055 = 0.844 for options 0, 1 and 2; option 3: none.
            Assert.Equal(new[] { 10.128, 10.128, 10.128, 0 }, new[] { 0, 1, 2, 3 }.Select(o => Math.Round(ffb.LandConversion(o, s.list, 25, 2020), 6)));
            Assert.Equal(0, ffb.CropSequestration(2020, s.list, millId));
        }

        [Fact]
        public void PeatAddsOxidationAndN2OOnlyWherePlantedOnPeat()
        {
            NewMill(1);
            var mineral = NewSupplier("Estate C", 1, 100, 100);
            Plant(mineral.list, "M1", 30, year - 8, 1, 0, 0, 1);
            var peat = NewSupplier("Estate D", 1, 100, 100);
            Plant(peat.list, "P1", 30, year - 8, 1, 100, 0, 1);
            // Peat tab (DataInputPage.FertiliserFuelAndPeat): water level measured at 50 cm.
            var row = PlantingDataMapper.Convert2(sup.GetPlantingDataBySupplierList(peat.list)).Single();
            sup.UpdatePlantingData(new FFBSupplierPlantingDataModel { PlantingDataID = row.PlantingDataID, PeatDefaultValue = 4, PeatManagementValue = 50 });
            // 30 ha x 50 cm x 0.91 = 1365; N2O 30 ha x 16 x 1.57 x 298 / 1000 = 224.57; the sheets agree.
            Assert.Equal(new[] { 1365, 224.57, 1365, 224.57, 0, 0, 0 }, new[] { ffb.PeatOxidation(peat.list), ffb.N2OFertiliserMineralApplicationForPeat(peat.list), D(sup.GetPeatManagementCalculationSheet(peat.list).Rows[0]["TotalCO2"]), D(sup.GetPeatN2O(peat.list).Rows[0]["Count1"]),
                ffb.PeatOxidation(mineral.list), ffb.N2OFertiliserMineralApplicationForPeat(mineral.list), sup.GetPeatManagementCalculationSheet(mineral.list).Rows.Count + sup.GetPeatN2O(mineral.list).Rows.Count }.Select(v => Math.Round(v, 2)));
        }

        [Fact]
        public void MethaneCaptureLowersPomeEmission()
        {
            NewMill(1);
            OutgrowerB();
            // Measured POME with capture: 500 t x (60000 - 10000) mg/l x 1e-6 x 0.178 = 4.45 tCH4; pond
            // 40 % = 1.78, electricity 30 % x 10.4 % = 0.14, flare 30 % x 18.9 % = 0.25. (Without capture:
            // MillSummarySavesItsTablesAndLines, 7.86 tCH4 from 600 t.)
            MillInput(true, 40, 30, 30);
            Assert.Equal(2.17 * 22.25, PomeCO2e(), 9);
        }

        // ---------------------------------------------------------------- input through the services

        /// <summary>
        /// MillPage save; a first mill four years back takes ids 1-9, so this year's assessment
        /// (GetAssesmentYearById finds only years near today) has AssessmentID 5, MillAssessmentID 10.
        /// </summary>
        void NewMill(int option)
        {
            var ms = new MillService();
            year = DateTime.Now.Year;
            foreach (int y in new[] { year - 4, year })
            {
                var m = new MillModel { MillID = ms.GetMaxMillID() + 1, MillName = "Mill " + y, GroupName = "G", AssessmentYear = y, PalmGHGOption = option, IsMill = 1, LastModifiedAt = DateTime.Now };
                ms.InsertMill(m);
                millId = m.MillID;
            }
            assessmentId = 5;
            this.option = option;
            maId = ms.GetMillAssessment(millId, assessmentId).MillAssessmentID;
        }

        /// <summary>FFBSupplierInfoFormWindow save, then the FFB production save (DataInputPage.MillSummaryInformation).</summary>
        (int id, int list) NewSupplier(string name, int type, double supplied, double produced)
        {
            var s = new SupplierModel { SupplierName = name, FFBSalesLicense = "", GroupName = "", MillAssessmentID = maId, Type = type, MillID = millId, SupplierProduction = supplied, SupplierID = sup.GetMaxSupplierID() + 1, AssessmentID = assessmentId, SupplierListID = sup.GetMaxSupplierListID() + 1 };
            var crop = new FFBSupplierCropProductionModel { SupplierListID = s.SupplierListID, AssessmentID = assessmentId };
            sup.InsertTableSupplier(s);
            sup.InsertTableSupplierList(s);
            sup.InsertTableSupplierProductionValue(s);
            sup.InsertFFBCropProduction(crop);
            foreach (double t in new[] { supplied, produced })
            {
                crop.FFBCropProduction = t;
                sup.UpdateFFBCropProduction(crop);
            }
            return (s.SupplierID, s.SupplierListID);
        }

        /// <summary>Planting data save (DataInputPage.SupplierFFBAndPlanting): peat setting 1; land use 8 before 2006 unless option 1.</summary>
        void Plant(int list, string field, double ha, int planted, long luc, double peat, double cons, int consType)
        {
            sup.InsertPlantingData(new FFBSupplierPlantingDataModel { PlantingDataID = sup.GetMaxPlantingDataID() + 1, SupplierListID = list, FieldID = field, GrossHa = ha + cons, ConservationHa = cons, ConservationType = consType, PlantedArea = ha, YearPlanted = planted, PeatPercentage = peat, PreviousLU = planted <= 2005 && option != 1 ? 8 : luc, UserSelectedLUC = luc, MineralPercentage = 100 - peat, PeatDefaultValue = 1 });
        }

        /// <summary>
        /// Estate A (Own): 400 t supplied of 500 t produced; F1 100 ha 10 years old on user land use
        /// 101 (500 tCO2/ha), 10 ha forested; F2 50 ha 5 years old on Forest (1), 40 % peat, 5 ha
        /// non-forested; 10 t UREA and 4 t AS (sea 100 km, road 20 km); 1000 l diesel; profile 1;
        /// conservation 10 ha x 2.
        /// </summary>
        (int id, int list) EstateA()
        {
            new DefaultValuePreviousLUCService().InsertDefaultValuePreviousLUC(new DefaultValuePreviousLUCModel { ID = 101, Type = "Peat swamp", Reference = "", tCO2Ha = 500, MillAssessmentId = maId }, "GHG03");
            var a = NewSupplier("Estate A", 1, 400, 500);
            Plant(a.list, "F1", 100, year - 10, 101, 0, 10, 1);
            Plant(a.list, "F2", 50, year - 5, 1, 40, 5, 2);
            foreach (var (type, t) in new[] { (4m, 10.0), (1m, 4.0) })
            {
                sup.InsertFertiliserSource(new FFBSupplierFertiliserSourceModel { MillID = millId, FertiliserSourceName = "S" + type, ShippingDistance = 100, RoadTransportDistance = 20, SupplierListId = a.list });
                var c = new FFBSupplierFertiliserConsumptionModel { FertiliserSourceID = sup.GetMaxFertiliserSourceID(), FertiliserConsumptionValue = t, FertiliserType = type, SupplierListID = a.list, AssessmentID = assessmentId, FertiliserGroupID = 1, FertiliserConsumptionID = sup.GetMaxFertiliserConsumptionID() + 1 };
                sup.InsertFertiliserConsumption(c);
                sup.InsertFertiliserConsumptionValue(c);
            }
            var fuel = new FFBSupplierFieldFuelModel { FieldFuelID = sup.GetMaxFieldFuelID() + 1, SupplierListID = a.list, FuelType = 3, AssessmentID = assessmentId, FieldFuelValue = 1000 };
            sup.InsertFieldFuel(fuel);
            sup.InsertFieldFuelValue(fuel);
            sup.InsertCropSequestrationProfile(sup.GetMaxCropSequestrationID() + 1, a.list, 1);
            sup.InsertConservation(sup.GetMaxConservationID() + 1, a.list, 10, 2);
            return a;
        }

        /// <summary>Outgrower B: 200 t supplied of 400 t produced, incomplete data at 0.5 tCO2e/t FFB.</summary>
        (int id, int list) OutgrowerB()
        {
            var b = NewSupplier("Outgrower B", 3, 200, 400);
            sup.UpdateOutgrowerSupplier(new SupplierModel { SupplierListID = b.list, CompleteDatasetForOutgrower = 0, TotaltCO2etFFB = 0.5, DataSource = "survey" });
            return b;
        }

        /// <summary>
        /// Mill data as the mill tabs save it: 120 t CPO, 30 t PK; crusher 30 t kernel to 13.5 t PKO,
        /// 15 t PKE; 10000 kWh in, 2000 out; 5000 l mill, 1000 l crusher diesel; 100 t shell sold; EFB
        /// 50 % sold, 30 % to field; 100 t compost at 2 %N; POME estimated or measured.
        /// </summary>
        void MillInput(bool measured, double pond, double flare, double electricity)
        {
            foreach (var (id, v) in new[] { (1, 120.0), (2, 30.0) })
                new MillInputProductionService().InsertProductionValue(new MillInputProductionModel { MillAssessmentID = maId, ID = id, Value = v });
            var pkc = new MillInputPKCrushingService();
            MillInputPKCrushingModel last = null;
            foreach (var (id, v) in new[] { (2, 30.0), (4, 0.0), (5, 0.0), (7, 13.5), (9, 15.0) })
                pkc.InsertPKCrushingValue(last = new MillInputPKCrushingModel { ID = id, MillAssessmentID = maId, Value = v, Status = 1 });
            pkc.InsertStatusPKCrushing(last);
            foreach (var (id, v) in new[] { (1, 10000.0), (2, 2000.0) })
                new MillInputElectricityService().InsertElectricityValue(new MillInputElectricityModel { ID = id, MillAssessmentID = maId, Value = v });
            var fuel = new MillInputMillFuelService();
            foreach (var (desc, v) in new[] { (1, 5000.0), (2, 1000.0) })
                fuel.InsertMillFuelValues(new MillInputMillFuelModel { MillFuelID = fuel.GetMaxMillFuelID(), DescID = desc, TypeID = 3, Value = v, MillAssessmentID = maId });
            new MillInputPKSService().InsertPKSValue(new MillInputPKSModel { ID = 2, MillAssessmentID = maId, Value = 100 });
            var efb = new MillInputEFBService();
            foreach (var m in efb.GetEFBValueAsList(maId))
                efb.InsertEFBValue(new MillInputEFBModel { ID = m.ID, MillAssessmentID = maId, Value = m.ID == 2 ? 50 : m.ID == 3 ? 30 : 0 });
            foreach (var (id, v) in new[] { (1, 100.0), (2, 2.0) })
                new MillInputCompostService().InsertCompostValue(new MillInputCompostModel { ID = id, MillAssessmentID = maId, Value = v });
            // POME tab (DataInputPage.PksAndPome): boxes 2-6, 11 (1, 7, 8 if measured), COD removed, tonnage.
            var pf = new MillInputPOMEFormula();
            double ffbSum = new MillInputFFBService().GetFFBValue(maId).Rows.Cast<DataRow>().Sum(r => D(r["SupplierProduction"]));
            var pome = new Dictionary<int, double> { [2] = 0, [3] = 100, [4] = pond, [5] = flare, [6] = electricity, [13] = 0 };
            if (measured)
            {
                pome[1] = 500; pome[8] = 60000; pome[9] = 10000;
            }
            pome[10] = pf.COD_Removed_During_Digestion(measured ? 60000 : 0, measured ? 10000 : 0);
            pome[12] = measured ? 500 : pf.POME_t_yearNo(ffbSum, MillDefaults()[1]);
            var ps = new MillInputPOMEService();
            foreach (var kv in pome)
                ps.InsertPOMEValue(new MillInputPOMEModel { ID = kv.Key, Value = kv.Value, MillAssessmentID = maId });
            ps.InsertStatusPOME(new MillInputPOMEModel { MillAssessmentID = maId, Status = measured ? 1 : 0 });
        }

        // ---------------------------------------------------------------- the program's chains

        /// <summary>
        /// SupplierSummarySaver.saveSupplierSummaryata for one supplier list (the computation of
        /// DataInputPage.SequestrationAndSummaryTabs tbItmS9_Selected): the summary rows, stored as T_GHG_FFBSummary 1..9.
        /// </summary>
        void SaveSupplierSummary(int supplierId, int list)
        {
            DataRow supplierRow = sup.GetSupplierBySupplierId(supplierId).Rows[0];
            double supplied = sup.GetFFBProductionValue(supplierId);
            int year = int.Parse(supplierRow["AssessmentYear"].ToString());
            List<SupplierPlantingDataVM> planting = PlantingDataMapper.Convert2(sup.GetPlantingDataBySupplierList(list));
            SupplierModel model = sup.GetDataSupplierByIDAsObject(supplierId, millId);
            int cropYear = new AssessmentService().GetAssesmentYearById(int.Parse(supplierRow["AssessmentID"].ToString()), millId);
            int option = int.Parse(new MillService().GetMillDetailByID(millId, year)["PalmGHGOption"].ToString());
            DataTable crop = sup.GetFFBCropProduction(list);
            double produced = crop.Rows.Count > 0 ? D(crop.Rows[0]["FFBCropProduction"]) : 0;
            bool full = model.CompleteDatasetForOutgrower != 0;
            double ha = full ? planting.Sum(p => p.PlantedArea) : 0, share = ffb.AllocatedPercent(supplied, produced);
            var rows = new List<double> { model.TotaltCO2etFFB * supplied };
            if (full)
            {
                double lc = ffb.LandConversion(option, list, 25, year), cs = ffb.CropSequestration(cropYear, list, millId), fe = ffb.FertiliserMineralManufactureTransport(list);
                double n2o = ffb.N2OFertiliserMineralApplication(list), n2oPeat = ffb.N2OFertiliserMineralApplicationForPeat(list), n2oFert = ffb.N2OFertiliserMineralApplicationForFertilizer(list);
                double fu = ffb.FuelConsumption(list), po = ffb.PeatOxidation(list), sq = ffb.SequestrationInConservationArea(list);
                rows = new List<double> { lc, cs, fe, n2oPeat, n2oFert, fu, po, sq, ffb.TotalEmission(lc, cs, fe, n2o, fu, po, sq) };
            }
            sup.DeleteSummary(list);
            for (int i = 0; i < rows.Count; i++)
                sup.InsertSummary(new FFBSummaryModel { FFBSummaryID = sup.GetMaxFFBSummaryID() + 1, SupplierListID = list, SummaryID = i + 1, TotalEmission = Math.Round(rows[i], 2), TotalEmissionPerHa = full ? Math.Round(ffb.TotalEmissionPerHa(rows[i], ha), 2) : 0, TotalEmissionPerFFB = Math.Round(full ? ffb.TotalEmissionPerFFBProduced(rows[i], produced) : model.TotaltCO2etFFB, 2), TotalEmissionAllocated = Math.Round(ffb.TotalEmissionAllocated(rows[i], share), 2), PlantedHaAllocated = ha, FFBAllocated = produced });
        }

        /// <summary>DataInputPage.MillSummaryInformation getMillEFBGridData: EFB rows with IDs 1, 6 and 9 worked out, 7 and 8 left out.</summary>
        List<MillInputEFBModel> EfbGrid()
        {
            var d = MillDefaults();
            var f = new MillInputEFBFormula();
            double efb = Math.Round(f.SumOfEFB(FfbProcessed(), d[4]), 2), energy = Math.Round(f.EnergyProduction(d[13], d[14], d[15]), 2), sold = 0;
            var grid = new List<MillInputEFBModel>();
            foreach (MillInputEFBModel m in new MillInputEFBService().GetEFBValueAsList(maId))
            {
                if (m.ID == 1) m.DescriptionValue = efb;
                if (m.ID == 2) sold = m.DescriptionValue;
                if (m.ID == 6) m.DescriptionValue = energy;
                if (m.ID == 9) m.DescriptionValue = Math.Round(f.EFBCredit(sold, efb, energy, d[12]), 2);
                if (m.ID != 7 && m.ID != 8) grid.Add(m);
            }
            return grid;
        }

        /// <summary>DataInputPage.PomeSummary loadPOMEDataCalc: tCH4 from pond, capture for electricity and flaring, times 22.25.</summary>
        double PomeCO2e()
        {
            DataTable p = new MillInputPOMEService().GetPOMEValueByMillID(maId);
            Func<int, double> v = i => D(p.Rows[i]["DescriptionValue"]);
            var pf = new MillInputPOMEFormula();
            double k = p.Rows[0]["Status"].ToString() == "1" ? v(0) * Math.Round(pf.COD_Removed_During_Digestion(v(7), v(8)), 2) * 0.8 * 0.25 * 0.89 : v(11) * 0.0131;
            return pf.ch4TotalEmission(new[] { v(3), 0.104 * v(5), 0.189 * v(4) }.Select(s => new MillSummaryCH4EmissionVM { CH4Emission = Math.Round(k * s / 100, 2) }).ToList()) * 22.25;
        }

        /// <summary>
        /// DataInputPage.SequestrationAndSummaryTabs tbItmSummary_Selected: DataInputPage.MillSummaryEmission loadMillSummaryEmissionData (field
        /// lines, credits, table 1), then DataInputPage.MillSummaryInformation loadMillSummaryEmissionInformationData
        /// (tables 6 and 2). Its first step, manualPomeSaver (DataInputPage.ElectricityFuelAndEfb), stores again the POME
        /// figures MillInput saved, so it is left out.
        /// </summary>
        Dictionary<string, double> MillSummary()
        {
            List<MillInputEFBModel> efbGrid = EfbGrid();
            var d = MillDefaults();
            double ffbT = FfbProcessed(), mpob;
            List<MillExtractionVM> production = new MillInputProductionService().GetProductionValueAsList(maId);
            try { mpob = efbGrid[6].DescriptionValue; } catch (Exception) { mpob = 2.0; }
            double e = PomeCO2e();
            var x = new MillInputExtractionFormula();
            double oer = x.ExtractionRate(production[0].DescriptionValue, ffbT), ker = x.ExtractionRate(production[1].DescriptionValue, ffbT);
            double pomeT = new MillInputPOMEFormula().POME_t_yearNo(ffbT, d[1]), efbT = Math.Round(new MillInputEFBFormula().SumOfEFB(ffbT, d[4]), 2);
            string year = new AssessmentService().GetAssesmentYearById(assessmentId, millId).ToString();
            var r = new Dictionary<string, double>();
            foreach (string c in new[] { "1", "3", "4", "5", "6", "7", "2", "8" })
                foreach (string w in new[] { "Own", "Group", "3rd Party" })
                    r[w + c] = c == "4" || c == "5" ? (w == "Group" ? f2.getTotalN2OFertiliserPeatFert(w, millId, maId, Lang, year, pomeT, efbT, assessmentId, int.Parse(c)) : f2.getTotalN2OFertiliser2PeatFert(w, millId, maId, Lang, year, pomeT, efbT, assessmentId, int.Parse(c)))
                        : w == "Group" ? f2.cal_field_emission_tco2e(w, c, maId) : f2.cal_field_emission_tco2e2(w, c, maId);
            double own = r["Own"] = r.Where(kv => kv.Key.StartsWith("Own")).Sum(kv => kv.Value), group = r.Where(kv => kv.Key.StartsWith("Group")).Sum(kv => kv.Value);
            double[] byType = new[] { 1, 2, 3 }.Select(t => D(new MillService().GetSumHaSumFFBByMillAssessmentAndSupplierType(maId, t).Rows[0]["TotalEmissionAllocated"])).ToArray();
            r["3rd"] = byType[2];
            r["POME"] = e;
            r["Fuel"] = f2.cal_dieseltco2e(maId, Lang, millId);
            r["Grid"] = -f2.cal_imported_electricitytco2e(millId, maId, Lang);
            r["Export"] = -f2.cal_mill_electricitytco2e(millId, maId, Lang);
            r["PKS"] = -f2.cal_shell_credittco2e(millId, maId, Lang);
            double mill = f2.Total_tco2e_MillEmissionCredits(e, r["Fuel"], r["Grid"], r["Export"], r["PKS"], f2.cal_efbpower_credittco2e(mpob));
            DataTable pk = new MillInputPKCrushingService().GetPKCrushingValueByMillID(maId);
            var pkf = new MillInputPKCrushingFormula();
            double crushed = pkf.TotalPKCrushed(D(pk.Rows[1]["DescriptionValue"]), D(pk.Rows[3]["DescriptionValue"]));
            double pkoRate = pkf.ExtractionRate(D(pk.Rows[6]["DescriptionValue"]), crushed), pkeRate = pkf.ExtractionRate(D(pk.Rows[8]["DescriptionValue"]), crushed);
            double total = own + group + r["3rd"] + mill;
            double cpo = f2.calculateCPO(total, mill, ker, oer, ffbT), pkI = f2.calculatePK(total, mill, ker, oer, ffbT);
            double crusher = f2.Sum_Of_Emission_PK_Crusher(f2._pkFromOwnMill(pkI, maId), f2._pkFromOtherSource(maId), f2._millFuelConsumption(maId, millId, Lang));
            double pko = f2.calculatePKO(crusher, pkeRate, pkoRate, Math.Round(crushed, 2)), pke = f2.calculatePKE(crusher, pkeRate, pkoRate, Math.Round(crushed, 2));
            var save = new MillSummarySaveService();
            save.InsertTable1(new MillSummaryTable1 { cpo = Math.Round(cpo, 2), pk = Math.Round(pkI, 2), pko = Math.Round(pko, 2), pke = double.IsInfinity(pke) ? 0 : Math.Round(pke, 2), mill_assessment_id = maId });
            // loadMillSummaryEmissionCredits: the EFB line is entry 6 of the EFB grid again.
            r["EFB"] = f2.cal_efbpower_credittco2e(EfbGrid()[6].DescriptionValue);
            r["Credits"] = f2.Total_tco2e_MillEmissionCredits(e, r["Fuel"], r["Grid"], r["Export"], r["PKS"], r["EFB"]);
            save.InsertPieChat(byType[0], byType[1], byType[2], mill, maId);  // loadMillSummaryPieChart (DataInputPage.Charts)
            // loadMillSummaryEmissionInformationData with loadMIllSummaryFfbData
            var t6 = new List<MillSummaryFFBDataVM>();
            foreach (DataRow row in sup.GetSupplierMainDataByMillAssessment(maId).Rows)
                t6.Add(new MillSummaryFFBDataVM { index = t6.Count + 1, supplierName = row["SupplierName"].ToString(), productionByPlantation = D(row["FFBCropProduction"]), ffbSuppliedByPlantation = D(row["SupplierProduction"]), percentOfFFBSuppliedByPlantation = Math.Round(D(row["percentOfFFBSuppliedByPlantation"]), 2), millAssessmentId = maId });
            save.InsertTable6(t6, maId);
            double planted = 0, cons = 0;
            foreach (DataRow row in new MillInputFFBService().GetFFBValue(maId).Rows)
                foreach (DataRow p in sup.GetPlantingDataList(int.Parse(row["SupplierListID"].ToString()), int.Parse(year)).Rows)
                {
                    planted += D(p["PlantedArea"]);
                    cons += D(p["ConservationHa"]);
                }
            var vm = sup.GetListSupplierAsList(maId).SelectMany(g => PlantingDataMapper.Convert2(sup.GetPlantingDataBySupplierList(g.SupplierListId))).ToList();
            Func<Func<SupplierPlantingDataVM, double>, double> sum = f => Math.Round(vm.Sum(f), 2);
            save.InsertTable2(new MillSummaryTable2 { oil_palm_planted_on_mineral = sum(v => v.PlantedArea * v.pMineral / 100), oil_palm_planted_on_peat = sum(v => v.PlantedArea * v.pPeat / 100), conservtion_forested = sum(v => v.ConservationType == 1 ? v.ConservationHa : 0), conservation_non_forested = sum(v => v.ConservationType != 1 ? v.ConservationHa : 0), total_planted_area = Math.Round(planted, 2), conservation_area = Math.Round(cons, 2), oer = Math.Round(oer, 2), ker = Math.Round(ker, 2), mill_assessment_id = maId });
            return r;
        }

        static double D(object o) => double.TryParse(o.ToString(), out double v) ? v : 0;

        Dictionary<int, double> MillDefaults() => new DefaultValueMillService().GetDefaultValueMillForUser(millId, Lang, maId).Rows.Cast<DataRow>()
            .ToDictionary(r => int.Parse(r["ID"].ToString()), r => D(r["CustomValue"].ToString() == "" ? r["DefaultValue"] : r["CustomValue"]));

        double FfbProcessed() => D(new MillInputFFBService().GetFFBValueTotal(maId).Rows[0]["totalFfbProcessed"]);
    }
}
