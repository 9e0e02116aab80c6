/*
 * Reads and writes content records through stored procedures and maps the returned rows into
 * CEContent entities. Save and both Delete overloads take a connection from
 * CConnectionTx.GetConnectionTx, run their procedures on it, then call Commit on success or
 * Rollback and rethrow on failure, and Close in every case. The read methods build commands
 * without a transaction, bind the authorized user ID first, and pass the reader to
 * PopulateFromDataReader or PopulateSingleFromDataReader through ExecuteSafeDataReader. Paged
 * reads also return the total match count through the @NumItems output parameter.
 * PerformActionMultiple runs SQL text generated by a query action instead of a named procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// All members are virtual, so a derived data-access class can replace any one of them, for
    /// example a single mapper, without copying the rest.
    /// </summary>
    public class CDAContentBase
    {
        /// <summary>
        /// Saves every editable field in one procedure call and returns the same instance it was
        /// given, with ContentID and TransactionID overwritten by the values the procedure hands
        /// back.
        /// </summary>
        public virtual CEContent Save(Int32 AuthUserID, CEContent Content, CConnectionTx cnnTx)
        {
            // The parameter is replaced by whatever GetConnectionTx returns, and the Commit,
            // Rollback and Close calls below act on that returned object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_Save", cnnTx);

                // Hack-in the Authorized User-ID.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content.ContentID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentType_ID", Content.ContentTypeID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Content.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", Content.DisplayName, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_HTML", Content.ContentHTML, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_Text", Content.ContentText, SqlDbType.NVarChar));
                // Also InputOutput, so the procedure can both read the caller's transaction ID and
                // return an updated one.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Content.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Output values are read only after ExecuteNonQuery; 0 is the fallback value
                // passed to ForceInt.
                Content.ContentID = CLibraryUtils.ForceInt(cmd.Parameters["@Content_ID"].Value, 0);
                Content.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // Commit comes after both output values are copied, so the entity already holds
                // the new ID by the time the work is committed.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the exception leaves the method; Close in the finally block
                // runs on both the success and the failure path.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }

            return Content;
        }

        /// <summary>
        /// Deletes one record by its ID; unlike Save, the transaction ID is sent as input only and
        /// nothing is read back.
        /// </summary>
        public virtual void Delete(Int32 AuthUserID, CEContent Content, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_Delete", cnnTx);

                // Hack-in the Authorized User-ID.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Content.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content.ContentID, SqlDbType.Int));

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
        /// Deletes every item in the collection over one connection, with a single Commit at the
        /// end. If the third delete fails, Rollback is called once for the whole batch rather than
        /// per item.
        /// </summary>
        public virtual void Delete(Int32 AuthUserID, CEContents Contents, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // An empty collection runs no command, but Commit and Close are still called.
                foreach (CEContent Content in Contents)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_Delete", cnnTx);

                    // Hack-in the Authorized User-ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Content.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content.ContentID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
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

        /// <summary>
        /// Returns null when the procedure yields no row, because the single-row mapper returns
        /// null when the first Read fails.
        /// </summary>
        public virtual CEContent GetByPrimaryKey(Int32 AuthUserID, Int32 Content_ID)
        {
            // No connection object is passed here, unlike the write methods, so no Commit or
            // Rollback is involved in reads.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_GetByPrimaryKey");

            // Hack-in the Authorized User-ID.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEContent>(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// Filtered, sorted and paged read; the enum sort column is bound as an Int and the sort
        /// direction as a Bit.
        /// </summary>
        public virtual CEContents GetByForeignKey(Int32 AuthUserID, Int32 ContentType_ID, Int32 EditorGroup_ID, Int32 Parent_Content_ID, Int32 Statement_ID, enColContent SortColumn, Boolean SortAscending, Int32 PageSize, Int32 PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_GetByForeignKey");

            // Hack-in the Authorized User-ID.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));	
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentType_ID", ContentType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", Parent_Content_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Seeded with 0 and marked InputOutput so the procedure can return the total match
            // count across all pages, not just the rows in this page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEContents col = CDataCommon.ExecuteSafeDataReader<CEContents>(cmd, PopulateFromDataReader);
            // With ADO.NET, output parameter values are available only after the data reader has
            // been closed, which is why this is read after ExecuteSafeDataReader returns.
            col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return col;
        }

        public virtual CEContents GetSearchByForeignKey(Int32 AuthUserID, Int32 ContentType_ID, Int32 EditorGroup_ID, Int32 Parent_Content_ID, Int32 Statement_ID, String Keyword, Int32 PageSize, Int32 PageNum, enColContent SortColumn, Boolean SortAscending)
        {
            // The raw keyword is passed through ParseSQLSearchText, and only the result is bound
            // to @Keyword.
            String strSearch = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_GetSearchByForeignKey");

            // Hack-in the Authorized User-ID.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));	
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentType_ID", ContentType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", Parent_Content_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strSearch, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // The parameter order differs from GetByForeignKey, but stored procedure parameters
            // are matched by name, so the order does not change the result.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEContents col = CDataCommon.ExecuteSafeDataReader<CEContents>(cmd, PopulateFromDataReader);
            col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return col;
        }

        /// <summary>
        /// Unpaged read with no count output, so NumItems on the returned collection is left at
        /// whatever value CEContents starts with.
        /// </summary>
        public virtual CEContents GetAll(Int32 AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_GetAll");

            // Hack-in the Authorized User-ID.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEContents>(cmd, PopulateFromDataReader);
        }

        public virtual CEContents GetSearch(Int32 AuthUserID, String Keyword, Int32 PageSize, Int32 PageNum)
        {
            String strSearch = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_GetSearch");

            // Hack-in the Authorized User-ID.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strSearch, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEContents col = CDataCommon.ExecuteSafeDataReader<CEContents>(cmd, PopulateFromDataReader);
            col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return col;
        }

        /// <summary>
        /// Unpaged keyword search limited to TopNum rows; no total count is returned.
        /// </summary>
        public virtual CEContents GetSearchTop(Int32 AuthUserID, String Keyword, Int32 TopNum)
        {
            String strSearch = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Content_GetSearchTop");

            // Hack-in the Authorized User-ID.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strSearch, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEContents>(cmd, PopulateFromDataReader);
        }

        #region Service Action Members

        /// <summary>
        /// Always returns null, whatever action is passed.
        /// </summary>
        public virtual CEContent PerformActionSingle(Int32 AuthUserID, IServiceAction action)
        {
            return null;
        }

        public virtual CEContents PerformActionMultiple(Int32 AuthUserID, IServiceAction action)
        {
            // Only content query actions are handled; any other action falls through to the empty
            // collection at the end.
            if (action is IQueryAction<CEContent>)
            {
                IQueryAction<CEContent> qAction = (IQueryAction<CEContent>)action;
                // SelectFrom must be set before ToSQL is called, so the generated statement reads
                // from the source that CEContent declares.
                qAction.SelectFrom = new CEContent().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
                    // Text rather than StoredProcedure, because the command holds whole SQL text
                    // produced by ToSQL, not a procedure name.
                    cmd.CommandType = CommandType.Text;

                    // Hack the authorized user.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : (Int32?)AuthUserID , SqlDbType.Int));
                    // The action's own parameters are added after @Auth_User_ID, which is set to
                    // the admin user's ID instead of the caller's when IgnoreUserPermission is
                    // true.
                    foreach (CSQLParam param in qAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEContents col = CDataCommon.ExecuteSafeDataReader<CEContents>(cmd, PopulateFromDataReader);
                    // This query has no count output, so the total is just the number of rows
                    // read; a query that returns 7 rows gives NumItems 7.
                    col.NumItems = col.Count;

                    return col;
                }
                catch (Exception ex)
                {
                    // When the query fails, the alert mail carries both the exception and the
                    // generated SQL text. The exception is then rethrown to the caller.
                    CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qAction.ToSQL(), true, null, "");
                    // The bare throw rethrows the original exception only after the alert mail has
                    // been sent.
                    throw;
                }
            }

            // Callers get an empty collection, not null, when the action is not a query.
            return new CEContents();
        }

        /// <summary>
        /// Returns null for any action and ignores the connection argument.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any action and ignores the connection argument.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Used by GetByPrimaryKey; it advances the reader itself before mapping.
        /// </summary>
        public virtual CEContent PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead is true when the caller has already called Read and the reader is already
        /// on the row to map.
        /// </summary>
        public virtual CEContent PopulateSingleFromDataReader(CSafeDataReader reader, Boolean suppressRead)
        {
            // Check if we have data to return.  Otherwise, return null.
            if (!suppressRead && !reader.Read())
            {
                return null;
            }

            // Populate the Entity.
            CEContent Content = new CEContentExt();
            Content.ContentID = (Int32)reader["Content_ID"];
            Content.ContentTypeID = (Int32)reader["ContentType_ID"];
            Content.Name = (String)reader["Name"];
            Content.DisplayName = (String)reader["Display_Name"];
            Content.ContentHTML = (String)reader["Content_HTML"];
            Content.ContentText = (String)reader["Content_Text"];
            Content.TransactionID = (Int32?)reader["Transaction_ID"];
            Content.DateAdded = (DateTime?)reader["Date_Added"];
            Content.DateModified = (DateTime?)reader["Date_Modified"];
            Content.UpdatedBy = (Int32?)reader["Updated_By"];

            // Convert.ChangeType converts the lookup column's value to a String instead of casting
            // it directly.
            Content.ContentTypeIDName = (String)Convert.ChangeType(reader["ContentType_ID_Name"], typeof(String));
            return Content;
        }

        public virtual CEContents PopulateFromDataReader(CSafeDataReader reader)
        {
            CEContents Contents = new CEContents();

            // Check if we have data to return.  Otherwise, return empty set.
            if (reader.RecordsAffected == 0)
            {
                return Contents;
            }

            // Read has already advanced to the row, so each row is mapped with suppressRead set to
            // true so that it is not skipped.
            while (reader.Read())
            {
                Contents.Add(PopulateSingleFromDataReader(reader, true));
            }

            return Contents;
        }

        #endregion
    }
}
