/*
 * Extends the user data-access class in four ways: a cached lookup of the site's admin user ID, a
 * primary-key load that can also fill the user's roles and classification platform roles, a paged
 * query whose stored procedure and extra parameters come from a method option, and a query for
 * users filtered by model, lock state and role built as SQL text. The admin ID is kept in a static
 * field shared by every instance. The deep load asks CDAApplicationBase.IsDefinedEntityTable
 * whether the classification role source can be queried before loading from it.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Base.Data.DataAccess.Generated;
using Welravia.Library;
using Welravia.Library.SQL;
using Welravia.Library.SQL.Attributes;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

#endregion

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAUser : CDAUserBase
    {
        /// <summary>
        /// 0 means the lookup has not run yet, and -1 means it found no admin. Only 0 starts a
        /// query, so after a failed lookup the process keeps returning -1 without asking again.
        /// </summary>
        static int m_adminUserID = 0;
        #region Public Methods

        #region GetAdminUserID
        public static int GetAdminUserID() {

			// This should not be changed to anything based on authorized user.
			if (m_adminUserID == 0) {
                // Queries CDAUserRole once and keeps the UserID of the first row returned, so
                // later calls in the process return the stored value.
                var Results = new CDAUserRole().GetByForeignKey(
                    0,
                    0,
                    -1000,
                    0,
                    enColUserRole.UserID| enColUserRole.RoleID,
                    false,
                    1,
                    1);
                if (Results != null && Results.Count > 0) {
                    m_adminUserID = Results[0].UserID;
                } else {
                    // Callers must handle -1. An alert email is sent only on the call that first
                    // finds no admin.
                    m_adminUserID = -1;
                    CUtils.SendEmail(
                        "alerts@mail.example",
                        "alerts@mail.example",
                        "",
                        "CRITICAL ERROR - NO ADMIN USERS FOUND", 
                        "NO ADMIN USERS FOUND FOR THE SITE", 
                        false);
                }
            }
            return m_adminUserID;
        }
        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// Loads the user through the two-argument overload. With DeepLoad set and a non-zero
        /// UserID, it then attaches the user's roles and, when that source can be queried, the
        /// user's classification platform roles.
        /// </summary>
        public virtual CEUser GetByPrimaryKey(
                    int AuthUserID,
							int User_ID,
                    bool DeepLoad) {
            CEUser result = GetByPrimaryKey(AuthUserID, User_ID);
            if (DeepLoad && result != null && result.UserID != 0) {
                CEUserRoles UserRoles = new CDAUserRole().GetByForeignKey(AuthUserID, User_ID, 0, -1, enColUserRole._DALHINTS_ALL, true, 0, 0);
                // A null role result becomes an empty collection, so after a deep load UserRoles
                // is an empty array, never null.
                if (UserRoles == null) {
                    UserRoles = new CEUserRoles();
                }
                result.UserRoles = UserRoles.ToArray();

                CDAApplicationBase dataAccess = new CDAApplicationBase();

                // CDAApplicationBase caches the probe per type, so only the first deep load in the
                // process checks the database. When the probe fails,
                // UserClassificationPlatformRoles is left as the first load set it.
                if(dataAccess.IsDefinedEntityTable<CEUserClassificationPlatformRole> (AuthUserID)){
                    CEUserClassificationPlatformRoles UserClassificationPlatformRoles = null;

                    UserClassificationPlatformRoles = new CDAUserClassificationPlatformRole().GetByForeignKey(AuthUserID, User_ID, 0, 0, 0, 
                                        enColUserClassificationPlatformRole.UserClassificationPlatformRoleID | enColUserClassificationPlatformRole.ClassificationPlatformRoleID | enColUserClassificationPlatformRole.UserID | enColUserClassificationPlatformRole.Inactive, 
                                        true, 0, 0);

                    if (UserClassificationPlatformRoles == null) {
                        UserClassificationPlatformRoles = new CEUserClassificationPlatformRoles();
                    }
                    result.UserClassificationPlatformRoles = UserClassificationPlatformRoles.ToArray();
                }
            }
            return result;
        }
        
        public virtual CEUsers GetByForeignKeyProject(
			int AuthUserID,
			CDataLayerMethodOption methodOption,
			enColUser SortColumn,
			bool SortAscending,
			int PageSize,
			int PageNum) {
            SqlCommand comm = CDataCommon.GetNewCommand(methodOption.StoredProcedureName);

            comm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			comm.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            if (methodOption.Parameters != null) {
                foreach (SqlParameter sqlParam in methodOption.Parameters) {
                    // The option's SqlParameter objects are attached to this command. ADO.NET lets
                    // a parameter belong to only one collection at a time, so each call needs its
                    // own parameter objects.
                    comm.Parameters.Add(sqlParam);
				}
			}

            var Result = CDataCommon.ExecuteSafeDataReader<CEUsers>(comm, PopulateFromDataReader);
            // Read after the reader completes, because output values are filled only then. 0 is
            // used when no usable value comes back.
            Result.NumItems = (CLibraryUtils.ForceInt((comm.Parameters["@NumItems"]).Value, 0));
            return Result;
        }

        public virtual CEUsers GetModelScenarioUsers(
            int AuthUserID,
            string ModelID,
            int IsLocked,
            int RoleID) {
            // RoleID == "0" == any role
            var parameters = new SqlParameter[] {
                CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int),
                CDataCommon.CreateParameter("@Model_ID", CDAApplicationBase.ForceParameterValue(ModelID), SqlDbType.VarChar),
                CDataCommon.CreateParameter("@Is_Locked", IsLocked, SqlDbType.Int),
                CDataCommon.CreateParameter("@Role_ID", RoleID, SqlDbType.Int),
            };

            // Builds the query text for CEUser. Each AddWhere adds one condition, and the four
            // parameters above supply the values.
            CSQLBuilder<CEUser> sb = new CSQLBuilder<CEUser>();
            sb.AddWhereClauseTriState<bool>("@Is_Locked", o => o.IsLocked);

            sb.AddColumnExists<int, CEModelScenario, int>(o => o.UserID, s => s.UserID);
            // The OR lets the optional-parameter test on @Model_ID, compared with '', pass a user
            // without the check for a model scenario row whose ModelID equals @Model_ID.
            sb.AddWhere(
                string.Format("{0} OR ({1})",
                    CSQLBuilder<CEUser>.GetSqlWhereClauseOptionalParameter("@Model_ID", "''"),
                    CSQLBuilder<CEUser>.GetSqlWhereClauseColumnExists<CEUser, int, CEModelScenario, int>(
                        o => o.UserID,
                        s => s.UserID,
                        CSQLBuilder<CEUser>.GetSqlWhereClauseEqual<CEModelScenario, string>(
                            s => s.ModelID,
                            "@Model_ID"))));

            // Same pattern for roles: the optional test on @Role_ID, compared with 0, is ORed with
            // a check for a user role row whose RoleID equals @Role_ID.
            sb.AddWhere(
                string.Format("{0} OR ({1})",
                    CSQLBuilder<CEUser>.GetSqlWhereClauseOptionalParameter("@Role_ID", 0),
                    CSQLBuilder<CEUser>.GetSqlWhereClauseColumnExists<CEUser, int, CEUserRole, int>(
                        o => o.UserID,
                        ur => ur.UserID,
                        CSQLBuilder<CEUser>.GetSqlWhereClauseEqual<CEUserRole, int>(
                            ur => ur.RoleID,
                            "@Role_ID"))));

            // Runs the built SQL as a text command, not a stored procedure. Rows are mapped by the
            // inherited PopulateFromDataReader.
            SqlCommand comm = CDAApplicationBase.GetCommandSQL(sb.ToString(), parameters);

            return CDataCommon.ExecuteSafeDataReader<CEUsers>(comm, PopulateFromDataReader);
        }

        #endregion
        #endregion
    }
}
