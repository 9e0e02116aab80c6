/*
 * Integration tests for the custom data-access methods, each run against the database and checked
 * by what comes back. Every test first makes its own rows through the data-access classes' Save
 * methods, as the caller Auth from Helpers, then asserts on the custom method's results. Names
 * carry a tag from Tag, so a search on that tag matches only the rows this test made. In the
 * summary calls, the trailing number pairs decide which rows come back, while NumItems still
 * counts every match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Base.Business;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Web.Utils;
using Xunit;
using static Base.Data.DataAccess.Tests.Helpers;

namespace Base.Data.DataAccess.Tests
{
    public class CustomProcedureTests
    {
        /// <summary>
        /// Eight hex digits from a new GUID in its "N" form, which has no hyphens.
        /// </summary>
        static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The user's key stays the same across two reads with no save between them, and changes
        /// after the scenario's insert and again after its update. The editor-situation key is
        /// scoped to a classification and scenario group: a save under group 80002 leaves the key
        /// for 70001/80001 alone, while a save and a delete under 80001 each change it.
        /// </summary>
        [Fact]
        public void ModificationKeysChangeWithASaveOnly()
        {
            CEUser user = User("keys");
            CDAApplicationBase application = new CDAApplicationBase();
            string before = application.OnlineModelUserModificationKey(user.UserID);
            // Reading twice with no save between proves that reading alone does not move the key.
            Assert.Equal(before, application.OnlineModelUserModificationKey(user.UserID));
            CEModelScenario scenario = new CDAModelScenario().Save(Auth, new CEModelScenario { Name = "S", ModelID = "m", UserID = user.UserID, ScenarioJSON = "{}" }, null);
            string afterInsert = application.OnlineModelUserModificationKey(user.UserID);
            Assert.NotEqual(before, afterInsert);
            scenario.ScenarioJSON = "{\"a\":1}";
            new CDAModelScenario().Save(Auth, scenario, null);
            Assert.NotEqual(afterInsert, application.OnlineModelUserModificationKey(user.UserID));

            CDAEditorSituation situations = new CDAEditorSituation();
            string key = situations.GetModificationKey(Auth, 70001, 80001);
            // Saved under another scenario group, so the next assertion expects the 80001 key to
            // stay the same.
            new CDAEditorSituation().Save(Auth, new CEEditorSituation { Name = "Elsewhere", ClassificationID = 70001, ScenarioGroupID = 80002 }, null);
            Assert.Equal(key, situations.GetModificationKey(Auth, 70001, 80001));
            CEEditorSituation situation = situations.Save(Auth, new CEEditorSituation { Name = "Here", ClassificationID = 70001, ScenarioGroupID = 80001 }, null);
            string changed = situations.GetModificationKey(Auth, 70001, 80001);
            Assert.NotEqual(key, changed);
            situations.Delete(Auth, situation, null);
            Assert.NotEqual(changed, situations.GetModificationKey(Auth, 70001, 80001));
        }

        /// <summary>
        /// Ada (published) is linked to the talk and the congress, and Ben (not published) only to
        /// the congress. The board activity has no leader and falls in 2024.
        /// </summary>
        [Fact]
        public void KeyOpinionLeaderViewsShowTheLeadersAndWhatIsLinkedToThem()
        {
            string tag = Tag();
            CEKeyOpinionLeader ada = new CDAKeyOpinionLeader().Save(Auth, new CEKeyOpinionLeader { Name = tag + " Ada", IsPublished = true }, null);
            CEKeyOpinionLeader ben = new CDAKeyOpinionLeader().Save(Auth, new CEKeyOpinionLeader { Name = tag + " Ben", IsPublished = false }, null);
            CEActivity talk = new CDAActivity().Save(Auth, new CEActivity { Name = tag + " Talk", StartDate = new DateTime(2025, 5, 1), EndDate = new DateTime(2025, 5, 2), Venue = "Room 1" }, null);
            CEActivity board = new CDAActivity().Save(Auth, new CEActivity { Name = tag + " Board", StartDate = new DateTime(2024, 3, 1), EndDate = new DateTime(2024, 3, 1) }, null);
            CEEvent congress = new CDAEvent().Save(Auth, new CEEvent { Name = tag + " Congress", StartDate = new DateTime(2025, 9, 1), EndDate = new DateTime(2025, 9, 3), Venue = "Hall" }, null);
            new CDAKeyOpinionLeaderActivity().Save(Auth, new CEKeyOpinionLeaderActivity { KeyOpinionLeaderID = ada.KeyOpinionLeaderID, ActivityID = talk.ActivityID }, null);
            new CDAKeyOpinionLeaderEvent().Save(Auth, new CEKeyOpinionLeaderEvent { KeyOpinionLeaderID = ada.KeyOpinionLeaderID, EventID = congress.EventID }, null);
            new CDAKeyOpinionLeaderEvent().Save(Auth, new CEKeyOpinionLeaderEvent { KeyOpinionLeaderID = ben.KeyOpinionLeaderID, EventID = congress.EventID }, null);
            CDAApplicationBase application = new CDAApplicationBase();

            // NumItems counts both tagged leaders, while the trailing 1, 2 leave a single row,
            // which must be Ben's.
            CEntitySummaryBases leaders = application.KOL_SummaryView(Auth, "KOL", 0, "", tag, 1, true, 1, 2);
            Assert.Equal(2, leaders.NumItems);
            Assert.Equal(ben.KeyOpinionLeaderID, Assert.Single(leaders).EntityID);
            // Changing the sixth argument from 1 to 0, with paging 0, 0, leaves one of the two
            // leaders.
            Assert.Equal(1, application.KOL_SummaryView(Auth, "KOL", 0, "", tag, 0, true, 0, 0).NumItems);

            // The expected order, Congress before Talk, follows the names and not the dates, since
            // the talk is in May and the congress in September.
            CEntitySummaryBases adas = application.KOL_SummaryView(Auth, "", ada.KeyOpinionLeaderID, "KOL", tag, 1, true, 0, 0);
            Assert.Equal(new[] { tag + " Congress", tag + " Talk" }, adas.Select(s => s.Name));
            Assert.All(adas, s => Assert.True(s.IsDirect));
            CEntitySummaryBases congressLeaders = application.KOL_SummaryView(Auth, "KOL", congress.EventID, "Event", tag, 1, true, 0, 0);
            Assert.Equal(new[] { ada.KeyOpinionLeaderID, ben.KeyOpinionLeaderID }, congressLeaders.Select(s => s.EntityID));
            // The congress links Ada and Ben. Ada has the talk and Ben has no activity, so the one
            // activity reached is Talk, and it is marked as not direct.
            CEntitySummaryBase throughAda = Assert.Single(application.KOL_SummaryView(Auth, "Activity", congress.EventID, "Event", tag, 1, true, 0, 0));
            Assert.Equal(talk.ActivityID, throughAda.EntityID);
            Assert.False(throughAda.IsDirect);

            // Only the 2025 items come back, talk first and congress second in date order. The
            // board, dated 2024, is left out. With an empty first argument every row is an entity
            // association.
            CEntityCalendarSummaryBases year = application.KOL_CalendarView(Auth, "", 0, "", tag, 2025);
            Assert.Equal(new[] { tag + " Talk", tag + " Congress" }, year.Select(c => c.Name));
            Assert.Equal(new DateTime(2025, 9, 3), year[1].EndDate);
            Assert.Equal("Hall", year[1].Venue);
            Assert.All(year, c => Assert.True(c.IsEntityAssociation));
            // With "Activity" and 2024, the single row is the board, and it is not an entity
            // association.
            Assert.False(Assert.Single(application.KOL_CalendarView(Auth, "Activity", 0, "", tag, 2024)).IsEntityAssociation);
        }

        /// <summary>
        /// The role grants component 7 as active and component 8 as inactive on platform 42.
        /// </summary>
        [Fact]
        public void EffectiveUserPermissionsComeFromTheUsersRoles()
        {
            CEUser user = User("perm");
            CEClassificationPlatformRole role = new CDAClassificationPlatformRole().Save(Auth, new CEClassificationPlatformRole { ClassificationID = 1, PlatformID = 42, Name = "Writers" }, null);
            new CDAClassificationPlatformRoleComponent().Save(Auth, new CEClassificationPlatformRoleComponent { RoleID = role.RoleID, ComponentID = 7, IsActive = true }, null);
            new CDAClassificationPlatformRoleComponent().Save(Auth, new CEClassificationPlatformRoleComponent { RoleID = role.RoleID, ComponentID = 8, IsActive = false }, null);
            CDAApplicationBase application = new CDAApplicationBase();
            // Before the user holds the role, nothing is granted.
            Assert.Empty(application.EffectiveUserPermissions(Auth, user.UserID));

            new CDAUserClassificationPlatformRole().Save(Auth, new CEUserClassificationPlatformRole { UserID = user.UserID, RoleID = role.RoleID }, null);
            CPlatformComponentUserRoleBases granted = application.EffectiveUserPermissions(user.UserID);
            // The inactive component is still listed, with IsActive False, so the result carries
            // the flag and does not filter on it.
            Assert.Equal(new[] { "42/7/True", "42/8/False" }, granted.Select(g => g.PlatformID + "/" + g.ComponentID + "/" + g.IsActive));
        }

        /// <summary>
        /// The three first names end in a, b and c, and only users[1] holds the role.
        /// </summary>
        [Fact]
        public void UserBaseSummarySearchesFiltersPagesAndCounts()
        {
            string tag = Tag();
            CEUser[] users = { User(tag + "a"), User(tag + "b"), User(tag + "c") };
            CERole role = new CDARole().Save(Auth, new CERole { Name = "Summary" }, null);
            new CDAUserRole().Save(Auth, new CEUserRole { UserID = users[1].UserID, RoleID = role.RoleID }, null);
            CDAApplicationBase application = new CDAApplicationBase();

            // NumItems counts all three. The expected rows c then b are the first two names in
            // descending order, so page[0] is users[2].
            CUserBaseDetails page = application.UserBaseSummary(Auth, tag, 3, false, 2, 1);
            Assert.Equal(3, page.NumItems);
            Assert.Equal(new[] { tag + "c", tag + "b" }, page.Select(u => u.FirstName));
            Assert.Equal(users[2].Email, page[0].Email);
            // The Role filter with the role's ID leaves only its holder.
            CUserBaseDetail holder = Assert.Single(application.UserBaseSummary(Auth, tag, 0, true, 0, 0, enCFilterUserBaseDetailsType.Role, role.RoleID));
            Assert.Equal(users[1].UserID, holder.UserID);
        }

        /// <summary>
        /// With no administrator, the lookup gives -1 and writes one alert mail. Once an
        /// administrator is found, its ID is still returned after that user is deleted. No second
        /// mail is written.
        /// </summary>
        [Fact]
        public void TheAdministratorIsLookedUpOnceOrAlertedOnce()
        {
            string mail = MailFolder();
            SetAdmin(null);
            Assert.Equal(-1, CDAUser.GetAdminUserID());
            Assert.Contains("NO ADMIN USERS FOUND", File.ReadAllText(Assert.Single(Mails(mail))));

            CEUser admin = User("root");
            SetAdmin(admin);
            Assert.Equal(admin.UserID, CDAUser.GetAdminUserID());
            new CDAUser().Delete(Auth, admin, null);
            Assert.Equal(admin.UserID, CDAUser.GetAdminUserID());
            // Still one mail: the later lookups sent no alert.
            Assert.Single(Mails(mail));
        }

        /// <summary>
        /// With deep true, the user's roles come back as CEUserRoleExt with their role names, and
        /// the classification-platform role comes back with RoleID 5. With deep false, UserRoles
        /// stays null.
        /// </summary>
        [Fact]
        public void ADeepLoadAttachesTheUsersRoles()
        {
            CEUser user = User("deep");
            CERole[] roles = { new CDARole().Save(Auth, new CERole { Name = "One" }, null), new CDARole().Save(Auth, new CERole { Name = "Two" }, null) };
            foreach (CERole role in roles) new CDAUserRole().Save(Auth, new CEUserRole { UserID = user.UserID, RoleID = role.RoleID }, null);
            new CDAUserClassificationPlatformRole().Save(Auth, new CEUserClassificationPlatformRole { UserID = user.UserID, RoleID = 5 }, null);
            new CDAApplicationBase().ClearCache();

            CEUser loaded = new CDAUser().GetByPrimaryKey(Auth, user.UserID, true);
            Assert.Equal(new[] { "One", "Two" }, loaded.UserRoles.Cast<CEUserRoleExt>().Select(r => r.RoleIDName));
            Assert.Equal(5, Assert.Single(loaded.UserClassificationPlatformRoles).RoleID);
            Assert.Null(new CDAUser().GetByPrimaryKey(Auth, user.UserID, false).UserRoles);
        }

        [Fact]
        public void UsersListThroughTheProcedureTheOptionNames()
        {
            string tag = Tag();
            CEUser[] users = { User(tag), User(tag), User(tag) };
            CDataLayerMethodOption option = new CDataLayerMethodOption
            {
                StoredProcedureName = "gsp_User_GetByForeignKey",
                Parameters = new List<System.Data.SqlClient.SqlParameter>
                {
                    CDataCommon.CreateParameter("@IsDeleted", 0, SqlDbType.Int),
                    CDataCommon.CreateParameter("@Username", "", SqlDbType.VarChar),
                    CDataCommon.CreateParameter("@Email", tag + "@mail.example", SqlDbType.VarChar),
                    CDataCommon.CreateParameter("@IsRequestAccessEmail", -1, SqlDbType.Int),
                },
            };
            // NumItems counts all three matches, while the trailing 2, 2 leave a single row, which
            // must be the first user made.
            CEUsers page = new CDAUser().GetByForeignKeyProject(Auth, option, enColUser.UserID, false, 2, 2);
            Assert.Equal(3, page.NumItems);
            Assert.Equal(users[0].UserID, Assert.Single(page).UserID);
        }

        /// <summary>
        /// IsOwner is true only for the pair of owner and existing resource. Another user, or an ID
        /// 1000 past the resource's, gives false.
        /// </summary>
        [Fact]
        public void OnlyTheOwnerOwnsAResource()
        {
            CEUser owner = User("owner"), other = User("other");
            CERepositoryResource resource = new CDARepositoryResource().Save(Auth, new CERepositoryResource { Name = "Deck", UserID = owner.UserID }, null);
            CDARepositoryResource resources = new CDARepositoryResource();
            Assert.True(resources.IsOwner(owner.UserID, resource.ResourceID));
            Assert.False(resources.IsOwner(other.UserID, resource.ResourceID));
            Assert.False(resources.IsOwner(owner.UserID, resource.ResourceID + 1000));
        }
    }
}
