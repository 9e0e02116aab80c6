/*
 * Maps User_ActiveDirectory records to stored procedures and back. Save and both Deletes run their
 * commands on the connection object returned by CConnectionTx.GetConnectionTx. On success they
 * commit; on any exception they roll back and rethrow; in every case they close the connection in
 * finally. Read methods build a command with no connection object, add @Auth_User_ID first, and
 * pass the command and a row mapper to CDataCommon.ExecuteSafeDataReader. PopulateFromDataReader
 * advances the reader itself and calls PopulateSingleFromDataReader with suppressRead set, so each
 * row is read once.
 */
using System.Data;
using Base.Business.Entities;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using System;
using System.Data.SqlClient;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every public member is virtual, so a subclass can replace any single operation and keep the
    /// rest.
    /// </summary>
    public class CDAUserActiveDirectoryBase
    {
        /// <summary>
        /// Sends the entity's fields to the save procedure, copies the returned User_ID and
        /// Transaction_ID back onto the same object, and returns that object rather than a new one.
        /// </summary>
        public virtual CEUserActiveDirectory Save(int AuthUserID, CEUserActiveDirectory UserActiveDirectory, CConnectionTx cnnTx)
        {
            // The result replaces the argument, so Commit, Rollback and Close below all act on the
            // object GetConnectionTx hands back, whatever the caller passed.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserActiveDirectory.UserID, SqlDbType.Int));

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Domain", UserActiveDirectory.Domain, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Username", UserActiveDirectory.Username, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@IsEmailRequest", UserActiveDirectory.IsEmailRequest, SqlDbType.Bit));

                // Transaction_ID is input-output, so the procedure receives the entity's current
                // value and can return a different one.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserActiveDirectory.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Both parameters are passed through CLibraryUtils.ForceInt with 0 as the second
                // argument before being stored on the entity.
                UserActiveDirectory.UserID = CLibraryUtils.ForceInt(cmd.Parameters["@User_ID"].Value, 0);

                UserActiveDirectory.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // The commit comes after the output values have been copied, so an exception while
                // copying them still reaches the rollback below.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Any failure, from building parameters to executing, rolls back before the
                // exception propagates to the caller.
                cnnTx.Rollback();

                throw ex;
            }
            finally
            {
                // Runs after both commit and rollback, so the connection is closed whether Save
                // returns or throws.
                cnnTx.Close();
            }

            return UserActiveDirectory;
        }
        /// <summary>
        /// Deletes one row keyed by User_ID and sends the entity's TransactionID along with it;
        /// nothing is read back from the procedure.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEUserActiveDirectory UserActiveDirectory, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserActiveDirectory.TransactionID, SqlDbType.Int));

                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserActiveDirectory.UserID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(cmd);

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

        /// <summary>
        /// Deletes a whole collection under one commit, so a failure on any item rolls back the
        /// deletes already run in this call.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEUserActiveDirectorys UserActiveDirectorys, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                foreach (CEUserActiveDirectory UserActiveDirectory in UserActiveDirectorys)
                {
                    // A new command is built on each pass but on the same cnnTx, so every delete
                    // joins the one transaction.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserActiveDirectory.TransactionID, SqlDbType.Int));

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserActiveDirectory.UserID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }

                // Commit runs once, after the loop; with an empty collection no command is
                // executed but Commit and Close are still called.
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

        /// <summary>
        /// Returns the single mapped row, or null when the procedure yields no row, because
        /// PopulateSingleFromDataReader returns null when the first Read fails.
        /// </summary>
        public virtual CEUserActiveDirectory GetByPrimaryKey(int AuthUserID, int User_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));

            // Passing the one-argument overload means suppressRead is false, so the mapper
            // performs the first Read itself.
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        public virtual CEUserActiveDirectorys GetByForeignKey(int AuthUserID, int User_ID, int IsUserDeleted, string DomainName, string Username, enColUserActiveDirectory SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsUserDeleted", IsUserDeleted, SqlDbType.Int));
           
            cmd.Parameters.Add(CDataCommon.CreateParameter("@DomainName", DomainName, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Username", Username, SqlDbType.VarChar));
            // The enum value is sent as an Int parameter, so the procedure sees the enum's
            // underlying number.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is input-output so the procedure can return the total row
            // count.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEUserActiveDirectorys col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            // Read only after ExecuteSafeDataReader returns, because SqlClient fills output
            // parameters once the reader's rows have been consumed and the reader closed.
            col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return col;
        }

        public virtual CEUserActiveDirectorys GetSearchByForeignKey(int AuthUserID, int User_ID, int IsUserDeleted, string DomainName, string Username, string Keyword, int PageSize, int PageNum, enColUserActiveDirectory SortColumn, bool SortAscending)
        {
            // The keyword is passed through CUtils.ParseSQLSearchText, and only that result is
            // sent as @Keyword.
            string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsUserDeleted", IsUserDeleted, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@DomainName", DomainName, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Username", Username, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // NumItems is set from the procedure's output, so it can differ from col.Count when
            // PageSize limits the rows returned.
            CEUserActiveDirectorys col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return col;
        }

        /// <summary>
        /// Unpaged read of every row visible to AuthUserID; NumItems is not set here.
        /// </summary>
        public virtual CEUserActiveDirectorys GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CEUserActiveDirectorys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEUserActiveDirectorys col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return col;
        }

        /// <summary>
        /// Returns at most what the procedure yields for TopNum; no total count is requested, so
        /// NumItems is not assigned.
        /// </summary>
        public virtual CEUserActiveDirectorys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ActiveDirectory_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns null for every action.
        /// </summary>
        public virtual CEUserActiveDirectory PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Runs a dynamic query only when the action is an IQueryAction of this entity type; every
        /// other action gets an empty collection.
        /// </summary>
        public virtual CEUserActiveDirectorys PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEUserActiveDirectory>)
            {
                IQueryAction<CEUserActiveDirectory> query = (IQueryAction<CEUserActiveDirectory>)action;

                // SelectFrom must be set before ToSQL is called, since the generated text is built
                // from the query's state.
                query.SelectFrom = (new CEUserActiveDirectory()).DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());

                    // The command text is the generated SQL statement, not a procedure name, so
                    // the command type is switched to Text.
                    cmd.CommandType = CommandType.Text;
                    // When the query sets IgnoreUserPermission, the admin user's ID from CDAUser
                    // replaces the caller's ID as @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));

                    // Each query parameter is added with its own name, value and database type,
                    // matching the placeholders in the SQL text.
                    foreach (CSQLParam p in query.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));

                    CEUserActiveDirectorys col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

                    // NumItems is set to the number of rows returned, because the dynamic query
                    // has no separate total output.
                    col.NumItems = col.Count;

                    return col;
                }
                catch (Exception ex)
                {
                    // The error and the SQL text are mailed, and the exception is then rethrown
                    // to the caller.
                    CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    throw;
                }
            }

            return new CEUserActiveDirectorys();
        }

        /// <summary>
        /// Returns null for every action; the connection argument is not used.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every action; the connection argument is not used.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Single-row entry point that advances the reader once before mapping.
        /// </summary>
        public virtual CEUserActiveDirectory PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead true maps the row the reader is already on; false calls Read first and
        /// returns null if there is no row.
        /// </summary>
        public virtual CEUserActiveDirectory PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
                return null;

            // The object created is a CEUserActiveDirectoryExt, returned through the
            // CEUserActiveDirectory type.
            CEUserActiveDirectory userActiveDirectory = new CEUserActiveDirectoryExt();

            // The casts are unboxing conversions, so each column must hold exactly the cast type
            // or an InvalidCastException is thrown.
            userActiveDirectory.UserID = (int)reader["User_ID"];
            userActiveDirectory.UserID = (int)reader["User_ID"];
            userActiveDirectory.Domain = (string)reader["Domain"];
            userActiveDirectory.Username = (string)reader["Username"];
            userActiveDirectory.IsEmailRequest = (bool)reader["IsEmailRequest"];
            userActiveDirectory.TransactionID = (int?)reader["Transaction_ID"];
            userActiveDirectory.DateAdded = (DateTime?)reader["Date_Added"];
            userActiveDirectory.DateModified = (DateTime?)reader["Date_Modified"];
            userActiveDirectory.UpdatedBy = (int?)reader["Updated_By"];

            return userActiveDirectory;
        }

        public virtual CEUserActiveDirectorys PopulateFromDataReader(CSafeDataReader reader)
        {
            // A RecordsAffected of 0 returns an empty collection before any Read is attempted.
            if (reader.RecordsAffected == 0)
                return new CEUserActiveDirectorys();

            CEUserActiveDirectorys userActiveDirectorys = new CEUserActiveDirectorys();

            // Read moves to each row before mapping; for three rows, Read returns true three
            // times, three entities are added, and the fourth Read ends the loop.
            while (reader.Read())
                userActiveDirectorys.Add(PopulateSingleFromDataReader(reader, true));

            return userActiveDirectorys;
        }
    }
}
