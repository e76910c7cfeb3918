/*
 * Drives the default-value and custom-value services of one mill assessment against a freshly
 * built database, replaying the calls the WPF page and its popups make, in their order and with
 * their arithmetic. The constructor rebuilds the database, inserts one mill and resolves the mill
 * assessments of Year and Year + 1, so each test can check that a value saved for maId stays out
 * of otherMaId. The list helpers map each service's DataTable into the page's view models.
 * FertiliserForm, AddFertiliser and Calculate reproduce the form and grid code, and the tests read
 * the results back through those lists.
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
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// Default values and custom values of a mill assessment. The WPF handlers do not run
    /// here, so each test makes the library calls its handler makes, in the handler's order and with
    /// the handler's own arithmetic (DefaultValuePage.xaml.cs and its popups).
    /// </summary>
    [Collection("Database")]
    public class DefaultValueTests
    {
        const int MillId = 1, UserId = 7;
        const string Lang = "EN";
        /// <summary>
        /// Last calendar year, so Year + 1 is the current year; both years need an assessment, else
        /// Single in MillAssessmentOf throws in the constructor.
        /// </summary>
        static readonly int Year = DateTime.Now.Year - 1;
        /// <summary>
        /// Mill assessment IDs, not years: maId is the assessment under test, otherMaId the one
        /// used to show that custom rows do not leak between assessments.
        /// </summary>
        readonly int maId, otherMaId;

        public DefaultValueTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test and no
            // test sees rows written by another.
            TestDatabase.Create();
            new MillService().InsertMill(TestDatabase.Blank(new MillModel
            {
                MillID = MillId, MillName = "Mill", GroupName = "Group", PalmGHGOption = 2, UpdatedUserId = UserId,
                AssessmentYear = Year, LastModifiedAt = DateTime.Now
            }));
            // The assessments are created along with the mill, so their IDs are read back here
            // rather than assumed.
            maId = MillAssessmentOf(Year).MillAssessmentID;
            otherMaId = MillAssessmentOf(Year + 1).MillAssessmentID;
        }

        /// <summary>
        /// Maps a year to its mill assessment in two steps: the mill's assessment for that year,
        /// then the mill-assessment row for that assessment. Single throws if the year has no
        /// assessment or more than one.
        /// </summary>
        static MillAssessmentModel MillAssessmentOf(int year)
        {
            AssessmentModel assessment = new AssessmentService().GetAll(MillId).Single(a => a.AssessmentYear == year);
            return new MillService().GetMillAssessment(MillId, assessment.AssessmentID);
        }

        /// <summary>DefaultValuePage.loadPlantationDefData.</summary>
        List<DefPlantationVM> PlantationList(int ma) => new OMMapper<DefPlantationVM>().MapDataTableToObject(
            new DefaultValuePlantationService().GetDefaultValuePlantationForUser(MillId, Lang, ma), new DefPlantationVM());

        /// <summary>DefaultValuePage.loadMillDefData: rows 20 and 21 are left out.</summary>
        List<DefMillVM> MillList(int ma) => new OMMapper<DefMillVM>().MapDataTableToObject(
            new DefaultValueMillService().GetDefaultValueMillForUser(MillId, Lang, ma), new DefMillVM()).Where(m => m.ID != 20 && m.ID != 21).ToList();

        /// <summary>DefaultValuePage.loadDefFertilizerData: the "%" columns are copied by hand.</summary>
        List<DefFertilizerVM> FertiliserList(int ma)
        {
            DataTable table = new DefaultValueFertiliserService().GetDefaultValueFertiliserForUser(ma);
            List<DefFertilizerVM> list = new OMMapper<DefFertilizerVM>().MapDataTableToObject(table, new DefFertilizerVM());
            // list[i] is paired with table.Rows[i], so this relies on the mapper keeping the
            // table's row count and order.
            for (int i = 0; i < list.Count; i++)
            {
                // Converters turns empty text into 0, so a fertiliser with no N percentage shows
                // pN 0 rather than failing to parse.
                list[i].pN = Converters(table.Rows[i]["%N"].ToString());
                list[i].pP2OS = Converters(table.Rows[i]["%P2O5"].ToString());
            }
            return list;
        }

        /// <summary>DefaultValuePage.loadDefLucData.</summary>
        List<PreviousLucVM> LucList(int ma) => new DefaultValuePreviousLUCService().GetDefaultAndCustomValuePreviousLUCForUserAsList(MillId, Lang, ma);

        /// <summary>
        /// CustomValueFertilizerWindow.BtnSave_Click with the form's fields; the read-only Material
        /// kgCO2e/t box holds what UpdateMaterialKgCO2Value computed from the percentages and sources.
        /// </summary>
        static DefaultValueFertiliserModel FertiliserForm(string common, string acronym, string n, string p2o5, bool urea, bool tsp)
        {
            var formula = new DefaultValueFertiliserFormula();
            // With 46 % N from urea alone and no P2O5, the tests expect 1000 × 0.46 × 3.3 = 1518.
            // Adding 10 % P2O5 from triple superphosphate adds 1000 × 0.10 × 2 = 200, giving 1718.
            // Every other nutrient enters at 0 %, so its source sum adds nothing.
            double co2 = formula.CO2EmissionsMaterialKgCO2et(Converters(n), formula.SumN(urea, false, false, false, false),
                Converters(p2o5), formula.SumP2O5(false, tsp, false), 0, formula.SumK2O(false, false), 0, formula.SumMgO(),
                0, formula.SumCa(), 0, formula.SumS(), 0, formula.SumCuO(), 0, formula.SumFeSO4(), 0, formula.SumB2O3(), 0, formula.SumZnO());
            // Empty strings are the blank boxes of the form. The result is rounded to 2 places and
            // stored as text. Only the urea and triple superphosphate flags are set; the other
            // source flags keep their defaults.
            return new DefaultValueFertiliserModel
            {
                CommonName = common, ShortName = acronym, N = n, MgO = "", K2O = "", P2O5 = p2o5, Ca = "", S = "", CuO = "", FeSO4 = "",
                B2O3 = "", ZnO = "", MaterialKgCO2et = Convert.ToString(Math.Round(co2, 2)), NLostThroughRunOff = "30",
                NLostThroughVolatilisation = "10", NFromUrea = urea ? 1 : 0, P2O5FromTripleSuperPhosphate = tsp ? 1 : 0, Reference = ""
            };
        }

        /// <summary>WELVIRIO.Helpers.Converters.getDoubleValue: empty text is 0.</summary>
        static double Converters(string text) => text == "" ? 0 : double.Parse(text);

        /// <summary>
        /// Add path of the fertiliser popup. The new ID is the current user maximum plus one, read
        /// just before the insert. The numbering therefore runs across every assessment, which is
        /// why a copy into maId gets 102 when another assessment already holds 101.
        /// </summary>
        static void AddFertiliser(DefaultValueFertiliserModel model, int ma)
        {
            var service = new DefaultValueFertiliserService();
            model.millAssessmentId = ma;
            model.ID = service.GetMaxIDForUser() + 1;
            // GHG03 is the role string passed for every user-side insert, update and delete in
            // these tests.
            service.InsertDefaultValueFertiliser(model, "GHG03");
        }

        [Fact]
        public void PlantationCustomValue_ShownAfterSave_DefaultBackAfterRemoval()
        {
            var service = new DefaultValuePlantationService();
            // ID 5 is a plantation row that allows a custom value and starts without one (CustomID
            // 0).
            DefPlantationVM row = PlantationList(maId).Single(r => r.ID == 5);
            Assert.Equal(1, row.AllowCustomValue);
            Assert.Equal(0, row.CustomID);

            // customvalueplantationwindow.BtnPlDefSave_Click, twice: the second save replaces the first.
            foreach (double value in new[] { 2.5, 3.75 })
            {
                // A second save deletes the previous custom row before inserting, so it replaces
                // rather than adds. On the first pass CustomID is 0 and nothing is deleted.
                if (row.CustomID != 0)
                    service.DeleteCustomValue(row.CustomID);
                // When the listed row carries no mill ID, the mill's own ID is filled in before
                // the insert.
                if (row.MillID == 0)
                    row.MillID = MillId;
                // Each save takes a fresh CustomID (maximum plus one), unlike the mill popup,
                // which keeps its CustomID on an edit.
                service.InsertCustomValue(new DefaultValuePlantationModel
                {
                    CustomID = service.GetMaxCustomID() + 1, MillID = row.MillID, ID = (int)row.ID, CustomReference = "Own trial",
                    CustomValue = value, MillAssessmentId = maId
                });
                // Read again so the next pass sees the CustomID just assigned.
                row = PlantationList(maId).Single(r => r.ID == 5);
            }

            // Only 3.75 is left, because the second pass deleted the 2.5 row.
            Assert.Equal(new[] { 3.75 }, PlantationList(maId).Where(r => r.CustomID != 0).Select(r => r.CustomValue));
            Assert.Equal("Own trial", row.CustomReference);
            // The other assessment still shows ID 5 without a custom value.
            Assert.Equal(0, PlantationList(otherMaId).Single(r => r.ID == 5).CustomID);

            service.DeleteCustomValue(row.CustomID);

            DefPlantationVM back = PlantationList(maId).Single(r => r.ID == 5);
            Assert.Equal(0, back.CustomID);
            // Once the custom row is removed, the list reports CustomValue 0.
            Assert.Equal(0, back.CustomValue);
        }

        [Fact]
        public void MillCustomValue_ShownForItsAssessmentOnly_DefaultBackAfterRemoval()
        {
            var service = new DefaultValueMillService();
            List<DefMillVM> before = MillList(maId);
            // Rows 20 and 21 are dropped by MillList itself, so this checks the helper's filter.
            Assert.DoesNotContain(before, m => m.ID == 20 || m.ID == 21);
            DefMillVM row = before.Single(m => m.ID == 3);

            // customvaluemillwindow.BtnSave_Click: a first save takes max + 1, an edit keeps its CustomID.
            foreach (double value in new[] { 30.0, 28.0 })
            {
                // On an edit the old row is deleted and reinserted under the same CustomID. The
                // first save writes max + 1 into the row, so the second pass takes the edit
                // branch.
                if (row.CustomID != 0)
                    service.DeleteCustomValue(row.CustomID);
                else
                    row.CustomID = service.GetMaxCustomID() + 1;
                service.InsertCustomValue(new DefaultValueMillModel
                {
                    CustomID = row.CustomID, CustomValue = value, CustomReference = "Lab", ID = row.ID, MillID = MillId, MillAssessmentId = maId
                });
            }

            DefMillVM saved = MillList(maId).Single(m => m.ID == 3);
            // CustomID 1 shows that the first save took 0 + 1 on an empty custom table and that
            // the edit kept it. Both values are compared as doubles in this array.
            Assert.Equal(new[] { 1, 28.0 }, new[] { saved.CustomID, saved.CustomValue });
            Assert.Equal("Lab", saved.CustomReference);
            // The other assessment gets no custom row for ID 3.
            Assert.Equal(0, MillList(otherMaId).Single(m => m.ID == 3).CustomID);

            service.DeleteCustomValue(saved.CustomID);

            // CustomValue falls back to 0 once the custom row is gone.
            Assert.Equal(0, MillList(maId).Single(m => m.ID == 3).CustomValue);
        }

        [Fact]
        public void CustomFertiliser_AddedEditedAndDeleted()
        {
            var service = new DefaultValueFertiliserService();
            // Row count for an assessment with no custom fertiliser; it is the baseline for both
            // the add and the delete.
            int admin = FertiliserList(maId).Count;

            AddFertiliser(FertiliserForm("Granular urea", "GU", "46", "", urea: true, tsp: false), maId);

            DefFertilizerVM added = FertiliserList(maId).Last();
            Assert.Equal(admin + 1, FertiliserList(maId).Count);
            // The first user fertiliser on the fresh database gets 101.
            Assert.Equal(101, added.ID);
            Assert.Equal(1, added.ShowControl);
            Assert.Equal(new[] { "Granular urea", "GU" }, new[] { added.CommonName, added.ShortName });
            // 1000 × 0.46 × 3.3 = 1518, the urea-only case of FertiliserForm.
            Assert.Equal(1518, added.MaterialKgCO2et, 6);
            // The added row belongs to maId only, so otherMaId has no user rows.
            Assert.Empty(FertiliserList(otherMaId).Where(f => f.ShowControl == 1));

            // Edit button: Tag = ID; loadEditValues reads the row back, BtnSave_Click updates it.
            decimal editId = decimal.Parse(added.ID.ToString());
            // The edit path works with a decimal ID, as the handler's Tag holds it. The stored row
            // keeps NFromUrea as 1.
            DataRow stored = service.GetDefaultValueFertiliserForUserByID(editId).Rows[0];
            Assert.Equal(new[] { "Granular urea", "GU", "1" }, new[] { stored["CommonName"], stored["ShortName"], stored["NFromUrea"] }.Select(o => o.ToString()));
            DefaultValueFertiliserModel edited = FertiliserForm("Urea with TSP", "UTSP", "46", "10", urea: true, tsp: true);
            edited.ID = editId;
            // The update keeps ID 101 and replaces the fields, including the recomputed
            // MaterialKgCO2et of 1518 + 200 = 1718.
            service.UpdateDefaultValueFertiliser(edited, "GHG03");

            DefFertilizerVM shown = FertiliserList(maId).Single(f => f.ID == 101);
            Assert.Equal("UTSP", shown.ShortName);
            Assert.Equal(10, shown.pP2OS, 6);
            Assert.Equal(1718, shown.MaterialKgCO2et, 6);

            // The ID is turned into text and parsed as an int for the delete; this works for
            // whole-number IDs such as 101.
            service.DeleteDefaultValueFertiliserByID(int.Parse(shown.ID.ToString()), "GHG03");

            // The count is back to the baseline, so the delete removed only the user row.
            Assert.Equal(admin, FertiliserList(maId).Count);
        }

        [Fact]
        public void CustomFertilisersCopiedFromAnotherYearOfTheMill()
        {
            // The custom fertiliser is created in Year + 1 and then copied into maId.
            AddFertiliser(FertiliserForm("Granular urea", "GU", "46", "", urea: true, tsp: false), otherMaId);
            var service = new DefaultValueFertiliserService();

            // CloneFertilizerDefaultValueWindow, offline branch: the years of the mill, then the
            // chosen year's mill assessment, then saveVal for each of its rows.
            AssessmentModel chosen = new AssessmentService().GetAll(MillId).Single(a => a.AssessmentYear == Year + 1);
            // Same two-step lookup as MillAssessmentOf, starting from the chosen year.
            MillAssessmentModel source = new MillService().GetMillAssessment(MillId, chosen.AssessmentID);
            // Each source row is rebuilt as a model with maId and a fresh ID. The flag columns go
            // through int.Parse, which throws a FormatException on empty text, such as a database
            // null read through ToString.
            foreach (DataRow dt in service.GetUserDefaultValue(source.MillAssessmentID).Rows)
            {
                var model = new DefaultValueFertiliserModel
                {
                    millAssessmentId = maId, CommonName = dt["CommonName"].ToString(), ShortName = dt["ShortName"].ToString(),
                    N = dt["%N"].ToString(), MgO = dt["%MgO"].ToString(), K2O = dt["%K2O"].ToString(), P2O5 = dt["%P2O5"].ToString(),
                    Ca = dt["%Ca"].ToString(), S = dt["%S"].ToString(), CuO = dt["%CuO"].ToString(), FeSO4 = dt["%FeSO4"].ToString(),
                    B2O3 = dt["%B2O3"].ToString(), ZnO = dt["%ZnO"].ToString(), MaterialKgCO2et = dt["MaterialKgCO2et"].ToString(),
                    NLostThroughRunOff = dt["NLostThroughRunOff"].ToString(), NLostThroughVolatilisation = dt["NLostThroughVolatilisation"].ToString(),
                    NFromUrea = int.Parse(dt["NFromUrea"].ToString()), NFromAmmoniumNitrate = int.Parse(dt["NFromAmmoniumNitrate"].ToString()),
                    NFromAmmoniumSulphate = int.Parse(dt["NFromAmmoniumSulphate"].ToString()), NFromAmmoniumChloride = int.Parse(dt["NFromAmmoniumChloride"].ToString()),
                    NFromDiammoniumPhosphate = int.Parse(dt["NFromDiammoniumPhosphate"].ToString()),
                    P2O5FromDiammoniumPhosphate = int.Parse(dt["P2O5FromDiammoniumPhosphate"].ToString()),
                    P2O5FromTripleSuperPhosphate = int.Parse(dt["P2O5FromTripleSuperPhosphate"].ToString()),
                    P2O5FromRockPhosphate = int.Parse(dt["P2O5FromRockPhosphate"].ToString()),
                    K2OFromPotassiumChloride = int.Parse(dt["K2OFromPotassiumChloride"].ToString()),
                    K2OFromPotassiumSulphate = int.Parse(dt["K2OFromPotassiumSulphate"].ToString()), Reference = "",
                    ID = (decimal)(service.GetMaxIDForUser() + 1)
                };
                service.InsertDefaultValueFertiliser(model, "GHG03");
            }

            DefFertilizerVM copy = FertiliserList(maId).Single(f => f.ShowControl == 1);
            // 102, because the source row in the other assessment already holds 101.
            Assert.Equal(102, copy.ID);
            Assert.Equal(new[] { "Granular urea", "GU" }, new[] { copy.CommonName, copy.ShortName });
            // 46 is parsed back from the % N text, and the 30 and 10 N-loss values set by
            // FertiliserForm survive the copy.
            Assert.Equal(new[] { 46.0, 1518, 30, 10 }, new[] { copy.pN, copy.MaterialKgCO2et, copy.NLostThroughRunOff, copy.NLostThroughVolatilisation });
            // The source row in the other assessment is left as it was and keeps 101.
            Assert.Equal(101, FertiliserList(otherMaId).Single(f => f.ShowControl == 1).ID);
        }

        [Fact]
        public void CustomLandUseCategory_AddedEditedDeleted_DefaultOneKept()
        {
            var service = new DefaultValuePreviousLUCService();
            var formula = new DefaultValuePreviousLUCFormula();
            int defaults = LucList(maId).Count;

            // customvaluelucwindow / AddEditPrevLucWindow: txttcHa_TextChanged fills tCO2/ha, then BtnLUCSave_Click.
            var model = new DefaultValuePreviousLUCModel
            {
                Type = "Swamp forest", tCHa = 10, tCO2Ha = formula.MineralCO2tHa(10), Reference = "Survey", AllowCustomValue = 0, MillAssessmentId = maId
            };
            // Same max + 1 numbering as for fertilisers; the first user category is expected to be
            // 101.
            model.ID = service.GetMaxIDForUser() + 1;
            service.InsertDefaultValuePreviousLUC(model, "GHG03");

            PreviousLucVM added = LucList(maId).Single(l => l.ID == 101);
            // tCO2/ha of 36.67 is 10 × 44 / 12 = 36.666… rounded to 2 places. AllowCustom comes
            // back as 1 for this user row, even though the model was sent with AllowCustomValue 0.
            Assert.Equal(new object[] { "Swamp forest", "Survey", 10.0, 36.67, 1 }, new object[] { added.Type, added.reference, added.tcHa, added.tCO2Ha, added.AllowCustom });
            Assert.DoesNotContain(LucList(otherMaId), l => l.ID == 101);

            model.ID = 101;
            model.tCHa = 12.5;
            model.tCO2Ha = formula.MineralCO2tHa(12.5);
            service.UpdateDefaultValuePreviousLUC(model, "GHG03");
            // 12.5 × 44 / 12 = 45.833…, which is read back as 45.83.
            Assert.Equal(45.83, LucList(maId).Single(l => l.ID == 101).tCO2Ha);

            service.DeleteDefaultValuePreviousLUC(101, "GHG03");
            // The count is back to the default rows, so the delete removed only ID 101.
            Assert.Equal(defaults, LucList(maId).Count);

            // A default category (ID <= 9, refused by PreviousLUCWindow) is not in the user table: a
            // delete through the user role leaves it listed.
            service.DeleteDefaultValuePreviousLUC(3, "GHG03");
            // The default category with ID 3 is still listed after the delete call.
            Assert.Contains(LucList(maId), l => l.ID == 3);
        }

        /// <summary>CustomValueCropSequestrationProfileFormWindow.loadData: per-year biomass and CO2.</summary>
        static List<CropProfileVM> Calculate(List<CropProfileVM> rows)
        {
            var formula = new DefaultValueCropSequestrationFormula();
            // previous carries the prior row's total, so each year's figure is taken from the
            // increase. The first row passes 0.
            CropProfileVM previous = null;
            // The rows must be in PlantingYear order, since each row uses the one before it.
            foreach (CropProfileVM item in rows)
            {
                item.TotalBiomass = item.PalmRoots + item.GroundCover + item.FrontPiles + item.PalmLitter;
                // The assertions show that year 1 gives its own total rounded to 2 places, and
                // each later year gives the rounded rise over the year before. Totals of 40 and
                // then 55 give 40 and 15.
                item.BiomassPerHaYear = formula.CropSeqBiomass(item.PlantingYear, item.TotalBiomass, previous == null ? 0 : previous.TotalBiomass);
                // CO2 is the biomass × 0.45 × 44 / 12, rounded to 2 places as the tests check.
                // Biomass 40 gives 18 × 44 / 12 = 66.
                item.CO2ePerHaYear = formula.CropSeqCO2(item.BiomassPerHaYear);
                previous = item;
            }
            // The same list is changed in place and returned, so a caller may ignore the return
            // value.
            return rows;
        }

        [Fact]
        public void OnlyTheUsersOwnCategoriesOfferEditAndDelete()
        {
            var service = new DefaultValuePreviousLUCService();
            // Inserted for maId only; the category list then marks just this row as editable.
            var model = new DefaultValuePreviousLUCModel { Type = "Swamp forest", tCHa = 10, tCO2Ha = 36.67, Reference = "Survey", MillAssessmentId = maId };
            model.ID = service.GetMaxIDForUser() + 1;
            service.InsertDefaultValuePreviousLUC(model, "GHG03");

            // loadDefLucData shows Edit and Delete on the rows whose AllowCustom is 1.
            Assert.Equal(new[] { model.ID }, LucList(maId).Where(l => l.AllowCustom == 1).Select(l => l.ID));
        }

        [Fact]
        public void DefaultProfiles_ListedAndViewedWithBiomassPerYear()
        {
            var service = new DefaultValueCropSequestrationService();

            // The first default profile is expected to be ProfileID 1.
            DefCropSequestrationVM profile = new OMMapper<DefCropSequestrationVM>().MapDataTableToObject(service.GetDefaultValueProfileForUser(), new DefCropSequestrationVM()).First();
            List<CropProfileVM> rows = Calculate(service.GetCropDetailByProfileForUserAsList(profile.ProfileID));

            Assert.Equal(1, profile.ProfileID);
            // A default profile lists 25 planting years, 1 to 25.
            Assert.Equal(Enumerable.Range(1, 25), rows.Select(r => r.PlantingYear));
            double total = rows[0].TotalBiomass;
            Assert.Equal(Math.Round(total, 2), rows[0].BiomassPerHaYear);
            Assert.Equal(Math.Round(total * 0.45 * 44 / 12, 2), rows[0].CO2ePerHaYear);
            Assert.Equal(Math.Round(rows[1].TotalBiomass - total, 2), rows[1].BiomassPerHaYear);
        }

        [Fact]
        public void MillCustomProfile_SavedWithBiomassAndCo2PerYear_ThenUpdated()
        {
            var service = new DefaultValueCropSequestrationService();
            // The mill starts with no custom profile.
            Assert.Equal(0, service.GetCustomValueProfileByMill(MillId).Rows.Count);

            // CropSequestrationProfileFormWindow: grid rows edited (GridCropSeq_CellEditEnding), then
            // BtnCropSeqSave_Click for a new profile. The grid here starts from the default profile's rows.
            List<CropProfileVM> grid = service.GetCropDetailByProfileForUserAsList(1);
            // Changing year 1 alters its total and, through Calculate, the increase worked out for
            // year 2.
            grid[0].PalmRoots = 10;
            Calculate(grid);
            var model = new DefaultValueCropSequestrationModel { ProfileName = "Estate A", Criteria = "Inland", SourceReference = "Own survey", MillID = MillId };
            // Max + 1 again; the first custom profile is expected to be 101.
            model.ProfileID = service.GetMaxCustomValueProfileID() + 1;
            service.InsertCustomValueProfile(model);
            // One model object is reused: the profile fields stay set while the yearly fields and
            // the ID are overwritten for each row. Each row ID is read as max + 1 just before its
            // insert.
            foreach (CropProfileVM item in grid)
            {
                model.PalmRoots = item.PalmRoots; model.GroundCover = item.GroundCover; model.FrontPiles = item.FrontPiles; model.PalmLitter = item.PalmLitter;
                model.BiomassPerHaYear = item.BiomassPerHaYear; model.CO2ePerHaYear = item.CO2ePerHaYear; model.PlantingYear = item.PlantingYear;
                model.ID = service.GetMaxCustomValueCropProfileID() + 1;
                service.InsertCustomValueCropProfile(model);
            }

            DataRow profile = service.GetCustomValueProfileByMill(MillId).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 101, "Estate A" }, new[] { profile["ProfileID"], profile["ProfileName"] });
            Assert.Contains(service.GetProfileListForComboBox(MillId).Rows.Cast<DataRow>(), r => r["ProfileID"].Equals(101));
            List<CropProfileVM> saved = service.GetCropDetailByProfileForUserAsList(101);
            Assert.Equal(grid.Select(g => g.PlantingYear), saved.Select(s => s.PlantingYear));
            Assert.Equal(grid.Select(g => g.BiomassPerHaYear), saved.Select(s => s.BiomassPerHaYear));
            Assert.Equal(grid.Select(g => g.CO2ePerHaYear), saved.Select(s => s.CO2ePerHaYear));
            // Year 1's CO2 is its total, including the edited palm roots, × 0.45 × 44 / 12.
            Assert.Equal(Math.Round((grid[0].TotalBiomass) * 0.45 * 44 / 12, 2), saved[0].CO2ePerHaYear);

            // Opened again: the stored profile is found and a save updates the same rows.
            saved[1].GroundCover = 5;
            // Year 2's total changes, and year 3's increase depends on it, so the whole list is
            // calculated again.
            Calculate(saved);
            model.ProfileName = "Estate A (revised)";
            service.UpdateCustomValueProfile(model);
            foreach (CropProfileVM item in saved)
            {
                model.PalmRoots = item.PalmRoots; model.GroundCover = item.GroundCover; model.FrontPiles = item.FrontPiles; model.PalmLitter = item.PalmLitter;
                model.BiomassPerHaYear = item.BiomassPerHaYear; model.CO2ePerHaYear = item.CO2ePerHaYear; model.PlantingYear = item.PlantingYear;
                // Updates reuse the stored row IDs, so no rows are added and the count stays at
                // 25.
                model.ID = item.ID;
                service.UpdateCustomValueCropProfile(model);
            }

            Assert.Equal("Estate A (revised)", service.GetCustomValueProfileByMill(MillId).Rows[0]["ProfileName"]);
            List<CropProfileVM> updated = service.GetCropDetailByProfileForUserAsList(101);
            Assert.Equal(25, updated.Count);
            Assert.Equal(saved[1].BiomassPerHaYear, updated[1].BiomassPerHaYear);
            Assert.Equal(saved[2].CO2ePerHaYear, updated[2].CO2ePerHaYear);
        }

        [Fact]
        public void PeatValuesSavedForTheAssessment_AndReadBack()
        {
            var service = new DefaultValuePeatService();
            var formula = new DefaultValuePeatFormula();

            // loadPeatData: no rows of its own, so the template set (assessment 0) is shown.
            Assert.Equal(0, service.GetDefaultValuePeatForComboBox(maId).Rows.Count);
            // Assessment 0 holds the template set that is shown when an assessment has no peat
            // rows of its own.
            DataTable template = service.GetDefaultValuePeatForComboBox(0);
            Assert.Equal(new[] { "Yes, Good", "Yes, Partial", "No", "Actual Measurement" }, template.Rows.Cast<DataRow>().Select(r => r["ParameterName"].ToString()));

            // BtnPeatSave_Click: the first save inserts the four rows, a second save updates them.
            service.InsertDefaultValuePeatUser(new DefaultValuePeatModel { defValue = 0.5, Remarks = "Measured", MillAssessmentId = maId });
            // Follows the insert for maId; this changes defValue and Remarks on all four rows.
            service.UpdateDefaultValuePeatUser(new DefaultValuePeatModel { defValue = 0.7, Remarks = "Remeasured", MillAssessmentId = maId });

            List<DataRow> saved = service.GetDefaultValuePeatForComboBox(maId).Rows.Cast<DataRow>().ToList();
            // The water depths come from the template rows, in template order.
            Assert.Equal(new[] { 60.0, 75.0, 100.0, 0.0 }, saved.Select(r => Convert.ToDouble(r["DefaultDepthOfwater"])));
            Assert.All(saved, r => Assert.Equal(new object[] { 0.7, "Remeasured" }, new[] { r["DefValue"], r["Remarks"] }));
            // 60 × 0.7 = 42: the first row's depth times the saved value.
            Assert.Equal(42.0, formula.CO2EmissionFromPlantedAreaOnPeatInsert(Convert.ToDouble(saved[0]["DefaultDepthOfwater"]), (double)saved[0]["DefValue"]), 9);
            Assert.Equal(0, service.GetDefaultValuePeatForComboBox(otherMaId).Rows.Count);
            // Saving for maId leaves the template values unchanged.
            Assert.Equal(template.Rows.Cast<DataRow>().Select(r => r["defValue"]), service.GetDefaultValuePeatForComboBox(0).Rows.Cast<DataRow>().Select(r => r["defValue"]));
        }

        [Fact]
        public void PlantationReference_TranslatedWhenPresent_ElseTheDefaultReference()
        {
            // A translation is stored only for ID 5, in the language code ID.
            new DefaultValuePlantationService().InsertDefaultValueReferenceTranslationForAdmin(5, "ID", "Rujukan");

            Dictionary<int, string> translated = new DefaultValuePlantationService().GetDefaultValuePlantationForUser(MillId, "ID", maId).Rows.Cast<DataRow>()
                .ToDictionary(r => (int)r["ID"], r => r["ReferenceTranslation"].ToString());

            Assert.Equal("Rujukan", translated[5]);
            // ID 4 has no translation, so its ReferenceTranslation falls back to the plain
            // reference.
            Assert.Equal(PlantationList(maId).Single(r => r.ID == 4).Reference, translated[4]);
        }

        [Fact]
        public void FertiliserSums_AddTheChosenSources_AndTakeTheMeanWhenNoneIsChosen()
        {
            var formula = new DefaultValueFertiliserFormula();

            // Chosen sources are added: 3.3 for urea plus 8.5 for the second source.
            Assert.Equal(3.3 + 8.5, formula.SumN(true, true, false, false, false), 9);
            // With no source chosen, the mean of all five source values is used.
            Assert.Equal((3.3 + 8.5 + 2.7 + 1 + 7) / 5, formula.SumN(false, false, false, false, false), 9);
            // Same rule for P2O5, with a mean over three sources.
            Assert.Equal((2.7 + 2 + 0.2) / 3, formula.SumP2O5(false, false, false), 9);
            // The second K2O source chosen alone gives 1.4.
            Assert.Equal(1.4, formula.SumK2O(false, true), 9);
            // Each nutrient adds 1000 × its percentage / 100 × its source sum. N at 46 % × 3.3 and
            // P2O5 at 10 % × 2 give 1518 + 200 = 1718; the nutrients at 0 % add nothing.
            Assert.Equal(1000 * (0.46 * 3.3 + 0.1 * 2), formula.CO2EmissionsMaterialKgCO2et(46, 3.3, 10, 2, 0, 0.95, 0, 1, 0, 0.9, 0, 0, 0, 1.9, 0, 0.2, 0, 1.8, 0, 2.9), 9);
        }
    }
}
