/*
 * Maps the user content export entity, keyed by six integer IDs (classification platform, user,
 * editor group, content, value message and statement), to stored procedures. Save and both Delete
 * overloads write through a CConnectionTx that each of them commits on success, rolls back on
 * failure and closes in every case. The Get methods build commands with no connection passed in
 * and hand the reader to PopulateFromDataReader, or to PopulateSingleFromDataReader for one row.
 * Paged and keyword reads also copy a total from the @NumItems output parameter onto the returned
 * collection. PerformActionMultiple runs SQL text built by a query action instead of a named
 * procedure.
 */
using System;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    ///<summary>
    /// Auto Generation - Do not modify
    ///</summary>
    public class CDAUserContentExportBase
    {
        // ------ Custom Methods ------

        public virtual CEUserContentExport Save(int AuthUserID, CEUserContentExport UserContentExport, CConnectionTx cnnTx)
        {
            // The value GetConnectionTx returns replaces the argument, and this method itself
            // calls Commit or Rollback and then Close on it, so whatever cnnTx a caller passes in
            // is finished by this call.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // The command is bound to cnnTx so the save runs inside the same transaction that
                // is committed or rolled back below.
                System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", UserContentExport.ClassificationPlatformID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserContentExport.UserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", UserContentExport.EditorGroupID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", UserContentExport.ContentID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", UserContentExport.ValueMessageID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", UserContentExport.StatementID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", UserContentExport.DisplayOrder, System.Data.SqlDbType.Int));
                // Transaction_ID is the only InputOutput parameter: the entity's current value is
                // sent, and whatever the procedure leaves in it is read back after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserContentExport.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Output values exist only after ExecuteNonQuery has run, so this read must follow
                // it; ForceInt is given 0 as its fallback for a value it cannot turn into an int.
                UserContentExport.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // Commit comes after the output value is copied, so a failure while reading it
                // still reaches the rollback in the catch block.
                cnnTx.Commit();

            }
            catch (Exception ex)
            {
                // Rollback runs before the exception is rethrown, so the caller gets the exception
                // and no return value.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs on both the success and the failure path, after Commit or Rollback.
                cnnTx.Close();
            }

            // The same instance that was passed in is returned; this method changes only its
            // TransactionID.
            return UserContentExport;
        }

        /// <summary>
        /// Identifies the row by the six key IDs plus TransactionID; Display_Order is not sent,
        /// unlike in Save.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEUserContentExport UserContentExport, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserContentExport.TransactionID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", UserContentExport.ClassificationPlatformID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserContentExport.UserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", UserContentExport.EditorGroupID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", UserContentExport.ContentID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", UserContentExport.ValueMessageID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", UserContentExport.StatementID, System.Data.SqlDbType.Int));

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
        /// Deletes every item in one transaction with one Commit at the end, so a failure on any
        /// item rolls back everything sent on cnnTx. For an empty collection no command runs, but
        /// Commit and Close are still called.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEUserContentExports UserContentExports, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {

                foreach (CEUserContentExport oUserContentExport in UserContentExports)
                {
                    // A fresh command is built for each item, each bound to the same cnnTx, with
                    // the same parameter set as the single-item Delete.
                    System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", oUserContentExport.TransactionID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", oUserContentExport.ClassificationPlatformID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", oUserContentExport.UserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", oUserContentExport.EditorGroupID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", oUserContentExport.ContentID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", oUserContentExport.ValueMessageID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", oUserContentExport.StatementID, System.Data.SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }
                // Commit runs once, only after the loop has finished without an exception.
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
        /// Requires all six key IDs. The command gets no cnnTx, so this read takes part in no
        /// transaction passed by a caller. The result is whatever PopulateSingleFromDataReader
        /// yields, which is null when the reader has no row.
        /// </summary>
        public virtual CEUserContentExport GetByPrimaryKey(int AuthUserID, int ClassificationPlatform_ID, int User_ID, int EditorGroup_ID, int Content_ID, int ValueMessage_ID, int Statement_ID)
        {
            // The brace block after this line only groups the parameter calls; it has no effect on
            // scope or flow.
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_GetByPrimaryKey");
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, System.Data.SqlDbType.Int));

            }

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        public virtual CEUserContentExports GetByForeignKey(int AuthUserID, int ClassificationPlatform_ID, int User_ID,int EditorGroupID, int ContentID, int ValueMessageID, int StatementID, int IsValidateForeignKey, int ContextParentEditorGroupID, enColUserContentExport SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_GetByForeignKey");
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroupID", EditorGroupID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentID", ContentID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessageID", ValueMessageID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@StatementID", StatementID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@IsValidateForeignKey", IsValidateForeignKey, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ContextParentEditorGroupID", ContextParentEditorGroupID, System.Data.SqlDbType.Int));
                // The enum is sent as its integer value, so the procedure must map those numbers
                // to columns.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
                // @NumItems is sent as 0 and overwritten by the procedure with the total count
                // across all pages.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            }

            CEUserContentExports arrUserContentExports = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // ADO.NET fills output parameters of a reader-based command only once the reader is
            // closed, so this is read after ExecuteSafeDataReader has returned; 0 is the fallback
            // when the value can't be read as an int.
            arrUserContentExports.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return arrUserContentExports;
        }

        /// <summary>
        /// Same filters as GetByForeignKey plus a keyword. The Add calls put PageSize before
        /// SortColumn here, but stored procedure parameters are bound by name, so that order does
        /// not matter to the call.
        /// </summary>
        public virtual CEUserContentExports GetSearchByForeignKey(int AuthUserID, int ClassificationPlatform_ID, int User_ID,int EditorGroupID, int ContentID, int ValueMessageID, int StatementID, int IsValidateForeignKey, int ContextParentEditorGroupID, string Keyword, int PageSize, int PageNum, enColUserContentExport SortColumn, bool SortAscending)
        {
        	// Only the text returned by ParseSQLSearchText is bound as @Keyword; the raw Keyword
        	// argument never reaches the command.
        	string strKeyword = CUtils.ParseSQLSearchText(Keyword);
            
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_GetSearchByForeignKey");
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroupID", EditorGroupID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentID", ContentID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessageID", ValueMessageID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@StatementID", StatementID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@IsValidateForeignKey", IsValidateForeignKey, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ContextParentEditorGroupID", ContextParentEditorGroupID, System.Data.SqlDbType.Int));
                // Bound as VarChar without an explicit size, so the parameter's size comes from
                // the value passed.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            }

            CEUserContentExports arrUserContentExports = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            arrUserContentExports.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return arrUserContentExports;
        }

        /// <summary>
        /// Unpaged read of every row the procedure returns for this user; NumItems is not set on
        /// the result.
        /// </summary>
        public virtual CEUserContentExports GetAll(int AuthUserID)
        {
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_GetAll");
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

            }

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CEUserContentExports GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
        	string strKeyword = CUtils.ParseSQLSearchText(Keyword);

            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_GetSearch");
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            }

            CEUserContentExports arrUserContentExports = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // Read only after the reader has finished, for the same output-parameter reason as in
            // GetByForeignKey.
            arrUserContentExports.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return arrUserContentExports;
        }

        /// <summary>
        /// Returns at most what the procedure yields for TopNum; no total is requested, so NumItems
        /// is left unset.
        /// </summary>
        public virtual CEUserContentExports GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
        	string strKeyword = CUtils.ParseSQLSearchText(Keyword);

            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ContentExport_GetSearchTop");
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
            }

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns null for every action; overriding classes may supply behaviour.
        /// </summary>
        public virtual CEUserContentExport PerformActionSingle(int AuthUserID, IServiceAction action) 
        { 
            return null; 
        }

        public virtual CEUserContentExports PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions typed for this entity are run; any other action skips the block
            // and gets an empty collection.
            if (action is IQueryAction<CEUserContentExport>)
            {
                IQueryAction<CEUserContentExport> act = (IQueryAction<CEUserContentExport>) action;
        		// SelectFrom is set from a new entity's DBSelectFrom before ToSQL is called,
        		// because the SQL text at the next step is built from it.
        		act.SelectFrom = new CEUserContentExport().DBSelectFrom;
                
                try
                {
                    // The command text is the SQL the action builds, not a procedure name.
                    System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand(act.ToSQL());
                    // CommandType.Text is required because the command holds a SQL statement
                    // rather than a stored procedure name.
                    cmd.CommandType = System.Data.CommandType.Text;

                    // When the action sets IgnoreUserPermission, the admin user ID from CDAUser is
                    // bound in place of the caller's AuthUserID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", act.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
                    
                    // Each action parameter is added with its own name, value and type; the names
                    // must match placeholders in the SQL from ToSQL.
                    foreach (CSQLParam p in act.Params)
                    {
                       	cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
                    }
                    
                    CEUserContentExports arrUserContentExports = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // No count parameter exists here, so NumItems is the number of rows loaded;
                    // for example, 25 rows read gives NumItems 25.
                    arrUserContentExports.NumItems = arrUserContentExports.Count;

                    return arrUserContentExports;
                }
                catch (Exception ex)
                {
                    // A failing query is mailed with the exception text and the SQL that caused
                    // it. It is then rethrown to the caller.
                    CUtils.SendEmail("sql.alerts@mail.example", "sql.alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + act.ToSQL(), true);
                    // The bare throw keeps the original stack trace for the caller.
                    throw;
                }
            }

            // Reached when the action is not an IQueryAction for this entity.
            return new CEUserContentExports();
        }

        /// <summary>
        /// Returns null for every action and connection; overriding classes may supply behaviour.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) 
        { 
            return null; 
        }

        /// <summary>
        /// Returns null for every action and connection; overriding classes may supply behaviour.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        // -----------------------------

        public virtual CEUserContentExport PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Used by GetByPrimaryKey; passing false makes the method advance the reader to the
            // first row itself.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead is true when the caller has already moved the reader onto the row, as
        /// PopulateFromDataReader's loop does; false makes this method call Read first.
        /// </summary>
        public virtual CEUserContentExport PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
            {
                // No row available means no entity: null is returned instead of an empty object.
                if (!reader.Read())
                {
                    return null;
                }
            }

            // A CEUserContentExportExt is created and returned through the base return type, so
            // callers can cast it back to read the three display-name fields.
            var oUserContentExport = new CEUserContentExportExt();
            // Columns are read by name, so every query passed here must return all these column
            // names, including the three display-name columns.
            oUserContentExport.ClassificationPlatformID = (int) reader["ClassificationPlatform_ID"];
            oUserContentExport.UserID = (int) reader["User_ID"];
            oUserContentExport.EditorGroupID = (int) reader["EditorGroup_ID"];
            oUserContentExport.ContentID = (int) reader["Content_ID"];
            oUserContentExport.ValueMessageID = (int) reader["ValueMessage_ID"];
            oUserContentExport.StatementID = (int) reader["Statement_ID"];
            oUserContentExport.ClassificationPlatformID = (int) reader["ClassificationPlatform_ID"];
            oUserContentExport.UserID = (int) reader["User_ID"];
            oUserContentExport.EditorGroupID = (int) reader["EditorGroup_ID"];
            oUserContentExport.ContentID = (int) reader["Content_ID"];
            oUserContentExport.ValueMessageID = (int) reader["ValueMessage_ID"];
            oUserContentExport.StatementID = (int) reader["Statement_ID"];
            oUserContentExport.DisplayOrder = (int) reader["Display_Order"];
            // The audit and transaction fields are cast to nullable types, unlike the key and
            // order fields above.
            oUserContentExport.TransactionID = (int?) reader["Transaction_ID"];
            oUserContentExport.DateAdded = (DateTime?) reader["Date_Added"];
            oUserContentExport.DateModified = (DateTime?) reader["Date_Modified"];
            oUserContentExport.UpdatedBy = (int?) reader["Updated_By"];
            // The display-name columns go through Convert.ChangeType to string rather than a
            // direct cast.
            oUserContentExport.ContentIDDisplayName = (string)Convert.ChangeType(reader["Content_ID_DisplayName"], typeof(string));
            oUserContentExport.ValueMessageIDName = (string)Convert.ChangeType(reader["ValueMessage_ID_Name"], typeof(string));
            oUserContentExport.StatementIDName = (string)Convert.ChangeType(reader["Statement_ID_Name"], typeof(string));

            return oUserContentExport;
        }

        public virtual CEUserContentExports PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports 0 records affected, an empty collection is returned without
            // reading any rows.
            if (reader.RecordsAffected == 0)
            {
                return new CEUserContentExports();
            }

            CEUserContentExports arrUserContentExports = new CEUserContentExports();

            // Each Read moves to the next row, so the single-row reader is called with
            // suppressRead true to avoid skipping a row.
            while (reader.Read())
            {
                arrUserContentExports.Add(PopulateSingleFromDataReader(reader, true));
            }

            return arrUserContentExports;
        }
    }
}
