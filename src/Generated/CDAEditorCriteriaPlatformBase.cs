/*
 * Reads and writes the rows that link an editor criteria entry to a platform, through stored
 * procedures and one dynamic SQL path. Save and both Delete overloads run inside a connection
 * transaction: they commit on success, roll back and rethrow on failure, and close the connection
 * in finally. Read methods build a command and hand it to ExecuteSafeDataReader with
 * PopulateFromDataReader or PopulateSingleFromDataReader as the row-mapping callback. Paged and
 * searched reads then copy the procedure's @NumItems output into the collection's NumItems. Every
 * mapped row becomes a CEEditorCriteriaPlatformExt carrying the composite key, audit fields and
 * the two display-name columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;


namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every public method is virtual, so a derived class can replace any single operation and keep
    /// the rest.
    /// </summary>
    public class CDAEditorCriteriaPlatformBase
    {
        #region Save, Delete
		/// <summary>
		/// Passes the composite key and the entity's current TransactionID to the save procedure,
		/// then returns the same instance it was given, with TransactionID overwritten by the
		/// procedure's output.
		/// </summary>
		public virtual CEEditorCriteriaPlatform Save(int AuthUserID, CEEditorCriteriaPlatform EditorCriteriaPlatform, CConnectionTx cnnTx)
        {            
			// The reassigned cnnTx is the object every later Commit, Rollback and Close acts on,
			// so nothing after this line should use the argument's original value.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteriaPlatform.EditorCriteriaID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorCriteriaPlatform.PlatformID, SqlDbType.Int));
                // InputOutput direction lets the procedure both read the caller's TransactionID
                // and write a new one back.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteriaPlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Output parameters are filled only once the command has executed, so this read
                // must follow ExecuteNonQuery; a value ForceInt cannot turn into an int becomes 0.
                EditorCriteriaPlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				
				cnnTx.Commit();
            }
            catch (Exception ex)
            {
				// Rolling back before the rethrow means a failed save leaves no partial write in
				// this transaction; the finally block still closes the connection afterwards.
				cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }
            return EditorCriteriaPlatform;
        }

        /// <summary>
        /// Deletes one link row identified by EditorCriteriaID and PlatformID; unlike Save,
        /// TransactionID is sent as input only and nothing is read back.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorCriteriaPlatform EditorCriteriaPlatform, CConnectionTx cnnTx)
        {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteriaPlatform.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteriaPlatform.EditorCriteriaID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorCriteriaPlatform.PlatformID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(cmd);
				
				// Commit runs only if the procedure completed without throwing; any exception
				// skips it and goes to Rollback.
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
        /// Deletes every item of the collection inside one shared transaction, committing once
        /// after the loop. If any delete throws, the rollback also undoes the deletes already run
        /// for earlier items. An empty collection runs no command and just commits.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorCriteriaPlatforms EditorCriteriaPlatforms, CConnectionTx cnnTx)
        {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

           	try
            {
                foreach(var EditorCriteriaPlatform in EditorCriteriaPlatforms)
                {
                    // A fresh command per item keeps parameters from one row from leaking into the
                    // next.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteriaPlatform.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteriaPlatform.EditorCriteriaID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorCriteriaPlatform.PlatformID, SqlDbType.Int));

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
		
		#endregion

        #region GetByPrimaryKey, GetByForeignKey, GetAll
        
        /// <summary>
        /// Runs without a transaction. When the procedure returns no row, the single-row callback
        /// finds Read false and yields null, so callers must handle a null result.
        /// </summary>
        public virtual CEEditorCriteriaPlatform GetByPrimaryKey(int AuthUserID, int EditorCriteria_ID, int Platform_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaPlatform>(cmd, PopulateSingleFromDataReader);
        }
        
        public virtual CEEditorCriteriaPlatforms GetByForeignKey(int AuthUserID, int EditorCriteria_ID, int Platform_ID, enColEditorCriteriaPlatform SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_GetByForeignKey");	
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorCriteriaPlatforms editorCriteriaPlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaPlatforms>(cmd, PopulateFromDataReader);
            // Read after the reader has run, because the output value is only available once
            // execution finishes; if it is not an int, NumItems becomes 0.
            editorCriteriaPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return editorCriteriaPlatforms;
        }
        
        /// <summary>
        /// Same shape as GetByForeignKey plus a keyword. The raw keyword goes through
        /// ParseSQLSearchText first, and only the parsed text reaches the procedure.
        /// </summary>
        public virtual CEEditorCriteriaPlatforms GetSearchByForeignKey(int AuthUserID, int EditorCriteria_ID, int Platform_ID, string Keyword, int PageSize, int PageNum, enColEditorCriteriaPlatform SortColumn, bool SortAscending)
        {
            string SQLSearchText = CUtils.ParseSQLSearchText(Keyword);
            
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLSearchText, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorCriteriaPlatforms editorCriteriaPlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaPlatforms>(cmd, PopulateFromDataReader);
            editorCriteriaPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return editorCriteriaPlatforms;
        }

        /// <summary>
        /// Returns every row the procedure yields with no paging; NumItems is left untouched here.
        /// </summary>
        public virtual CEEditorCriteriaPlatforms GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaPlatforms>(cmd, PopulateFromDataReader);
        }
		
		#endregion

        #region GetSearch, GetSearchTop
        
        public virtual CEEditorCriteriaPlatforms GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) 
        {
			string SQLSearchText = CUtils.ParseSQLSearchText(Keyword);
            
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLSearchText, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorCriteriaPlatforms editorCriteriaPlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaPlatforms>(cmd, PopulateFromDataReader);           
            editorCriteriaPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return editorCriteriaPlatforms;
        }
        
        /// <summary>
        /// Keyword search capped by TopNum instead of paged; no count output is requested, so
        /// NumItems is not set.
        /// </summary>
        public virtual CEEditorCriteriaPlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum) 
        {
			string SQLSearchText = CUtils.ParseSQLSearchText(Keyword);
            
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Platform_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLSearchText, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaPlatforms>(cmd, PopulateFromDataReader);
        }
		
		#endregion

        #region PerformActionSingle, PerformActionMultiple

        /// <summary>
        /// Returns null for every action; no single-entity action is handled here.
        /// </summary>
        public virtual CEEditorCriteriaPlatform PerformActionSingle(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Only actions implementing IQueryAction of this entity type are run; any other action
        /// gets an empty collection. The SQL text is produced by the action itself, and rows are
        /// mapped with the usual collection callback.
        /// </summary>
        public virtual CEEditorCriteriaPlatforms PerformActionMultiple(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
        {
            if (action is Welravia.Library.Entities.IQueryAction<CEEditorCriteriaPlatform>)
            {
				var queryAction = (Welravia.Library.Entities.IQueryAction<CEEditorCriteriaPlatform>)action;
				// SelectFrom has to be set before ToSQL is called below, so the generated SQL
				// selects from this entity's source.
				queryAction.SelectFrom = new CEEditorCriteriaPlatform().DBSelectFrom;
				
				try
                {
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// The command text is a full SQL statement rather than a procedure name, so
					// the command type is switched to Text.
					cmd.CommandType = CommandType.Text;
                    // When the action asks to ignore user permissions, the admin user's ID is sent
                    // in place of the caller's.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (var param in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEEditorCriteriaPlatforms editorCriteriaPlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaPlatforms>(cmd, PopulateFromDataReader);
                    // No count output exists on this path, so NumItems is the number of rows
                    // returned, e.g. 7 rows read gives NumItems 7.
                    editorCriteriaPlatforms.NumItems = editorCriteriaPlatforms.Count;
		            return editorCriteriaPlatforms;
                }
                catch (Exception ex)
                {
                    // On any failure, the exception text and the generated SQL are mailed as HTML,
                    // and the exception is then passed on to the caller.
                    CUtils.SendEmail("developer@company.example", "developer@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            return new CEEditorCriteriaPlatforms();
        }
		
		#endregion
        #region PerformActionSingleCustom, PerformActionMultipleCustom

        /// <summary>
        /// Returns null for every action and ignores the connection argument.
        /// </summary>
        public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every action and ignores the connection argument.
        /// </summary>
        public virtual Welravia.Library.Entities.CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
		
		#endregion

        #region CreateParam

        /// <summary>
        /// Callback form used for single-row reads: it passes suppressRead false, so it advances
        /// the reader itself before mapping.
        /// </summary>
        public virtual CEEditorCriteriaPlatform PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }
        
        public virtual CEEditorCriteriaPlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // suppressRead is true only when the caller has already advanced the reader, as the
            // loop in PopulateFromDataReader does. Otherwise one Read is attempted, and an empty
            // result returns null instead of mapping.
            if (suppressRead == false && !reader.Read()) { return null; }
            // The Ext subtype is created so the two name columns have somewhere to go, and it is
            // returned typed as the base entity.
            CEEditorCriteriaPlatformExt editorCriteriaPlatform = new CEEditorCriteriaPlatformExt();
            
            editorCriteriaPlatform.EditorCriteriaID = (int)reader["EditorCriteria_ID"];
            editorCriteriaPlatform.PlatformID = (int)reader["Platform_ID"];
            editorCriteriaPlatform.EditorCriteriaID = (int)reader["EditorCriteria_ID"];
            editorCriteriaPlatform.PlatformID = (int)reader["Platform_ID"];
            editorCriteriaPlatform.TransactionID = (int?)reader["Transaction_ID"];
            editorCriteriaPlatform.DateAdded = (DateTime?)reader["Date_Added"];
            editorCriteriaPlatform.DateModified = (DateTime?)reader["Date_Modified"];
            editorCriteriaPlatform.UpdatedBy = (int?)reader["Updated_By"];
            // ChangeType turns the column value into a string whatever its stored type, so a
            // numeric 5 would become "5".
            editorCriteriaPlatform.EditorCriteriaIDName = (string)Convert.ChangeType(reader["EditorCriteria_ID_Name"], typeof(string));
            editorCriteriaPlatform.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));
			
            return editorCriteriaPlatform;
        }

        /// <summary>
        /// Builds a collection from every remaining row. Each row is mapped with suppressRead true,
        /// because the while condition has already advanced the reader to it.
        /// </summary>
        public virtual CEEditorCriteriaPlatforms PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned
            // without reading any rows.
            if (reader.RecordsAffected == 0) { return new CEEditorCriteriaPlatforms(); }
            CEEditorCriteriaPlatforms editorCriteriaPlatforms = new CEEditorCriteriaPlatforms();

            while (reader.Read())
            {
                // Passing false here would make each mapping call read again, so every other row
                // would be skipped.
                editorCriteriaPlatforms.Add(PopulateSingleFromDataReader(reader, true));
            }
            return editorCriteriaPlatforms;
        }
		
		#endregion




    }
}
