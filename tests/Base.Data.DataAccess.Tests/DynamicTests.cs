/*
 * Tests for the paths that run SQL text given by the caller: query actions on an entity's view,
 * raw SQL with bound parameters, schema probes and their cache, and CDADynamicSQL with paging. The
 * query-action tests also cover the administrator switch and the error mail. Names and IDs made
 * here are checked against results filtered to this test's rows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Base.Data.DataAccess.Custom;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Xunit;
using static Base.Data.DataAccess.Tests.Helpers;

namespace Base.Data.DataAccess.Tests
{
    public class DynamicTests
    {
        /// <summary>
        /// The owner's activity and the administrator's activity are both saved, so each query
        /// below must choose between them.
        /// </summary>
        [Fact]
        public void QueryActionsRunOnTheEntityViewAsTheCallerOrTheAdministrator()
        {
            CEUser admin = User("admin"), owner = User("owner");
            SetAdmin(admin);
            CDAActivity activities = new CDAActivity();
            CEActivity mine = activities.Save(Auth, new CEActivity { Name = "Mine", StartDate = DateTime.Today, EndDate = DateTime.Today, UserID = owner.UserID }, null);
            activities.Save(Auth, new CEActivity { Name = "Admin's", StartDate = DateTime.Today, EndDate = DateTime.Today, UserID = admin.UserID }, null);

            // The caller's own parameter @Owner is bound, and exactly the owner's activity comes
            // back, with NumItems 1.
            CEActivitys found = activities.PerformActionMultiple(Auth, new QueryAction<CEActivity>("User_ID = @Owner", false, Param("@Owner", owner.UserID, SqlDbType.Int)));
            Assert.Equal(new[] { mine.ActivityID }, found.Select(a => a.ActivityID));
            Assert.Equal(1, found.NumItems);

            // The doubled quote is SQL's escape, so the literal is the name Admin's. As the owner,
            // @Auth_User_ID matches none of the administrator's rows.
            Assert.Empty(activities.PerformActionMultiple(owner.UserID, new QueryAction<CEActivity>("User_ID = @Auth_User_ID AND Name = 'Admin''s'")));
            // With true as the second argument, the same text finds the administrator's row, so
            // @Auth_User_ID no longer stands for the owner here.
            CEActivitys asAdmin = activities.PerformActionMultiple(owner.UserID, new QueryAction<CEActivity>("User_ID = @Auth_User_ID AND Name = 'Admin''s'", true));
            Assert.Equal(admin.UserID, Assert.Single(asAdmin).UserID);
        }

        [Fact]
        public void ABrokenQueryActionMailsTheErrorAndThrows()
        {
            string mail = MailFolder();
            // The unknown column must surface in the exception message, and one mail with "Dynamic
            // SQL Error" must also be written.
            Exception thrown = Assert.ThrowsAny<Exception>(() => new CDAActivity().PerformActionMultiple(Auth, new QueryAction<CEActivity>("No_Such_Column = 1")));
            Assert.Contains("No_Such_Column", thrown.Message);
            string message = File.ReadAllText(Assert.Single(Mails(mail)));
            Assert.Contains("Dynamic SQL Error", message);
        }

        [Fact]
        public void SchemaProbesAnswerFromTheDatabaseAndCacheUntilCleared()
        {
            CDAApplicationBase application = new CDAApplicationBase();
            Assert.True(application.HasColumnSQL(Auth, "v.Name", "vw_Activity v"));
            Assert.False(application.HasColumnSQL(Auth, "v.No_Such_Column", "vw_Activity v"));

            application.ClearCache();
            Assert.True(application.IsDefinedEntityTable<CEActivity>(Auth));
            Assert.False(application.IsDefinedEntityTable<CUserBaseDetail>(Auth));
            // IF EXISTS removes a view left from an earlier run, so the first probe starts from no
            // view.
            CDAApplicationBase.ExecuteSQL("DROP VIEW IF EXISTS vw_Later", null);
            Assert.False(application.IsDefinedEntityTable<CELater>(Auth));
            CDAApplicationBase.ExecuteSQL("CREATE VIEW vw_Later AS SELECT 1 AS Later_ID", null);
            Assert.False(application.IsDefinedEntityTable<CELater>(Auth));
            application.ClearCache();
            Assert.True(application.IsDefinedEntityTable<CELater>(Auth));
            // Dropped again, so the database is left as the test found it.
            CDAApplicationBase.ExecuteSQL("DROP VIEW vw_Later", null);
        }

        [Fact]
        public void RawSqlBindsItsParameters()
        {
            CEUser user = User("raw");
            DataSet result = CDAApplicationBase.ExecuteSQL("SELECT Username FROM vw_User WHERE User_ID = @User_ID",
                new[] { CDataCommon.CreateParameter("@User_ID", user.UserID, SqlDbType.Int) });
            Assert.Equal(user.Username, result.Tables[0].Rows.Cast<DataRow>().Single()[0]);
        }

        /// <summary>
        /// Only open and locked have scenarios, so without never appears. The model filter keeps
        /// open, lock state 1 keeps locked, 0 keeps open, and -1 keeps either. The role keeps
        /// locked, and model plus role together leave no one.
        /// </summary>
        [Fact]
        public void ModelScenarioUsersFilterByLockModelAndRole()
        {
            CEUser open = User("open"), locked = User("locked", true), without = User("without");
            CERole role = new CDARole().Save(Auth, new CERole { Name = "Modellers" }, null);
            new CDAUserRole().Save(Auth, new CEUserRole { UserID = locked.UserID, RoleID = role.RoleID }, null);
            string model = "model-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            new CDAModelScenario().Save(Auth, new CEModelScenario { Name = "A", ModelID = model, UserID = open.UserID, ScenarioJSON = "{}", ScenarioXML = "" }, null);
            new CDAModelScenario().Save(Auth, new CEModelScenario { Name = "B", ModelID = "other", UserID = locked.UserID, ScenarioJSON = "{}", ScenarioXML = "" }, null);
            CDAUser users = new CDAUser();
            int[] ours = { open.UserID, locked.UserID, without.UserID };
            // Keeps only this test's three users and sorts their IDs, so other rows and the
            // returned order cannot affect the assertions.
            int[] Ids(string modelID, int isLocked, int roleID) =>
                users.GetModelScenarioUsers(Auth, modelID, isLocked, roleID).Select(u => u.UserID).Where(ours.Contains).OrderBy(i => i).ToArray();

            Assert.Equal(new[] { open.UserID, locked.UserID }, Ids("", -1, 0));
            Assert.Equal(new[] { locked.UserID }, Ids("", 1, 0));
            Assert.Equal(new[] { open.UserID }, Ids("", 0, 0));
            Assert.Equal(new[] { open.UserID }, Ids(model, -1, 0));
            Assert.Equal(new[] { locked.UserID }, Ids("", -1, role.RoleID));
            Assert.Empty(Ids(model, -1, role.RoleID));
        }

        [Fact]
        public void DynamicSqlRunsTheCallersTextWithItsParameters()
        {
            CEUser user = User("dyn");
            CDAActivity activities = new CDAActivity();
            for (int i = 1; i <= 3; i++)
                activities.Save(Auth, new CEActivity { Name = "Dyn " + i, StartDate = DateTime.Today, EndDate = DateTime.Today, UserID = user.UserID }, null);
            CDADynamicSQL dynamic = new CDADynamicSQL();

            // @Auth_User_ID is bound to the caller's ID, so all three of the user's activities
            // come back.
            CEActivitys mine = dynamic.ExecuteSQL(user.UserID, "SELECT * FROM vw_Activity WHERE User_ID = @Auth_User_ID", activities.PopulateFromDataReader);
            Assert.Equal(new[] { "Dyn 1", "Dyn 2", "Dyn 3" }, mine.Select(a => a.Name).OrderBy(n => n));

            int numItems = 0;
            // numItems comes back through ref as 3, the count of every match, while the page holds
            // two rows. The expected Dyn 3 then Dyn 2 are the first two names in descending order.
            CEActivitys page = dynamic.ExecuteParamSQL(user.UserID, "SELECT * FROM vw_Activity WHERE User_ID = @Auth_User_ID AND Name LIKE CONCAT(@ParamSearch, '%')",
                "Dyn", "", 2, false, 2, 1, ref numItems, activities.PopulateFromDataReader);
            Assert.Equal(3, numItems);
            Assert.Equal(new[] { "Dyn 3", "Dyn 2" }, page.Select(a => a.Name));
        }
    }

    /// <summary>An entity whose view the test makes and drops.</summary>
    public class CELater : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Later"; } }
    }
}
