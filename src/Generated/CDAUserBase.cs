/*
 * Reads and writes user records through stored procedures, plus one path that runs text SQL built
 * by a query action. Save and both Delete overloads take a CConnectionTx from
 * CConnectionTx.GetConnectionTx. They commit on success, roll back and rethrow on failure, and
 * close it in every case. The Get methods build a command with no transaction and hand
 * ExecuteSafeDataReader a delegate. That delegate calls PopulateFromDataReader for lists or
 * PopulateSingleFromDataReader for one row. Paged queries read the @NumItems output parameter
 * after the reader call to report a total separate from the page's row count.
 */
#region Using Directives

using Base.Business.Entities;

using Welravia.Library.Entities;
using Welravia.Library.Utils;

using Welravia.Web.Utils;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web;

#endregion

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// The members are virtual, so a derived class can override any of them, including the populate
    /// methods the Get methods call through this.
    /// </summary>
    public class CDAUserBase
    {
        #region Save
        
        public virtual CEUser Save(int AuthUserID, CEUser User, CConnectionTx cnnTx)
        {
            // Whatever object GetConnectionTx returns is committed or rolled back and then closed
            // inside this method, so a cnnTx passed in by the caller is finished by the time Save
            // returns.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand command = CDataCommon.GetNewCommand("gsp_User_Save", cnnTx);
                command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // @User_ID is InputOutput: the current ID goes in and the procedure's value comes
                // back, which step 48 copies onto the entity.
                command.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User.UserID, SqlDbType.Int, ParameterDirection.InputOutput));
                command.Parameters.Add(CDataCommon.CreateParameter("@Username", User.Username, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@First_Name", User.FirstName, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@Last_Name", User.LastName, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@Email", User.Email, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@Password_Encrypted", User.PasswordEncrypted, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@Last_Login", User.LastLogin, SqlDbType.DateTime));
                command.Parameters.Add(CDataCommon.CreateParameter("@Login_Num", User.LoginNum, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Is_Deleted", User.IsDeleted, SqlDbType.Bit));
                command.Parameters.Add(CDataCommon.CreateParameter("@Is_Locked", User.IsLocked, SqlDbType.Bit));
                command.Parameters.Add(CDataCommon.CreateParameter("@Reset_Code", User.ResetCode, SqlDbType.VarChar));
                // @Transaction_ID is also InputOutput and is copied back after execution, so the
                // entity carries whatever value the procedure leaves in it.
                command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", User.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(command);
				
                // Both output values are read only after ExecuteNonQuery has run. For example, if
                // User.UserID was 0 and the procedure sets @User_ID to 57, User.UserID becomes 57,
                // and the same object is returned.
                User.UserID = CLibraryUtils.ForceInt(command.Parameters["@User_ID"].Value, 0);
					User.TransactionID = CLibraryUtils.ForceInt(command.Parameters["@Transaction_ID"].Value, 0);
                // Commit happens only after both output values are copied; an exception in either
                // copy sends control to Rollback instead.
                cnnTx.Commit();

            }
            catch (Exception ex)
            {
                // The exception is rethrown after rollback, so the caller still sees the failure,
                // and the finally block closes the connection either way.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
				cnnTx.Close();
            }

            return User;
        }
        #endregion

        #region Delete

        #region Single
        
        public virtual void Delete(int AuthUserID, CEUser User, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand command = CDataCommon.GetNewCommand("gsp_User_Delete", cnnTx);
                command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The delete passes the entity's TransactionID and UserID as plain inputs; nothing
                // is read back, and the entity object is left unchanged.
                command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", User.TransactionID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User.UserID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(command);
                cnnTx.Commit();

            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
				cnnTx.Close();
            }
        }
        #endregion
        #region Multiple
        
        public virtual void Delete(int AuthUserID, CEUsers Users, CConnectionTx cnnTx)
        {
            // Every delete in the loop runs on this one cnnTx, and Commit is called once after the
            // loop, so the rows are committed together or Rollback is called after the first
            // failing user.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // An empty Users collection skips the loop and still reaches Commit and Close.
                foreach (CEUser User in Users)
                {
                    // A new command is built per user, so parameters never carry over from the
                    // previous iteration.
                    SqlCommand command = CDataCommon.GetNewCommand("gsp_User_Delete", cnnTx);
                    command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", User.TransactionID, SqlDbType.Int));
                    command.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User.UserID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(command);
                }

                cnnTx.Commit();

            }
            catch (Exception ex)
            {
				cnnTx.Rollback();
				throw ex;
            }
			finally
			{
				cnnTx.Close();
			}
        }
        #endregion
        #endregion

        #region Get
        #region Primary Key
        
        public virtual CEUser GetByPrimaryKey(int AuthUserID, int User_ID)
        {
            // No cnnTx is passed, so this read does not join any caller's open transaction.
            SqlCommand command = CDataCommon.GetNewCommand("gsp_User_GetByPrimaryKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));

            // Returns null when the procedure yields no row, because PopulateSingleFromDataReader
            // returns null when Read finds nothing.
            return CDataCommon.ExecuteSafeDataReader<CEUser>(command, delegate (CSafeDataReader reader) { return this.PopulateSingleFromDataReader(reader);  });
        }
        #endregion
        #region Foreign Key
        
        public virtual CEUsers GetByForeignKey(int AuthUserID, int IsDeleted, string Username, string Email, int IsRequestAccessEmail, enColUser SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand command = CDataCommon.GetNewCommand("gsp_User_GetByForeignKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@IsDeleted", IsDeleted, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Username", Username, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@Email", Email, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@IsRequestAccessEmail", IsRequestAccessEmail, SqlDbType.Int));
            // The enColUser value is bound as an Int, so the procedure receives the enum's
            // underlying number.
            command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is InputOutput; the procedure's total replaces it.
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var Users = CDataCommon.ExecuteSafeDataReader<CEUsers>(command, delegate (CSafeDataReader reader) { return this.PopulateFromDataReader(reader); });
            // ADO.NET fills output parameters only once the data reader is closed, so this read
            // relies on ExecuteSafeDataReader having finished with the reader. NumItems can exceed
            // Users.Count when PageSize limits the rows returned.
            Users.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);

            return Users;
        }
        #endregion
        #region Search By Foreign Key
        
        /// <summary>
        /// The argument order differs from GetByForeignKey: here Keyword, PageSize and PageNum come
        /// before SortColumn and SortAscending, so positional calls cannot be swapped between the
        /// two methods.
        /// </summary>
        public virtual CEUsers GetSearchByForeignKey(int AuthUserID, int IsDeleted, string Username, string Email, int IsRequestAccessEmail, string Keyword, int PageSize, int PageNum, enColUser SortColumn, bool SortAscending)
        {
            // The keyword is rewritten by ParseSQLSearchText before binding, so the procedure
            // receives the transformed text, not the raw argument.
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand command = CDataCommon.GetNewCommand("gsp_User_GetSearchByForeignKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@IsDeleted", IsDeleted, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Username", Username, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@Email", Email, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@IsRequestAccessEmail", IsRequestAccessEmail, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var Users = CDataCommon.ExecuteSafeDataReader<CEUsers>(command, delegate (CSafeDataReader reader) { return this.PopulateFromDataReader(reader); });
            Users.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);

            return Users;
        }
        #endregion

        #region Multiple
        
        /// <summary>
        /// Returns every row the procedure yields without paging, and NumItems is not set here.
        /// </summary>
        public virtual CEUsers GetAll(int AuthUserID)
        {

            SqlCommand command = CDataCommon.GetNewCommand("gsp_User_GetAll");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEUsers>(command, delegate (CSafeDataReader reader) { return this.PopulateFromDataReader(reader); });
        }
        #endregion

        #region Search
        
        public virtual CEUsers GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand command = CDataCommon.GetNewCommand("gsp_User_GetSearch");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var Users = CDataCommon.ExecuteSafeDataReader<CEUsers>(command, delegate (CSafeDataReader reader) { return this.PopulateFromDataReader(reader); });
            Users.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);

            return Users;
        }
        
        public virtual CEUsers GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand command = CDataCommon.GetNewCommand("gsp_User_GetSearchTop");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEUsers>(command, delegate (CSafeDataReader reader) { return this.PopulateFromDataReader(reader); });
        }
        #endregion

        #endregion


        #region Perform Action

        public virtual CEUser PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Runs an IQueryAction&lt;CEUser&gt; as text SQL against the user select source. Any other
        /// action type yields an empty collection rather than an exception; a failure while running
        /// the query is mailed and then rethrown.
        /// </summary>
        public virtual CEUsers PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEUser>)
            {
                IQueryAction<CEUser> queryAction = (IQueryAction<CEUser>)action;

                // SelectFrom must be set before ToSQL is called, since the generated SQL text is
                // built from it.
                queryAction.SelectFrom = new CEUser().DBSelectFrom;

                try
                {                    
                    var cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The command text is the SQL produced by the action, so the type is switched
                    // from stored procedure to Text.
                    cmd.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is set, the admin user's ID is bound in place of
                    // the caller's AuthUserID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", ((queryAction.IgnoreUserPermission) ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));

                    // Each parameter from the action is bound by its own name, value and DB type,
                    // so names used in the generated SQL must match these entries.
                    foreach (var param in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    var users = CDataCommon.ExecuteSafeDataReader<CEUsers>(cmd, delegate (CSafeDataReader reader) { return this.PopulateFromDataReader(reader); });
                    // There is no total-count output here, so NumItems equals the rows actually
                    // returned. For example, a query yielding 12 rows reports 12.
                    users.NumItems = users.Count;

                    return users;
                }
                catch (Exception ex)
                {
                    // On error the exception text and the generated SQL are mailed as HTML, and
                    // the exception is then rethrown to the caller.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    // A bare throw rethrows the caught exception with its original stack trace
                    // after the mail is sent.
                    throw;
                }
            }

            return new CEUsers();
        }

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion
        #region Populate Collections
        /// <summary>
        /// Reads the next row itself before mapping it, and returns null if there is none.
        /// </summary>
        public virtual CEUser PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        public virtual CEUser PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        /// <summary>
        /// With suppressRead false, Read is called first and null is returned when no row remains.
        /// With it true, the caller has already positioned the reader. When User is null, a
        /// CEUserExt is created. Each column is read by name and cast directly. Last_Login,
        /// Transaction_ID, Date_Added, Date_Modified and Updated_By are cast to nullable types.
        /// Date_Added, Date_Modified and Updated_By are filled here even though Save never sends
        /// them.
        /// </summary>
        public virtual CEUser PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEUser User)
        {
			if (!suppressRead && !reader.Read()) { return null; } if (User == null) { User = new CEUserExt(); } User.UserID = (int)reader["User_ID"]; User.Username = (string)reader["Username"]; User.FirstName = (string)reader["First_Name"]; User.LastName = (string)reader["Last_Name"]; User.Email = (string)reader["Email"]; User.PasswordEncrypted = (string)reader["Password_Encrypted"]; User.LastLogin = (DateTime?)reader["Last_Login"]; User.LoginNum = (int)reader["Login_Num"]; User.IsDeleted = (bool)reader["Is_Deleted"]; User.IsLocked = (bool)reader["Is_Locked"]; User.ResetCode = (string)reader["Reset_Code"]; User.TransactionID = (int?)reader["Transaction_ID"]; User.DateAdded = (DateTime?)reader["Date_Added"]; User.DateModified = (DateTime?)reader["Date_Modified"]; User.UpdatedBy = (int?)reader["Updated_By"];

            return User;
        }

        public virtual CEUsers PopulateFromDataReader(CSafeDataReader reader)
        {
            // If the reader reports zero records affected, an empty collection is returned without
            // reading any rows.
            if (reader.RecordsAffected == 0) { return new CEUsers(); }

            CEUsers entities = new CEUsers();

            while (reader.Read())
            {
                // Passing true stops the single-row method from calling Read again, which would
                // otherwise skip every other row. For example, rows A, B, C would yield only A and
                // C, plus a null.
                entities.Add(PopulateSingleFromDataReader(reader, true));
            }

            return entities;
        }
        #endregion
    }
}
