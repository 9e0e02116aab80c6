/*
 * Data access for editor resource records, where each operation runs a stored procedure or
 * generated SQL through CDataCommon and maps the result rows onto CEEditorResource objects. Save
 * and the two Delete overloads use the connection-transaction object returned by
 * CConnectionTx.GetConnectionTx, commit on success, roll back on any exception and close it in
 * every case. The read methods take no transaction and hand their command to ExecuteSafeDataReader
 * together with one of the Populate methods, which turn reader rows into single entities or
 * collections. Paged reads then copy the @NumItems output parameter onto the returned collection.
 */
namespace Base.Data.DataAccess.Generated
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using Welravia.Library.Entities;
	using Welravia.Web.Utils;
	using Welravia.Library.Utils;

	using Base.Business.Entities;

	/// <summary>
	/// Every member is virtual, so a derived data-access class can replace any single operation or
	/// the row mapping while keeping the rest.
	/// </summary>
	public class CDAEditorResourceBase
	{
		public virtual CEEditorResource Save(Int32 AuthUserID, CEEditorResource EditorResource, CConnectionTx cnnTx)
		{
			// The argument is replaced by whatever GetConnectionTx returns; Commit, Rollback and
			// Close below all act on that returned object, not on the caller's original reference.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{	
				// Set Command
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Save", cnnTx);
				// Setup Parameters
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));					
				// @Resource_ID is both sent and read back, so the procedure can write the key it
				// used (for example a newly created one) into this parameter.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResource .ResourceID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorResource .Name, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@RepositoryResource_ID", EditorResource .RepositoryResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", EditorResource .FileID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ThumbnailFile_ID", EditorResource .ThumbnailFileID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", EditorResource .Description, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Restricted_Role", EditorResource .IsRestrictedRole, SqlDbType.Bit));
				// @Transaction_ID is also two-way, so the entity's transaction id is refreshed
				// from whatever the procedure writes into it.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResource .TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				// Execute SP
				CDataCommon.ExecuteNonQuery(cmd);

					// set PK field
					EditorResource.ResourceID = CLibraryUtils.ForceInt(cmd.Parameters["@Resource_ID"].Value,0);
				// Both keys are copied back only after the procedure has run; 0 is the fallback
				// given to ForceInt, so a null output gives 0.
				EditorResource.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit happens only after the output values are copied, so a failure while
				// reading them still takes the Rollback path.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Any exception from building, running or reading the command rolls the work back
				// before it is rethrown to the caller.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				// The connection is closed on both the success and failure paths; the caller gets
				// the updated entity back only on success.
				cnnTx.Close();
			}
			return EditorResource;
		}

		public virtual void Delete(Int32 AuthUserID, CEEditorResource EditorResource, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// Set Command
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Delete", cnnTx);

				// Setup Parameters
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Unlike Save, @Transaction_ID is input-only here, so nothing is read back into
				// the entity after the delete.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResource .TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResource .ResourceID, System.Data.SqlDbType.Int));

				// Execute SP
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
		/// Deletes every item in the collection inside a single transaction: one failing item rolls
		/// back the deletes that already ran, and an empty collection commits without running any
		/// command.
		/// </summary>
		public virtual void Delete(Int32 AuthUserID, CEEditorResources EditorResources, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// A new command is built for each item, so parameters from one delete never carry
				// over to the next.
				foreach (CEEditorResource item in EditorResources)
				{
					// Set Command
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Delete", cnnTx);

					// Setup Parameters
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", item.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", item.ResourceID, System.Data.SqlDbType.Int));

					// Execute SP
					CDataCommon.ExecuteNonQuery(cmd);
				}
				// The single commit after the loop makes the whole batch succeed or fail together.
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
		/// Reads outside any transaction; because PopulateSingleFromDataReader returns null when
		/// the reader has no row, an unknown key gives null rather than an exception.
		/// </summary>
		public virtual CEEditorResource GetByPrimaryKey(Int32 AuthUserID, Int32 Resource_ID)
		{
			// Create SQL Command...
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int)); 
					
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}
		/// <summary>
		/// Nullable foreign keys are passed through as they are, and the filter ints, sort choice
		/// and page settings are handed to the procedure, which does the filtering and paging.
		/// </summary>
		public virtual CEEditorResources GetByForeignKey(int AuthUserID, System.Nullable<int> RepositoryResource_ID, System.Nullable<int> File_ID, System.Nullable<int> ThumbnailFile_ID, int FilterCategoryID, int FilterPlatformID, int IsFilterResourceRoleID, enColEditorResource SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			// Create SQL Command
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@RepositoryResource_ID", RepositoryResource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ThumbnailFile_ID", ThumbnailFile_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryID", FilterCategoryID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID", FilterPlatformID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsFilterResourceRoleID", IsFilterResourceRoleID, SqlDbType.Int));
			// The enum is sent as its integer value, so the procedure must use the same numbering
			// as enColEditorResource.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems starts at 0 and is two-way so the procedure can report the total count
			// across all pages, not just the rows on this page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			// In ADO.NET an output parameter is only filled once its data reader is closed, so
			// @NumItems is read after ExecuteSafeDataReader has finished with the reader.
			var result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			
			//grab numitems output parameter
			result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,0);
			return result;
		}
		/// <summary>
		/// Same as GetByForeignKey plus a keyword; the parameters are added in another order, which
		/// does not matter because a stored-procedure command binds them by name.
		/// </summary>
		public virtual CEEditorResources GetSearchByForeignKey(int AuthUserID, System.Nullable<int> RepositoryResource_ID, System.Nullable<int> File_ID, System.Nullable<int> ThumbnailFile_ID, int FilterCategoryID, int FilterPlatformID, int IsFilterResourceRoleID, string Keyword, int PageSize, int PageNum, enColEditorResource SortColumn, bool SortAscending)
		{
			// The keyword passes through ParseSQLSearchText before it is bound as @Keyword, so the
			// procedure gets the transformed text, not the raw input.
			Keyword = CUtils.ParseSQLSearchText(Keyword);

			// Create SQL Command
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@RepositoryResource_ID", RepositoryResource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ThumbnailFile_ID", ThumbnailFile_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryID", FilterCategoryID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID", FilterPlatformID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsFilterResourceRoleID", IsFilterResourceRoleID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			var result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			
			//grab numitems output parameter
			result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,0);
			return result;
		}

		/// <summary>
		/// Returns every row visible to the user with no paging, so NumItems is not set from an
		/// output parameter here.
		/// </summary>
		public virtual CEEditorResources GetAll(int AuthUserID)
		{
			// Create SQL Command
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			var result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			
			
			return result;
		}
		public virtual CEEditorResources GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);

			// Create SQL Command
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			var result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			
			//grab numitems output parameter
			result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,0);
			return result;
		}
		/// <summary>
		/// Returns at most TopNum matches with no paging or total count, so the collection's
		/// NumItems is left as the reader mapping left it.
		/// </summary>
		public virtual CEEditorResources GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);

			// Create SQL Command
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
		public virtual CEEditorResource PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			// No single-entity action is handled at this level, so any action gives null.
			return null;
		}
		public virtual CEEditorResources PerformActionMultiple(int AuthUserID, IServiceAction action)
		{			
			if (action is IQueryAction<CEEditorResource>)
			{
				var query = (IQueryAction<CEEditorResource>)action;
				// SelectFrom must be set before ToSQL is called so that the generated SQL reads
				// from this entity's DBSelectFrom source.
				query.SelectFrom = new CEEditorResource().DBSelectFrom;

				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand (query.ToSQL ());
					// The command text is the generated SQL itself, not a procedure name, so the
					// command type is switched to Text.
					cmd.CommandType = System.Data.CommandType.Text;
					// When the query asks to ignore user permissions, the admin user id from
					// CDAUser is bound in place of the caller's id.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					foreach (CSQLParam param in query .Params)
					{
						// Each parameter named in the generated SQL is bound with the name, value
						// and database type the query object supplies.
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}

					var result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// Generated queries have no @NumItems output, so the total is simply the
					// number of rows returned; for example 7 rows give NumItems 7.
					result.NumItems = result.Count;
					return result;
				}
				catch (Exception ex)
				{
					// Any failure in the dynamic query is sent by e-mail along with the generated
					// SQL and is then rethrown, so callers can tell an error from no matches.
					CUtils.SendEmail ("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString () + "<br/><br/>" + query.ToSQL (), true);
					throw;
				}
			}

			// This is returned for actions that are not IQueryAction<CEEditorResource>.
			return new CEEditorResources();
		}
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// No custom single action is handled here, so any action gives null.
			return null;
		}
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// No custom multiple action is handled here, so any action gives null.
			return null;
		}
		public virtual CEEditorResource PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			// Default entry point: the reader is advanced first, and a null is returned when no
			// row is left.
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEEditorResource PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// Lets a caller that has already advanced the reader map the current row without
			// moving it again.
			return PopulateSingleFromDataReader(reader, suppressRead, null);
		}

		public virtual CEEditorResource PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEEditorResource EditorResource)
		{
			// With suppressRead false the reader is moved to the next row first; with true the
			// current row is used as it is, which is how PopulateFromDataReader maps rows inside
			// its own Read loop.
			if (!suppressRead && !reader.Read()) { return null; }

			if (EditorResource == null)
			{
				// A new object is created as the Ext subtype, so callers receive a
				// CEEditorResourceExt when no instance was passed in.
				EditorResource = new CEEditorResourceExt();
			}

			
				// These columns map one to one onto the entity's table fields, and each value is
				// cast directly to the property's type.
				EditorResource .ResourceID = (Int32)reader["Resource_ID"];
				EditorResource .Name = (String)reader["Name"];
				EditorResource .RepositoryResourceID = (Nullable<Int32>)reader["RepositoryResource_ID"];
				EditorResource .FileID = (Nullable<Int32>)reader["File_ID"];
				EditorResource .ThumbnailFileID = (Nullable<Int32>)reader["ThumbnailFile_ID"];
				EditorResource .Description = (String)reader["Description"];
				EditorResource .IsRestrictedRole = (Boolean)reader["Is_Restricted_Role"];
				EditorResource .TransactionID = (Nullable<Int32>)reader["Transaction_ID"];
				EditorResource .DateAdded = (Nullable<DateTime>)reader["Date_Added"];
				EditorResource .DateModified = (Nullable<DateTime>)reader["Date_Modified"];
				EditorResource .UpdatedBy = (Nullable<Int32>)reader["Updated_By"];
				// The remaining columns are display values for the related repository resource and
				// files, converted with Convert.ChangeType instead of a direct cast.
				EditorResource .RepositoryResourceFileID = (Int32)Convert.ChangeType(reader["RepositoryResource_File_ID"],typeof(Int32));
				EditorResource .RepositoryResourceFileDisplayName = (String)Convert.ChangeType(reader["RepositoryResource_File_DisplayName"],typeof(String));
				EditorResource .RepositoryResourceIDName = (String)Convert.ChangeType(reader["RepositoryResource_ID_Name"],typeof(String));
				EditorResource .FileIDName = (String)Convert.ChangeType(reader["File_ID_Name"],typeof(String));
				EditorResource .ThumbnailFileIDName = (String)Convert.ChangeType(reader["ThumbnailFile_ID_Name"],typeof(String));
				
			return EditorResource;
		}

		public virtual CEEditorResources PopulateFromDataReader(CSafeDataReader reader)
		{
			// Create return object
			if (reader.RecordsAffected == 0) { return new CEEditorResources(); }
			CEEditorResources EditorResources = new CEEditorResources();

			while (reader.Read())
			{
				// The loop's Read has already moved to the row, so suppressRead is true to stop
				// the single-row mapper from skipping it.
				EditorResources.Add(PopulateSingleFromDataReader(reader, true));
			}

			return EditorResources;
		}
	}
}
