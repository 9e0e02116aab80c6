/*
 * Maps File entities to SQL Server stored procedures and back. Save and both Delete overloads
 * share one pattern: they get a connection/transaction from CConnectionTx.GetConnectionTx, run
 * their commands, commit on success, roll back and rethrow on failure, and close in finally. The
 * read methods build a command with no transaction and hand it, with a population delegate, to
 * CDataCommon.ExecuteSafeDataReader. The paged reads then copy the @NumItems output into the
 * collection. PerformActionMultiple runs SQL text produced by an IQueryAction, and all reads map
 * rows through the same reader population methods at the end.
 */
using System;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Data.SqlClient;
using System.Data;
using Welravia.Library.Entities;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// DAC class for seamless File class serialized to database
    /// </summary>	
    public class CDAFileBase
    {	
	
        /// <summary>
        /// Save File data
        /// </summary>
        public virtual CEFile Save(int AuthUserID, CEFile File, CConnectionTx cnnTx)
        {
			// The parameter is replaced by whatever GetConnectionTx returns, and every later
			// command plus the Commit, Rollback and Close calls go through that returned object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			    // InputOutput lets the procedure send back the ID, which is read at the step after
			    // execution so that a newly inserted row's ID reaches the caller's object.
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File.FileID, SqlDbType.Int, ParameterDirection.InputOutput));
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", File.Name, SqlDbType.NVarChar));
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@Extension", File.Extension, SqlDbType.NVarChar));
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@Size", File.Size, SqlDbType.BigInt));
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_External", File.IsExternal, SqlDbType.Bit));
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@External_Link", File.ExternalLink, SqlDbType.NVarChar));
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@MD5", File.MD5, SqlDbType.NVarChar));
			    // Transaction_ID is also InputOutput here, unlike in Delete where it is input
			    // only, so Save refreshes it on the entity.
			    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", File.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // Return output parameters to business object
                		    File.FileID = CLibraryUtils.ForceInt(cmd.Parameters["@File_ID"].Value, 0);
		    File.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// Commit runs only after both output values are copied; if ExecuteNonQuery throws,
				// control jumps to the catch and Commit never runs.
				cnnTx.Commit();
                
			}
			catch (Exception e)
            {
				// Rollback comes before the rethrow, and the finally block still closes the
				// connection on both the success and the failure path.
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
            
			// The returned object is the same instance that was passed in, now carrying the FileID
			// and TransactionID set by the procedure.
			return File;
            
        }
	
		/// <summary>
		/// This method deletes File data based on passed in ID
		/// </summary>
		public virtual void Delete(int AuthUserID, CEFile File, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Both the entity's TransactionID and its FileID are sent with the delete.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", File.TransactionID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File.FileID, System.Data.SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(cmd);
                
				cnnTx.Commit();
				return;
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}
	
		/// <summary>
		/// This method deletes a collection of Files based on list of File IDs
		/// </summary>
		public virtual void Delete(int AuthUserID, CEFiles Files, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				// All deletes run on the one cnnTx and commit once after the loop, so a failure on
				// any item calls Rollback once for the whole call. An empty collection runs no
				// command and still commits.
				foreach (CEFile File in Files)
				{
                    // A new command is built for each item so that each delete gets its own fresh
                    // parameter set.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", File.TransactionID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File.FileID, System.Data.SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmd);
                    
				}
				cnnTx.Commit();
				return;
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}
	
		/// <summary>
		/// This method returns a File by a primary key
		/// </summary>
		public virtual CEFile GetByPrimaryKey(int AuthUserID, int File_ID)
		{						
			// The command is built without a cnnTx, so this read is not part of the Save/Delete
			// commit and rollback pattern.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
						cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, System.Data.SqlDbType.Int));
			// The one-argument PopulateSingleFromDataReader advances the reader itself and returns
			// null when the procedure yields no row.
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}
	
		/// <summary>
		/// This method returns a File by a foreign key FilterBridgeFileItemID,FilterBridgeTypeID
		/// </summary>
        public virtual CEFiles GetByForeignKey(int AuthUserID, int IsExternal, int FilterBridgeFileItemID, int FilterBridgeTypeID, string SearchExternalMD5, int IsExternalLinkSearch, enColFile SortColumn, bool SortAscending, int PageSize, int PageNum)
        {						
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsExternal", IsExternal, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterBridgeFileItemID", FilterBridgeFileItemID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterBridgeTypeID", FilterBridgeTypeID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchExternalMD5", SearchExternalMD5, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsExternalLinkSearch", IsExternalLinkSearch, System.Data.SqlDbType.Int));
			// The enColFile value is sent as an Int, so the procedure receives the enum's numeric
			// value.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));									
			// @NumItems is seeded with 0 and is read only after ExecuteSafeDataReader returns.
			// This lets the procedure report a total count that is separate from the rows on the
			// requested page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEFiles Files = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Files.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Files;
        }
	
		/// <summary>
		/// This method returns the Files that match a particular search
		/// for the entire entity and not by page
		/// </summary>
        public virtual CEFiles GetSearchByForeignKey(int AuthUserID, int IsExternal, int FilterBridgeFileItemID, int FilterBridgeTypeID, string SearchExternalMD5, int IsExternalLinkSearch, string Keyword, int PageSize, int PageNum, enColFile SortColumn, bool SortAscending)
        {
			// The keyword goes through ParseSQLSearchText before it becomes a parameter, as it
			// does in GetSearch and GetSearchTop.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsExternal", IsExternal, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterBridgeFileItemID", FilterBridgeFileItemID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterBridgeTypeID", FilterBridgeTypeID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchExternalMD5", SearchExternalMD5, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsExternalLinkSearch", IsExternalLinkSearch, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// Stored procedure parameters are bound by name, so this order differing from
			// GetByForeignKey has no effect.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEFiles Files = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Files.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Files;
        }
	
    	/// <summary>
		/// This method returns the all Files based on your security
		/// </summary>	
		public virtual CEFiles GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			// There is no paging and no count output here; the collection comes straight from
			// PopulateFromDataReader.
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
	
		/// <summary>
		/// This method returns the Files that match a particular search
		/// </summary>	
		public virtual CEFiles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{			
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEFiles Files = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            Files.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return Files;
		}
	
    	/// <summary>
		/// This method returns the Files that match a particular search
		/// </summary>	
		public virtual CEFiles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_File_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.NVarChar));
			// TopNum is passed to the procedure as the row limit, and NumItems is not set on the
			// result.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
    
        // Generic Method Declarations

        public virtual CEFile PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // Every action gets null here.
            return null;
        }

		/// <summary>
		/// Runs ad hoc SQL built by a query action and maps the rows to Files; any other action
		/// type yields an empty collection.
		/// </summary>
		public virtual CEFiles PerformActionMultiple(int AuthUserID, IServiceAction action)
		{			
			if (action is IQueryAction<CEFile>)
			{
				IQueryAction<CEFile> queryAction = (IQueryAction<CEFile>)action;
				// SelectFrom must be set before ToSQL is called, because the generated SQL is
				// built from it; it is taken from a fresh CEFile's DBSelectFrom.
				queryAction.SelectFrom = (new CEFile()).DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// CommandType.Text is needed because ToSQL returns SQL text rather than a
					// procedure name.
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the admin user ID from CDAUser replaces
					// the caller's ID for @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each CSQLParam is added with its own name, value and DB type, so the names
					// must match the placeholders in the generated SQL.
					foreach (CSQLParam param in queryAction.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CEFiles Files = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// There is no count output for dynamic SQL, so NumItems is simply the number
					// of rows returned; for example, 7 rows give NumItems 7.
					Files.NumItems = Files.Count;
					return Files;
				}
				catch (Exception e)
				{
					// The exception text and the generated SQL are e-mailed, and the exception is
					// then rethrown. Callers can therefore tell a failure apart from no matching
					// rows.
					CUtils.SendEmail("sqlerrors@notify.example", "sqlerrors@notify.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
					throw;
				}
			}
			
            // This is what any action that is not an IQueryAction<CEFile> gets.
            return new CEFiles();
		}

        // Generic Custom Method Declarations

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Every action gets null here.
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Every action gets null here.
            return null;
        }

        #region "DataReader Population Methods"

        /// <summary>
        /// Takes a data reader and populates a File object
        /// </summary>
        public virtual CEFile PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Passes suppressRead as false, so the reader is advanced once before the mapping.
            return PopulateSingleFromDataReader(reader, false);
        }

		/// <summary>
		/// Takes a data reader and populates a File object. Reader passed in should already be ready to read
		/// </summary>
		public virtual CEFile PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// With suppressRead true, the caller must already have called Read and positioned the
			// reader on a row. Otherwise a false Read, meaning no row, returns null.
			if (!suppressRead && !reader.Read()) return null;
			
			// The object created is a CEFileExt, so callers receive the derived type through the
			// CEFile reference.
			CEFile File = new CEFileExt();
			
				    // Column names must match the procedures' result sets, and the casts need
				    // values of exactly these types. For example, an int in Size would fail,
				    // because a boxed int cannot be unboxed as long?.
				    File.FileID = (int)reader["File_ID"];
				File.Name = (string)reader["Name"];
				File.Extension = (string)reader["Extension"];
				File.Size = (long?)reader["Size"];
				File.IsExternal = (bool)reader["Is_External"];
				File.ExternalLink = (string)reader["External_Link"];
				File.MD5 = (string)reader["MD5"];
				File.TransactionID = (int?)reader["Transaction_ID"];
				File.DateAdded = (DateTime)reader["Date_Added"];
				File.DateModified = (DateTime)reader["Date_Modified"];
				File.UpdatedBy = (int?)reader["Updated_By"];	
		    
			return File;
		}

		/// <summary>
		/// Takes a CSafeDataReader and populates a collection of File objects
		/// </summary>
		public virtual CEFiles PopulateFromDataReader(CSafeDataReader reader)
		{
			// When RecordsAffected reports 0, an empty collection is returned without reading. Any
			// other value, including -1, goes on to the row loop.
			if (reader.RecordsAffected == 0)
			{
				return new CEFiles();
			}

			CEFiles Files = new CEFiles();
			// Each Read moves to the next row. PopulateSingleFromDataReader is then called with
			// suppressRead true so that it does not advance again, which would skip every other
			// row.
			while (reader.Read())
			{
				Files.Add(PopulateSingleFromDataReader(reader, true));
			}
			return Files;
		}

        #endregion
    }	
}
