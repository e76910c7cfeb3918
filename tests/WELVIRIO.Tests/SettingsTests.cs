/*
 * Runs the library calls behind the settings page and its database jobs against a fresh test
 * database, because the WPF handlers cannot run in tests. Language, auto-sync, theme and
 * schema-upgrade tests call the services directly and read the results back through them. The
 * conversion tests first build a populated V2 database and point the other connection at it and
 * the main connection at the test database. They then run ConvertToVersion3 and check where each
 * old row lands in the new schema. Exec writes raw SQL for setup, and ValueOf picks one numeric
 * value out of a returned table.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using GarveLin.Data.CustomClass;
using GarveLin.Data.DataAccess.WebIntegration;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using Mono.Data.Sqlite;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// Settings page jobs, converting an old database and the local schema upgrade. The WPF
    /// handlers cannot run here, so each test makes the library calls they make.
    /// </summary>
    [Collection("Database")]
    public class SettingsTests
    {
        /// <summary>
        /// Path of the working database made for this test; xUnit builds a new instance per test,
        /// so each test starts from a fresh file.
        /// </summary>
        readonly string db;
        /// <summary>
        /// Current year, used in place of a fixed year because the conversion only carries supplier
        /// years near now.
        /// </summary>
        static readonly int Y = DateTime.Now.Year;

        public SettingsTests()
        {
            // Creates the working database that the services and Exec use for this test.
            db = TestDatabase.Create();
        }

        /// <summary>
        /// Runs setup SQL on its own connection, which is opened and disposed per call; callers
        /// pass several semicolon-separated statements in one string.
        /// </summary>
        static void Exec(string path, string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The colour forms BrushConverter reads: #RGB, #ARGB, #RRGGBB, #AARRGGBB.</summary>
        static bool IsBrushColour(string text)
        {
            // Three, four, six or eight hex digits after a leading '#': "#FFA500" passes, while
            // "#12345" or "Green" fails.
            return Regex.IsMatch(text, "^#([0-9a-fA-F]{3,4}|[0-9a-fA-F]{6}|[0-9a-fA-F]{8})$");
        }

        [Fact]
        public void AccountDetailsComeFromTheLoggedInUserRow()
        {
            // The login stores the web user (WIGroupService.InsertUser); loadData reads it by id.
            new WIGroupService().InsertUser(new GarveLin.Data.DataModel.WebIntegration.User
            {
                id = 7, login = "aziz", firstName = "Aziz", lastName = "Rahman", email = "aziz@mill.example", randomPassword = "pw"
            });

            // The id 7 given to InsertUser is the key byId looks up, and userName comes back from
            // the stored login.
            User user = new UserService().byId(7);

            Assert.Equal(new[] { "Aziz", "Rahman", "aziz", "aziz@mill.example" },
                new[] { user.firstName, user.lastName, user.userName, user.email });
        }

        [Fact]
        public void SavedLanguageIsActiveAndTranslatesText()
        {
            // Adds the language inactive and two default texts on pages 1 and 2, so the page query
            // below has a text from another page to leave out.
            Exec(db, "INSERT INTO T_GHG_Language (LanguageCode, LanguageName, active) VALUES ('ID', 'Bahasa Indonesia', 0);" +
                     "INSERT INTO T_GHG_LanguageDefault (DefaultLanguageCode, PageID, DefaultLanguage) VALUES (901, 1, 'Settings were saved successfully'), (902, 2, 'Delete');");
            var service = new LanguageTranslationService();
            // Only text 901 gets a translation; its "<br/>" is the marker TranslateString is
            // expected to turn into a line break.
            service.InsertTranslation(new LanguageTranslationModel { DefaultLanguageCode = 901, LanguageCode = "ID", Translation = "Pengaturan<br/>disimpan" });

            // Selecting the language is what makes it active; it was inserted with active 0.
            service.UpdateSelectedLanguage("ID");

            DataTable languages = service.GetListLanguage();
            // Exactly one active row, "ID", so selecting a language also leaves no other language
            // active.
            Assert.Equal(new[] { "ID" }, languages.Rows.Cast<DataRow>().Where(r => r["active"].ToString() == "1").Select(r => r["LanguageCode"].ToString()));
            // "Pengaturan<br/>disimpan" comes back as "Pengaturan", Environment.NewLine,
            // "disimpan".
            Assert.Equal("Pengaturan" + Environment.NewLine + "disimpan", service.TranslateString("Settings were saved successfully"));
            // The page's list holds that page's texts alone, with their translations.
            Assert.Equal(new[] { "901 Pengaturan<br/>disimpan" }, service.GetListTranslationByPage(1, "ID").Rows.Cast<DataRow>().Select(r => r["DefaultLanguageCode"] + " " + r["Translation"]));

            // Back in English the text has no translation and stays as written.
            service.UpdateSelectedLanguage("EN");
            // The translation row for ID still exists, so the lookup follows the selected language
            // and not just any stored translation.
            Assert.Equal("Settings were saved successfully", service.TranslateString("Settings were saved successfully"));
        }

        [Fact]
        public void AutoSyncFlagIsSavedAndRead()
        {
            // The year goes to WELVIRIO.exe.config beside the running program (saveConfigKeyVal);
            // here that folder is the test host's, so only the flag in the database is checked.
            var service = new UserService();

            // Setting 1 then 0 shows each write replaces the stored flag and is not just a one-way
            // switch on.
            service.updateAutoSync(1);
            Assert.Equal(1, service.getAutoSyncStatus());
            service.updateAutoSync(0);
            Assert.Equal(0, service.getAutoSyncStatus());
        }

        [Fact]
        public void EachThemeButtonMakesItsColourTheActiveBrush()
        {
            var service = new ThemeService();
            // Each name is applied and then read back at once, so each entry is the brush that
            // name made active; "yellow" is passed in lowercase as written.
            var colours = new[] { "Green", "Orange", "Blue", "Pink1", "Pink2", "Pink3", "yellow", "GreenBlue" }
                .Select(name => { service.changeTheme(name); return service.ActiveTheme(); }).ToList();

            Assert.All(colours, c => Assert.True(IsBrushColour(c), c));
            // Eight names give eight different colours, so no two theme buttons share one brush.
            Assert.Equal(8, colours.Distinct().Count());
        }

        [Fact]
        public void WithNoActiveThemeTheFallbackIsStillABrushColour()
        {
            var service = new ThemeService();
            // An unknown name leaves no theme matching, which is the case where ActiveTheme must
            // still return a usable colour.
            service.changeTheme("NoSuchTheme");

            Assert.True(IsBrushColour(service.ActiveTheme()));
        }

        [Fact]
        public void SchemaUpgradeRunsTwiceAndAddsTheColumnOnce()
        {
            // An older working file without UserSelectedLUC, as the upgrade finds it.
            Exec(db, "ALTER TABLE T_GHG_FFBPlantingData DROP COLUMN UserSelectedLUC;");
            var service = new SupplierService();
            // Both upgrade steps run twice; the second pass finds the column already there and
            // must neither fail nor add it again.
            for (int i = 0; i < 2; i++)
            {
                service.AlterPlantingDataTableAddUserSelectedLUCColumn();
                service.AlterGroupTable();
            }

            service.InsertPlantingData(new FFBSupplierPlantingDataModel
            {
                PlantingDataID = 1, SupplierListID = 3, FieldID = "F1", PlantedArea = 10, PreviousLU = 2, YearPlanted = 2001,
                PeatPercentage = 0, MineralPercentage = 100, PeatDefaultValue = 1, UserSelectedLUC = 5
            });
            // Reading back 5 shows the re-added UserSelectedLUC column is both written by
            // InsertPlantingData and read by the query.
            Assert.Equal("5", service.GetPlantingDataBySupplierList(3).Rows[0]["UserSelectedLUC"].ToString());
            // A 300-character group name written after AlterGroupTable must come back whole from
            // GetGroupDetail.
            string longName = new string('g', 300);
            new GroupService().InsertGroup(new GroupModel { GroupID = 1, GroupName = longName, Type = "Group" });
            Assert.Equal(longName, new GroupService().GetGroupDetail().Rows[0]["GroupName"].ToString());
        }

        /// <summary>
        /// An old (V2) database of one mill with two suppliers, made from the §1B tables, for the years
        /// before and of now (the conversion only carries supplier years within two of now).
        /// </summary>
        static string MakeOldDatabase()
        {
            // Builds a second database from the V2 structure script, separate from the working
            // one.
            string old = TestDatabase.CreateOther("DatabaseV2.sql");
            // The previous year, so the old data spans two years, both within the two-year window
            // the conversion keeps.
            int p = Y - 1;
            // Statistic values 60 and 65 become the assessment values for p and Y; source 11 is
            // "Own" and 12 "Group"; source 12's "N/A" production must convert to 0.
            Exec(old,
                "INSERT INTO T_GHG_Mill (MillID, MillName, CompanyName, GroupName, PalmGHGsince, Country, ZENBERELCertified, StatusPKCrushing, StatusPome, StatusFirstTimeDone)" +
                $" VALUES (1, 'Old Mill', 'Old Company', 'Old Group', {p}, 'Malaysia', 'true', 1, 0, 'true');" +
                $"INSERT INTO T_GHG_FollowingYear VALUES ({Y}, 'false');" +
                $"INSERT INTO T_GHG_Statistic VALUES ({p}, '60'), ({Y}, '65');" +
                "INSERT INTO T_GHG_SourceFeedStock (SourceID, SourceName, AssociationType, PlantingDataStatus, ZENBERELCert) VALUES (11, 'Own Estate', 'Own', 1, 'Yes'), (12, 'Group Estate', 'Group', 1, 'No');" +
                $"INSERT INTO T_GHG_SourceFeedStockValue VALUES (11, {p}, '1000'), (11, {Y}, '1100'), (12, {Y}, 'N/A');" +
                $"INSERT INTO T_GHG_SalesProductionValue VALUES (11, {p}, '20'), (11, {Y}, '25');" +
                "INSERT INTO T_GHG_PlantingStatistic VALUES (11, 'F1', 100, 5, 1, 2, 93, 9, '2005-03-01', 40, 60, 'Custom', 60.5);" +
                "INSERT INTO T_GHG_PeatParameters VALUES (1, 50);" +
                // Old AutoNumber ids with gaps: source 5, custom fertiliser C12.
                "INSERT INTO T_GHG_FertiliserSource VALUES (5, 'Port Klang Supplier', 'Origin', 'Port Klang', 'WH1', 1200, 80);" +
                "INSERT INTO T_GHG_Fertiliser VALUES (1, 11, 5, 'C12', 1);" +
                $"INSERT INTO T_GHG_FertiliserValue VALUES (1, {Y}, '3.5');" +
                "INSERT INTO T_GHG_FertiliserParameters (ParamID, ShortName, CommonName, N, MGO, K2O, P2O5, MaterialKgCO2et, CustomReference) VALUES ('C12', 'MyMix', 'My mixture', 10, 1, 2, 3, 1.5, 'ref');" +
                "INSERT INTO T_GHG_KernelShell VALUES (2, 'Shell sold');" +
                $"INSERT INTO T_GHG_ExtractionValue VALUES (1, {Y}, '5000');" +
                $"INSERT INTO T_GHG_CrushingValue VALUES (10, {Y}, '12');" +
                $"INSERT INTO T_GHG_ElectricityValue VALUES (3, {Y}, '800');" +
                $"INSERT INTO T_GHG_PomeValue VALUES (3, {Y}, '7');" +
                $"INSERT INTO T_GHG_MethaneValue VALUES (1, {Y}, '9');" +
                $"INSERT INTO T_GHG_KernelShellValue VALUES (3, {Y}, '15');" +
                $"INSERT INTO T_GHG_EFBValue VALUES (1, {Y}, '30');" +
                $"INSERT INTO T_GHG_EFBFeedStockValue VALUES (4, {Y}, '40');");
            return old;
        }

        /// <summary>What BtnConvert_Click does once the structure file is copied to the target.</summary>
        void Convert()
        {
            // Made before the connections are set, so the V2 file is already filled when the
            // conversion reads it.
            string old = MakeOldDatabase();
            // The other connection points at the old file and the main connection at the test
            // database; ConvertToVersion3 is called only after both are set.
            new ConnectionSetter().SetOtherConnection(old);
            new ConnectionSetter().SetConnection(db);
            new ConvertDatabase().ConvertToVersion3();
        }

        static double ValueOf(DataTable table, int id, string column = "DescriptionValue")
        {
            // Single throws if no row or more than one row has that ID, so each call also checks
            // the id is unique; the value is parsed as a double from its text.
            return double.Parse(table.Rows.Cast<DataRow>().Single(r => r["ID"].ToString() == id.ToString())[column].ToString());
        }

        [Fact]
        public void ConvertedMillSuppliersPlantingAndFertiliserReadBack()
        {
            Convert();

            DataTable years = new AssessmentService().GetAssessmentYear(1);
            // Years come newest first, each with the statistic value from the old file: Y with 65,
            // then Y-1 with 60.
            Assert.Equal(new[] { Y + "/65", (Y - 1) + "/60" }, years.Rows.Cast<DataRow>().Select(r => r["AssessmentYear"] + "/" + r["Value"]));
            // Maps a year to the AssessmentID the conversion gave it, because supplier queries
            // take the assessment id, not the year.
            string assessmentOf(int year) => years.Rows.Cast<DataRow>().Single(r => r["AssessmentYear"].ToString() == year.ToString())["AssessmentID"].ToString();
            DataRow mill = new MillService().GetMillDetailByID(1, Y);
            Assert.Equal("Old Mill", mill["MillName"].ToString());
            // The mill's GroupID must point at a group row named after the old mill's GroupName
            // text.
            Assert.Equal("Old Group", new GroupService().GetGroupDetail().Rows.Cast<DataRow>().Single(g => g["GroupID"].ToString() == mill["GroupID"].ToString())["GroupName"].ToString());

            var suppliers = new SupplierService();
            // "Own" -> type 1, "Group" -> 2; "N/A" production -> 0.
            DataRow own = suppliers.GetOutgrowerSupplierDetail(11, int.Parse(assessmentOf(Y))).Rows[0];
            DataRow group = suppliers.GetOutgrowerSupplierDetail(12, int.Parse(assessmentOf(Y))).Rows[0];
            // Type and production are joined as "type/production": source 11 gives "1/1100", and
            // source 12 gives "2/0" from its "N/A".
            Assert.Equal(new[] { "1/1100", "2/0" }, new[] { own["Type"] + "/" + own["SupplierProduction"], group["Type"] + "/" + group["SupplierProduction"] });
            // Each year keeps its own crop production.
            Assert.Equal(new[] { assessmentOf(Y - 1) + "=20", assessmentOf(Y) + "=25" }.OrderBy(s => s),
                suppliers.GetCropproductionBySupplierList(11).Rows.Cast<DataRow>().Select(r => r["AssessmentID"] + "=" + r["FFBCropProduction"]).OrderBy(s => s));

            // Land use 9 -> 7, as the custom land-use values; a custom peat management value keeps its fraction.
            DataRow planting = suppliers.GetPlantingDataBySupplierList(11).Rows[0];
            // PreviousLU 9 becomes 7, the date '2005-03-01' keeps only its year 2005, and the
            // custom peat management value 60.5 survives.
            Assert.Equal(new[] { "7", "2005", "4", "60.5" },
                new[] { planting["PreviousLU"].ToString(), planting["YearPlanted"].ToString(), planting["PeatDefaultValue"].ToString(), planting["PeatManagementValue"].ToString() });

            // "C12" -> custom fertiliser 112, consumption on it, from the source under its new id.
            Assert.Equal(1, new DefaultValueFertiliserService().GetDefaultValueFertiliserForUserByID(112).Rows.Count);
            // Consumption for supplier 11 and fertiliser row 1 must name the fertiliser by new id
            // 112 and the source by its name, with value 3.5.
            DataRow consumption = suppliers.GetFertiliserConsumption(11, 1).Rows[0];
            Assert.Equal(new[] { "112", "Port Klang Supplier", "3.5" },
                new[] { consumption["FertiliserType"].ToString(), consumption["Source"].ToString(), consumption["FertiliserConsumptionValue"].ToString() });
        }

        [Fact]
        public void ConvertedMillInputsTakeTheirNewIDs()
        {
            Convert();
            // Mill inputs are keyed by the mill assessment of year Y, not by the assessment id
            // used for suppliers.
            int ma = int.Parse(new AssessmentService().GetAssessmentYear(1).Rows.Cast<DataRow>()
                .Single(r => r["AssessmentYear"].ToString() == Y.ToString())["MillAssessmentID"].ToString());

            // Extraction id 1 keeps its id as production 1 with the value 5000.
            Assert.Equal(5000, ValueOf(new MillInputProductionService().GetProductionValue(ma), 1));
            Assert.Equal(12, ValueOf(new MillInputPKCrushingService().GetPKCrushingValueByMillID(ma), 5));       // crushing 10 -> 5
            Assert.Equal(800, ValueOf(new MillInputElectricityService().GetElectricityValue(ma), 2));            // electricity 3 -> 2
            DataTable pome = new MillInputPOMEService().GetPOMEValueByMillID(ma);
            // POME and methane both land in the POME table: value 7 under id 5 and 9 under id 4.
            Assert.Equal(new[] { 7.0, 9.0 }, new[] { ValueOf(pome, 5), ValueOf(pome, 4) });                     // POME 3 -> 5, methane 1 -> 4
            Assert.Equal(15, ValueOf(new MillInputPKSService().GetPKSValue(ma), 2));                             // kernel 3 -> PKS 2
            Assert.Equal(30, ValueOf(new MillInputEFBService().GetEFBValue(ma), 3));                             // EFB 1 -> 3
            Assert.Equal(40, ValueOf(new MillInputCompostService().GetCompostValue(ma), 1));                     // EFB 4 -> compost 1
        }
    }
}
