/*
 * Runs the library's web sync against real database files: each test gets a fresh working database
 * from the constructor, and Build makes a fixed reply graph once per test instance. Pull writes
 * that graph through WIGroupService in a set order, Push reads it back through WIPushService, and
 * AsServerReply turns a push into a reply that can be pulled again. Same compares graphs field by
 * field through reflection, skipping null expected values. TabRows and Dump turn the tab services'
 * reads into comparable strings. The shared "Database" collection keeps these tests from running
 * alongside others that change the same static connection setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataAccess.WebIntegration;
using GarveLin.Data.DataModel.WebIntegration;
using GarveLin.Data.DataService;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// The library part of the web sync (pull, push, passwords): a mill
    /// assessment is inserted as DataSyncer's pull inserts it, read back as its push reads it, and
    /// pulled again into a second database.
    /// </summary>
    [Collection("Database")]
    public class WebIntegrationTests
    {
        /// <summary>
        /// Fixed keys that Build, Pull, Push and TabRows share; List derives the desktop ids from
        /// them by adding 1000, so ListA 71 gets 1071 and supplier 61 gets 1061.
        /// </summary>
        const long UserId = 7, MillId = 31, YearId = 41, MaId = 51, ListA = 71, ListB = 72;
        /// <summary>
        /// Whole seconds with no fraction, so a date read back can be checked with Equals in Same.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 3, 5, 10, 20, 30);
        /// <summary>
        /// Field initialisers run before the constructor body, and Build touches no database, so
        /// the graph exists before the database does.
        /// </summary>
        readonly ZenberelDesktopIntegrationVM pulled = Build();

        public WebIntegrationTests()
        {
            // Each test starts on an empty file, because xUnit makes a new instance of this class
            // for every test.
            TestDatabase.Create();
        }

        [Fact]
        public void PushReadsBackFieldForFieldWhatThePullInserted()
        {
            // Fills the working database from the reply graph.
            Pull(pulled);
            ZenberelDesktopIntegrationVM pushed = Push();

            // The pull inserted one user, so allUsers must return exactly that row with the same
            // field values.
            Same(pulled.user, new WIPushService().allUsers().Single(), "user");
            // The mill mapping read for that user must point at the mill the pull inserted.
            Assert.Equal(MillId, pushed.userMillMappingBySF.Single().mill.id);
            // Pulled suppliers are nested in their supplier lists, while the push returns them
            // flat, so the nested ones are gathered in list order (A, then B) to compare by index.
            Same(pulled.supplierList.Select(l => l.supplier).ToList(), pushed.supplier, "supplier");
            // The planting view models are flattened to rows 101, 102 and 103, the order the push
            // reads them per list.
            Same(pulled.ffbPlantingDataVM.SelectMany(v => v.ffbPlantingDatasList).ToList(), pushed.ffbPlantingData, "ffbPlantingData");
            foreach (FieldInfo field in typeof(ZenberelDesktopIntegrationVM).GetFields())
            {
                // Skips the two view-model lists, which Push never fills, any field that is not a
                // list (user, account), and lists Build left empty.
                if (field.Name == "ffbPlantingDataVM" || field.Name == "ffbConservationVMList" || !(field.GetValue(pulled) is IList expected) || expected.Count == 0) continue;
                Same(expected, field.GetValue(pushed), field.Name);
            }
        }

        [Fact]
        public void APullOfThePushShowsTheSameRowsInTheTabs()
        {
            Pull(pulled);
            // A snapshot of the tab reads with dates left out, taken before any push.
            List<string> before = TabRows();
            ZenberelDesktopIntegrationVM pushed = Push();

            // Points the connection setting at a second, empty file, so the next pull starts from
            // nothing.
            TestDatabase.Create();
            // Pulls what the server would send back for this push.
            Pull(AsServerReply(pushed));

            // The tabs must show the same rows in the same order as before the round trip.
            Assert.Equal(before, TabRows());
        }

        [Fact]
        public void PullSkipsAFertiliserSourceTheSupplierListAlreadyHasUnderThatName()
        {
            // Pull has already run PullFertiliserSources once.
            Pull(pulled);

            // A second pass finds every source by list, mill and name, so it inserts nothing.
            PullFertiliserSources(pulled, new WIGroupService());

            // List A keeps two sources and list B one. Port Klang is on both lists, because the
            // lookup is made per supplier list.
            Assert.Equal(2, new SupplierService().GetFertiliserSourceAsList((int)MillId, (int)ListA).Count);
            Assert.Equal(1, new SupplierService().GetFertiliserSourceAsList((int)MillId, (int)ListB).Count);
        }

        [Fact]
        public void ChangedPasswordSignsInOfflineAndIsTheOneAPushSignsInWith()
        {
            WIGroupService group = new WIGroupService();
            // Inserts the user with the password Build gave it, "secret-1".
            group.InsertUser(pulled.user);
            Assert.True(new UserService().login("mill.user", "secret-1"));

            // The update carries only the id and the new password.
            group.UpdateUserPassword(new User { id = UserId, randomPassword = "secret-2" });

            Assert.False(new UserService().login("mill.user", "secret-1"));
            Assert.True(new UserService().login("mill.user", "secret-2"));
            // The push reads the password that is stored now, so the web side gets the changed
            // one.
            Assert.Equal("secret-2", new WIPushService().allUsers().Single().randomPassword);
        }

        /// <summary>
        /// A mill assessment as the web service sends it: mill inputs, two suppliers with every kind
        /// of sub-data between them, custom values and comments.
        /// </summary>
        static ZenberelDesktopIntegrationVM Build()
        {
            // Password "secret-1" is what the login test signs in with.
            User user = new User { id = UserId, login = "mill.user", email = "mill.user@example.org", firstName = "Mill", lastName = "User", randomPassword = "secret-1", profile = new Profile { id = 3 }, sfGeneratedId = "SF7", createdDate = Day };
            Mill mill = new Mill { id = MillId, millName = "Sungai Mill", palmGhgoption = 2, street = "Jalan 1", district = "Kluang", state = new State { stateName = "Johor" }, country = new Country { countryName = "Malaysia" }, postalCode = "86000", coordinateX = "1.5", coordinateY = "103.3", contactName = "Aminah", email = "mill@example.org", phoneNumber = "07-111", fax = "07-112", zenberelMembershipNumber = "M-9", zenberelCertifiedStatus = 1, millCode = "SM1", createdDate = Day };
            // The assessment year is the current year at run time, unlike every other date here,
            // which is Day.
            MillAssessment ma = new MillAssessment { id = MaId, assessmentStatus = 1, value = 60, createdDate = Day, mill = mill, assessmentYear = new AssessmentYear { id = YearId, assessmentYear = DateTime.Now.Year, createdDate = Day, modifiedDateTime = Day, createdBy = new User { id = UserId } } };
            // Reference stubs with only a key: Same skips null expected fields, so for these only
            // the key read back is checked.
            Mill m = new Mill { id = MillId };
            AssessmentYear y = new AssessmentYear { id = YearId };
            // The view model's list fields are used below without being assigned, so it provides
            // them.
            ZenberelDesktopIntegrationVM d = new ZenberelDesktopIntegrationVM
            {
                user = user,
                accountDetails = new AccountDetails { id = 11, accountCode = "ACC-11", accountName = "Example Palm Group", createdBy = new User { id = UserId } }
            };
            d.millAssessment.Add(ma);
            d.millExtraction.Add(new MillExtraction { millAssessment = ma, extraction = new Extraction { id = 1 }, descriptionValue = 1200.5, createdDate = Day, modifiedDateTime = Day, mill = m });
            d.millPkCrushing.Add(new MillPkCrushing { millAssessment = ma, pkCrushing = new PkCrushing { id = 2 }, descriptionValue = 33, createdDate = Day, modifiedDateTime = Day, mill = m });
            d.millPkCrushingStatus.Add(new MillPkCrushingStatus { millAssessment = ma, status = 1, createdDate = Day });
            d.millPalmKernelShell.Add(new MillPalmKernelShell { millAssessment = ma, palmKernelShell = new PalmKernelShell { id = 2 }, descriptionValue = 4.5, descriptionInfo = "sold to boiler", createdDate = Day, modifiedDateTime = Day, mill = m });
            d.millPome.Add(new MillPome { millAssessment = ma, pome = new Pome { id = 1 }, descriptionValue = 0.65, createdDate = Day, modifiedDateTime = Day, mill = m });
            d.millPomeStatus.Add(new MillPomeStatus { millAssessment = ma, status = 1, createdDate = Day, modifiedDateTime = Day, mill = m });
            d.millElectricity.Add(new MillElectricity { millAssessment = ma, electricity = new Electricity { id = 1 }, descriptionValue = 250, createdDate = Day, modifiedDateTime = Day, mill = m });
            d.millFuel.Add(new MillFuel { id = 81, millAssessment = ma, fuel = new Fuel { id = 1 }, defaultValuePlantation = new DefaultValuePlantation { id = 3 }, descriptionValue = 900, createdDate = Day, mill = m });
            d.millEfb.Add(new MillEfb { id = 82, millAssessment = ma, efb = new Efb { id = 2 }, descriptionValue = 12, descriptionInfo = "mulch", createdDate = Day, mill = m });
            d.millCompostList.Add(new MillCompost { id = 83, millAssessment = ma, compost = new Compost { id = 1 }, descriptionValue = 7, mill = m });
            d.customValueMillList.Add(new CustomValueMill { id = 1, millAssessment = ma, mill = m, defaultValuesMillForAdmin = new DefaultValuesMillForAdmin { id = 4 }, customValue = 0.23, customReference = "own survey" });
            d.customValuePlantationsList.Add(new CustomValuePlantation { id = 1, millAssessment = ma, mill = m, defaultValuePlantationForAdmin = new DefaultValuePlantationForAdmin { id = 5 }, customValue = 0.011, customReference = "lab" });
            // User fertiliser 101, whose commonName is the name that a fertiliser source on list A
            // uses with type 101.
            d.defaultValueFertiliserForUsersList.Add(new DefaultValueFertiliserForUser { id = 101, millAssessment = ma, mill = m, shortName = "KF", commonName = "Kernel Fert", scientificName = "NPK", chemicalFormula = "NPK", percentageOfN = 12, percentageOfMgO = 2, percentageOfK2O = 17.5, percentageOfP2O5 = 6, percentageOfCa = 1, percentageOfS = 0.5, percentageOfB2O3 = 0.2, materialKgCO2et = 1.3, nLostThroughRunOff = 30, nLostThroughVolatilisation = 10, reference = "label", nFromUrea = 1, p2O5FromTripleSuperPhosphate = 1, k2OFromPotassiumChloride = 1 });
            d.defaultValuePreviousLandUseCategoryForUserList.Add(new DefaultValuePreviousLandUseCategoryForUser { id = 101, millAssessment = ma, type = "Old rubber", reference = "survey", tCHa = 40, tCO2Ha = 146.67 });
            // Each value depends on the name's length, so any mix-up of rows shows up: "No" gives
            // 0.82 and depth 10, "Yes, Good" gives 0.89 and depth 45.
            foreach (string name in new[] { "Yes, Good", "Yes, Partial", "No", "Actual Measurement" })
            {
                d.defaultValuePeatForAdmin.Add(new DefaultValuePeatForAdmin { parameterName = name, defValue = 0.8 + name.Length / 100.0, defaultDepthOfWater = name.Length * 5, remark = "" });
            }
            // The constant is the same one TabRows reads comments by.
            d.millSummaryCommentList.Add(new MillSummaryComment { millAssessment = ma, commentConstants = "PRODUCT_CPO", comment = "checked with weighbridge", createdDate = Day, indexId = -1, createdBy = new User { id = UserId, firstName = "Mill", lastName = "User" } });

            // List A has supplier type 1 and list B has type 3. List adds both to supplierList,
            // not to supplier.
            SupplierList a = List(d, ma, ListA, 61, "Own Estate", 1, "north block");
            SupplierList b = List(d, ma, ListB, 62, "Smallholders", 3, "scheme");
            foreach (SupplierList l in new[] { a, b })
            {
                // Values scale with the list id, so each list differs: list 71 gets production
                // 745.5, and list 72 gets 756.
                d.supplierProductionValue.Add(new SupplierProductionValue { supplierList = l, assessmentYear = y, supplierProduction = l.id * 10.5, createdDate = Day, modifiedDateTime = Day });
                // For list 71: crop production 1420, and 355 for this mill.
                d.ffbcropproduction.Add(new FfbCropProduction { supplierList = l, assessmentYear = y, fFBCropProduction = l.id * 20.0, fFBCropProductionThisMill = l.id * 5.0, createdDate = Day, modifiedDateTime = Day });
            }
            // Both oil mills hang off list A, with certified flags 1 and 0.
            d.ffboilMillValue.AddRange(new[] { OilMill(a, 91, "Sister Mill", 1, 420), OilMill(a, 92, "Other Mill", 2, 130) });
            d.ffbCollectionCenterValue.Add(new FfbCollectionCenterValue { ffbCollectionCenterVal = 75, assessmentYear = y, ffbCollectionCenter = new FfbCollectionCenter { id = 93, supplierList = b, fFBCollectionCenterName = "Ramp 3", fFBPurchaseLicense = "PL-3" } });
            // List A gets planting rows 101 and 102, and list B gets row 103, which points at user
            // land-use value 101.
            d.ffbPlantingDataVM.Add(Planting(a, 101, 102));
            d.ffbPlantingDataVM.Add(Planting(b, 103));
            // Port Klang uses admin default 4 on both lists; Kernel Fert (type 101) uses user
            // default 101 on list A.
            d.ffbFertiliserSource.AddRange(new[] { Source(a, "Port Klang", 4, 8.5), Source(a, "Kernel Fert", 101, 2.25), Source(b, "Port Klang", 4, 1.75) });
            d.ffbFieldFuelValue.Add(new FfbFieldFuelValue { fuelValue = 1500, createdDate = Day, modifiedDateTime = Day, assessmentYear = y, ffbFieldFuel = new FfbfieldFuel { id = 94, supplierList = b, fuelType = new DefaultValuePlantationForAdmin { id = 9 }, createdDate = Day } });
            d.ffbcropsequestration.Add(new FfbCropSequestration { id = 95, supplierList = b, sequestrationProfile = 2, defaultValueProfileForAdmin = new DefaultValueProfileForAdmin { id = 2 } });
            d.ffbconservation.Add(new FfbConservation { id = 96, supplierList = b, calculation = 12.5, meanCSeq = 3.2, createdDate = Day, modifiedDate = Day, mill = m });
            // One view-model entry per conservation row; Pull pairs them by index, and 12.5
            // matches the row's calculation.
            d.ffbConservationVMList = new List<FfbConservationVM> { new FfbConservationVM { totalConservationForestedAreaHa = 12.5 } };
            return d;
        }

        /// <summary>
        /// Builds a supplier and its list entry, adds only the list entry to the reply, and returns
        /// it. Ids from supplierId give distinct text, for example 61 gives "FL-61" and "S-61".
        /// </summary>
        static SupplierList List(ZenberelDesktopIntegrationVM d, MillAssessment ma, long id, long supplierId, string name, long type, string comment)
        {
            Supplier s = new Supplier { id = supplierId, desktopGeneratedId = supplierId + 1000, supplierName = name, ffbSalesLicense = "FL-" + supplierId, groupName = "Group " + type, companyName = name + " Sdn Bhd", street = "Lot " + supplierId, state = new State { stateName = "Johor" }, postalCode = "86100", coordidateX = "1.6", coordidateY = "103.2", contactName = "Lim", email = "s@example.org", phone = "07-2", fax = "07-3", zenberelMembershipNo = "S-" + supplierId, zenberelCertfiedStatus = 1, supplierType = new SupplierType { id = type }, millAssessment = ma };
            SupplierList l = new SupplierList { id = id, desktopGeneratedId = id + 1000, supplier = s, type = type, completeDataSetForOutGrower = 1, totalCo2eha = 2.5, totalCo2etFfb = 0.125, dataSource = "register", userComment = comment, percentageOfotherLandUse = 5.5 };
            d.supplierList.Add(l);
            return l;
        }

        /// <summary>
        /// zenberelCertified is 2 - type, so type 1 gives 1 and type 2 gives 0. Each value carries
        /// its own year and mill stubs.
        /// </summary>
        static FfboilMillValue OilMill(SupplierList l, long id, string name, long type, double value)
        {
            return new FfboilMillValue { ffboilMillvalue = value, createdDate = Day, assessmentYear = new AssessmentYear { id = YearId }, mill = new Mill { id = MillId }, ffboilMill = new FfboilMill { id = id, supplierList = l, ffBoilMealName = name, ffbPurchaseLicense = "PL-" + id, memberShipNo = "M-" + type, zenberelCertified = 2 - type, supplierType = new SupplierType { id = type } } };
        }

        /// <summary>
        /// Types below 100 become an admin default reference and types above 100 a user default
        /// reference. A type of exactly 100 sets neither. Road distance is value * 10, so 8.5 gives
        /// 85.
        /// </summary>
        static FfbFertiliserSource Source(SupplierList l, string name, long type, double value)
        {
            return new FfbFertiliserSource { supplierList = l, mill = new Mill { id = MillId }, fertiliserSourceName = name, originPort = "Klang", localPort = "Pasir Gudang", fertiliserStorage = "Kluang", shippingDistance = 320, roadTransportDistance = value * 10, createdDate = Day, modifiedDateTime = Day, typeId = type, value = value, defaultValueFertiliserForAdmin = type < 100 ? new DefaultValueFertiliserForAdmin { id = type } : null, defaultValueFertiliserForUser = type > 100 ? new DefaultValueFertiliserForUser { id = type } : null };
        }

        /// <summary>
        /// The view model copies the list's comment and other-land-use share. The .Value call
        /// relies on List always setting 5.5.
        /// </summary>
        static FfbPlantingDataVM Planting(SupplierList l, params long[] ids)
        {
            // Row id 103 takes user land-use 101 in place of admin 3; gross area is the id and
            // planted area is id - 3, so row 101 gets 101 and 98.
            return new FfbPlantingDataVM
            {
                UserComment = l.userComment,
                percentOfOtherLandUse = l.percentageOfotherLandUse.Value,
                ffbPlantingDatasList = ids.Select(id => new FfbPlantingData { id = id, supplierList = l, fieldId = "F" + id, grossHa = id, conservationHa = 2, otherLU = 1, plantedArea = id - 3, previousLU = id == 103 ? 101 : 3, yearPlanted = 2001, percentageOfPeat = 20, percentageOfMineral = 80, peatManagementValue = 75, createdDate = Day, modifiedDateTime = Day, ffbConservationType = new FfbConservationType { id = 1 }, defaultValuePeatForAdmin = new DefaultValuePeatForAdmin { id = 2 }, defaultValuePreviousLandUseCategoryForAdmin = id == 103 ? null : new DefaultValuePreviousLandUseCategoryForAdmin { id = 3 }, defaultValuePreviousLandUseCategoryForUser = id == 103 ? new DefaultValuePreviousLandUseCategoryForUser { id = 101 } : null }).ToList()
            };
        }

        /// <summary>
        /// Inserts a web reply in the order and by the calls of DataSyncer._inserIntialData.
        /// </summary>
        static void Pull(ZenberelDesktopIntegrationVM d)
        {
            WIGroupService g = new WIGroupService();
            User u = d.user;
            // User and group come first, because the later inserts receive the user or the
            // account.
            g.InsertUser(u);
            g.InsertGroup(d.accountDetails);
            // Every assessment year is inserted before any mill or assessment.
            d.millAssessment.ForEach(x => g.InsetAssessmentYear(x));
            // Each mill is inserted before its assessment, together with the user and the account.
            d.millAssessment.ForEach(x => { g.InsertMill(x.mill, u, d.accountDetails); g.InsetMillAssessment(x); });
            d.millExtraction.ForEach(x => g.InsetMillExtraction(x, u));
            d.millPkCrushing.ForEach(x => g.InsetMillPKCrushing(x, u));
            d.millPkCrushingStatus.ForEach(x => g.InsetMillPKCrushingStatus(x, u));
            d.millPalmKernelShell.ForEach(x => g.InsetMillPalmKernalShell(x, u));
            d.millPome.ForEach(x => g.InsertMillPome(x, u));
            d.millPomeStatus.ForEach(x => g.InsertMillPomeStatus(x, u));
            d.millElectricity.ForEach(x => g.InsertMillElectricity(x, u));
            d.millFuel.ForEach(x => g.InsertMillFuel(x, u));
            d.millEfb.ForEach(x => g.InsertMillEfb(x, u));
            d.millCompostList.ForEach(x => g.InsertMillCompost(x, u));
            d.customValueMillList.ForEach(x => g.InserMillCustomValues(x, u));
            d.customValuePlantationsList.ForEach(x => g.InserPlantingCustomValues(x, u));
            d.defaultValueFertiliserForUsersList.ForEach(x => g.InserFertiliserCustomValues(x, u));
            d.defaultValuePreviousLandUseCategoryForUserList.ForEach(x => g.InserLUCCustomValues(x, u));
            // Peat values are inserted once for each assessment and tied to it; with one
            // assessment that gives four rows.
            d.millAssessment.ForEach(ma => d.defaultValuePeatForAdmin.ForEach(x => g.InserPeatCustomValues(x, u, ma)));
            d.millSummaryCommentList.ForEach(x => g.InsertComments(x, u));
            // Suppliers are inserted before their lists, and lists before the per-list values that
            // follow.
            d.supplierList.ForEach(x => g.InsetSupplier(x, u));
            d.supplierList.ForEach(x => g.InsetSupplierList(x, u));
            d.supplierProductionValue.ForEach(x => g.InsetSupplierListProductionValues(x, u));
            d.ffbcropproduction.ForEach(x => g.InsetFFbCropProductionValues(x, u));
            d.ffboilMillValue.ForEach(x => g.InsertSupplierOilMill(x, u));
            d.ffbCollectionCenterValue.ForEach(x => g.InsertSupplierCollectionCenter(x, u));
            // Takes the view models, not flat rows, so each list's comment and share travel with
            // its planting rows.
            d.ffbPlantingDataVM.ForEach(x => g.InsertSupplierPlantingData(x, u));
            // Goes through the duplicate check rather than inserting directly.
            PullFertiliserSources(d, g);
            d.ffbFieldFuelValue.ForEach(x => g.InsertSupplierFieldFuel(x, u));
            d.ffbcropsequestration.ForEach(x => g.InsertSupplierCropSeq(x, u));
            // An index loop, because each conservation row is passed together with the whole
            // view-model list and its own position in it.
            for (int i = 0; i < d.ffbconservation.Count; i++) g.InsertSupplierConservation(d.ffbconservation[i], u, d.ffbConservationVMList, i);
        }

        static void PullFertiliserSources(ZenberelDesktopIntegrationVM d, WIGroupService g)
        {
            WIPushService push = new WIPushService();
            foreach (FfbFertiliserSource x in d.ffbFertiliserSource)
            {
                // Inserts a source only when no row exists for that list id, mill id and name;
                // missing references pass null ids.
                if (push.ffbFertilizerBySupplierListAndMillId(x.supplierList?.id, x.mill?.id, x.fertiliserSourceName).Rows.Count < 1) g.InsertSupplierFertiliserSource(x, d.user);
            }
        }

        /// <summary>
        /// Reads the working database by the calls and in the order of DataSyncer.preparePushData.
        /// </summary>
        static ZenberelDesktopIntegrationVM Push()
        {
            WIPushService p = new WIPushService();
            // Most of the reads are filtered by this user id.
            const int u = (int)UserId;
            ZenberelDesktopIntegrationVM d = new ZenberelDesktopIntegrationVM();
            // Mill mappings are read for each stored user.
            p.allUsers().ForEach(x => d.userMillMappingBySF.AddRange(p.millMappingSfByUser(x.id)));
            d.millAssessment.AddRange(p.currentMillAssessment());
            foreach (MillAssessment ma in d.millAssessment)
            {
                // Suppliers and lists are gathered per current assessment before any per-list
                // reads.
                d.supplier.AddRange(p.suppliersByMillAssessment(ma.id, u));
                d.supplierList.AddRange(p.suppliersListByMillAssessment(ma.id, u));
            }
            foreach (SupplierList l in d.supplierList)
            {
                // Several reads take both the list's own id and its desktop id.
                long? g = l.desktopGeneratedId;
                d.supplierProductionValue.AddRange(p.supplierProductionValueByMillAssessment(l.id, u, g));
                d.ffbcropproduction.AddRange(p.ffbCropProductionValueBySupplierList(l.id, g));
                d.ffboilMill.AddRange(p.ffbOilMillBySupplierList(l.id, g));
                d.ffbCollectionCenter.AddRange(p.ffbCollectionCenterBySupplierList(l.id, g));
                d.ffbPlantingData.AddRange(p.ffbPlantingDataBySupplierList(l.id, u, g));
                d.ffbFertiliserSource.AddRange(p.ffbFertilizerBySupplierList(l.id, u));
                d.ffbfieldFuel.AddRange(p.ffbFieldFuelBySupplierList(l.id, u));
                d.ffbcropsequestration.AddRange(p.ffbCropSequesBySupplierList(l.id, u));
                d.ffbconservation.AddRange(p.ffbConservationBySupplierList(l.id, u));
            }
            foreach (FfbCropSequestration c in d.ffbcropsequestration)
            {
                // A profile is added only when one is found; the crop profiles are added as a
                // list.
                CustomValueProfile profile = p.customValueProfileByProfileId(c.sequestrationProfile, c.supplierList.id, u);
                if (profile != null) d.customValueProfileList.Add(profile);
                d.customValueCropProfile.AddRange(p.customValueCropProfileByProfileId(c.sequestrationProfile, c.supplierList.id, u));
            }
            // Field-fuel values are read per field fuel, so this must follow the per-list loop
            // that fills ffbfieldFuel.
            d.ffbfieldFuel.ForEach(f => d.ffbFieldFuelValue.AddRange(p.ffbFieldFuelValuesBySupplierList(f.id, u, f.supplierList.desktopGeneratedId)));
            // One value per oil mill and per collection centre, read by their ids.
            d.ffboilMill.ForEach(o => d.ffboilMillValue.Add(p.ffbOilMillValue(o.id)));
            d.ffbCollectionCenter.ForEach(c => d.ffbCollectionCenterValue.Add(p.ffbCollectionCenterValue(c.id)));
            foreach (MillAssessment ma in d.millAssessment)
            {
                // The mill id comes from the nested mill, so the current-assessment read has to
                // fill it.
                long? a = ma.id, m = ma.mill.id;
                d.millExtraction.AddRange(p.millExtractionByMillAssessment(a, u, m));
                d.millPalmKernelShell.AddRange(p.millPalmKernelShellByMillAssessment(a, u, m));
                d.millPkCrushing.AddRange(p.millPkCrushingByMillAssessment(a, u, m));
                d.millPkCrushingStatus.AddRange(p.millPkCrushingStatuByMillAssessment(a, u, m));
                d.millPome.AddRange(p.millPomeByMillAssessment(a, u, m));
                d.millPomeStatus.AddRange(p.millPomeStatusByMillAssessment(a, m));
                d.millElectricity.AddRange(p.millElectricityyMillAssessment(a, u, m));
                d.millFuel.AddRange(p.millFuelMillAssessment(a, u, m));
                d.millEfb.AddRange(p.millEfbByMillAssessment(a, u, m));
                d.millCompostList.AddRange(p.millCompostByMillAssessment(a, u, m));
                d.customValuePlantationsList.AddRange(p.customValuePlantingDataByMillAssessment(a));
                d.customValueMillList.AddRange(p.customValueMillByMillAssessment(a));
                d.defaultValueFertiliserForUsersList.AddRange(p.customValueFertilizerByMillAssessment(a));
                d.defaultValuePreviousLandUseCategoryForUserList.AddRange(p.customValueLUCByMillAssessment(a));
                d.defaultValuePeatForAdmin.AddRange(p.customValuePeatByMillAssessment(a));
                d.millSummaryCommentList.AddRange(p.commentsByMillAssessment(a));
            }
            return d;
        }

        /// <summary>
        /// The service's get-all-data reply to that push, as stubs/WebApi builds it.
        /// </summary>
        ZenberelDesktopIntegrationVM AsServerReply(ZenberelDesktopIntegrationVM pushed)
        {
            // The push reads neither user nor account, so they are copied from the pulled graph,
            // which is why this method is not static.
            pushed.user = pulled.user;
            pushed.accountDetails = pulled.accountDetails;
            // Regroups the flat planting rows into one view model per list by supplierList.id; a
            // null share becomes 0.
            pushed.ffbPlantingDataVM = pushed.supplierList.Select(l => new FfbPlantingDataVM { UserComment = l.userComment, percentOfOtherLandUse = l.percentageOfotherLandUse ?? 0, ffbPlantingDatasList = pushed.ffbPlantingData.Where(p => p.supplierList.id == l.id).ToList() }).ToList();
            // One conservation view model per row in push order, so Pull's index pairing finds
            // each row's calculation again.
            pushed.ffbConservationVMList = pushed.ffbconservation.Select(c => new FfbConservationVM { totalConservationForestedAreaHa = c.calculation ?? 0 }).ToList();
            return pushed;
        }

        /// <summary>
        /// What the tabs show for the assessment and its supplier lists, dates left out.
        /// </summary>
        static List<string> TabRows()
        {
            int ma = (int)MaId, mill = (int)MillId;
            SupplierService s = new SupplierService();
            List<object> reads = new List<object>
            {
                new AssessmentService().GetAll(mill), new MillService().GetMillAssessment(mill, (int)YearId),
                new MillInputProductionService().GetProductionValue(ma), new MillInputPKCrushingService().GetPKCrushingValueByMillID(ma),
                new MillInputPKCrushingService().CheckingMillPKCrushingStatus(ma), new MillInputPKSService().GetPKSValue(ma),
                new MillInputPOMEService().GetPOMEValueByMillID(ma), new MillInputPOMEService().CheckingMillPOMEStatus(ma),
                new MillInputElectricityService().GetElectricityValue(ma), new MillInputMillFuelService().GetMillFuelValue(ma),
                new MillInputEFBService().GetEFBValue(ma), new MillInputCompostService().GetCompostValue(ma),
                new DefaultValueMillService().GetDefaultValueMillForUser(mill, "en", ma), new DefaultValuePlantationService().GetDefaultValuePlantationForUser(mill, "en", ma),
                new DefaultValueFertiliserService().GetDefaultValueFertiliserForUser(ma), new DefaultValuePreviousLUCService().GetDefaultAndCustomValuePreviousLUCForUser(mill, "en", ma),
                new UserComments().getByMillAssessmentAndConstant(ma, "PRODUCT_CPO"), s.GetListSupplier(ma), s.GetSupplierMainDataByMillAssessment(ma)
            };
            // Reads that take a list id; each runs for list A and list B and the two dumps are
            // joined into one row.
            Func<int, object>[] perList = { l => s.GetFFBCropProduction(l), l => s.GetFFBOilMillList(l), l => s.GetFFBCollectionCenterList(l), l => s.GetPlantingDataBySupplierList(l), l => s.GetFertiliserSourceAsList(mill, l), l => s.GetFertiliserConsumption(l, 1), l => s.GetFieldFuel(l), l => s.GetSequestrationProfile(l), l => s.GetConservation(l) };
            List<string> rows = reads.Select(Dump).Concat(perList.Select(read => Dump(read((int)ListA)) + Dump(read((int)ListB)))).ToList();
            // An empty dump means the read returned nothing; without this check two empty reads
            // would compare equal.
            Assert.All(rows, r => Assert.NotEqual("", r));
            return rows;
        }

        /// <summary>
        /// Turns a read into text: table rows, items of a list, or a single object, one line each
        /// with cells joined by "|".
        /// </summary>
        static string Dump(object read)
        {
            StringBuilder text = new StringBuilder();
            if (read is DataTable table)
            {
                foreach (DataRow row in table.Rows) text.AppendLine(string.Join("|", row.ItemArray.Select(Cell)));
            }
            else
            {
                // Strings are enumerable but are kept whole; a single object is wrapped so it
                // prints as one line.
                foreach (object item in read is IEnumerable list && !(read is string) ? list.Cast<object>() : new[] { read })
                {
                    // Objects print their public non-indexed properties, with DateTime-typed ones
                    // left out. A DateTime? that holds a value boxes as DateTime, so Cell blanks
                    // it too.
                    text.AppendLine(item is string || item == null ? Cell(item) : string.Join("|", item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && p.PropertyType != typeof(DateTime)).Select(p => Cell(p.GetValue(item)))));
                }
            }
            return text.ToString();
        }

        static string Cell(object value)
        {
            // Dates become empty cells, and numbers print in invariant culture, so 0.65 reads
            // "0.65" on every machine; null gives an empty cell.
            return value is DateTime ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Every non-null field of expected, nested ones too, equals actual's (NotStored aside).
        /// </summary>
        static void Same(object expected, object actual, string path)
        {
            // Null fields of expected are not checked, which is what lets reference stubs check
            // only their key.
            if (expected == null) return;
            // Reports the path, for example "supplier[0].state missing".
            Assert.True(actual != null, path + " missing");
            Type type = expected.GetType();
            if (type.IsPrimitive || expected is string || expected is DateTime || expected is decimal)
            {
                // Boxed Equals also compares types, so a long 31 does not equal an int 31; a
                // nullable with a value compares as its underlying type.
                Assert.True(expected.Equals(actual), path + ": expected " + expected + ", read " + actual);
            }
            else if (expected is IList list)
            {
                IList read = (IList)actual;
                // Lists must match in length and then item by item, so read order matters.
                Assert.True(list.Count == read.Count, path + ": expected " + list.Count + " rows, read " + read.Count);
                for (int i = 0; i < list.Count; i++) Same(list[i], read[i], path + "[" + i + "]");
            }
            else
            {
                // Only public fields of the expected object's runtime type are walked; properties
                // are not compared.
                foreach (FieldInfo field in type.GetFields())
                {
                    // Skips fields listed as "Type.field" in NotStored.
                    if (NotStored.Contains(type.Name + "." + field.Name)) continue;
                    Same(field.GetValue(expected), field.GetValue(actual), path + "." + field.Name);
                }
            }
        }

        // Set by the pull itself and written to no column.
        static readonly string[] NotStored = { "Mill.modifiedDateTime", "MillAssessment.modifiedDateTime", "FfbCollectionCenterValue.createdDate", "MillCompost.createdDate" };
    }
}
