/*
 * Drives the data-access classes in a fixed order. Each save returns an entity whose ID feeds
 * later calls, so the role and both users must be saved before the role link and the activity use
 * their IDs. The reads then go through GetByPrimaryKey, GetAll and GetByForeignKey with the same
 * acting user ID.
 */
using System;
using Base.Business.Entities;
using Base.Data.DataAccess;

// Does the host program's part: saves a role, two users and an activity, reads them back and lists them.
const int AuthUserID = 1;
// A six-digit time-of-day suffix; a run at 14:05:09 names its users ann140509 and bob140509, so
// runs in different seconds get different names.
string stamp = DateTime.Now.ToString("HHmmss");

CERole role = new CDARole().Save(AuthUserID, new CERole { Name = "Editors " + stamp }, null);
CEUser ann = new CDAUser().Save(AuthUserID, new CEUser { Username = "ann" + stamp, FirstName = "Ann", LastName = "Lee", Email = "ann@mail.example" }, null);
CEUser bob = new CDAUser().Save(AuthUserID, new CEUser { Username = "bob" + stamp, FirstName = "Bob", LastName = "Ray", Email = "bob@mail.example" }, null);
// Only ann is linked to the role, so the role shows up in the loop below, which is keyed on
// ann.UserID.
new CDAUserRole().Save(AuthUserID, new CEUserRole { UserID = ann.UserID, RoleID = role.RoleID }, null);
CEActivity activity = new CDAActivity().Save(AuthUserID, new CEActivity
{
    Name = "Launch meeting " + stamp, StartDate = new DateTime(2026, 3, 2, 9, 0, 0), EndDate = new DateTime(2026, 3, 2, 17, 0, 0),
    Description = "Kick-off", Venue = "Hall B", UserID = bob.UserID,
}, null);

Console.WriteLine("saved role {0}, users {1} and {2}, activity {3}", role.RoleID, ann.UserID, bob.UserID, activity.ActivityID);
CEActivity back = new CDAActivity().GetByPrimaryKey(AuthUserID, activity.ActivityID);
Console.WriteLine("activity {0}: {1} at {2}, {3:d} to {4:d}", back.ActivityID, back.Name, back.Venue, back.StartDate, back.EndDate);
foreach (CEUser user in new CDAUser().GetAll(AuthUserID))
{
    Console.WriteLine("user {0}: {1} {2} {3}", user.UserID, user.Username, user.FirstName, user.LastName);
}
// The explicit element type makes foreach cast each item to CEUserRoleExt, which throws
// InvalidCastException if an item is a plain CEUserRole.
foreach (CEUserRoleExt userRole in new CDAUserRole().GetByForeignKey(AuthUserID, ann.UserID, 0, -1, enColUserRole.RoleID, true, 0, 0))
{
    Console.WriteLine("user {0} has role {1} ({2})", userRole.UserID, userRole.RoleID, userRole.RoleIDName);
}
