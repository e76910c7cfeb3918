/*
 * Replays the login, mill-tree, mill-page and assessment-year handlers by calling the same
 * services in the same order against a fresh test database. StoreUser writes the user row the
 * online login would have saved. SaveNewMill inserts a mill and selects it, as the mill page's
 * save does. Each test then reads that shared state back through the services, such as the user
 * row, the selected-mill flag, groups, years and mill assessments. One test reads MillPage.xaml
 * from the source tree to check that its No Mill box names match MillModel properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GarveLin.Data.DataAccess.WebIntegration;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// Login, main menu mill tree, choosing the working mill, the mill page
    /// and the assessment-year page. The WPF handlers cannot run here, so each test makes the
    /// library calls they make, in their order.
    /// </summary>
    [Collection("Database")]
    public class StartAndMillTests
    {
        /// <summary>
        /// Mills saved for OtherUserId test that queries filtered by UserId leave them out.
        /// </summary>
        const int UserId = 7, OtherUserId = 8;
        /// <summary>
        /// Current year; assessment years are made around the mill's year, so expected counts
        /// follow from it.
        /// </summary>
        static readonly int Year = DateTime.Now.Year;

        public StartAndMillTests()
        {
            // The returned path is not kept, since these tests write only through the services.
            TestDatabase.Create();
        }

        /// <summary>The user row as the online login stores it (DataSyncer.authenticateAndPopulateuser).</summary>
        static void StoreUser(int profileId)
        {
            // Stores a password that offline login later checks, and a profile id the tests read
            // back.
            new WIGroupService().InsertUser(new GarveLin.Data.DataModel.WebIntegration.User
            {
                id = UserId, login = "aziz", email = "aziz@mill.example", firstName = "Aziz", lastName = "Rahman",
                randomPassword = "secret-1", profile = new GarveLin.Data.DataModel.WebIntegration.Profile { id = profileId }
            });
        }

        /// <summary>MillPage.BtnSaveMill_Click for a new mill: next id, marked a mill, inserted, selected.</summary>
        static int SaveNewMill(string name, int year, int userId = UserId, int isMill = 1)
        {
            // The id comes from the current maximum plus one, so successive calls give successive
            // ids within one database.
            var millService = new MillService();
            MillModel mill = new MillModel
            {
                MillName = name, CompanyName = name + " Sdn Bhd", GroupName = name + " Group", AssessmentYear = year,
                ZENBERELMembershipNo = "M-" + name, Country = "Malaysia", UpdatedUserId = userId, LastModifiedAt = DateTime.Now
            };
            mill.MillID = millService.GetMaxMillID() + 1;
            mill.IsMill = isMill;
            millService.InsertMill(mill);
            // Selecting right after inserting leaves the newest mill selected, so in tests that
            // save two mills the later one is selected.
            millService.ChangeSelectedMill(mill.MillID);
            return mill.MillID;
        }

        [Fact]
        public void OfflineLoginFindsTheStoredUserAndGivesTheSessionValues()
        {
            StoreUser(2);
            var userService = new UserService();

            // Offline login succeeds only from the stored row, since no network is reached here.
            Assert.True(userService.login("aziz", "secret-1"));
            User user = userService.loggedInUser("aziz", "secret-1");

            // userId, username; profile 2 is the web auditor profile the online login maps to "auditor".
            Assert.Equal(UserId, user.id);
            Assert.Equal("aziz", user.userName);
            Assert.Equal(2, user.profileId);
            // A fresh database has auto-sync off.
            Assert.Equal("0", userService.getAutoSyncStatus().ToString());
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndAnUnknownUser()
        {
            StoreUser(3);
            var userService = new UserService();

            // The password is checked as well as the login: right login with wrong password fails.
            Assert.False(userService.login("aziz", "secret-2"));
            Assert.False(userService.login("someone", "secret-1"));
            // A failed match gives a User object with id 0 rather than no object.
            Assert.Equal(0, userService.loggedInUser("aziz", "secret-2").id);
        }

        [Fact]
        public void MainMenuTreeListsOnlyTheLoggedInUsersMills()
        {
            SaveNewMill("Alpha", Year);
            SaveNewMill("Beta", Year);
            // Gamma belongs to user 8, so it is left out of user 7's list below.
            SaveNewMill("Gamma", Year, OtherUserId);

            // TreeViewHelper: one "My Mills" entry holding the user's mills, which the tree lists.
            List<MillModel> mills = new MillService().GetMillsAsList(UserId);

            // Sorted before comparing, so the order the service returns does not matter.
            Assert.Equal(new[] { "Alpha", "Beta" }, mills.Select(m => m.MillName).OrderBy(n => n));
            Assert.All(mills, m => Assert.NotEqual(0, m.MillID));
        }

        [Fact]
        public void ChoosingAMillInTheTreeLeavesOnlyThatMillSelected()
        {
            int alpha = SaveNewMill("Alpha", Year);
            int beta = SaveNewMill("Beta", Year);
            var millService = new MillService();

            // TreeNodeClick: ChangeSelectedMill(tag), then GetSelectedMill for the message.
            millService.ChangeSelectedMill(alpha);

            // Beta was saved last and so was selected; after choosing Alpha it is Alpha that is
            // read back.
            Assert.Equal("Alpha", millService.GetSelectedMill(UserId).MillName);
            // Only Alpha carries selected 1, so the choice cleared Beta's flag.
            Assert.Equal(new[] { alpha }, millService.GetMillsAsList(UserId).Where(m => m.selected == 1).Select(m => m.MillID));
            Assert.NotEqual(beta, millService.GetSelectedMill(UserId).MillID);
        }

        [Fact]
        public void NoSelectedMillGivesAnEmptyModel()
        {
            // The only mill belongs to the other user, so user 7 has no selected mill.
            SaveNewMill("Gamma", Year, OtherUserId);

            // MillPage loads it as a new mill; AssesmentYearPage asks for a mill to be selected.
            Assert.Equal(0, new MillService().GetSelectedMill(UserId).MillID);
        }

        [Fact]
        public void NewMillIsSavedSelectedAndReadBackThenEdited()
        {
            int id = SaveNewMill("Alpha", Year);
            var millService = new MillService();

            MillModel mill = millService.GetSelectedMill(UserId);
            // IsMill 1 is the default SaveNewMill uses for a mill.
            Assert.Equal(new object[] { id, "Alpha", "Alpha Sdn Bhd", "M-Alpha", "Malaysia", 1 },
                new object[] { mill.MillID, mill.MillName, mill.CompanyName, mill.ZENBERELMembershipNo, mill.Country, mill.IsMill });

            mill.MillName = "Alpha Mill";
            mill.GroupName = "Alpha Group";
            // The edit goes through the same model object that was read, so its MillID keeps the
            // row being updated.
            millService.UpdateMill(mill);

            MillModel edited = millService.GetSelectedMill(UserId);
            Assert.Equal(new[] { "Alpha Mill", "Alpha Group" }, new[] { edited.MillName, edited.GroupName });
        }

        [Fact]
        public void ASecondMillInTheSameYearsReusesTheYearsAndGetsItsOwnAssessments()
        {
            SaveNewMill("Alpha", Year);
            int beta = SaveNewMill("Beta", Year + 1);
            var assessmentService = new AssessmentService();

            // Alpha makes Year-4..Year+4, Beta adds only Year+5.
            Assert.Equal(10, assessmentService.GetAllAssessmentYear().Rows.Count);
            // Beta at Year+1 has its own nine assessments, Year-3 to Year+5, even though it adds
            // only one new year.
            Assert.Equal(9, assessmentService.GetMillAssessmentListByMillID(beta).Rows.Count);
            // Each saved mill makes one group from its GroupName.
            Assert.Equal(2, new GroupService().GetGroupDetail().Rows.Count);
            // An edited group changes alone.
            var groups = new GroupService();
            // Renames the first group row only; the other must keep "Beta Group".
            groups.UpdateGroup(new GroupModel { GroupID = int.Parse(groups.GetGroupDetail().Rows[0]["GroupID"].ToString()), GroupName = "Renamed", AssessmentYear = Year, Type = "" });
            Assert.Equal(new[] { "Beta Group", "Renamed" }, groups.GetGroupDetail().Rows.Cast<System.Data.DataRow>().Select(g => g["GroupName"].ToString()).OrderBy(n => n));
        }

        [Fact]
        public void NoMillProfileIsSavedAndReadBackUnderTheModelsNames()
        {
            // IsMill 0 saves the record as a no-mill profile.
            SaveNewMill("Outgrowers", Year, UserId, 0);
            var millService = new MillService();

            // BtnSaveNoMill_Click: the No Mill boxes set the loaded model's properties, then UpdateMill.
            MillModel group = millService.GetSelectedMill(UserId);
            group.GroupName = "Outgrowers Group";
            group.ZENBERELMembershipNo = "N-77";
            group.District = "Kinta";
            group.State = "Perak";
            group.CoordinateX = "101.1";
            group.CoordinateY = "4.6";
            group.Phone = "05-1234";
            group.ZENBERELCertifiedStatus = 1;
            millService.UpdateMill(group);

            MillModel read = millService.GetSelectedMill(UserId);
            // IsMill stays 0 after UpdateMill, so the update keeps the record a no-mill profile.
            Assert.Equal(0, read.IsMill);
            Assert.Equal(new[] { "Outgrowers Group", "N-77", "Kinta", "Perak", "101.1", "4.6", "05-1234" },
                new[] { read.GroupName, read.ZENBERELMembershipNo, read.District, read.State, read.CoordinateX, read.CoordinateY, read.Phone });
            Assert.Equal(1, read.ZENBERELCertifiedStatus);
        }

        /// <summary>
        /// MillPage loads and saves a no-mill record through the No Mill tab's boxes named "N" plus a
        /// MillModel property; a box under any other name is never filled or saved.
        /// </summary>
        [Fact]
        public void NoMillTabBoxesAreNamedAfterMillModelProperties()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until a parent holds the app's source folder;
            // if none does, the walk reaches the root, GetDirectoryName returns null and
            // Path.Combine throws, failing the test.
            while (!Directory.Exists(Path.Combine(dir, "001_TALMETEC")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            string xaml = File.ReadAllText(Path.Combine(dir, "001_TALMETEC", "src", "TALMETEC", "View", "MillPage.xaml"));
            // Takes each TextBox name starting with "N" and keeps the rest: a box named
            // "NDistrict" yields "District".
            List<string> names = Regex.Matches(xaml, "<TextBox x:Name=\"N(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

            // Twelve boxes are expected, so a removed or renamed box changes the count and fails
            // here.
            Assert.Equal(12, names.Count);
            // Each name must be a MillModel property, or the page would never fill or save that
            // box.
            Assert.All(names, name => Assert.NotNull(typeof(MillModel).GetProperty(name)));
        }

        [Fact]
        public void AssessmentYearTilesAreTheMillsYearsAroundNowAndOpenTheirMillAssessment()
        {
            int alpha = SaveNewMill("Alpha", Year);
            SaveNewMill("Beta", Year);

            // Beta, saved in the same year, must not add tiles to Alpha's list.
            List<AssessmentModel> tiles = new AssessmentService().GetAll(alpha);

            // Five tiles, Year+2 down to Year-2, newest first.
            Assert.Equal(Enumerable.Range(Year - 2, 5).Reverse(), tiles.Select(t => t.AssessmentYear));
            // Freshly made assessments are not yet synced.
            Assert.All(tiles, t => Assert.Equal(0, t.DataSynced));

            // BtnYear_Click: the tile's AssessmentID; DataInputPage / DefaultValuePage read the mill assessment.
            AssessmentModel chosen = tiles.Single(t => t.AssessmentYear == Year + 1);
            // The tile's AssessmentID plus the mill id find the mill assessment the input pages
            // use.
            MillAssessmentModel millAssessment = new MillService().GetMillAssessment(alpha, chosen.AssessmentID);
            var own = new AssessmentService().GetMillAssessmentListByMillID(alpha).Rows.Cast<System.Data.DataRow>()
                .Select(r => Convert.ToInt32(r["MillAssessmentID"]));
            // The mill assessment found must be one of Alpha's own and not Beta's for the same
            // year.
            Assert.Contains(millAssessment.MillAssessmentID, own);
            Assert.Equal(Year + 1, new AssessmentService().GetAssesmentYearById(chosen.AssessmentID, alpha));
        }

        [Fact]
        public void AMillWithNoAssessmentsHasNoYearTiles()
        {
            SaveNewMill("Alpha", Year);

            // Mill id 99 has no assessments, so GetAll gives an empty list rather than failing.
            Assert.Empty(new AssessmentService().GetAll(99));
        }
    }
}
