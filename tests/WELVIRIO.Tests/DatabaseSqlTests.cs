using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// The library's own Access SQL, run through the services as the program calls them against a
    /// fresh database: a new mill, a seeded default, and one test per kind of Access construct the
    /// statements use, each checked against what ACE gives.
    /// </summary>
    [Collection("Database")]
    public class DatabaseSqlTests
    {
        private const int UserId = 7, MillId = 1, Year = 2020, Assessment = 7;

        public DatabaseSqlTests()
        {
            TestDatabase.Create();
        }

        private static void InsertMill(string groupName = "Group A")
        {
            new MillService().InsertMill(new MillModel
            {
                MillID = MillId, MillName = "Mill A", GroupName = groupName, AssessmentYear = Year,
                UpdatedUserId = UserId, PalmGHGOption = 2
            });
        }

        private static IEnumerable<DataRow> Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>();
        }

        private static void InsertCustomPlantationValue(int customId, int id, double value)
        {
            new DefaultValuePlantationService().InsertCustomValue(new DefaultValuePlantationModel
            {
                CustomID = customId, MillID = MillId, ID = id, CustomValue = value, CustomReference = "",
                MillAssessmentId = Assessment
            });
        }

        [Fact]
        public void InsertMill_ComesBackWithNineAssessmentYearsAndMillAssessments()
        {
            InsertMill();
            var millService = new MillService();

            MillModel mill = Assert.Single(millService.GetMillsAsList(UserId));
            Assert.Equal("Mill A", mill.MillName);
            Assert.Equal(2, mill.PalmGHGOption);
            List<DataRow> years = Rows(millService.GetFollowingYearRatedValue(MillId)).ToList();
            Assert.Equal(Enumerable.Range(Year - 4, 9), years.Select(r => (int)r["AssessmentYear"]).OrderBy(y => y));
            Assert.Equal(9, years.Select(r => (int)r["MillAssessmentID"]).Distinct().Count());
            Assert.All(years, r => Assert.Equal(0, r["AssessmentStatus"]));
        }

        [Fact]
        public void DefaultValue_ReadByItsFixedId_HasTheSeededValue()
        {
            Assert.Equal("298", new DefaultValuePlantationService().GetGWP100OfN2OForAdmin());
        }

        /// <summary>
        /// TOP 1 ... ORDER BY AssessmentID DESC: the year inserted last (year - 4) has the highest ID.
        /// The group name held by both joined tables comes back as a.GroupName / b.GroupName.
        /// </summary>
        [Fact]
        public void MillDetail_Top1TakesTheLatestAssessment_AndNamesDuplicateColumnsByAlias()
        {
            InsertMill();

            DataRow row = new MillService().GetMillDetailByID(MillId, Year);

            Assert.Equal(Year - 4, row["AssessmentYear"]);
            Assert.Equal(Year, row["StartingYear"]);
            Assert.Equal("Group A", row["b.GroupName"]);
        }

        [Fact]
        public void AlterColumnLongText_IsAcceptedAndLongGroupNamesAreKept()
        {
            new SupplierService().AlterGroupTable();
            string longName = new string('G', 300);
            InsertMill(longName);

            Assert.Equal(longName, new MillService().GetMillDetailByID(MillId, Year)["b.GroupName"]);
        }

        [Fact]
        public void IsMillExist_SwitchGivesFalseThenTrue()
        {
            var millService = new MillService();
            Assert.False(millService.IsMillExist());

            InsertMill();

            Assert.True(millService.IsMillExist());
        }

        /// <summary>IIf(IsNull(custom), default, custom), then only factors above 0.</summary>
        [Fact]
        public void FuelTypeList_IIfIsNullTakesTheCustomValueOfItsAssessment()
        {
            InsertCustomPlantationValue(1, 9, 2.5);
            InsertCustomPlantationValue(2, 10, 0);
            var service = new DefaultValuePlantationService();

            Dictionary<int, object> own = Rows(service.GetFuelTypeListForComboBox(Assessment)).ToDictionary(r => (int)r["ID"], r => r["defaultvalue"]);
            Dictionary<int, object> other = Rows(service.GetFuelTypeListForComboBox(Assessment + 1)).ToDictionary(r => (int)r["ID"], r => r["defaultvalue"]);

            Assert.Equal(2.5, own[9]);
            Assert.NotEqual(2.5, other[9]);
            Assert.False(own.ContainsKey(10));
            Assert.True(other.ContainsKey(10));
            Assert.Equal(other[3], own[3]);
        }

        /// <summary>IIF(a.Type = 3, 'Outgrower') has no false part: any other type gives null.</summary>
        [Fact]
        public void DraftReport_TwoArgumentIIfGivesNullForAnUnknownType()
        {
            InsertMill();
            var service = new SupplierService();
            foreach (int type in new[] { 3, 4 })
            {
                var supplier = new SupplierModel { SupplierID = type, SupplierListID = type, SupplierName = "S", MillID = MillId, Type = type, MillAssessmentID = Assessment };
                service.InsertTableSupplier(supplier);
                service.InsertTableSupplierList(supplier);
            }

            DataRow outgrower = service.GetDetailSupplierForFFBSupplierDraftReport(3).Rows[0];
            Assert.Equal("Outgrower", outgrower["Type"]);
            Assert.Equal("Mill A", outgrower["MillName"]);
            Assert.Equal(DBNull.Value, service.GetDetailSupplierForFFBSupplierDraftReport(4).Rows[0]["Type"]);
        }

        /// <summary>DCount('MillFuelID', 'T_GHG_MillFuel', 'MillFuelID &lt;=' &amp; [MillFuelID]) counts over the whole table.</summary>
        [Fact]
        public void MillFuel_DCountNumbersTheRowsOverTheWholeTable()
        {
            var service = new MillInputMillFuelService();
            foreach (int id in new[] { 1, 2, 3 })
                service.InsertMillFuelValues(new MillInputMillFuelModel { MillFuelID = id, MillAssessmentID = id == 1 ? Assessment + 1 : Assessment, DescID = 1, TypeID = 3, Value = 100 });

            Assert.Equal(new[] { 2, 3 }, Rows(service.GetMillFuelValue(Assessment)).Select(r => (int)r["RowCount"]));
        }

        /// <summary>(SELECT ... ORDER BY ID) UNION (SELECT ...): the admin row of a customised type is the same row, kept once.</summary>
        [Fact]
        public void FuelTypesWithCustom_UnionOfParenthesisedPartsKeepsEachTypeOnce()
        {
            InsertCustomPlantationValue(1, 9, 2.5);
            var service = new MillInputMillFuelService();

            IEnumerable<int> withCustom = Rows(service.GetTypeMillFuelCustom(Assessment, MillId).Tables[0]).Select(r => (int)r["ID"]);

            Assert.Equal(Rows(service.GetTypeMillFuel().Tables[0]).Select(r => (int)r["ID"]), withCustom);
        }

        /// <summary>
        /// ORDER BY a.ID before UNION ALL, over a * join whose columns the mapper reads as a.ID,
        /// a.Reference, ...: every admin category comes back, in ID order.
        /// </summary>
        [Fact]
        public void PreviousLucList_OrderByBeforeUnionAndAliasNamedColumnsGiveEveryCategory()
        {
            var service = new DefaultValuePreviousLUCService();

            List<PreviousLucVM> list = service.GetDefaultAndCustomValuePreviousLUCForUserAsList(MillId, "en", Assessment);

            IEnumerable<int> adminIds = Rows(service.GetDefaultValuePreviousLUCForAdminNew()).Select(r => (int)r["ID"]).OrderBy(id => id);
            Assert.NotEmpty(list);
            Assert.Equal(adminIds, list.Select(l => l.ID));
            Assert.All(list, l => Assert.NotEqual("", l.reference));
        }

        /// <summary>
        /// UPDATE a, b changes only the values of the given source; the urea sheet then takes
        /// value × factor × 44/12 (real division) and reuses its alias Count1 in IIf(IsNull(Count1)).
        /// </summary>
        [Fact]
        public void FertiliserValues_UpdateOfTwoTables_ThenUreaSheetDividesAsReal()
        {
            var service = new SupplierService();
            foreach (int id in new[] { 1, 2 })
            {
                var consumption = new FFBSupplierFertiliserConsumptionModel
                {
                    FertiliserConsumptionID = id, SupplierListID = 5, FertiliserGroupID = 1, FertiliserSourceID = id * 10,
                    FertiliserType = 4, AssessmentID = Assessment, FertiliserConsumptionValue = 10 * id
                };
                service.InsertFertiliserConsumption(consumption);
                service.InsertFertiliserConsumptionValue(consumption);
            }

            service.UpdateFertiliserConsumptionValue(new FFBSupplierFertiliserConsumptionModel { FertiliserConsumptionValue = 12, FertiliserSourceID = 10, AssessmentID = Assessment });

            double urea = double.Parse(new DefaultValuePlantationService().GetValueByID(5, 12));
            List<DataRow> sheet = Rows(service.GetFertiliserCalculationSheet3(5)).ToList();
            Assert.Equal(new[] { 12.0, 20.0 }, sheet.Select(r => (double)r["FertiliserConsumptionValue"]).OrderBy(v => v));
            foreach (DataRow row in sheet)
            {
                double count1 = (double)row["FertiliserConsumptionValue"] * urea * 44 / 12;
                Assert.Equal(count1, (double)row["Count1"], 9);
                Assert.Equal(Math.Round(count1, 2), (double)row["Count1X"], 9);
            }
        }

        /// <summary>cm, then cm*defValue as CO2Emission, then CO2Emission*HaInPeat: aliases reused in one SELECT.</summary>
        [Fact]
        public void PeatSheet_ChainsAliasesOfTheSameSelect()
        {
            var service = new SupplierService();
            service.InsertPlantingData(new FFBSupplierPlantingDataModel { PlantingDataID = 1, SupplierListID = 5, FieldID = "F1", PlantedArea = 10, PeatPercentage = 33, PeatDefaultValue = 1 });

            DataRow row = Assert.Single(Rows(service.GetPeatManagementCalculationSheet(5)));

            double co2 = Convert.ToDouble(row["cm"]) * Convert.ToDouble(row["defValue"]);
            Assert.Equal(3.3, (double)row["HaInPeat"], 9);
            Assert.Equal(co2, Convert.ToDouble(row["CO2Emission"]), 9);
            Assert.Equal(co2 * 3.3, Convert.ToDouble(row["TotalCO2"]), 9);
        }

        /// <summary>INSERT INTO admin SELECT * FROM developer: ACE matches the columns by name.</summary>
        [Fact]
        public void PeatRollback_InsertSelectAllCopiesTheDeveloperRows()
        {
            var service = new DefaultValuePeatService();
            service.DeleteAllDefaultValuePeat("GHG02");
            Assert.Empty(service.GetDefaultValuePeatForAdmin().Rows);

            service.RollbackDefaultValuePeat();

            Func<DataTable, IEnumerable<string>> text = t => Rows(t).Select(r => string.Join("|", r.ItemArray));
            Assert.Equal(text(service.GetDefaultValuePeatForDeveloper()), text(service.GetDefaultValuePeatForAdmin()));
        }

        /// <summary>left(ParamID, 1) = 'C' on the old database read by the conversion.</summary>
        [Fact]
        public void OldDatabase_LeftInTheFilterRuns()
        {
            TestDatabase.CreateOther("DatabaseV2.sql");

            DataTable parameters = new OtherDatabaseService().GetCustomFertiliserParameter();

            Assert.Contains("ParamID", parameters.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }
    }
}
