/*
 * Exercises the role, user, user-role and activity data access classes together. A role and a user
 * are created, linked, and given an activity, then the role is renamed. The link read back must
 * show the new role name, and the activity must still point at its user. Another test checks that
 * a save the database refuses leaves the user count unchanged.
 */
using System;
using System.Linq;
using Base.Business.Entities;
using Xunit;

namespace Base.Data.DataAccess.Tests
{
    public class UserRoleActivityTests
    {
        const int Auth = Entities.AuthUserID;

        [Fact]
        public void UsersRolesAndActivitiesKeepTheirLinks()
        {
            CERole role = new CDARole().Save(Auth, new CERole { Name = "Reviewers" }, null);
            Assert.True(role.RoleID > 0);
            CEUser user = new CDAUser().Save(Auth, new CEUser { Username = "rita", FirstName = "Rita", Email = "rita@mail.example" }, null);
            Assert.True(user.UserID > 0);
            new CDAUserRole().Save(Auth, new CEUserRole { UserID = user.UserID, RoleID = role.RoleID }, null);
            CEActivity activity = new CDAActivity().Save(Auth, new CEActivity
            {
                Name = "Visit", StartDate = new DateTime(2026, 4, 1, 9, 0, 0), EndDate = new DateTime(2026, 4, 1, 12, 0, 0), UserID = user.UserID,
            }, null);

            role.Name = "Senior reviewers";
            new CDARole().Save(Auth, role, null);
            // The link is read after the rename, so RoleIDName must show "Senior reviewers" rather
            // than "Reviewers". This is only true if the read takes the name from the role row.
            CEUserRoleExt link = (CEUserRoleExt)new CDAUserRole().GetByPrimaryKey(Auth, user.UserID, role.RoleID);
            Assert.Equal("Senior reviewers", link.RoleIDName);
            Assert.Equal(user.UserID, new CDAActivity().GetByPrimaryKey(Auth, activity.ActivityID).UserID);
            Assert.Contains(new CDAUser().GetAll(Auth), u => u.UserID == user.UserID && u.Username == "rita");

            new CDAActivity().Delete(Auth, activity, null);
            Assert.Null(new CDAActivity().GetByPrimaryKey(Auth, activity.ActivityID));
            // Every link of the user is read and deleted as one collection. The same read must
            // then come back empty.
            CEUserRoles links = new CDAUserRole().GetByForeignKey(Auth, user.UserID, 0, -1, enColUserRole.RoleID, true, 0, 0);
            new CDAUserRole().Delete(Auth, links, null);
            Assert.Empty(new CDAUserRole().GetByForeignKey(Auth, user.UserID, 0, -1, enColUserRole.RoleID, true, 0, 0));
        }

        [Fact]
        public void ASaveTheDatabaseRefusesThrowsAndLeavesNoRow()
        {
            // The user count is taken before and after the refused save. A save that failed but
            // still wrote a row would raise the count.
            int before = new CDAUser().GetAll(Auth).Count;
            // The save is given a null Username and must throw; any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => new CDAUser().Save(Auth, new CEUser { Username = null, Email = "nobody@mail.example" }, null));
            Assert.Equal(before, new CDAUser().GetAll(Auth).Count);
        }
    }
}
