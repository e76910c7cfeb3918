/*
 * Replays the FFB supplier data-entry flow against the SQLite database that TestDatabase.Create
 * returns, making the same service calls, in the same order, as the WPF save, load and delete
 * handlers. The constructor creates the database, inserts mill 1 with palm GHG option 2, selects
 * it, and finds the assessment and mill-assessment IDs for last year, which every helper and test
 * then shares. The helpers insert suppliers, oil mills, collection centres, planting rows,
 * fertiliser sources and field fuel, mostly taking the next ID as the service's current maximum
 * plus one. Each test then reads the data back through the grid, list and mapper calls and checks
 * the text, the sums and the derived CO2 figures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using Mono.Data.Sqlite;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// FFB suppliers and their tabs. The WPF handlers do not run here, so each test makes
    /// the library calls its handler makes, in the handler's order and with the handler's own
    /// arithmetic (DataInput.xaml.cs, the DataInputPage parts, the supplier popups).
    /// </summary>
    [Collection("Database")]
    public class SupplierTests
    {
        /// <summary>
        /// UserId is stamped on the mill as UpdatedUserId, and SavePlanting reads the selected mill
        /// back through it.
        /// </summary>
        const int MillId = 1, UserId = 7;
        /// <summary>
        /// Last calendar year. The constructor's First throws if the mill has no assessment row for
        /// this year, and the first test also looks up the row for Year - 1.
        /// </summary>
        static readonly int Year = DateTime.Now.Year - 1;
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so these fields belong to one
        /// test. The Database collection keeps these tests from running in parallel with one
        /// another.
        /// </summary>
        readonly SupplierService service = new SupplierService();
        /// <summary>
        /// assessmentId keys the per-year value rows (production, crop production, oil mill and
        /// centre values), while maId is the mill-assessment ID used to list suppliers and to read
        /// the default-value combos.
        /// </summary>
        readonly int assessmentId, maId;
        /// <summary>
        /// Path of the test database, kept so that two tests can open their own SqliteConnection
        /// and run raw SQL against it.
        /// </summary>
        readonly string database;

        /// <summary>
        /// The mill must be inserted before it is selected, and both steps come before the
        /// assessment lookup, which reads that mill's years.
        /// </summary>
        public SupplierTests()
        {
            database = TestDatabase.Create();
            AddMill(MillId, 2);
            new MillService().ChangeSelectedMill(MillId);
            // Both sides are compared as strings, so the match does not depend on the column's
            // stored type.
            DataRow row = new AssessmentService().GetAssessmentYear(MillId).Rows.Cast<DataRow>()
                .First(r => r["AssessmentYear"].ToString() == Year.ToString());
            // AssessmentID and MillAssessmentID come from the same row, so the two IDs always
            // refer to the same year.
            assessmentId = int.Parse(row["AssessmentID"].ToString());
            maId = int.Parse(row["MillAssessmentID"].ToString());
        }

        /// <summary>A mill of the user with its assessment years.</summary>
        static void AddMill(int id, int palmGhgOption) => new MillService().InsertMill(TestDatabase.Blank(new MillModel
        {
            MillID = id, MillName = "Mill", GroupName = "Group", PalmGHGOption = palmGhgOption, UpdatedUserId = UserId, AssessmentYear = Year, LastModifiedAt = DateTime.Now
        }));

        /// <summary>FFBSupplierInfoFormWindow.BtnSave_Click, new supplier; returns the supplier list ID.</summary>
        int AddSupplier(string name, int type, double supplied)
        {
            // The supplier ID and the supplier list ID are each read as the current maximum plus
            // one inside the initializer, before any insert. The text fields are set to empty
            // strings and the certification status to 1, which the grid shows as "Yes".
            var model = new SupplierModel
            {
                SupplierName = name, CompanyName = "Company", GroupName = "Group", SupplierProduction = supplied, FFBSalesLicense = "",
                MillAssessmentID = maId, Type = type, District = "", CoordinateX = "", CoordinateY = "", Country = "", Street = "",
                State = "", Email = "", Telephone = "", ContactName = "", ZENBERELMembershipNo = "", ZENBERELCertifiedStatus = 1, MillID = MillId,
                SupplierID = service.GetMaxSupplierID() + 1, AssessmentID = assessmentId, SupplierListID = service.GetMaxSupplierListID() + 1
            };
            // The crop row shares the new supplier list ID. It is inserted with no production
            // figure and filled in afterwards.
            var crop = new FFBSupplierCropProductionModel { SupplierListID = model.SupplierListID, AssessmentID = assessmentId };
            // Insert order: supplier, supplier list, per-year production value, then the crop
            // production row.
            service.InsertTableSupplier(model);
            service.InsertTableSupplierList(model);
            service.InsertTableSupplierProductionValue(model);
            service.InsertFFBCropProduction(crop);
            // The crop row must exist before UpdateFFBCropProduction runs; the update then writes
            // the supplied amount into it.
            crop.FFBCropProduction = supplied;
            service.UpdateFFBCropProduction(crop);
            // Tests use the supplier list ID as their handle, and SupplierId maps it back to the
            // supplier ID when one is needed.
            return model.SupplierListID;
        }

        /// <summary>
        /// Single throws unless the mill assessment's grid has exactly one row for this list ID.
        /// </summary>
        int SupplierId(int listId) => service.GetListSupplierAsList(maId).Single(g => g.SupplierListId == listId).SupplierId;

        /// <summary>DataInputPage.SupplierFFBAndPlanting loadSupplierFFBData: stores and returns the total FFB produced.</summary>
        double OpenWorkspace(int listId, out SupplierModel supplier)
        {
            // The supplier is loaded by supplier ID and mill.
            // DeletedSupplierLeavesTheFfbTabWithItsData checks that a reused supplier ID still
            // resolves to the new list.
            supplier = service.GetDataSupplierByIDAsObject(SupplierId(listId), MillId);
            service.GetFFBCropProduction(supplier.SupplierListID);
            // The tests expect the supplier's own production plus every oil mill amount and every
            // collection centre amount, rounded to 2 places. For example, 100 own plus 40 at an
            // oil mill plus 10 at a centre gives 150.
            double total = Math.Round(new FFBSupplierFormula().totalFFBSupplierProduction(supplier.SupplierProduction,
                service.GetFFBOilMillListAsList(supplier.SupplierListID), service.GetFFBCollectionCenterListAsList(supplier.SupplierListID)), 2);
            // The computed total overwrites the stored crop production for this assessment, so
            // CropProduction then returns "150" and not the supplied 100.
            service.UpdateFFBCropProduction(new FFBSupplierCropProductionModel { SupplierListID = supplier.SupplierListID, AssessmentID = assessmentId, FFBCropProduction = total });
            return total;
        }

        /// <summary>
        /// Reads the first row as text, which lets tests compare against "150" or "175.5".
        /// </summary>
        string CropProduction(int listId) => service.GetFFBCropProduction(listId).Rows[0]["FFBCropProduction"].ToString();

        /// <summary>PalmOilMillFormWindow.BtnSave_Click, new oil mill.</summary>
        int AddOilMill(int listId, string name, double value)
        {
            // Type 1 and certification 1. The ID is the maximum plus one, taken before the insert.
            var model = TestDatabase.Blank(new FFBSupplierOilMillModel
            {
                SupplierListID = listId, Type = 1, FFBOilMillName = name, ZENBERELCertified = 1, AssessmentID = assessmentId,
                FFBOilMillValue = value, FFBOilMillID = service.GetMaxFFBOilMillID() + 1
            });
            // The oil mill row and its per-year value row are written under the same FFBOilMillID.
            // Both are needed for the list to show an amount.
            service.InsertFFBOilMill(model);
            service.InsertFFBOilMillValue(model);
            return model.FFBOilMillID;
        }

        /// <summary>CollectionCenterFormWindow.BtnSave_Click, new centre.</summary>
        int AddCentre(int listId, string name, double value)
        {
            // Same pattern as oil mills: the ID is the maximum plus one, and the centre row is
            // written before its per-year value.
            var model = TestDatabase.Blank(new FFBSupplierCollectionCenterModel
            {
                SupplierListID = listId, FFBCollectionCenterName = name, AssessmentID = assessmentId, FFBCollectionCenterValue = value,
                FFBCollectionCenterID = service.GetMaxFFBCollectionCenterID() + 1
            });
            service.InsertFFBCollectionCenter(model);
            service.InsertFFBCollectionCenterValue(model);
            return model.FFBCollectionCenterID;
        }

        /// <summary>
        /// OtherLU is fixed at 1, so GrossHa = planted + conservation + 1; planted 10 with
        /// conservation 2 gives 13. pMineral = 100 - peat, so any row built here satisfies the
        /// peat-plus-mineral rule in Valid.
        /// </summary>
        static SupplierPlantingDataVM Field(string id, double planted, int year, int luc, double peat = 0, double conservation = 0, int conservationType = 0) =>
            new SupplierPlantingDataVM
            {
                FieldID = id, PlantedArea = planted, ConservationHa = conservation, ConservationType = conservationType, OtherLU = 1,
                GrossHa = planted + conservation + 1, YearPlanted = year, UserSelectedLUC = luc, pPeat = peat, pMineral = 100 - peat
            };

        /// <summary>DataInputPage.SupplierFFBAndPlanting validateSupplierPlantingDataGridForm.</summary>
        bool Valid(SupplierPlantingDataVM row)
        {
            // The assessment year comes from the assessment ID, not from Year, so the lower bound
            // follows whichever assessment is open.
            int assessmentYear = new AssessmentService().GetAssesmentYearById(assessmentId, MillId);
            // The percentages must add to exactly 100. The planting year may not be later than the
            // current calendar year nor earlier than 100 years before the assessment. With
            // assessment year Y, Y - 100 passes and Y - 101 fails.
            return row.pMineral + row.pPeat == 100 && row.YearPlanted <= DateTime.Now.Year && row.YearPlanted >= assessmentYear - 100;
        }

        /// <summary>DataInputPage.SupplierFFBAndPlanting saveFfbPlantingData.</summary>
        void SavePlanting(int listId, params SupplierPlantingDataVM[] rows)
        {
            // The mill is read through the user's current selection, so changing the selected mill
            // changes how PreviousLU is derived.
            MillModel mill = new MillService().GetSelectedMill(UserId);
            // All of the list's rows are deleted first, so a save replaces the set. Saving one row
            // after two leaves exactly one.
            service.DeletePlantingData(listId);
            foreach (SupplierPlantingDataVM vm in rows)
            {
                // The ID is re-read inside the loop after each insert, so the rows get increasing
                // IDs. PreviousLU is forced to 8 when the year is 2005 or earlier and the mill's
                // option is not 1; otherwise it takes the user's choice. For example, 2005 under
                // option 2 gives 8, and 2006 gives 3.
                service.InsertPlantingData(new FFBSupplierPlantingDataModel
                {
                    PlantingDataID = service.GetMaxPlantingDataID() + 1, SupplierListID = listId, FieldID = vm.FieldID, GrossHa = vm.GrossHa,
                    ConservationHa = vm.ConservationHa, ConservationType = vm.ConservationType, OtherLU = vm.OtherLU, PlantedArea = vm.PlantedArea,
                    YearPlanted = vm.YearPlanted, PeatPercentage = vm.pPeat, MineralPercentage = vm.pMineral, PeatDefaultValue = 1,
                    PreviousLU = vm.YearPlanted <= 2005 && mill.PalmGHGOption != 1 ? 8 : vm.UserSelectedLUC, UserSelectedLUC = vm.UserSelectedLUC
                });
                // Runs once per row with the same list ID, so the last call decides the stored
                // values. PlantingRowsAreSavedAndReadBackWithTheirTotals expects them back as
                // UserComment and pOfOtherLand.
                service.UpdateUserComment(listId, "own estimate", 4.5);
            }
        }

        /// <summary>
        /// Reads this list's planting rows for Year and maps them to grid view models, including
        /// the derived Age and names.
        /// </summary>
        List<SupplierPlantingDataVM> LoadPlanting(int listId) => PlantingDataMapper.Convert(service.GetPlantingDataList(listId, Year));

        [Fact]
        public void SuppliersOfEachTypeAreListedWithProductionAndPlantedAreaAndEdited()
        {
            // One supplier of each type, 1 to 3. Only the own estate gets planting rows, 10 + 2.5
            // = 12.5 ha.
            int own = AddSupplier("Own estate", 1, 100);
            int scheme = AddSupplier("Scheme", 2, 200);
            AddSupplier("Outgrower", 3, 300);
            SavePlanting(own, Field("A", 10, 2015, 3), Field("B", 2.5, 2016, 3));

            // loadGridData: grid rows, FFB per type, planted area per supplier list.
            List<SupplierGrid> grid = service.GetListSupplierAsList(maId);
            // The strings are sorted before comparing, so the grid's row order does not matter.
            Assert.Equal(new[] { "1 Own estate 100", "2 Scheme 200", "3 Outgrower 300" }, grid.Select(g => g.Type + " " + g.SupplierName + " " + g.SupplierProduction).OrderBy(s => s));
            // The per-type FFB table shows each type's MillAmount equal to the one supplier of
            // that type: 100, 200 and 300.
            Assert.Equal(new[] { "1 100", "2 200", "3 300" }, new MillInputFFBService().GetFFBValue(maId).Rows.Cast<DataRow>().Select(r => r["Type"] + " " + r["MillAmount"]).OrderBy(s => s));
            // A list with no planting rows reports 0 planted area.
            Assert.Equal(new[] { 12.5, 0 }, new[] { service.GetPlantedArea(own), service.GetPlantedArea(scheme) });
            // The form's estate list reads the supplier ID and name from columns 2 and 3.
            Assert.Equal(grid.Select(g => g.SupplierId + " " + g.SupplierName).OrderBy(x => x), service.GetListSupplier(maId).Rows.Cast<DataRow>().Select(r => r[2] + " " + r[3]).OrderBy(x => x));

            // Edit (BtnSave_Click, update branch) on the model getSupplier loaded.
            SupplierModel model = service.GetDataSupplierByIDAsObject(SupplierId(scheme), MillId);
            // The edit renames the supplier, lowers production from 200 to 150 and moves it from
            // type 2 to type 1.
            model.SupplierName = "Renamed";
            model.SupplierProduction = 150;
            model.Type = 1;
            // AssessmentID is set on the loaded model before the updates. The check below shows
            // that the production-value update leaves other years' rows alone.
            model.AssessmentID = assessmentId;
            service.UpdateTableSupplier(model);
            service.UpdateTableSupplierList(model);
            service.UpdateTableSupplierProductionValue(model);
            service.UpdateFFBCropProduction(new FFBSupplierCropProductionModel { SupplierListID = scheme, AssessmentID = assessmentId, FFBCropProduction = 150 });
            model = service.GetDataSupplierByIDAsObject(model.SupplierID, MillId);
            // The supplier list ID is unchanged by the edit, and the crop production reads back as
            // the text "150".
            Assert.Equal(new object[] { scheme, "Renamed", 1, 150.0, "150" }, new object[] { model.SupplierListID, model.SupplierName, model.Type, model.SupplierProduction, CropProduction(scheme) });
            // A second edit leaves the year before, as a converted database holds it, with its own figures.
            int before = int.Parse(new AssessmentService().GetAssessmentYear(MillId).Rows.Cast<DataRow>().First(r => r["AssessmentYear"].ToString() == (Year - 1).ToString())["AssessmentID"].ToString());
            // Rows for the earlier year are inserted directly (production 180, crop 190), as a
            // converted database would hold them.
            service.InsertTableSupplierProductionValue(new SupplierModel { SupplierListID = scheme, AssessmentID = before, SupplierProduction = 180 });
            service.InsertFFBCropProduction(new FFBSupplierCropProductionModel { SupplierListID = scheme, AssessmentID = before, FFBCropProduction = 190 });
            // The same updates as the first edit, run again now that two years of rows exist.
            service.UpdateTableSupplierProductionValue(model);
            service.UpdateFFBCropProduction(new FFBSupplierCropProductionModel { SupplierListID = scheme, AssessmentID = assessmentId, FFBCropProduction = 150 });
            // Raw SQL reads each table by list ID and assessment ID, bypassing the service's
            // reads.
            using (var sqlite = new SqliteConnection("Data Source=" + database))
            {
                sqlite.Open();
                // ExecuteScalar returns the first column of the first row. Both earlier-year
                // values must still be 180 and 190 after the updates.
                Assert.Equal(new object[] { 180.0, 190.0 }, new[] { "SupplierProduction from T_GHG_SupplierProductionValue", "FFBCropProduction from T_GHG_FFBCropProduction" }
                    .Select(t => new SqliteCommand("select " + t + " where SupplierListID = " + scheme + " and AssessmentID = " + before, sqlite).ExecuteScalar()));
            }
        }

        /// <summary>
        /// Checks the grid's text columns: type 1, 2 and 3 show as Own, Group and Outgrower, and
        /// certification 1 and 0 show as Yes and No.
        /// </summary>
        [Fact]
        public void SupplierGridShowsTypeAndCertificationAsText()
        {
            AddSupplier("Own estate", 1, 100);
            AddSupplier("Group estate", 2, 200);
            // Only the outgrower's certification is cleared, through the same UpdateTableSupplier
            // used by the edit form.
            SupplierModel outgrower = service.GetDataSupplierByIDAsObject(SupplierId(AddSupplier("Outgrower", 3, 300)), MillId);
            outgrower.ZENBERELCertifiedStatus = 0;
            service.UpdateTableSupplier(outgrower);

            Assert.Equal(new[] { "Group estate Group Yes", "Outgrower Outgrower No", "Own estate Own Yes" },
                service.GetListSupplierAsList(maId).Select(g => g.SupplierName + " " + g.TypeTxt + " " + g.ZENBERELCertifiedStatusTxt).OrderBy(s => s));
        }

        /// <summary>
        /// Deleting a supplier must remove its grid row and the list's planting rows, and must not
        /// break the next supplier added.
        /// </summary>
        [Fact]
        public void DeletedSupplierLeavesTheFfbTabWithItsData()
        {
            int keep = AddSupplier("Keep", 1, 100);
            int gone = AddSupplier("Gone", 1, 50);
            SavePlanting(gone, Field("A", 10, 2015, 3));
            // BtnFFBSupplierDelete_Click: the supplier, then its supplier list and the list's rows.
            service.DeleteSupplierBySupplierID(SupplierId(gone));
            new MillInputFFBService().DeleteSupplierFFB(new MillInputFFBModel { SupplierListID = gone });
            Assert.Equal(new[] { keep }, service.GetListSupplierAsList(maId).Select(g => g.SupplierListId));
            // The planting rows keyed by the deleted list ID are gone too.
            Assert.Empty(service.GetPlantingDataBySupplierList(gone).Rows);

            // The next supplier takes the freed supplier ID and must open its own list, not the old one.
            int next = AddSupplier("Next", 1, 70);
            // "Gone" held the highest supplier ID, so "Next" gets it again. The workspace must
            // still resolve to the new list ID and its 70, not to the deleted 50.
            OpenWorkspace(next, out SupplierModel supplier);
            Assert.Equal(new object[] { next, 70.0 }, new object[] { supplier.SupplierListID, supplier.SupplierProduction });
        }

        [Fact]
        public void WorkspaceTotalsOwnSupplyAndFfbSuppliedElsewhereAndStoresIt()
        {
            int listId = AddSupplier("Estate", 1, 100);
            AddOilMill(listId, "Other mill", 40);
            AddCentre(listId, "Centre", 10);

            // 100 own + 40 at the other mill + 10 at the centre = 150, which is also stored as the
            // crop production.
            Assert.Equal(150, OpenWorkspace(listId, out SupplierModel supplier));
            Assert.Equal(new object[] { "Estate", 100.0, "150" }, new object[] { supplier.SupplierName, supplier.SupplierProduction, CropProduction(listId) });

            // DataInputPage.MillSummaryInformation BtnFFBSave_Click stores the figure typed over the total.
            service.UpdateFFBCropProduction(new FFBSupplierCropProductionModel { SupplierListID = listId, AssessmentID = assessmentId, FFBCropProduction = 175.5 });
            // The value typed over the total is stored as entered, 175.5, and is not recomputed.
            Assert.Equal("175.5", CropProduction(listId));
        }

        [Fact]
        public void OutgrowerDeclaredIncompleteKeepsItsEstimateAndHidesTheDetailTabs()
        {
            // Type 3 makes this supplier an outgrower.
            int listId = AddSupplier("Outgrower", 3, 300);
            // A new supplier list starts complete (tbItmS2_Selected checks radio1).
            Assert.Equal("1", service.GetOutgrowerSupplierDetail(listId, assessmentId).Rows[0]["CompleteDatasetForOutgrower"].ToString());

            // Btn3rdPartySave_Click, "incomplete" branch, on the model it saves.
            service.UpdateOutgrowerSupplier(new SupplierModel { SupplierListID = listId, CompleteDatasetForOutgrower = 0, TotaltCO2etFFB = 0.35, DataSource = "national average" });
            // After the update, the flag reads 0 with the estimate and data source given, while
            // SupplierProduction still holds the 300 from AddSupplier.
            DataRow row = service.GetOutgrowerSupplierDetail(listId, assessmentId).Rows[0];
            Assert.Equal(new[] { "0", "0.35", "national average", "300" },
                new[] { row["CompleteDatasetForOutgrower"], row["TotaltCO2etFFB"], row["DataSource"], row["SupplierProduction"] }.Select(v => v.ToString()));
            // loadSupplierFFBData hides tabs S3-S8 when the flag is 0.
            OpenWorkspace(listId, out SupplierModel supplier);
            // The flag reaches the loaded SupplierModel as 0, which is the value the workspace
            // tests to hide the detail tabs.
            Assert.Equal(0, supplier.CompleteDatasetForOutgrower);
        }

        [Fact]
        public void OilMillsAreAddedEditedTotalledAndDeleted()
        {
            // Two oil mills on one list, 40 and 20, on top of 100 own production.
            int listId = AddSupplier("Estate", 1, 100);
            int first = AddOilMill(listId, "Mill A", 40);
            AddOilMill(listId, "Mill B", 20);

            // Edit: the form loads the mill, then writes name, type and value back.
            FFBSupplierOilMillModel edit = service.GetFFBOilMillDetailAsObj(first);
            // The detail call returns the stored value in OilMillValue.
            Assert.Equal(new object[] { "Mill A", 40.0 }, new object[] { edit.FFBOilMillName, edit.OilMillValue });
            edit.FFBOilMillName = "Mill A2";
            // Type 2 shows in the list as "Other", and the untouched Type 1 shows as "Own Group".
            edit.Type = 2;
            edit.FFBOilMillValue = 45;
            edit.AssessmentID = assessmentId;
            service.UpdateFFBOilMill(edit);
            service.UpdateFFBOilMillValue(edit);
            Assert.Equal(new[] { "Mill A2 Other 45", "Mill B Own Group 20" }, service.GetFFBOilMillListAsList(listId).Select(m => m.FFBOilMillName + " " + m.Association + " " + m.Amount).OrderBy(s => s));
            // 100 own + 45 + 20 = 165.
            Assert.Equal(165, OpenWorkspace(listId, out _));

            // BtnSupplierOilMillGridDelete_Click, then the reload by supplier list ID.
            service.DeleteFFBOilMill(first);
            service.DeleteFFBOilMillValue(first);
            Assert.Equal(new[] { "Mill B" }, service.GetFFBOilMillListAsList(listId).Select(m => m.FFBOilMillName));
            // Only Mill B's 20 is left, so 100 + 20 = 120.
            Assert.Equal(120, OpenWorkspace(listId, out _));
        }

        [Fact]
        public void CollectionCentresAreAddedEditedTotalledAndDeleted()
        {
            int listId = AddSupplier("Estate", 1, 100);
            int centre = AddCentre(listId, "Centre", 10);

            FFBSupplierCollectionCenterModel edit = service.GetFFBCollectionCenterDetailAsObj(centre);
            // The detail call returns the centre's name and its per-year value.
            Assert.Equal(new object[] { "Centre", 10.0 }, new object[] { edit.FFBCollectionCenterName, edit.FFBCollectionCenterValue });
            edit.FFBCollectionCenterName = "Centre 2";
            edit.FFBCollectionCenterValue = 12.5;
            edit.AssessmentID = assessmentId;
            service.UpdateFFBCollectionCenter(edit);
            service.UpdateFFBCollectionCenterValue(edit);
            // The list shows the amount with the unit "mt/yr".
            Assert.Equal(new[] { "Centre 2 12.5 mt/yr" }, service.GetFFBCollectionCenterListAsList(listId).Select(c => c.FFBCollectionCenterName + " " + c.Amount + " " + c.Unit));
            // 100 own + 12.5 at the centre = 112.5.
            Assert.Equal(112.5, OpenWorkspace(listId, out _));

            // The centre row is deleted first, then its value row, both by FFBCollectionCenterID.
            service.DeleteFFBCollectionCenter(centre);
            service.DeleteFFBCollectionCenterValue(centre);
            Assert.Empty(service.GetFFBCollectionCenterListAsList(listId));
            // With no oil mills and no centres left, the total falls back to the own production of
            // 100.
            Assert.Equal(100, OpenWorkspace(listId, out _));
        }

        [Fact]
        public void PlantingRowsAreSavedAndReadBackWithTheirTotals()
        {
            int listId = AddSupplier("Estate", 1, 100);
            // tbItmS3_Selected runs the ALTER on every visit: it adds the column to an older database
            // once, and a second run must not fail.
            using (var sqlite = new SqliteConnection("Data Source=" + database))
            {
                // Dropping the column reproduces an older database that lacks it.
                sqlite.Open();
                new SqliteCommand("alter table T_GHG_FFBPlantingData drop column UserSelectedLUC", sqlite).ExecuteNonQuery();
            }
            service.AlterPlantingDataTableAddUserSelectedLUCColumn();
            // The second ALTER runs on a table that already has the column and must not throw.
            service.AlterPlantingDataTableAddUserSelectedLUCColumn();
            // The previous land-use list for the mill, with the ID in column 0 and the display
            // name in column 1.
            DataTable luc = new DefaultValuePreviousLUCService().GetDefaultAndCustomValuePreviousLUCForUser(MillId, "EN", maId);

            // Field A: planted 10, conservation 2 (type 1), peat 40, so gross 13 and mineral 60.
            // Field B: planted 20, planted in 2012, land use 4, so gross 21.
            SavePlanting(listId, Field("A", 10, 2015, 3, peat: 40, conservation: 2, conservationType: 1), Field("B", 20, 2012, 4));
            List<SupplierPlantingDataVM> read = LoadPlanting(listId);
            SupplierPlantingDataVM a = read.Single(r => r.FieldID == "A");
            // Age is Year minus the planting year. UserSelectedLUC is expected back as a long, and
            // conservation type 1 shows as "Forested".
            Assert.Equal(new object[] { 13.0, 10.0, 2.0, 1, 40.0, 60.0, 2015, Year - 2015, 3L, "Forested", "own estimate", 4.5 },
                new object[] { a.GrossHa, a.PlantedArea, a.ConservationHa, a.ConservationType, a.pPeat, a.pMineral, a.YearPlanted, a.Age, a.UserSelectedLUC, a.ConservationTypeName, a.UserComment, a.pOfOtherLand });
            // B was planted after 2005, so it keeps the user's choice of 4, and its name must
            // match row 4 of the land-use list.
            Assert.Equal(luc.Rows.Cast<DataRow>().Single(r => r[0].ToString() == "4")[1].ToString(), read.Single(r => r.FieldID == "B").PreviousLUName);
            // udateSupplierPlantingDataTotals: gross, planted, conservation, other; and the FFB tab's planted area.
            Assert.Equal(new[] { 34.0, 30.0, 2.0, 2.0, 30.0 }, new[] { read.Sum(r => r.GrossHa), read.Sum(r => r.PlantedArea), read.Sum(r => r.ConservationHa), read.Sum(r => r.OtherLU), service.GetPlantedArea(listId) });

            // Delete key on a row (DataInputPage.KeysAndCommentWindows).
            service.deletePlantingDataById(a.PlantingDataID);
            // Only B is left after deleting A by its planting data ID.
            Assert.Equal(new[] { "B" }, LoadPlanting(listId).Select(r => r.FieldID));
        }

        [Fact]
        public void MineralPlusPeatMustBe100AndThePlantedYearWithin100YearsOfTheAssessment()
        {
            // The bounds in Valid depend on this assessment's year being Year.
            Assert.Equal(Year, new AssessmentService().GetAssesmentYearById(assessmentId, MillId));
            // Exactly 100 years back passes, with peat 30 and mineral 70.
            Assert.True(Valid(Field("A", 1, Year - 100, 1, peat: 30)));
            // One year beyond the 100-year limit fails.
            Assert.False(Valid(Field("A", 1, Year - 101, 1)));
            // A planting year after the current calendar year fails.
            Assert.False(Valid(Field("A", 1, DateTime.Now.Year + 1, 1)));
            SupplierPlantingDataVM row = Field("A", 1, 2015, 1, peat: 30);
            row.pMineral = 69;
            // Mineral 69 plus peat 30 makes 99, so the row fails although its years are in range.
            Assert.False(Valid(row));
        }

        [Fact]
        public void FieldsPlantedIn2005OrEarlierGetPreviousLandUse8UnlessTheMillUsesOption1()
        {
            // The selected mill 1 uses option 2, so the 2005 cut-off applies.
            int listId = AddSupplier("Estate", 1, 100);
            SavePlanting(listId, Field("Old", 5, 2005, 3), Field("New", 5, 2006, 3));
            List<SupplierPlantingDataVM> read = LoadPlanting(listId);
            // The user's choice is kept beside the forced category and shown again.
            Assert.Equal(new[] { "Old 8 3", "New 3 3" }, read.Select(r => r.FieldID + " " + r.PreviousLU + " " + r.UserSelectedLUC));

            // A second mill using option 1.
            AddMill(MillId + 1, 1);
            // The selection is reset before the change, so GetSelectedMill in SavePlanting returns
            // mill 2.
            new MillService().ResetSelectedMill();
            new MillService().ChangeSelectedMill(MillId + 1);
            // Re-saving replaces the list's rows with this single 2005 field.
            SavePlanting(listId, Field("Old", 5, 2005, 3));
            // Under option 1 the user's choice is kept even for a 2005 planting.
            Assert.Equal(3L, LoadPlanting(listId).Single().PreviousLU);
        }

        /// <summary>DataInputPage.FertiliserFuelAndPeat saveFfbFertilizer, one grid row.</summary>
        void SaveFertiliser(int listId, FFBSupplierFertiliserSourceModel source)
        {
            // The mill and list are set on the source before either branch, so updates and inserts
            // carry them alike.
            source.MillID = MillId;
            source.SupplierListId = listId;
            var consumption = new FFBSupplierFertiliserConsumptionModel
            {
                FertiliserConsumptionValue = source.FertiliserConsumptionValue, FertiliserType = source.FertiliserType,
                SupplierListID = listId, AssessmentID = assessmentId, FertiliserGroupID = 1
            };
            // A source ID of 0 means the row was never saved. A row read back from
            // GetFertiliserSourceAsList carries its ID and takes the update path.
            if (source.FertiliserSourceID != 0)
            {
                // The update path writes the source, then the consumption row and its value, all
                // under the existing source ID.
                service.UpdateFertiliserSource(source);
                consumption.FertiliserSourceID = source.FertiliserSourceID;
                service.UpdateFertiliserConsumption(consumption);
                service.UpdateFertiliserConsumptionValue(consumption);
                return;
            }
            // The new source's ID is read as the maximum after the insert, while the consumption
            // ID is the maximum plus one read before its own insert.
            service.InsertFertiliserSource(source);
            consumption.FertiliserSourceID = service.GetMaxFertiliserSourceID();
            consumption.FertiliserConsumptionID = service.GetMaxFertiliserConsumptionID() + 1;
            service.InsertFertiliserConsumption(consumption);
            service.InsertFertiliserConsumptionValue(consumption);
        }

        /// <summary>
        /// 6000 shipping and 80 road distance, with 12.5 of the given fertiliser type.
        /// </summary>
        FFBSupplierFertiliserSourceModel Source(decimal type) => new FFBSupplierFertiliserSourceModel
        {
            FertiliserSourceName = "Port Klang", LocalPort = "Klang", FertiliserStorage = "Store", ShippingDistance = 6000,
            RoadTransportDistance = 80, FertiliserType = type, FertiliserConsumptionValue = 12.5
        };

        [Fact]
        public void FertiliserSourcesAreSavedEditedAndDeletedWithTheirQuantities()
        {
            int listId = AddSupplier("Estate", 1, 100);
            // The fertiliser type IDs offered by the combo; the test needs at least two.
            decimal[] types = new DefaultValueFertiliserService().GetFertiliserListForComboBox().Rows.Cast<DataRow>().Select(r => decimal.Parse(r["ID"].ToString())).ToArray();
            SaveFertiliser(listId, Source(types[0]));

            // loadSupplierFertilizerSourceData binds this list; the next save runs on its rows.
            FFBSupplierFertiliserSourceModel row = service.GetFertiliserSourceAsList(MillId, listId).Single();
            Assert.Equal(new object[] { "Port Klang", "Store", 6000.0, 80.0, types[0], 12.5 },
                new object[] { row.FertiliserSourceName, row.FertiliserStorage, row.ShippingDistance, row.RoadTransportDistance, row.FertiliserType, row.FertiliserConsumptionValue });
            row.FertiliserSourceName = "Pasir Gudang";
            row.FertiliserType = types[1];
            row.FertiliserConsumptionValue = 20;
            // This row has a non-zero source ID, so SaveFertiliser updates it in place rather than
            // adding a second one.
            SaveFertiliser(listId, row);
            row = service.GetFertiliserSourceAsList(MillId, listId).Single();
            Assert.Equal(new object[] { "Pasir Gudang", types[1], 20.0 }, new object[] { row.FertiliserSourceName, row.FertiliserType, row.FertiliserConsumptionValue });

            // Delete key in the grid (DataInputPage.KeysAndCommentWindows) takes the consumption with it.
            service.DeleteFFBFertilizer(row.FertiliserSourceID);
            // Both the source and its consumption rows, read by group 1, must be empty.
            Assert.Empty(service.GetFertiliserSourceAsList(MillId, listId));
            Assert.Empty(service.GetFertiliserConsumptionAsList(listId, 1));
        }

        [Fact]
        public void ConsumptionTabReadsTheQuantitiesTheSourceTabSaved()
        {
            int listId = AddSupplier("Estate", 1, 100);
            // The first fertiliser type in the combo.
            SaveFertiliser(listId, Source(decimal.Parse(new DefaultValueFertiliserService().GetFertiliserListForComboBox().Rows[0]["ID"].ToString())));
            // loadSupplierFertilizerConsumptionData reads both lists; it binds and writes nothing.
            FFBSupplierFertiliserConsumptionModel consumption = service.GetFertiliserConsumptionAsList(listId, 1).Single();
            // The consumption tab sees the 12.5 saved with the source, in t/yr.
            Assert.Equal(new object[] { 12.5, "t/yr" }, new object[] { consumption.FertiliserConsumptionValue, consumption.Unit });
            Assert.Single(service.GetFertiliserSourceAsList(MillId, listId));
        }

        /// <summary>DataInputPage.FertiliserFuelAndPeat saveFfbFieldFuel, one grid row.</summary>
        void SaveFieldFuel(int listId, FFBSupplierFieldFuelModel fuel)
        {
            // The assessment and list are set before either branch, so the value row is keyed to
            // the current assessment.
            fuel.AssessmentID = assessmentId;
            fuel.SupplierListID = listId;
            // A FieldFuelID of 0 means a new row; rows read from GetFieldFuelAsList carry their ID
            // and are updated.
            if (fuel.FieldFuelID != 0)
            {
                service.UpdateFieldFuel(fuel);
                service.UpdateFieldFuelValue(fuel);
                return;
            }
            // The ID is the maximum plus one, assigned to the model before both inserts so the
            // fuel row and its value share it.
            fuel.FieldFuelID = service.GetMaxFieldFuelID() + 1;
            service.InsertFieldFuel(fuel);
            service.InsertFieldFuelValue(fuel);
        }

        [Fact]
        public void FieldFuelIsSavedEditedAndDeleted()
        {
            int listId = AddSupplier("Estate", 1, 100);
            // Fuel type IDs from the combo for this mill assessment; two are used.
            int[] fuelTypes = new DefaultValuePlantationService().GetFuelTypeListForComboBox(maId).Rows.Cast<DataRow>().Select(r => int.Parse(r["ID"].ToString())).ToArray();
            SaveFieldFuel(listId, new FFBSupplierFieldFuelModel { FuelType = fuelTypes[0], FieldFuelValue = 2000 });
            SaveFieldFuel(listId, new FFBSupplierFieldFuelModel { FuelType = fuelTypes[1], FieldFuelValue = 50 });

            FFBSupplierFieldFuelModel first = service.GetFieldFuelAsList(listId).Single(f => f.FuelType == fuelTypes[0]);
            // Stored as 2000 with the unit "l/yr".
            Assert.Equal(new object[] { 2000.0, "l/yr" }, new object[] { first.FieldFuelValue, first.Unit });
            first.FieldFuelValue = 2500;
            // The row read back has an ID, so this save updates it to 2500 and adds no row.
            SaveFieldFuel(listId, first);
            Assert.Equal(2500, service.GetFieldFuelAsList(listId).Single(f => f.FuelType == fuelTypes[0]).FieldFuelValue);

            service.DeleteFieldFuel(first);
            // Only the second fuel type is left after deleting the first.
            Assert.Equal(new[] { fuelTypes[1] }, service.GetFieldFuelAsList(listId).Select(f => f.FuelType));
        }

        /// <summary>DataInputPage.FertiliserFuelAndPeat loadSupplierPeatData: the grid rows with their CO2.</summary>
        List<PeatManagementVM> LoadPeat(int listId, DataTable peatCombo)
        {
            // For each row, ParameterId is found from the parameter name in the combo. CO2Emission
            // is then derived from the water depth and the parameter's default value, and TotalCO2
            // from the peat hectares and that emission. The tests expect 20 emission on 5 ha to
            // give 100.
            List<PeatManagementVM> rows = PeatManagementMapper.convert(service.GetPeatManagementList(listId));
            foreach (PeatManagementVM row in rows)
            {
                row.ParameterId = PeatManagementMapper.getPeatComboIdValueByName(peatCombo, row.ParameterName);
                row.CO2Emission = new DefaultValuePeatFormula().CO2EmissionFromPlantedAreaOnPeatInsert(row.DefaultDeptOfWater, row.DefValue);
                row.TotalCO2 = new FFBSupplierFormula().TotalCO2(row.HalnPeat, row.CO2Emission);
            }
            return rows;
        }

        [Fact]
        public void PeatWaterManagementIsSavedAndItsCO2Computed()
        {
            int listId = AddSupplier("Estate", 1, 100);
            // The mill assessment's peat parameters (default-value page).
            new DefaultValuePeatService().InsertDefaultValuePeatUser(new DefaultValuePeatModel { defValue = 0.5, Remarks = "", MillAssessmentId = maId });
            // The peat parameter combo for the mill assessment; its ID column fills ParameterId.
            DataTable peatCombo = new DefaultValuePeatService().GetDefaultValuePeatForComboBox(maId);
            // P has 40 % peat on 12.5 ha, which is 5 ha. M has no peat.
            SavePlanting(listId, Field("P", 12.5, 2015, 3, peat: 40), Field("M", 10, 2015, 3));

            // Only the field with peat is listed: 40 % of 12.5 ha, at the depth and factor of its parameter.
            PeatManagementVM row = LoadPeat(listId, peatCombo).Single();
            // Only P is listed, with 5 ha of peat, the first parameter, and a total equal to depth
            // times default value times 5.
            Assert.Equal(new object[] { "P", 5.0, peatCombo.Rows[0]["ID"].ToString(), row.DefaultDeptOfWater * row.DefValue * 5 },
                new object[] { row.FieldID, row.HalnPeat, row.ParameterId.ToString(), row.TotalCO2 });

            // "Actual Measurement" with a measured 40 cm (combo and cell edit), then BtnSupPeatSave_Click.
            service.UpdatePlantingData(new FFBSupplierPlantingDataModel { PlantingDataID = row.PlantingDataID, PeatDefaultValue = int.Parse(peatCombo.Rows[3]["ID"].ToString()), PeatManagementValue = 40 });
            // After the planting row is updated with the combo's row 3 and a measured 40, the
            // reload uses the measured depth.
            row = LoadPeat(listId, peatCombo).Single();
            // The measured 40 becomes the depth, giving an emission of 20, and 20 × 5 ha = 100.
            Assert.Equal(new object[] { "Actual Measurement", 40.0, 20.0, 100.0 }, new object[] { row.ParameterName, row.DefaultDeptOfWater, row.CO2Emission, row.TotalCO2 });
        }

        [Fact]
        public void ChosenCustomProfileGivesTheCropSequestrationPerPlantingYear()
        {
            int listId = AddSupplier("Estate", 1, 100);
            // A (10 ha) and B (5 ha) share a planting year nine years back, and C (20 ha) is four
            // years back.
            SavePlanting(listId, Field("A", 10, Year - 9, 3), Field("B", 5, Year - 9, 3), Field("C", 20, Year - 4, 3));
            Assert.Equal("", service.GetSequestrationProfile(listId));

            // A custom profile of 25 planting years (CropSequestrationProfileFormWindow: new, then saved again).
            var cropSeq = new DefaultValueCropSequestrationService();
            // The 25-year average of 18.33 t CO2e per ha per year is stored on the profile.
            var profile = new DefaultValueCropSequestrationModel { ProfileName = "Own", Criteria = "c", SourceReference = "s", MillID = MillId, tCO2eHaYear25Avg = 18.33 };
            profile.ProfileID = cropSeq.GetMaxCustomValueProfileID() + 1;
            cropSeq.InsertCustomValueProfile(profile);
            // Each planting year from 1 to 25 gets a crop-profile row with an ID of the maximum
            // plus one, inserted and then saved again on the same model.
            for (profile.PlantingYear = 1; profile.PlantingYear <= 25; profile.PlantingYear++)
            {
                profile.ID = cropSeq.GetMaxCustomValueCropProfileID() + 1;
                cropSeq.InsertCustomValueCropProfile(profile);
                cropSeq.UpdateCustomValueCropProfile(profile);
            }
            // The new profile must appear among the mill's combo choices.
            Assert.Contains(profile.ProfileID.ToString(), cropSeq.GetProfileListForComboBox(MillId).Rows.Cast<DataRow>().Select(r => r["ProfileID"].ToString()));

            // BtnSupCropSeqSave_Click; tbItmS7_Selected reads it back and loadGridSupCropSeqData fills the grid.
            service.DeleteCropSequestrationProfile(listId);
            service.InsertCropSequestrationProfile(service.GetMaxCropSequestrationID() + 1, listId, profile.ProfileID);
            Assert.Equal(profile.ProfileID.ToString(), service.GetSequestrationProfile(listId));
            List<CropSequestrationGridVM> grid = service.GetCropSequestrationListAsList(listId, Year, profile.ProfileID, MillId);
            // Rows are grouped by planting year: C gives 20 × 18.33 = 366.6, and A and B together
            // give 15 × 18.33 = 274.95.
            Assert.Equal(new[] { "20 18.33 366.6", "15 18.33 274.95" }, grid.Select(g => g.TotalHa + " " + g.CO2ePerHaYear + " " + Math.Round(g.TotalCO2ePerHaYearX, 2)));
        }

        [Fact]
        public void ForestedConservationAreaAndMeanSequestrationAreSavedAndTotalled()
        {
            // A has 4 ha of type 1 (forested) conservation and B has 3 ha of type 2, so only 4 ha
            // count.
            int listId = AddSupplier("Estate", 1, 100);
            SavePlanting(listId, Field("A", 10, 2015, 3, conservation: 4, conservationType: 1), Field("B", 10, 2015, 3, conservation: 3, conservationType: 2));

            // runSupCOnservationCalc: only forested conservation area counts.
            double forested = LoadPlanting(listId).Where(r => r.ConservationType == 1 || r.ConservationTypeName == "Forested").Sum(r => r.ConservationHa);
            // 4 ha × a mean of 9.17 gives 36.68.
            Assert.Equal(new[] { 4, 36.68 }, new[] { forested, new FFBSupplierFormula().TotalCSeqInConservation(forested, 9.17) });

            // BtnSupConservationSave_Click twice; loadSupConservationData reads the last mean back.
            foreach (double mean in new[] { 9.17, 8.84 })
            {
                // Each save deletes the list's conservation row before inserting, so the second
                // mean, 8.84, replaces the first.
                service.DeleteConservation(listId);
                service.InsertConservation(service.GetMaxConservationID() + 1, listId, forested, mean);
            }
            DataRow saved = service.GetConservation(listId).Rows.Cast<DataRow>().Single();
            // Exactly one row is left, holding the 4 ha and the last mean.
            Assert.Equal(new[] { "4", "8.84" }, new[] { saved["Calculation"].ToString(), saved["MeanCSeq"].ToString() });
        }
    }
}
