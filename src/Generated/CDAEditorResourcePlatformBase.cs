/*
 * A data-access class that calls SQL Server stored procedures to save, delete and read records
 * keyed by a resource ID and a platform ID, and maps result rows into entity objects. Save and
 * both Delete methods run on a CConnectionTx. On success they commit; on any exception they roll
 * back and rethrow; in every case they close the connection in finally. Read methods build a
 * parameterized command and pass it to CDataCommon.ExecuteSafeDataReader with one of the two
 * Populate methods as the row-mapping callback. The paged reads then copy the total count from the
 * @NumItems output parameter. PerformActionMultiple runs SQL text generated by a query action
 * instead of a stored procedure.
 */
namespace Base.Data.DataAccess.Generated
{
    using System;
    using Base.Business.Entities;
    using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;

    /// <summary>
    /// The class holds no fields, so every call builds its own SqlCommand, and any connection state
    /// travels only through the CConnectionTx argument.
    /// </summary>
    public class CDAEditorResourcePlatformBase
    {
        /// <summary>
        /// Sends the entity's resource, platform and transaction IDs to the save procedure. It
        /// returns the same instance it was given, with TransactionID overwritten by the value the
        /// procedure sends back, so the caller's object is changed in place.
        /// </summary>
        public virtual CEEditorResourcePlatform Save(int AuthUserID, CEEditorResourcePlatform EditorResourcePlatform, CConnectionTx cnnTx)
        {
	        // The argument is replaced by whatever GetConnectionTx returns for it, and the rest of
	        // the method commits, rolls back and closes that returned object.
	        cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
	        try
	        {
		        System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourcePlatform.ResourceID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorResourcePlatform.PlatformID, System.Data.SqlDbType.Int));
                // The parameter is InputOutput, so the entity's current transaction ID goes in and
                // the procedure's value comes back out through the same parameter.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourcePlatform.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// ForceInt is given 0 as its fallback, so a missing output leaves TransactionID at
				// 0. Commit runs only after the output is read, so an exception in either step
				// still reaches the rollback path.
				EditorResourcePlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0); cnnTx.Commit();

	        }
	        catch (Exception ex)
	        {
		        // Rollback comes before the rethrow, so the caller sees the exception only after
		        // the transaction has been undone.
		        cnnTx.Rollback();
		        throw ex;
		    }
		    finally
		    {
		        // This runs on both success and failure, so Close always follows either Commit or
		        // Rollback.
		        cnnTx.Close();
            }

            return EditorResourcePlatform;
        }

        /// <summary>
        /// Deletes the link named by the entity's resource and platform IDs. Unlike in Save, the
        /// transaction ID is a plain input here, so nothing is written back to the entity.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorResourcePlatform EditorResourcePlatform, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_Delete", cnnTx);
	        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
	        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourcePlatform.TransactionID, System.Data.SqlDbType.Int));
	        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourcePlatform.ResourceID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorResourcePlatform.PlatformID, System.Data.SqlDbType.Int));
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
        /// Deletes every item in the collection on one CConnectionTx, with a single Commit after
        /// the loop. A failure partway through skips that Commit and calls Rollback instead. An
        /// empty collection runs no command but still commits.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorResourcePlatforms EditorResourcePlatforms, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEEditorResourcePlatform EditorResourcePlatform in EditorResourcePlatforms)
                {
                    // A fresh command is built for each item, and every one is bound to the same
                    // cnnTx.
                    System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourcePlatform.TransactionID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourcePlatform.ResourceID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorResourcePlatform.PlatformID, System.Data.SqlDbType.Int));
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
        /// Returns null when the procedure yields no row, because the one-argument
        /// PopulateSingleFromDataReader reads first and returns null on an empty reader.
        /// </summary>
        public virtual CEEditorResourcePlatform GetByPrimaryKey(int AuthUserID, int Resource_ID, int Platform_ID)
        {
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, System.Data.SqlDbType.Int));
            // The method group resolves to the one-argument overload, which is the one matching
            // the reader callback's signature.
            return CDataCommon.ExecuteSafeDataReader(cmd , PopulateSingleFromDataReader);
		}

        public virtual CEEditorResourcePlatforms GetByForeignKey(int AuthUserID, int Resource_ID, int Platform_ID, int FilterCategoryID, enColEditorResourcePlatform SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryID", FilterCategoryID, System.Data.SqlDbType.Int));
 			// The enum is bound as Int, so the procedure receives the enum's underlying integer
 			// value.
 			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // The parameter is seeded with 0 and marked InputOutput so the procedure can write the
            // total row count back into it.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0 , System.Data.SqlDbType.Int , System.Data.ParameterDirection.InputOutput));
            CEEditorResourcePlatforms EditorResourcePlatforms = CDataCommon.ExecuteSafeDataReader(cmd , PopulateFromDataReader);
            // A SqlCommand fills its output parameters only after its data reader is closed, so
            // this is read after ExecuteSafeDataReader returns. If the procedure leaves the value
            // unset, the ForceInt fallback makes NumItems 0.
            EditorResourcePlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorResourcePlatforms;
        }

        /// <summary>
        /// Same paged and counted shape as GetByForeignKey, with a keyword added to the filter.
        /// </summary>
        public virtual CEEditorResourcePlatforms GetSearchByForeignKey(int AuthUserID, int Resource_ID, int Platform_ID, int FilterCategoryID, string Keyword, int PageSize, int PageNum, enColEditorResourcePlatform SortColumn , bool SortAscending)
        {
			// The keyword goes through CUtils.ParseSQLSearchText first, and only the returned text
			// is bound to @Keyword.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryID", FilterCategoryID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0 , System.Data.SqlDbType.Int , System.Data.ParameterDirection.InputOutput));
            CEEditorResourcePlatforms EditorResourcePlatforms = CDataCommon.ExecuteSafeDataReader(cmd , PopulateFromDataReader);
            EditorResourcePlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorResourcePlatforms;
        }

        /// <summary>
        /// Unpaged read of every row the procedure returns for this user; NumItems is not set here.
        /// </summary>
        public virtual CEEditorResourcePlatforms GetAll(int AuthUserID)
        {
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd , PopulateFromDataReader);

        }
        
        public virtual CEEditorResourcePlatforms GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0 , System.Data.SqlDbType.Int , System.Data.ParameterDirection.InputOutput));
            CEEditorResourcePlatforms EditorResourcePlatforms = CDataCommon.ExecuteSafeDataReader(cmd , PopulateFromDataReader);
            EditorResourcePlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorResourcePlatforms;
        }
        public virtual CEEditorResourcePlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Platform_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns null for every action in this class; real handling comes only from an override.
        /// </summary>
        public virtual CEEditorResourcePlatform PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }
        /// <summary>
        /// Only an action that is an IQueryAction over this entity type is executed, and its mapped
        /// rows are returned.
        /// </summary>
        public virtual CEEditorResourcePlatforms PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if(action is IQueryAction<CEEditorResourcePlatform>)
            {
                IQueryAction<CEEditorResourcePlatform> queryAction = (IQueryAction<CEEditorResourcePlatform>)action;
                // SelectFrom is set before ToSQL is called, so the generated SQL selects from this
                // entity's DBSelectFrom source.
                queryAction.SelectFrom = new CEEditorResourcePlatform().DBSelectFrom;
                try
                {
                    System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The command type is Text rather than a procedure because the command holds
                    // the SQL generated by the action.
                    cmd.CommandType = System.Data.CommandType.Text;
                    // @Auth_User_ID is always added. It gets the ID from CDAUser.GetAdminUserID
                    // when the action sets IgnoreUserPermission, and the caller's AuthUserID
                    // otherwise.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
                    // Each parameter the action declares is bound with its own name, value and
                    // database type.
                    foreach(CSQLParam param in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEEditorResourcePlatforms entities = CDataCommon.ExecuteSafeDataReader(cmd , PopulateFromDataReader);
                    // No server-side total exists for this path, so NumItems is simply the number
                    // of rows mapped; for example, 7 rows returned gives NumItems 7.
                    entities.NumItems = entities.Count;
                    return entities;
                }
                catch (Exception ex)
                {
                    // Errors are emailed with the exception and the generated SQL and then
                    // rethrown, so the caller can tell a failure from no matches.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true);
                    throw;
                }
            }
            // Actions that are not queries on this entity land here and get an empty
            // collection.
            return new CEEditorResourcePlatforms();
        }

        /// <summary>
        /// Both custom hooks return null in this class, whatever action or cnnTx is passed.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Reader callback for single-row reads; it advances the reader itself before mapping.
        /// </summary>
        public virtual CEEditorResourcePlatform PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
		/// <summary>
		/// suppressRead is true when the caller has already advanced the reader, as the loop in
		/// PopulateFromDataReader does, so the current row is mapped without skipping one. With
		/// false, the method reads once and returns null if there is no row.
		/// </summary>
		public virtual CEEditorResourcePlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
	        if(!suppressRead && !reader.Read())
	        {
		        return null;
	        }
            // An extended entity instance is built and then returned through the base entity type.
            CEEditorResourcePlatformExt EditorResourcePlatform = new CEEditorResourcePlatformExt();

            EditorResourcePlatform.ResourceID = (int)reader["Resource_ID"];
            EditorResourcePlatform.PlatformID = (int)reader["Platform_ID"];
            EditorResourcePlatform.ResourceID = (int)reader["Resource_ID"];
	        EditorResourcePlatform.PlatformID = (int)reader["Platform_ID"];
	        // These four columns are cast to nullable types, unlike the two ID columns above,
	        // which are cast to plain int.
	        EditorResourcePlatform.TransactionID = (int?)reader["Transaction_ID"];
	        EditorResourcePlatform.DateAdded = (DateTime?)reader["Date_Added"];
	        EditorResourcePlatform.DateModified = (DateTime?)reader["Date_Modified"];
	        EditorResourcePlatform.UpdatedBy = (int?)reader["Updated_By"];
            // Convert.ChangeType turns the display-name columns into strings.
            EditorResourcePlatform.ResourceIDName = (string)Convert.ChangeType(reader["Resource_ID_Name"], typeof(string));
            EditorResourcePlatform.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));
	        return EditorResourcePlatform;
        }

        /// <summary>
        /// Maps every row into a collection. A reader reporting zero records affected returns an
        /// empty collection at once. A reader with no rows also yields an empty collection, because
        /// the loop never runs.
        /// </summary>
        public virtual CEEditorResourcePlatforms PopulateFromDataReader(CSafeDataReader reader)
        {
	        if(reader.RecordsAffected == 0)
	        {
		        return new CEEditorResourcePlatforms();
	        }
            CEEditorResourcePlatforms EditorResourcePlatforms = new CEEditorResourcePlatforms();
	        while(reader.Read())
	        {
		        // Passing true stops PopulateSingleFromDataReader from calling Read again, which
		        // would otherwise skip every other row.
		        EditorResourcePlatforms.Add(PopulateSingleFromDataReader(reader, true));
	        }
	        return EditorResourcePlatforms;
        }

    }
}
