using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Base.Business.Entities;
using Welravia.Library.Entities;

namespace Base.Data.DataAccess.Tests
{
    /// <summary>A query action as the business layer writes one: its SQL over the entity's SelectFrom.</summary>
    public class QueryAction<T> : IQueryAction<T>
    {
        readonly string m_where;

        public QueryAction(string where, bool ignoreUserPermission = false, params CSQLParam[] parameters)
        {
            m_where = where;
            IgnoreUserPermission = ignoreUserPermission;
            Params = parameters;
        }

        public string SelectFrom { get; set; }
        public bool IgnoreUserPermission { get; private set; }
        public IEnumerable<CSQLParam> Params { get; private set; }

        public string ToSQL()
        {
            return "SELECT * FROM " + SelectFrom + " WHERE " + m_where;
        }
    }

    public static class Helpers
    {
        public const int Auth = Entities.AuthUserID;

        public static CEUser User(string name, bool locked = false)
        {
            return new CDAUser().Save(Auth, new CEUser { Username = name + Guid.NewGuid().ToString("N").Substring(0, 6), FirstName = name, LastName = "Test", Email = name + "@mail.example", IsLocked = locked }, null);
        }

        /// <summary>Forgets the administrator that CDAUser has looked up, so the next call looks again.</summary>
        public static void ForgetAdmin()
        {
            typeof(CDAUser).GetField("m_adminUserID", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
        }

        /// <summary>Removes every holder of the administrator role, and makes the given user the only one.</summary>
        public static void SetAdmin(CEUser admin)
        {
            CDAUserRole userRoles = new CDAUserRole();
            userRoles.Delete(Auth, userRoles.GetByForeignKey(Auth, 0, -1000, -1, enColUserRole.UserID, true, 0, 0), null);
            if (admin != null) userRoles.Save(Auth, new CEUserRole { UserID = admin.UserID, RoleID = -1000 }, null);
            ForgetAdmin();
        }

        /// <summary>A new empty mail pickup folder, set as the setting for this process.</summary>
        public static string MailFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "backend-mail-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("BACKEND_MAIL_PICKUP", folder);
            return folder;
        }

        public static string[] Mails(string folder)
        {
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        public static CSQLParam Param(string name, object value, SqlDbType type)
        {
            return new CSQLParam { Name = name, Value = value, DBType = type };
        }
    }
}
