/*
 * These tests drive a mill's input services in the same sequence the input tabs use, then read the
 * stored rows back and recompute the tab figures with the formula classes. xUnit builds a new
 * class instance for each test, so the constructor runs before every test. It sets up the
 * database, one mill with its current-year assessment, and one own estate supplying 1000 t. Every
 * helper keys its rows on the mill-assessment id `ma`. Re-saves delete the old values and insert
 * again. A status row is inserted on the first save and updated on later saves. Readbacks index
 * DataTable rows by position; for these tables, position is ID minus one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataAccess.WebIntegration;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using WELVIRIO.Helpers;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// A mill's data input tabs and their comments: each test makes the calls the
    /// tab's handlers make (DataInput.xaml.cs, the DataInputPage parts and the mill popups), saves,
    /// reads back and checks what the tab would show.
    /// </summary>
    [Collection("Database")]
    public class MillInputTests
    {
        // Mill id and assessment id differ, so a swapped pair of parameters finds nothing.
        private const int MillId = 5;
        /// <summary>
        /// Passed to the language-specific default-value queries.
        /// </summary>
        private const string Lang = "EN";
        /// <summary>
        /// Taken from the clock, so the assessment looked up below is always the current year's.
        /// </summary>
        private readonly int year = DateTime.Now.Year;
        /// <summary>
        /// Found after InsertMill by searching for the current year.
        /// </summary>
        private readonly int assessmentId;
        /// <summary>
        /// Mill-assessment id that every save and read below is keyed on.
        /// </summary>
        private readonly int ma;

        public MillInputTests()
        {
            // Runs before every test. The Database collection keeps these tests from running in
            // parallel with other classes in that collection.
            TestDatabase.Create();
            new MillService().InsertMill(new MillModel { MillID = MillId, MillName = "Mill A", GroupName = "Group A", AssessmentYear = year, IsMill = 1 });
            // Depends on InsertMill above having stored an assessment for `year`.
            assessmentId = new AssessmentAccess().AssessmentYearExists(year);
            ma = new MillService().GetMillAssessment(MillId, assessmentId).MillAssessmentID;
            // With this estate alone, FFB is 1000 t. For example, 210 t CPO gives an extraction
            // rate of 21.
            AddSupplier("Estate A", 1, 1000);
        }

        /// <summary>FFBSupplierInfoFormWindow.BtnSave_Click for a new estate.</summary>
        private void AddSupplier(string name, int type, double production)
        {
            var service = new SupplierService();
            var supplier = new SupplierModel { SupplierName = name, Type = type, SupplierProduction = production, MillAssessmentID = ma, MillID = MillId, AssessmentID = assessmentId };
            // New ids are the current maximum plus one, so each insert must be stored before the
            // next id is taken.
            supplier.SupplierID = service.GetMaxSupplierID() + 1;
            supplier.SupplierListID = service.GetMaxSupplierListID() + 1;
            // One model feeds all three inserts, so the list and production rows carry the ids
            // just assigned.
            service.InsertTableSupplier(supplier);
            service.InsertTableSupplierList(supplier);
            service.InsertTableSupplierProductionValue(supplier);
        }

        /// <summary>runSaveExtraction: CPO (ID 1) and PK (ID 2) production, each deleted and inserted.</summary>
        private void SaveProduction(double cpo, double pk)
        {
            var service = new MillInputProductionService();
            foreach (var value in new[] { Tuple.Create(1, cpo), Tuple.Create(2, pk) })
            {
                // Deleting before inserting keeps one row per ID, so a second save replaces the
                // first.
                service.DeleteProductionValue(ma, value.Item1);
                service.InsertProductionValue(new MillInputProductionModel { MillAssessmentID = ma, ID = value.Item1, Value = value.Item2 });
            }
        }

        /// <summary>A custom mill value as the default-values page stores it.</summary>
        private void SetCustomMillValue(int id, double value)
        {
            var service = new DefaultValueMillService();
            // The custom row is tied to `ma`, so it only changes this assessment's defaults.
            service.InsertCustomValue(new DefaultValueMillModel { CustomID = service.GetMaxCustomID() + 1, MillID = MillId, ID = id, CustomValue = value, CustomReference = "test", MillAssessmentId = ma });
        }

        /// <summary>The custom-over-default rule the tabs apply to GetDefaultValueMillForUser rows.</summary>
        private Dictionary<int, double> MillDefaults()
        {
            // A blank CustomValue falls back to DefaultValue. ToDictionary throws if two rows
            // share an ID.
            return new DefaultValueMillService().GetDefaultValueMillForUser(MillId, Lang, ma).Rows.Cast<DataRow>()
                .ToDictionary(r => (int)r["ID"], r => double.Parse(r["CustomValue"].ToString() == "" ? r["DefaultValue"].ToString() : r["CustomValue"].ToString()));
        }

        /// <summary>BtnPKCrushingSave_Click with the crusher option "Yes" and fields 2, 4, 5, 7, 9.</summary>
        private void SavePKCrushing(double own, double purchased, double emission, double pko, double pke)
        {
            var service = new MillInputPKCrushingService();
            // Any existing status row means this is an edit, and the stored values are removed
            // first.
            bool edit = service.CheckingMillPKCrushingStatus(ma).Rows.Count > 0;
            if (edit) service.DeletePKCrushingValue(new MillInputPKCrushingModel { MillAssessmentID = ma });
            MillInputPKCrushingModel last = null;
            // Fields 2, 4, 5, 7 and 9 read back at row positions 1, 3, 4, 6 and 8.
            foreach (var field in new[] { Tuple.Create(2, own), Tuple.Create(4, purchased), Tuple.Create(5, emission), Tuple.Create(7, pko), Tuple.Create(9, pke) })
            {
                last = new MillInputPKCrushingModel { ID = field.Item1, MillAssessmentID = ma, Value = field.Item2, Status = 1 };
                service.InsertPKCrushingValue(last);
            }
            // A first save inserts the status from the last model (ID 9, status 1). An edit
            // updates the existing row to 1 instead of adding a second.
            if (!edit) service.InsertStatusPKCrushing(last);
            else service.UpdateStatusPKCrushing(new MillInputPKCrushingModel { Status = 1, MillAssessmentID = ma });
        }

        /// <summary>
        /// BtnPKCrushingSave_Click with the texts of fields 2, 4, 5, 7, 9: every field is checked before the
        /// stored values are replaced; false when the save is refused.
        /// </summary>
        private bool SavePKCrushing(params string[] fields)
        {
            // Every field is checked before anything is deleted, so a refused save leaves the
            // stored values untouched.
            if (!fields.All(Validator.isNumaric)) return false;
            // Runs only after every text has passed the check, so Parse sees numeric text.
            double[] values = fields.Select(double.Parse).ToArray();
            SavePKCrushing(values[0], values[1], values[2], values[3], values[4]);
            return true;
        }

        /// <summary>BtnMillPomeSave_Click: boxes 1-9 and 11 to IDs 1-6, 8, 9, 13; ID 10 COD removed; ID 12 POME.</summary>
        private void SavePome(int status, double[] boxes, double pomePerYear)
        {
            var service = new MillInputPOMEService();
            bool edit = service.CheckingMillPOMEStatus(ma).Rows.Count > 0;
            var rows = new List<MillInputPOMEModel>();
            // `ids` and `box` are parallel arrays: boxes 1-8 map to IDs 1-6, 8 and 9, and box 11
            // maps to ID 13.
            int[] ids = { 1, 2, 3, 4, 5, 6, 8, 9, 13 };
            int[] box = { 1, 2, 3, 4, 5, 6, 7, 8, 11 };
            // With status 0, boxes 1, 7 and 8 (IDs 1, 8, 9) are skipped. `boxes` needs at least 12
            // entries.
            for (int i = 0; i < ids.Length; i++)
                if (status == 1 || (box[i] != 1 && box[i] != 7 && box[i] != 8))
                    rows.Add(new MillInputPOMEModel { ID = ids[i], Value = boxes[box[i]], MillAssessmentID = ma });
            // ID 10 is always stored, computed from boxes 7 and 8. In the estimated branch these
            // are 0 and 0.
            rows.Add(new MillInputPOMEModel { ID = 10, Value = new MillInputPOMEFormula().COD_Removed_During_Digestion(boxes[7], boxes[8]), MillAssessmentID = ma });
            rows.Add(new MillInputPOMEModel { ID = 12, Value = pomePerYear, MillAssessmentID = ma });
            // Rows are built before the delete. Status is written after the values.
            if (edit) service.DeletePOMEValue(new MillInputPOMEModel { MillAssessmentID = ma });
            rows.ForEach(service.InsertPOMEValue);
            if (edit) service.UpdateStatusPOME(new MillInputPOMEModel { MillAssessmentID = ma, Status = status });
            else service.InsertStatusPOME(new MillInputPOMEModel { MillAssessmentID = ma, Status = status });
        }

        /// <summary>
        /// Reads a stored value, with DBNull read as 0 rather than throwing.
        /// </summary>
        private static double Value(DataRow row)
        {
            return row["DescriptionValue"] == DBNull.Value ? 0 : Convert.ToDouble(row["DescriptionValue"]);
        }

        /// <summary>
        /// The mill assessment found by mill and assessment id belongs to the mill, and its year is
        /// this year.
        /// </summary>
        [Fact]
        public void WorkspaceOpensOnTheMillAssessmentAndItsYear()
        {
            var page = new MillService().GetMillAssessment(MillId, assessmentId);
            Assert.Equal(MillId, page.MillID);
            Assert.Equal(year, new AssessmentService().GetAssesmentYearById(assessmentId, MillId));
        }

        /// <summary>
        /// Type totals come from MillAmount, grouped by Type compared as text: 1000, 500 and 250 t.
        /// </summary>
        [Fact]
        public void FfbTabTotalsSuppliersByType()
        {
            AddSupplier("Group estate", 2, 500);
            AddSupplier("Outgrower", 3, 250);
            var rows = new MillInputFFBService().GetFFBValue(ma).Rows.Cast<DataRow>().ToList();
            Func<string, double> total = type => rows.Where(r => r["Type"].ToString() == type).Sum(r => double.Parse(r["MillAmount"].ToString()));
            Assert.Equal(new[] { 1000.0, 500, 250 }, new[] { total("1"), total("2"), total("3") });
            Assert.Equal(3, new SupplierService().GetListSupplierAsList(ma).Count);
        }

        /// <summary>
        /// The second save replaces 200 with 210. Rates are per the 1000 t supplied: 210 / 1000
        /// gives 21, and 50 / 1000 gives 5.
        /// </summary>
        [Fact]
        public void ProductionSavedTwiceReloadsTheLastValuesWithOerAndKer()
        {
            SaveProduction(200, 50);
            SaveProduction(210, 50);
            var production = new MillInputProductionService().GetProductionValueAsList(ma);
            var rates = new MillInputExtractionService().GetExtractionValueAsList();
            double ffb = new SupplierService().GetListSupplierAsList(ma).Sum(s => s.SupplierProduction);
            var formula = new MillInputExtractionFormula();
            Assert.Equal(new[] { 210.0, 50 }, production.Select(p => p.DescriptionValue));
            // Extraction descriptions use IDs 3 and 4.
            Assert.Equal(new[] { 3, 4 }, rates.Select(r => r.ID));
            Assert.Equal(new[] { 21.0, 5 }, production.Select(p => formula.ExtractionRate(p.DescriptionValue, ffb)));
        }

        /// <summary>
        /// Saving twice keeps the later 0.3.
        /// </summary>
        [Fact]
        public void PkCrushingReloadsItsFieldsAndPercentages()
        {
            SaveProduction(200, 50);
            SavePKCrushing(40, 60, 0.2, 45, 50);
            SavePKCrushing(40, 60, 0.3, 45, 50);
            DataTable dt = new MillInputPKCrushingService().GetPKCrushingValueByMillID(ma);
            var formula = new MillInputPKCrushingFormula();
            // Entry 1 of the production list is PK, here 50 t.
            double produced = new MillInputProductionService().GetProductionValueAsList(ma)[1].DescriptionValue;
            double total = formula.TotalPKCrushed(Value(dt.Rows[1]), Value(dt.Rows[3]));
            Assert.Equal("1", dt.Rows[0]["Status"].ToString());
            Assert.Equal(new[] { 40.0, 60, 0.3, 45, 50 }, new[] { 1, 3, 4, 6, 8 }.Select(i => Value(dt.Rows[i])));
            // 40 t own kernel over 50 t PK produced gives 80.
            Assert.Equal(80, formula.PersenOwnPKCrushed(Value(dt.Rows[1]), produced), 9);
            // 40 t own plus 60 t purchased gives 100 t crushed. PKO 45 and PKE 50 over 100 give
            // rates of 45 and 50.
            Assert.Equal(100, total);
            Assert.Equal(45, formula.ExtractionRate(Value(dt.Rows[6]), total));
            Assert.Equal(50, formula.ExtractionRate(Value(dt.Rows[8]), total));
        }

        /// <summary>
        /// Sets up a status-0 row with no values. The save then takes the edit path and updates
        /// that row rather than adding one.
        /// </summary>
        [Fact]
        public void PkCrushingSavedYesAfterNoReadsYesWithOneStatusRow() // status before values
        {
            var service = new MillInputPKCrushingService();
            service.DeletePKCrushingValue(new MillInputPKCrushingModel { MillAssessmentID = ma });
            service.InsertStatusPKCrushing(new MillInputPKCrushingModel { Status = 0, MillAssessmentID = ma });
            SavePKCrushing(40, 60, 0.2, 45, 50);
            // A second status row would make Single fail.
            Assert.Single(service.CheckingMillPKCrushingStatus(ma).Rows.Cast<DataRow>());
            Assert.Equal("1", service.GetPKCrushingValueByMillID(ma).Rows[0]["Status"].ToString());
        }

        /// <summary>
        /// "6o" fails the numeric check, so the earlier 0.2 survives.
        /// </summary>
        [Fact]
        public void PkCrushingSaveWithANonNumberIsRefusedAndKeepsTheStoredValues()
        {
            SavePKCrushing(40, 60, 0.2, 45, 50);
            Assert.False(SavePKCrushing("40", "6o", "0.3", "45", "50"));
            DataTable dt = new MillInputPKCrushingService().GetPKCrushingValueByMillID(ma);
            Assert.Equal(new[] { 40.0, 60, 0.2, 45, 50 }, new[] { 1, 3, 4, 6, 8 }.Select(i => Value(dt.Rows[i])));
        }

        [Fact]
        public void PkoAndPkeRatesTheSaveComparesWithOneHundred() // PKO% + PKE% <= 100
        {
            // 80 + 120 gives 200 t crushed. 90 and 100 give 45 + 50 = 95, within 100. 90 and 120
            // give 45 + 60 = 105, which exceeds 100.
            var formula = new MillInputPKCrushingFormula();
            double total = formula.TotalPKCrushed(80, 120);
            Assert.True(formula.ExtractionRate(90, total) + formula.ExtractionRate(100, total) <= 100);
            Assert.False(formula.ExtractionRate(90, total) + formula.ExtractionRate(120, total) <= 100);
        }

        [Fact]
        public void PksSoldIsReloadedWithShareOfFfbAndIncinerated()
        {
            SaveProduction(200, 50);
            var service = new MillInputPKSService();
            // The delete runs on each pass, so only the later 20 t remains.
            foreach (double sold in new[] { 10.0, 20 })
            {
                service.DeletePKSValue(new MillInputPKSModel { MillAssessmentID = ma });
                service.InsertPKSValue(new MillInputPKSModel { ID = 2, MillAssessmentID = ma, Value = sold });
            }
            var rows = service.GetPKSValue(ma).Rows.Cast<DataRow>().ToList();
            double produced = new MillInputProductionService().GetProductionValueAsList(ma)[1].DescriptionValue;
            double ffb = new SupplierService().GetListSupplierAsList(ma).Sum(s => s.SupplierProduction);
            // Only ID 2 is saved, yet the read returns rows for IDs 1 and 2.
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => (int)r["ID"]));
            Assert.Equal(20, Value(rows.Single(r => r["ID"].ToString() == "2")));
            // 50 t PK over 1000 t FFB gives 5.
            Assert.Equal(5, new MillInputPKSFormula().PKSPersenFFB(produced, ffb));
            // 50 t produced minus 20 t sold leaves 30.
            Assert.Equal(30, produced - Value(rows[1]));
        }

        [Fact]
        public void PksDescriptionIsSavedAndShownAgain()
        {
            var service = new MillInputPKSService();
            // The model sets only DescInfo. The text is read back from the first description row.
            service.UpdatePKSValue(new MillInputPKSModel { DescInfo = "Shell sold to a boiler plant" });
            Assert.Equal("Shell sold to a boiler plant", service.GetPKSDescription().Rows[0]["Description"]);
        }

        /// <summary>
        /// Box positions in `boxes` match the box numbers. Box 11 (41.12) is the CH4 figure that
        /// ends up in row 12.
        /// </summary>
        [Fact]
        public void PomeMeasuredBranchReloadsInputsAndCh4AndN2o() // status 1 ("Yes")
        {
            //              box: 0  1      2   3   4   5   6   7      8      9  10 11
            double[] boxes = { 0, 10000, 20, 80, 50, 30, 20, 50000, 10000, 0, 0, 41.12 };
            SavePome(1, boxes, boxes[1]);
            // The second save takes the edit path: delete, insert, then update the status.
            SavePome(1, boxes, boxes[1]);
            var service = new MillInputPOMEService();
            DataTable dt = service.GetPOMEValueByMillID(ma);
            var f = new MillInputPOMEFormula();
            // Column 1 of the status row holds the status.
            Assert.Equal("1", service.CheckingMillPOMEStatus(ma).Rows[0][1].ToString());
            // Thirteen rows come back for the eleven IDs saved. Positions 0-12 match IDs 1-13.
            Assert.Equal(13, dt.Rows.Count);
            // Positions 7 and 8 are IDs 8 and 9, which hold boxes 7 and 8.
            Assert.Equal(new[] { 10000.0, 20, 80, 50, 30, 20, 50000, 10000 }, new[] { 0, 1, 2, 3, 4, 5, 7, 8 }.Select(i => Value(dt.Rows[i])));
            double cod = f.COD_Removed_During_Digestion(Value(dt.Rows[7]), Value(dt.Rows[8]));
            // Recomputes CH4 from box 1, COD removed and boxes 4-6. The rounded result equals box
            // 11.
            Assert.Equal(41.12, Math.Round(f.CH4_t_year_Yes(Value(dt.Rows[0]), cod, Value(dt.Rows[3]), Value(dt.Rows[4]), Value(dt.Rows[5])), 2));
            Assert.Equal(41.12, Value(dt.Rows[12]));
            // Box 12: POME (box 10 = box 1) / 100 x % to digestion x %N of POME (fertiliser row 11).
            DataTable fert = new DefaultValueFertiliserService().GetDefaultValueFertiliserForUser(ma);
            // 10000 / 100 × 20 gives 2000. The assertion therefore holds when row 11's %N is 4.
            Assert.Equal(80, Math.Round(Value(dt.Rows[0]) / 100 * Value(dt.Rows[2]) * (Convert.ToDouble(fert.Rows[11]["%N"]) / 100), 2));
        }

        [Fact]
        public void PomeEstimatedBranchUsesThisAssessmentsDilutionRatio() // status 0 ("No")
        {
            // The custom dilution ratio 0.65 replaces the default for this assessment only.
            SetCustomMillValue(1, 0.65);
            var d = MillDefaults();
            double ffb = Convert.ToDouble(new MillInputFFBService().GetFFBValueTotal(ma).Rows[0]["totalFfbProcessed"]);
            var f = new MillInputPOMEFormula();
            // 1000 t FFB × 0.65 gives 650 t POME, stored under ID 12 (row 11).
            double pome = f.POME_t_yearNo(ffb, d[1]);
            double diverted = f.Diverted_To_Energy(d[5], d[6]);
            double lost = f.Total_CH4_lost_to_atmosphere(d[5], d[6], d[7], diverted, d[8]);
            // Both loads are rebuilt from mill defaults 5-8 as the estimated branch does.
            double codLoad = d[5] + (100 - d[5]) * (d[7] / 100);
            double totalCh4 = d[5] + (100 - d[5]) * (d[6] / 100) * (d[7] / 100) + diverted * (d[8] / 100);
            double ch4 = Math.Round(f.CH4_t_year_No(50, 20, 30, pome, d[2], lost, codLoad, totalCh4), 2);
            // Status 0 skips boxes 1, 7 and 8. The rounded CH4 goes to box 11, which is ID 13 (row
            // 12), read back as 0.33.
            SavePome(0, new double[] { 0, 0, 20, 80, 50, 30, 20, 0, 0, 0, 0, ch4 }, pome);
            DataTable dt = new MillInputPOMEService().GetPOMEValueByMillID(ma);
            Assert.Equal(650, pome, 9);
            Assert.Equal("0", dt.Rows[0]["Status"].ToString());
            Assert.Equal(650, Value(dt.Rows[11]), 9);
            Assert.Equal(0.33, Value(dt.Rows[12]));
        }

        [Fact]
        public void ElectricityReloadsWithGridUseAndExportCredit()
        {
            // Custom grid coefficient 0.5 under mill ID 12.
            SetCustomMillValue(12, 0.5);
            var service = new MillInputElectricityService();
            foreach (double exported in new[] { 40000.0, 50000 })
            {
                // Clearing first means the second pass leaves 50000 exported rather than two rows.
                service.DeleteElectricityValue(ma);
                service.InsertElectricityValue(new MillInputElectricityModel { MillAssessmentID = ma, ID = 1, Value = 100000 });
                service.InsertElectricityValue(new MillInputElectricityModel { MillAssessmentID = ma, ID = 2, Value = exported });
            }
            var grid = service.GetElectricityValueAsList(ma);
            double coefficient = MillDefaults()[12];
            var f = new MillInputElectricityFormula();
            Assert.Equal(new[] { 100000.0, 50000 }, grid.Where(r => r.ID <= 2).Select(r => r.DescriptionValue));
            // 100000 × 0.5 gives 50, and 50000 exported gives -25, so both are scaled by 1/1000.
            Assert.Equal(50, f.GridElectricity(grid[0].DescriptionValue, coefficient));
            Assert.Equal(-25, f.ElectricityCredit(grid[1].DescriptionValue, coefficient));
            // Rows 3 (grid electricity) and 4 (credit) are the computed lines of the grid.
            Assert.Equal(new[] { 1, 2, 3, 4 }, grid.Select(r => r.ID));
        }

        [Fact]
        public void MillFuelListFollowsAddEditAndDelete()
        {
            var service = new MillInputMillFuelService();
            Assert.Equal(new[] { 1, 2 }, service.GetDescriptionMillFuel().Tables[0].Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
            // Fuel types offered for this mill assessment.
            Assert.Equal(new[] { 3, 9, 10, 11 }, service.GetTypeMillFuelCustom(ma, MillId).Tables[0].Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
            foreach (double litres in new[] { 5000.0, 700 })
                service.InsertMillFuelValues(new MillInputMillFuelModel { MillFuelID = service.GetMaxMillFuelID(), MillAssessmentID = ma, DescID = 1, TypeID = 3, Value = litres });
            // Entry 0 is the 5000 l row, which is then edited and deleted by its MillFuelID.
            int first = service.GetMillFuelValueAsList(ma)[0].MillFuelID;
            DataRow edit = service.GetMillFuelValueByMillFuelID(first, ma);
            Assert.Equal(5000, Value(edit));
            // The update moves the row to description 2 and type 9. The list then shows type 9's
            // source name and unit.
            service.UpdateMillFuelValues(new MillInputMillFuelModel { MillFuelID = first, DescID = 2, TypeID = 9, Value = 6000 });
            var list = service.GetMillFuelValueAsList(ma);
            Assert.Equal(new[] { 6000.0, 700 }, list.Select(r => r.DescriptionValue));
            Assert.Equal("Petrol", list[0].EmissionSource);
            Assert.Equal("l/yr", list[0].UOM);
            service.DeleteMillFuelValues(new MillInputMillFuelModel { MillFuelID = first });
            // Only the 700 l row remains after the delete.
            Assert.Equal(new[] { 700.0 }, service.GetMillFuelValueAsList(ma).Select(r => r.DescriptionValue));
        }

        [Fact]
        public void EfbReloadsSharesAndCreditFromThisAssessmentsValues()
        {
            // Custom mill values: ID 4 EFB share, ID 12 coefficient, IDs 13-15 energy inputs.
            foreach (var custom in new[] { Tuple.Create(4, 0.22), Tuple.Create(12, 0.5), Tuple.Create(13, 8.0), Tuple.Create(14, 50.0), Tuple.Create(15, 20.0) })
                SetCustomMillValue(custom.Item1, custom.Item2);
            var d = MillDefaults();
            var f = new MillInputEFBFormula();
            double collectedFFB = new MillInputFFBService().GetFFBValue(ma).Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r["MillAmount"]));
            // 1000 t × 0.22 gives 220 t EFB, stored as ID 1.
            double sumOfEFB = Math.Round(f.SumOfEFB(collectedFFB, d[4]), 2);
            // Inputs 8, 50 and 20 give 800, read back as entry 5 (ID 6).
            double energy = Math.Round(f.EnergyProduction(d[13], d[14], d[15]), 2);
            var service = new MillInputEFBService();
            var shares = new Dictionary<int, double> { { 1, sumOfEFB }, { 2, 40 }, { 3, 20 }, { 4, 20 }, { 5, 20 }, { 6, energy } };
            service.DeleteEFBValue(ma);
            foreach (var share in shares)
                service.InsertEFBValue(new MillInputEFBModel { MillAssessmentID = ma, ID = share.Key, Value = share.Value });
            var grid = service.GetEFBValueAsList(ma);
            Assert.Equal(new[] { 220.0, 40, 20, 20, 20 }, grid.Where(r => r.ID <= 5).Select(r => r.DescriptionValue));
            // The default-value query exposes the saved ID 2 share (40) as saleofEFB.
            Assert.Equal(40, Convert.ToDouble(new DefaultValueMillService().GetDefaultValueMillForUser(MillId, Lang, ma).Rows[0]["saleofEFB"]));
            // Gross credit from 800 with coefficient 0.5 is 111.11. Selling 40 % of 220 t brings
            // the EFB credit to -9.78.
            Assert.Equal(111.11, Math.Round(f.GrossCredit(energy, d[12]), 2));
            Assert.Equal(-9.78, Math.Round(f.EFBCredit(grid[1].DescriptionValue, sumOfEFB, energy, d[12]), 2));
            // Rows 6-9 (energy, gross and net credit, EFB credit) are the computed lines of the grid.
            Assert.Equal(Enumerable.Range(1, 9), grid.Select(r => r.ID));
            Assert.Equal(800, grid[5].DescriptionValue);
        }

        [Fact]
        public void EfbDescriptionIsSavedAndShownAgain()
        {
            var service = new MillInputEFBService();
            // The text is read back from the first description row.
            service.UpdateDescriptionEFB("EFB given to smallholders");
            Assert.Equal("EFB given to smallholders", service.GetEFBDescription().Rows[0]["Description"]);
        }

        [Fact]
        public void CompostReloadsWithAppliedNAndN2o()
        {
            var service = new MillInputCompostService();
            foreach (double total in new[] { 400.0, 500 })
            {
                // Clearing before each save means the later 500 t replaces 400 t.
                service.DeleteCompostValue(new MillInputCompostModel { MillAssessmentID = ma });
                service.InsertCompostValue(new MillInputCompostModel { MillAssessmentID = ma, ID = 1, Value = 2 });
                service.InsertCompostValue(new MillInputCompostModel { MillAssessmentID = ma, ID = 2, Value = total });
            }
            var grid = service.GetCompostValueAsList(ma);
            DataTable plantation = new DefaultValuePlantationService().GetDefaultValuePlantationForUser(MillId, Lang, ma);
            DataTable fertiliser = new DefaultValueFertiliserService().GetDefaultValueFertiliserForUser(ma);
            Func<int, double> p = i => Convert.ToDouble(plantation.Rows[i]["DefaultValue"]);
            // Columns 21 and 22 of fertiliser row 10 hold the run-off and volatilisation losses,
            // 30 and 10.
            double runOff = Convert.ToDouble(fertiliser.Rows[10][21]), volatilised = Convert.ToDouble(fertiliser.Rows[10][22]);
            // 2 %N × 500 t / 100 gives 10 t N.
            double appliedN = grid[0].DescriptionValue * grid[1].DescriptionValue / 100;
            // Plantation defaults at rows 3-6 are read by position.
            double n2o = p(3) * 1.57 * (appliedN * p(4) + appliedN * (volatilised / 100 * p(6) + runOff / 100 * p(5)));
            Assert.Equal(new[] { 2.0, 500 }, grid.Select(r => r.DescriptionValue));
            Assert.Equal(new[] { 30.0, 10 }, new[] { runOff, volatilised });
            Assert.Equal(10, appliedN);
            Assert.Equal(6550.04, Math.Round(n2o, 2));
        }

        /// <summary>
        /// Index 0 marks a tab-level comment, and a field index ties the comment to one field.
        /// Every comment is written by user id 7.
        /// </summary>
        private void AddComment(string constant, string text, int index = 0)
        {
            new UserComments().InsertComment(new UserCommentModel { comment_constants = constant, mill_assessment_id = ma, created_by_id = 7, created_date = DateTime.Now, jhi_comment = text, index_id = index, user_name = "jdoe" });
        }

        [Fact]
        public void TabCommentIsAddedAndListedUnderTheUsersName()
        {
            // The user with id 7 must exist for the listing to show a full name rather than the
            // stored login.
            new WIGroupService().InsertUser(new GarveLin.Data.DataModel.WebIntegration.User { id = 7, login = "jdoe", email = "j@example.org", firstName = "Jo", lastName = "Doe", randomPassword = "pw" });
            for (int i = 1; i <= 4; i++) AddComment("MILL_POME_TAB", "note " + i);
            AddComment("MILL_EFB_TAB", "other tab");
            // The EFB-tab comment is filtered out by constant.
            var list = new UserComments().getByMillAssessmentAndConstant(ma, "MILL_POME_TAB");
            Assert.Equal(4, list.Count);
            // Newest first: the four POME notes come back in reverse order of insertion.
            Assert.Equal(new[] { "note 4", "note 3", "note 2" }, list.Take(3).Select(c => c.jhi_comment));
            Assert.Equal("Jo Doe", list[0].user_name);
        }

        [Fact]
        public void ViewAllListsEveryCommentOfTheTabNewestFirst()
        {
            // All four comments are listed, with none cut off.
            for (int i = 1; i <= 4; i++) AddComment("MILL_CPOMPOST_TAB", "c" + i);
            Assert.Equal(new[] { "c4", "c3", "c2", "c1" }, new UserComments().getByMillAssessmentAndConstant(ma, "MILL_CPOMPOST_TAB").Select(c => c.jhi_comment));
        }

        [Fact]
        public void SummaryLineCommentsAreFoundByTheLinesName()
        {
            var comments = new UserComments();
            // The constant for the OER summary line is looked up by name, giving DESC_OER.
            AddComment(comments.getCOmmentConstantByName("OER"), "OER checked");
            AddComment("FFB_SUPPLIED", "row 2", 2);
            Assert.Equal("DESC_OER", comments.getCOmmentConstantByName("OER"));
            Assert.Equal("OER checked", comments.getByMillAssessmentAndConstant(ma, comments.getCOmmentConstantByName("OER")).Single().jhi_comment);
            // Comments on a numbered line are found by constant plus index.
            Assert.Equal("row 2", comments.getByMillAssessmentAndConstantAndIndex(ma, "FFB_SUPPLIED", 2).Single().jhi_comment);
        }

        [Fact]
        public void FieldCommentToggleListsOnlyThatFieldsComments()
        {
            // Filtering by index 3 leaves out the tab-level comment stored at index 0.
            AddComment("MILL_POME_TAB", "tab level");
            AddComment("MILL_POME_TAB", "on field 3", 3);
            Assert.Equal(new[] { "on field 3" }, new UserComments().getByMillAssessmentAndConstantAndIndex(ma, "MILL_POME_TAB", 3).Select(c => c.jhi_comment));
        }

        [Fact]
        public void AuditorApprovalSetsTheAssessmentStatus()
        {
            // Only the status is read back. The test expects 3 once it is written.
            new MillService().UpdateMillAssessment(new MillModel { MillAssessmentID = ma, AssessmentYear = year, AssessmentStatus = 3 });
            Assert.Equal(3, new MillService().GetMillAssessment(MillId, assessmentId).AssessmentStatus);
        }
    }
}
