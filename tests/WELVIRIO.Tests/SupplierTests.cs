using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// FFB suppliers and their tabs (J24-J36). The WPF handlers do not run here, so each test makes
    /// the library calls its handler makes, in the handler's order and with the handler's own
    /// arithmetic (DataInput.xaml.cs, DataInputPage.7/8/9, the supplier popups).
    /// </summary>
    [Collection("Database")]
    public class SupplierTests
    {
        private const int MillId = 1;
        private const int UserId = 7;
        private static readonly int Year = DateTime.Now.Year - 1;

        private readonly SupplierService supplierService = new SupplierService();
        private readonly int assessmentId;
        private readonly int millAssessmentId;

        public SupplierTests()
        {
            TestDatabase.Create();
            // A mill with its assessment years, selected for the user (J8).
            var millService = new MillService();
            millService.InsertMill(new MillModel
            {
                MillID = MillId, MillName = "Mill", GroupName = "Group", CompanyName = "", District = "", State = "",
                Country = "", CoordinateX = "", CoordinateY = "", ContactName = "", Email = "", Phone = "",
                ZENBERELMembershipNo = "", PalmGHGOption = 2, UpdatedUserId = UserId, AssessmentYear = Year, LastModifiedAt = DateTime.Now
            });
            millService.ChangeSelectedMill(MillId);
            DataRow row = new AssessmentService().GetAssessmentYear(MillId).Rows.Cast<DataRow>()
                .First(r => r["AssessmentYear"].ToString() == Year.ToString());
            assessmentId = int.Parse(row["AssessmentID"].ToString());
            millAssessmentId = int.Parse(row["MillAssessmentID"].ToString());
        }

        // ---- the handlers' call sequences ----

        /// <summary>FFBSupplierInfoFormWindow.BtnSave_Click, new supplier (J24).</summary>
        private int AddSupplier(string name, int type, double supplied)
        {
            var model = new SupplierModel
            {
                SupplierName = name, CompanyName = "Company", GroupName = "Group", SupplierProduction = supplied,
                FFBSalesLicense = "", MillAssessmentID = millAssessmentId, Type = type, District = "", CoordinateX = "",
                CoordinateY = "", Country = "", Street = "", State = "", Email = "", Telephone = "", ContactName = "",
                ZENBERELMembershipNo = "", ZENBERELCertifiedStatus = 1, MillID = MillId
            };
            model.SupplierID = supplierService.GetMaxSupplierID() + 1;
            model.AssessmentID = assessmentId;
            model.SupplierListID = supplierService.GetMaxSupplierListID() + 1;
            var crop = new FFBSupplierCropProductionModel { SupplierListID = model.SupplierListID, AssessmentID = assessmentId };
            supplierService.InsertTableSupplier(model);
            supplierService.InsertTableSupplierList(model);
            supplierService.InsertTableSupplierProductionValue(model);
            supplierService.InsertFFBCropProduction(crop);
            crop.FFBCropProduction = supplied;
            supplierService.UpdateFFBCropProduction(crop);
            return model.SupplierID;
        }

        /// <summary>DataInputPage.7 loadSupplierFFBData (J26): returns the supplier, stores and returns the total FFB produced.</summary>
        private SupplierModel OpenWorkspace(int supplierId, out double totalProduced)
        {
            SupplierModel supplier = supplierService.GetDataSupplierByIDAsObject(supplierId, MillId);
            supplierService.GetFFBCropProduction(supplier.SupplierListID);
            List<FFBSupplierOilMillModel> mills = supplierService.GetFFBOilMillListAsList(supplier.SupplierListID);
            List<FFBSupplierCollectionCenterModel> centres = supplierService.GetFFBCollectionCenterListAsList(supplier.SupplierListID);
            totalProduced = Math.Round(new FFBSupplierFormula().totalFFBSupplierProduction(supplier.SupplierProduction, mills, centres), 2);
            supplierService.UpdateFFBCropProduction(new FFBSupplierCropProductionModel
            {
                SupplierListID = supplier.SupplierListID, AssessmentID = assessmentId, FFBCropProduction = totalProduced
            });
            return supplier;
        }

        private int ListId(int supplierId) => supplierService.GetDataSupplierByIDAsObject(supplierId, MillId).SupplierListID;

        private static SupplierPlantingDataVM Field(string id, double planted, int year, int luc, double peat = 0, double conservation = 0, int conservationType = 0)
        {
            return new SupplierPlantingDataVM
            {
                FieldID = id, PlantedArea = planted, ConservationHa = conservation, ConservationType = conservationType, OtherLU = 1,
                GrossHa = planted + conservation + 1, YearPlanted = year, UserSelectedLUC = luc, pPeat = peat, pMineral = 100 - peat
            };
        }

        /// <summary>DataInputPage.7 validateSupplierPlantingDataGridForm (J31): the two rules the save rests on.</summary>
        private bool PlantingRowsValid(params SupplierPlantingDataVM[] rows)
        {
            int assessmentYear = new AssessmentService().GetAssesmentYearById(assessmentId, MillId);
            return rows.All(r => r.pMineral + r.pPeat == 100 && r.YearPlanted <= DateTime.Now.Year && r.YearPlanted >= assessmentYear - 100);
        }

        /// <summary>DataInputPage.7 saveFfbPlantingData (J31).</summary>
        private void SavePlanting(int listId, params SupplierPlantingDataVM[] rows)
        {
            MillModel mill = new MillService().GetSelectedMill(UserId);
            supplierService.DeletePlantingData(listId);
            foreach (SupplierPlantingDataVM vm in rows)
            {
                var model = new FFBSupplierPlantingDataModel
                {
                    PlantingDataID = supplierService.GetMaxPlantingDataID() + 1, SupplierListID = listId, FieldID = vm.FieldID,
                    GrossHa = vm.GrossHa, ConservationHa = vm.ConservationHa, ConservationType = vm.ConservationType, OtherLU = vm.OtherLU,
                    PlantedArea = vm.PlantedArea, YearPlanted = vm.YearPlanted, PeatPercentage = vm.pPeat
                };
                model.PreviousLU = model.YearPlanted <= 2005 && mill.PalmGHGOption != 1 ? 8 : vm.UserSelectedLUC;
                model.UserSelectedLUC = vm.UserSelectedLUC;
                model.MineralPercentage = vm.pMineral;
                model.PeatDefaultValue = 1;
                supplierService.InsertPlantingData(model);
                supplierService.UpdateUserComment(listId, "own estimate", 4.5);
            }
        }

        private List<SupplierPlantingDataVM> LoadPlanting(int listId) =>
            PlantingDataMapper.Convert(supplierService.GetPlantingDataList(listId, Year));

        // ---- J24-J30 ----

        [Fact]
        public void J24_SuppliersOfEachTypeAreListedOnTheFfbTabWithProductionAndPlantedArea()
        {
            int own = AddSupplier("Own estate", 1, 100);
            AddSupplier("Scheme", 2, 200);
            AddSupplier("Outgrower", 3, 300);
            SavePlanting(ListId(own), Field("A", 10, 2015, 3), Field("B", 2.5, 2016, 3));

            // loadGridData: grid rows, FFB per type, planted area per supplier list.
            List<SupplierGrid> grid = supplierService.GetListSupplierAsList(millAssessmentId);
            Assert.Equal(new[] { 1, 2, 3 }, grid.Select(g => g.Type).OrderBy(t => t));
            Assert.Equal(100, grid.Single(g => g.Type == 1).SupplierProduction);
            DataTable ffb = new MillInputFFBService().GetFFBValue(millAssessmentId);
            Assert.Equal(300, ffb.Rows.Cast<DataRow>().Where(r => r["Type"].ToString() == "3").Sum(r => double.Parse(r["MillAmount"].ToString())));
            Assert.Equal(12.5, supplierService.GetPlantedArea(grid.Single(g => g.Type == 1).SupplierListId));
            Assert.Equal(0, supplierService.GetPlantedArea(grid.Single(g => g.Type == 2).SupplierListId));
        }

        [Fact]
        public void J24_EditingASupplierUpdatesItsDetailsTypeAndProduction()
        {
            int id = AddSupplier("Estate", 1, 100);
            // BtnSave_Click, update branch, on the model getSupplier loaded.
            SupplierModel model = supplierService.GetDataSupplierByIDAsObject(id, MillId);
            model.SupplierName = "Renamed";
            model.SupplierProduction = 150;
            model.Type = 2;
            model.AssessmentID = assessmentId;
            supplierService.UpdateTableSupplier(model);
            supplierService.UpdateTableSupplierList(model);
            supplierService.UpdateTableSupplierProductionValue(model);
            supplierService.UpdateFFBCropProduction(new FFBSupplierCropProductionModel { SupplierListID = model.SupplierListID, AssessmentID = assessmentId, FFBCropProduction = 150 });

            SupplierModel read = supplierService.GetDataSupplierByIDAsObject(id, MillId);
            Assert.Equal(new object[] { "Renamed", 2, 150.0 }, new object[] { read.SupplierName, read.Type, read.SupplierProduction });
            Assert.Equal("150", supplierService.GetFFBCropProduction(model.SupplierListID).Rows[0]["FFBCropProduction"].ToString());
        }

        [Fact]
        public void J25_DeletedSupplierLeavesTheFfbTab()
        {
            int keep = AddSupplier("Keep", 1, 100);
            int gone = AddSupplier("Gone", 1, 50);
            supplierService.DeleteSupplierBySupplierID(gone);
            Assert.Equal(new[] { keep }, supplierService.GetListSupplierAsList(millAssessmentId).Select(g => g.SupplierId));
        }

        [Fact]
        public void J26_J27_WorkspaceTotalsOwnSupplyWithFfbSuppliedElsewhereAndSavesIt()
        {
            int id = AddSupplier("Estate", 1, 100);
            int listId = ListId(id);
            AddOilMill(listId, "Other mill", 40);
            AddCollectionCentre(listId, "Centre", 10);

            SupplierModel supplier = OpenWorkspace(id, out double total);
            Assert.Equal("Estate", supplier.SupplierName);
            Assert.Equal(150, total);
            Assert.Equal("150", supplierService.GetFFBCropProduction(listId).Rows[0]["FFBCropProduction"].ToString());

            // J27: DataInputPage.12 BtnFFBSave_Click stores the figure typed over the total.
            supplierService.UpdateFFBCropProduction(new FFBSupplierCropProductionModel { SupplierListID = listId, AssessmentID = assessmentId, FFBCropProduction = 175.5 });
            Assert.Equal("175.5", supplierService.GetFFBCropProduction(listId).Rows[0]["FFBCropProduction"].ToString());
        }

        [Fact]
        public void J28_OutgrowerDeclaredIncompleteKeepsItsEstimateAndHidesTheDetailTabs()
        {
            int listId = ListId(AddSupplier("Outgrower", 3, 300));
            // A new supplier list starts complete (tbItmS2_Selected checks radio1).
            Assert.Equal("1", supplierService.GetOutgrowerSupplierDetail(listId, assessmentId).Rows[0]["CompleteDatasetForOutgrower"].ToString());

            // Btn3rdPartySave_Click, "incomplete" branch.
            var model = new SupplierModel { SupplierListID = listId, CompleteDatasetForOutgrower = 0, TotaltCO2etFFB = 0.35, DataSource = "national average" };
            supplierService.UpdateOutgrowerSupplier(model);

            DataRow row = supplierService.GetOutgrowerSupplierDetail(listId, assessmentId).Rows[0];
            Assert.Equal(new[] { "0", "0.35", "national average", "300" },
                new[] { row["CompleteDatasetForOutgrower"], row["TotaltCO2etFFB"], row["DataSource"], row["SupplierProduction"] }.Select(v => v.ToString()));
            // loadSupplierFFBData hides tabs S3-S8 when the flag is 0.
            Assert.Equal(0, supplierService.GetDataSupplierByIDAsObject(supplierService.GetListSupplierAsList(millAssessmentId)[0].SupplierId, MillId).CompleteDatasetForOutgrower);
        }

        /// <summary>PalmOilMillFormWindow.BtnSave_Click, new oil mill.</summary>
        private int AddOilMill(int listId, string name, double value)
        {
            var model = new FFBSupplierOilMillModel
            {
                SupplierListID = listId, Type = 1, FFBOilMillName = name, FFBPurchaseLicense = "", Company = "", Group = "",
                MembershipNo = "", ZENBERELCertified = 1, Street = "", District = "", State = "", Country = "", PostCode = "",
                Phone = "", Fax = "", ContactPerson = "", Email = "", CoordinateX = "", CoordinateY = "", AssessmentID = assessmentId,
                FFBOilMillValue = value
            };
            model.FFBOilMillID = supplierService.GetMaxFFBOilMillID() + 1;
            supplierService.InsertFFBOilMill(model);
            supplierService.InsertFFBOilMillValue(model);
            return model.FFBOilMillID;
        }

        /// <summary>CollectionCenterFormWindow.BtnSave_Click, new centre.</summary>
        private int AddCollectionCentre(int listId, string name, double value)
        {
            var model = new FFBSupplierCollectionCenterModel
            {
                SupplierListID = listId, FFBCollectionCenterName = name, FFBPurchaseLicense = "", Company = "", Group = "",
                Street = "", District = "", State = "", Country = "", PostCode = "", Phone = "", Fax = "", ContactPerson = "",
                Email = "", CoordinateX = "", CoordinateY = "", AssessmentID = assessmentId, FFBCollectionCenterValue = value
            };
            model.FFBCollectionCenterID = supplierService.GetMaxFFBCollectionCenterID() + 1;
            supplierService.InsertFFBCollectionCenter(model);
            supplierService.InsertFFBCollectionCenterValue(model);
            return model.FFBCollectionCenterID;
        }

        [Fact]
        public void J29_OilMillsAreAddedEditedTotalledAndDeleted()
        {
            int id = AddSupplier("Estate", 1, 100);
            int listId = ListId(id);
            int first = AddOilMill(listId, "Mill A", 40);
            AddOilMill(listId, "Mill B", 20);

            // Edit: the form loads the mill and writes name, type and value back.
            FFBSupplierOilMillModel edit = supplierService.GetFFBOilMillDetailAsObj(first);
            Assert.Equal(new object[] { "Mill A", 40.0 }, new object[] { edit.FFBOilMillName, edit.OilMillValue });
            edit.FFBOilMillName = "Mill A2";
            edit.Type = 2;
            edit.FFBOilMillValue = 45;
            edit.AssessmentID = assessmentId;
            supplierService.UpdateFFBOilMill(edit);
            supplierService.UpdateFFBOilMillValue(edit);

            List<FFBSupplierOilMillModel> grid = supplierService.GetFFBOilMillListAsList(listId);
            Assert.Equal(new[] { "Mill A2/Other/45", "Mill B/Own Group/20" }, grid.Select(m => m.FFBOilMillName + "/" + m.Association + "/" + m.Amount).OrderBy(s => s));
            OpenWorkspace(id, out double total);
            Assert.Equal(165, total);

            // BtnSupplierOilMillGridDelete_Click, then the reload by supplier list ID.
            supplierService.DeleteFFBOilMill(first);
            supplierService.DeleteFFBOilMillValue(first);
            Assert.Equal(new[] { "Mill B" }, supplierService.GetFFBOilMillListAsList(listId).Select(m => m.FFBOilMillName));
            OpenWorkspace(id, out total);
            Assert.Equal(120, total);
        }

        [Fact]
        public void J30_CollectionCentresAreAddedEditedTotalledAndDeleted()
        {
            int id = AddSupplier("Estate", 1, 100);
            int listId = ListId(id);
            int centre = AddCollectionCentre(listId, "Centre", 10);

            FFBSupplierCollectionCenterModel edit = supplierService.GetFFBCollectionCenterDetailAsObj(centre);
            Assert.Equal(new object[] { "Centre", 10.0 }, new object[] { edit.FFBCollectionCenterName, edit.FFBCollectionCenterValue });
            edit.FFBCollectionCenterName = "Centre 2";
            edit.FFBCollectionCenterValue = 12.5;
            edit.AssessmentID = assessmentId;
            supplierService.UpdateFFBCollectionCenter(edit);
            supplierService.UpdateFFBCollectionCenterValue(edit);

            Assert.Equal(new[] { "Centre 2 12.5 mt/yr" }, supplierService.GetFFBCollectionCenterListAsList(listId).Select(c => c.FFBCollectionCenterName + " " + c.Amount + " " + c.Unit));
            OpenWorkspace(id, out double total);
            Assert.Equal(112.5, total);

            supplierService.DeleteFFBCollectionCenter(centre);
            supplierService.DeleteFFBCollectionCenterValue(centre);
            Assert.Empty(supplierService.GetFFBCollectionCenterListAsList(listId));
            OpenWorkspace(id, out total);
            Assert.Equal(100, total);
        }

        // ---- J31-J36 ----

        [Fact]
        public void J31_PlantingRowsAreSavedAndReadBackWithTheirTotals()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            // tbItmS3_Selected runs the ALTER on every visit; the second run must not fail.
            supplierService.AlterPlantingDataTableAddUserSelectedLUCColumn();
            supplierService.AlterPlantingDataTableAddUserSelectedLUCColumn();
            DataTable luc = new DefaultValuePreviousLUCService().GetDefaultAndCustomValuePreviousLUCForUser(MillId, "EN", millAssessmentId);
            Assert.NotEmpty(luc.Rows);

            var rows = new[] { Field("A", 10, 2015, 3, peat: 40, conservation: 2, conservationType: 1), Field("B", 20, 2012, 4) };
            Assert.True(PlantingRowsValid(rows));
            SavePlanting(listId, rows);

            List<SupplierPlantingDataVM> read = LoadPlanting(listId);
            SupplierPlantingDataVM a = read.Single(r => r.FieldID == "A");
            Assert.Equal(new object[] { 13.0, 10.0, 2.0, 1, 40.0, 60.0, 2015, Year - 2015, 3L, "Forested", "own estimate", 4.5 },
                new object[] { a.GrossHa, a.PlantedArea, a.ConservationHa, a.ConservationType, a.pPeat, a.pMineral, a.YearPlanted, a.Age, a.UserSelectedLUC, a.ConservationTypeName, a.UserComment, a.pOfOtherLand });
            Assert.Equal(luc.Rows.Cast<DataRow>().Single(r => r[0].ToString() == "4")[1].ToString(), read.Single(r => r.FieldID == "B").PreviousLUName);
            // udateSupplierPlantingDataTotals and the FFB tab's planted area.
            Assert.Equal(new[] { 34.0, 30.0, 2.0, 2.0 }, new[] { read.Sum(r => r.GrossHa), read.Sum(r => r.PlantedArea), read.Sum(r => r.ConservationHa), read.Sum(r => r.OtherLU) });
            Assert.Equal(30, supplierService.GetPlantedArea(listId));

            // Delete key on a row (DataInputPage.14).
            supplierService.deletePlantingDataById(a.PlantingDataID);
            Assert.Equal(new[] { "B" }, LoadPlanting(listId).Select(r => r.FieldID));
        }

        [Fact]
        public void J31_PlantingRowsNeedMineralPlusPeatOf100AndAPlantedYearInRange()
        {
            Assert.Equal(Year, new AssessmentService().GetAssesmentYearById(assessmentId, MillId));
            Assert.True(PlantingRowsValid(Field("A", 1, Year - 100, 1, peat: 30)));
            Assert.False(PlantingRowsValid(Field("A", 1, Year - 101, 1)));
            Assert.False(PlantingRowsValid(Field("A", 1, DateTime.Now.Year + 1, 1)));
            SupplierPlantingDataVM row = Field("A", 1, 2015, 1, peat: 30);
            row.pMineral = 69;
            Assert.False(PlantingRowsValid(row));
        }

        [Fact]
        public void J31_FieldsPlantedIn2005OrEarlierGetPreviousLandUse8UnlessTheMillUsesOption1()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            SavePlanting(listId, Field("Old", 5, 2005, 3), Field("New", 5, 2006, 3));
            List<SupplierPlantingDataVM> read = LoadPlanting(listId);
            Assert.Equal(new[] { 8L, 3L }, new[] { read.Single(r => r.FieldID == "Old").PreviousLU, read.Single(r => r.FieldID == "New").PreviousLU });
            // The user's choice is kept beside it and shown again.
            Assert.Equal(3L, read.Single(r => r.FieldID == "Old").UserSelectedLUC);

            // Another mill of the user, on PalmGHG option 1, becomes the selected one.
            var millService = new MillService();
            millService.InsertMill(new MillModel
            {
                MillID = MillId + 1, MillName = "Mill 2", GroupName = "Group", CompanyName = "", District = "", State = "",
                Country = "", CoordinateX = "", CoordinateY = "", ContactName = "", Email = "", Phone = "",
                ZENBERELMembershipNo = "", PalmGHGOption = 1, UpdatedUserId = UserId, AssessmentYear = Year, LastModifiedAt = DateTime.Now
            });
            millService.ResetSelectedMill();
            millService.ChangeSelectedMill(MillId + 1);
            SavePlanting(listId, Field("Old", 5, 2005, 3));
            Assert.Equal(3L, LoadPlanting(listId).Single().PreviousLU);
        }

        /// <summary>DataInputPage.8 saveFfbFertilizer, one grid row (J32).</summary>
        private void SaveFertiliser(int listId, FFBSupplierFertiliserSourceModel source)
        {
            source.MillID = MillId;
            source.SupplierListId = listId;
            var consumption = new FFBSupplierFertiliserConsumptionModel
            {
                FertiliserConsumptionValue = source.FertiliserConsumptionValue, FertiliserType = source.FertiliserType,
                SupplierListID = listId, AssessmentID = assessmentId, FertiliserGroupID = 1
            };
            if (source.FertiliserSourceID != 0)
            {
                supplierService.UpdateFertiliserSource(source);
                consumption.FertiliserSourceID = source.FertiliserSourceID;
                supplierService.UpdateFertiliserConsumption(consumption);
                supplierService.UpdateFertiliserConsumptionValue(consumption);
            }
            else
            {
                supplierService.InsertFertiliserSource(source);
                consumption.FertiliserSourceID = supplierService.GetMaxFertiliserSourceID();
                consumption.FertiliserConsumptionID = supplierService.GetMaxFertiliserConsumptionID() + 1;
                supplierService.InsertFertiliserConsumption(consumption);
                supplierService.InsertFertiliserConsumptionValue(consumption);
            }
        }

        [Fact]
        public void J32_FertiliserSourcesAreSavedEditedAndDeletedWithTheirQuantities()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            DataTable types = new DefaultValueFertiliserService().GetFertiliserListForComboBox();
            decimal urea = decimal.Parse(types.Rows.Cast<DataRow>().First()["ID"].ToString());
            decimal other = decimal.Parse(types.Rows.Cast<DataRow>().Last()["ID"].ToString());
            SaveFertiliser(listId, new FFBSupplierFertiliserSourceModel
            {
                FertiliserSourceName = "Port Klang", LocalPort = "Klang", FertiliserStorage = "Store", ShippingDistance = 6000,
                RoadTransportDistance = 80, FertiliserType = urea, FertiliserConsumptionValue = 12.5
            });

            // loadSupplierFertilizerSourceData binds this list; the save above runs again on it.
            FFBSupplierFertiliserSourceModel row = supplierService.GetFertiliserSourceAsList(MillId, listId).Single();
            Assert.Equal(new object[] { "Port Klang", "Store", 6000.0, 80.0, urea, 12.5 },
                new object[] { row.FertiliserSourceName, row.FertiliserStorage, row.ShippingDistance, row.RoadTransportDistance, row.FertiliserType, row.FertiliserConsumptionValue });
            row.FertiliserSourceName = "Pasir Gudang";
            row.FertiliserType = other;
            row.FertiliserConsumptionValue = 20;
            SaveFertiliser(listId, row);
            row = supplierService.GetFertiliserSourceAsList(MillId, listId).Single();
            Assert.Equal(new object[] { "Pasir Gudang", other, 20.0 }, new object[] { row.FertiliserSourceName, row.FertiliserType, row.FertiliserConsumptionValue });

            // Delete key in the grid (DataInputPage.14).
            supplierService.DeleteFFBFertilizer(row.FertiliserSourceID);
            Assert.Empty(supplierService.GetFertiliserSourceAsList(MillId, listId));
            Assert.Empty(supplierService.GetFertiliserConsumptionAsList(listId, 1));
        }

        [Fact]
        public void J33_ConsumptionTabReadsTheQuantitiesTheSourceTabSaved()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            DataRow type = new DefaultValueFertiliserService().GetFertiliserListForComboBox().Rows[0];
            SaveFertiliser(listId, new FFBSupplierFertiliserSourceModel
            {
                FertiliserSourceName = "Port Klang", LocalPort = "", FertiliserStorage = "Store", ShippingDistance = 6000,
                RoadTransportDistance = 80, FertiliserType = decimal.Parse(type["ID"].ToString()), FertiliserConsumptionValue = 12.5
            });
            // loadSupplierFertilizerConsumptionData reads both lists; nothing is bound or written.
            FFBSupplierFertiliserConsumptionModel consumption = supplierService.GetFertiliserConsumptionAsList(listId, 1).Single();
            Assert.Equal(new object[] { 12.5, "t/yr" }, new object[] { consumption.FertiliserConsumptionValue, consumption.Unit });
            Assert.Single(supplierService.GetFertiliserSourceAsList(MillId, listId));
        }

        /// <summary>DataInputPage.8 saveFfbFieldFuel, one grid row (J34).</summary>
        private void SaveFieldFuel(int listId, FFBSupplierFieldFuelModel fuel)
        {
            fuel.AssessmentID = assessmentId;
            fuel.SupplierListID = listId;
            if (fuel.FieldFuelID != 0)
            {
                supplierService.UpdateFieldFuel(fuel);
                supplierService.UpdateFieldFuelValue(fuel);
            }
            else
            {
                fuel.FieldFuelID = supplierService.GetMaxFieldFuelID() + 1;
                supplierService.InsertFieldFuel(fuel);
                supplierService.InsertFieldFuelValue(fuel);
            }
        }

        [Fact]
        public void J34_FieldFuelIsSavedEditedAndDeleted()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            Dictionary<int, string> fuelTypes = new DefaultValuePlantationService().GetFuelTypeListForComboBox(millAssessmentId).Rows
                .Cast<DataRow>().ToDictionary(r => int.Parse(r["ID"].ToString()), r => r["Type"].ToString());
            Assert.Contains(3, fuelTypes.Keys);
            SaveFieldFuel(listId, new FFBSupplierFieldFuelModel { FuelType = 3, FieldFuelValue = 2000 });
            SaveFieldFuel(listId, new FFBSupplierFieldFuelModel { FuelType = fuelTypes.Keys.Max(), FieldFuelValue = 50 });

            List<FFBSupplierFieldFuelModel> grid = supplierService.GetFieldFuelAsList(listId);
            FFBSupplierFieldFuelModel diesel = grid.Single(f => f.FuelType == 3);
            Assert.Equal(new object[] { 2000.0, "l/yr" }, new object[] { diesel.FieldFuelValue, diesel.Unit });
            diesel.FieldFuelValue = 2500;
            SaveFieldFuel(listId, diesel);
            Assert.Equal(2500, supplierService.GetFieldFuelAsList(listId).Single(f => f.FuelType == 3).FieldFuelValue);

            supplierService.DeleteFieldFuel(diesel);
            Assert.Equal(new[] { fuelTypes.Keys.Max() }, supplierService.GetFieldFuelAsList(listId).Select(f => f.FuelType));
        }

        /// <summary>DataInputPage.8 loadSupplierPeatData (J35): the grid rows with their CO2.</summary>
        private List<PeatManagementVM> LoadPeat(int listId, DataTable peatCombo)
        {
            List<PeatManagementVM> rows = PeatManagementMapper.convert(supplierService.GetPeatManagementList(listId));
            foreach (PeatManagementVM row in rows)
            {
                row.ParameterId = PeatManagementMapper.getPeatComboIdValueByName(peatCombo, row.ParameterName);
                row.CO2Emission = new DefaultValuePeatFormula().CO2EmissionFromPlantedAreaOnPeatInsert(row.DefaultDeptOfWater, row.DefValue);
                row.TotalCO2 = new FFBSupplierFormula().TotalCO2(row.HalnPeat, row.CO2Emission);
            }
            return rows;
        }

        [Fact]
        public void J35_PeatWaterManagementIsSavedAndItsCO2Computed()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            // The peat parameters of the mill assessment (default-value page, J62).
            new DefaultValuePeatService().InsertDefaultValuePeatUser(new DefaultValuePeatModel { defValue = 0.5, Remarks = "", MillAssessmentId = millAssessmentId });
            DataTable peatCombo = new DefaultValuePeatService().GetDefaultValuePeatForComboBox(millAssessmentId);
            Assert.Equal(4, peatCombo.Rows.Count);
            SavePlanting(listId, Field("P", 12.5, 2015, 3, peat: 40), Field("M", 10, 2015, 3));

            // Only the field with peat is listed: 40 % of 12.5 ha, the first parameter's depth and factor.
            PeatManagementVM row = LoadPeat(listId, peatCombo).Single();
            Assert.Equal(new object[] { "P", 5.0, peatCombo.Rows[0]["ID"].ToString() }, new object[] { row.FieldID, row.HalnPeat, row.ParameterId.ToString() });
            Assert.Equal(row.DefaultDeptOfWater * row.DefValue * 5, row.TotalCO2, 9);

            // "Actual Measurement" with a measured depth of 40 cm (GridSupPeatComboBox_SelectionChanged,
            // GridSupPeat_CellEditEnding), then BtnSupPeatSave_Click.
            DataRow measured = peatCombo.Rows[3];
            supplierService.UpdatePlantingData(new FFBSupplierPlantingDataModel
            {
                PlantingDataID = row.PlantingDataID, PeatDefaultValue = int.Parse(measured["ID"].ToString()), PeatManagementValue = 40
            });
            row = LoadPeat(listId, peatCombo).Single();
            Assert.Equal(new object[] { "Actual Measurement", 40.0, 20.0, 100.0 }, new object[] { row.ParameterName, row.DefaultDeptOfWater, row.CO2Emission, row.TotalCO2 });
        }

        [Fact]
        public void J36_ChosenSequestrationProfileGivesTheCropSequestrationPerPlantingYear()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            SavePlanting(listId, Field("A", 10, Year - 9, 3), Field("B", 5, Year - 9, 3), Field("C", 20, Year - 4, 3));
            DataTable profiles = new DefaultValueCropSequestrationService().GetProfileListForComboBox(MillId);
            Assert.Equal("", supplierService.GetSequestrationProfile(listId));

            // A custom profile (CropSequestrationProfileFormWindow, J61): 25 planting years, the header first.
            var service = new DefaultValueCropSequestrationService();
            var profile = new DefaultValueCropSequestrationModel { ProfileName = "Own", Criteria = "c", SourceReference = "s", MillID = MillId };
            profile.ProfileID = service.GetMaxCustomValueProfileID() + 1;
            service.InsertCustomValueProfile(profile);
            for (int year = 1; year <= 25; year++)
            {
                profile.PlantingYear = year;
                profile.CO2ePerHaYear = year;
                profile.tCO2eHaYear25Avg = 18.33;
                profile.ID = service.GetMaxCustomValueCropProfileID() + 1;
                service.InsertCustomValueCropProfile(profile);
                service.UpdateCustomValueCropProfile(profile);
            }
            Assert.Contains(profile.ProfileID.ToString(), service.GetProfileListForComboBox(MillId).Rows.Cast<DataRow>().Select(r => r["ProfileID"].ToString()));

            // BtnSupCropSeqSave_Click, then tbItmS7_Selected reads it back and loads the grid.
            supplierService.DeleteCropSequestrationProfile(listId);
            supplierService.InsertCropSequestrationProfile(supplierService.GetMaxCropSequestrationID() + 1, listId, profile.ProfileID);
            Assert.Equal(profile.ProfileID.ToString(), supplierService.GetSequestrationProfile(listId));
            List<CropSequestrationGridVM> grid = supplierService.GetCropSequestrationListAsList(listId, Year, profile.ProfileID, MillId);
            Assert.Equal(new[] { "C 20 18.33 366.6", "A 15 18.33 274.95" },
                grid.Select(g => (g.YearPlanted == Year - 4 ? "C " : "A ") + g.TotalHa + " " + g.CO2ePerHaYear + " " + Math.Round(g.TotalCO2ePerHaYearX, 2)));
            Assert.NotEmpty(profiles.Rows);
        }

        [Fact]
        public void J36_ConservationAreaAndMeanSequestrationAreSavedAndTotalled()
        {
            int listId = ListId(AddSupplier("Estate", 1, 100));
            SavePlanting(listId, Field("A", 10, 2015, 3, conservation: 4, conservationType: 1), Field("B", 10, 2015, 3, conservation: 3, conservationType: 2));

            // runSupCOnservationCalc: only forested conservation area counts.
            double forested = LoadPlanting(listId).Where(r => r.ConservationType == 1 || r.ConservationTypeName == "Forested").Sum(r => r.ConservationHa);
            Assert.Equal(4, forested);
            Assert.Equal(36.68, new FFBSupplierFormula().TotalCSeqInConservation(forested, 9.17));

            // BtnSupConservationSave_Click, then loadSupConservationData reads the mean back.
            supplierService.DeleteConservation(listId);
            supplierService.InsertConservation(supplierService.GetMaxConservationID() + 1, listId, forested, 9.17);
            supplierService.DeleteConservation(listId);
            supplierService.InsertConservation(supplierService.GetMaxConservationID() + 1, listId, forested, 8.84);
            DataTable saved = supplierService.GetConservation(listId);
            Assert.Equal(new[] { "4", "8.84" }, new[] { saved.Rows.Cast<DataRow>().Single()["Calculation"].ToString(), saved.Rows[0]["MeanCSeq"].ToString() });
        }
    }
}
