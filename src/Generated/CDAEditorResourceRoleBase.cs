namespace Base.Data.DataAccess.Generated
{
	#region Using Directives

	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;

	using Welravia.Library.Utils;
	using Welravia.Library.Entities;
	using Welravia.Web.Utils;
	using Base.Business.Entities;

	#endregion Using Directives


	///-------------------------------------------------------------------
	/// <summary>
	///  Contains Data Access methods for Base.Business.Entities.CEEditorResourceRole class.
	/// </summary>
	///-------------------------------------------------------------------
	public class CDAEditorResourceRoleBase
	{
				/// <summary>
		///  Saves given the CEEditorResourceRole entity by either calling insert or update stored procedure
		/// </summary>
		/// <param name = "EditorResourceRole">CDAEditorResourceRole where entity is insert/updated</param>
		/// <param name = "AuthUserID">AuthUserID User who is performing this data access</param>
		/// <param name = "cnnTx">an existing transaction that should be used</param>
		/// <returns></returns>
		public virtual CEEditorResourceRole Save(int AuthUserID, CEEditorResourceRole EditorResourceRole, CConnectionTx cnnTx)
		{
			// From here on only the returned object is used, so Commit, Rollback and Close below
			// all act on whatever GetConnectionTx hands back, not necessarily the argument as
			// passed.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			// Set to true only after Commit succeeds, so a throw from building the command,
			// running it or committing makes the finally block roll back; Close runs in every
			// case.
			bool success = false;
			try
			{							
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourceRole.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", EditorResourceRole.RoleID, SqlDbType.Int));
				// InputOutput, so the entity's current TransactionID goes in and the procedure's
				// value comes back out, read after execution below.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceRole.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));				
				
				CDataCommon.ExecuteNonQuery(cmd);
				
				// ForceInt falls back to 0, so a null or unconvertible output value leaves the
				// entity with TransactionID 0 rather than its old value.
				EditorResourceRole.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);				
				
				cnnTx.Commit(); success = true;
			}
			finally { if(!success) { cnnTx.Rollback(); } cnnTx.Close(); }
			
			return EditorResourceRole;
		}

				/// <summary>
		///  Delete given the CEEditorResourceRole entity
		/// </summary>
		/// <param name = "EditorResourceRole">CEEditorResourceRole which will be deleted.</param>
		/// <param name = "AuthUserID">AuthUserID User who is performing this data access</param>
		/// <param name = "cnnTx">an existing transaction that should be used</param>		
		/// <returns></returns>
		public virtual void Delete(int AuthUserID, CEEditorResourceRole EditorResourceRole, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			bool success = false;
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceRole.TransactionID, SqlDbType.Int));		
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourceRole.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", EditorResourceRole.RoleID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				
				cnnTx.Commit(); success = true;
			}
			finally { if(!success) { cnnTx.Rollback(); } cnnTx.Close(); }
		}
		
		/// <summary>
		///  Deletes each entity of the given CEEditorResourceRoles collection
		/// </summary>
		/// <param name = "AuthUserID">AuthUserID User who is performing this data access</param>
		/// <param name = "EditorResourceRoles">CEEditorResourceRoles which will be deleted.</param>
		/// <param name = "cnnTx">an existing transaction that should be used</param>
		/// <returns></returns>
		public virtual void Delete(int AuthUserID, CEEditorResourceRoles EditorResourceRoles, CConnectionTx cnnTx)
		{
			// The whole collection shares one transaction: if the third of five deletes throws,
			// the first two are rolled back as well. An empty collection runs no command and just
			// commits.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			bool success = false;
			try
			{
				foreach (CEEditorResourceRole eEditorResourceRole in EditorResourceRoles)
				{
					// A new command per item, since each delete binds its own key and
					// TransactionID values.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", eEditorResourceRole.TransactionID, SqlDbType.Int));
					
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", eEditorResourceRole.ResourceID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", eEditorResourceRole.RoleID, SqlDbType.Int));    
					CDataCommon.ExecuteNonQuery(cmd);
					
				}
				cnnTx.Commit(); success = true;
			}
			finally { if(!success) { cnnTx.Rollback(); } cnnTx.Close(); }
		}

				//---------------------------------------------------------------
		// Generated System Defined Finder
		//---------------------------------------------------------------
		
		/// <summary>
		/// Gets by primary key
		/// </summary>
        public virtual CEEditorResourceRole GetByPrimaryKey(int AuthUserID, int Resource_ID ,int Role_ID)
        {						
			// No transaction is used for reads. When no row matches, the single-row populate
			// returns null, so callers must handle a null entity.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceRole>(cmd, PopulateSingleFromDataReader);
        }																		
		
		/// <summary>
		/// Gets by foreign key
		/// </summary>
        public virtual CEEditorResourceRoles GetByForeignKey(int AuthUserID, int Resource_ID ,int Role_ID, int FilterCategoryID, enColEditorResourceRole SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryID", FilterCategoryID, SqlDbType.Int));
			// The enum is sent as its integer value, so the procedure's sort switch must match
			// enColEditorResourceRole's numbering.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Seeded with 0 and marked InputOutput so the procedure can report the total row count
			// across all pages, not just the rows in this page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEditorResourceRoles eEditorResourceRoles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceRoles>(cmd, PopulateFromDataReader);
            // Read only after the reader has been consumed, because SqlClient fills output
            // parameters once the result set has been fully read. Falls back to 0 if nothing comes
            // back.
            eEditorResourceRoles.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return eEditorResourceRoles;
        }
        
		/// <summary>
		/// Gets Search By Foreign Key
		/// </summary>
		public virtual CEEditorResourceRoles GetSearchByForeignKey(int AuthUserID, int Resource_ID, int Role_ID, int FilterCategoryID, string Keyword, int PageSize, int PageNum, enColEditorResourceRole SortColumn, bool SortAscending)
        {
			// The keyword is bound in its parsed form, so the procedure never sees the raw user
			// text.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryID", FilterCategoryID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
				
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));	
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));		
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorResourceRoles eEditorResourceRoles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceRoles>(cmd, PopulateFromDataReader);
            eEditorResourceRoles.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return eEditorResourceRoles;
        }
						
		#region Generated Finders
				
		/// <summary>
		/// Gets all entity items
		/// </summary>
		public virtual CEEditorResourceRoles GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceRoles>(cmd, PopulateFromDataReader);
		}		
		
		/// <summary>
		/// Gets search results
		/// </summary>
		/// <param name = "Keyword">Keyword to be searched from EditorResource_Role</param>
		/// <param name = "AuthUserID">AuthUserID User who is performing this data access</param>
		/// <returns></returns>
		public virtual CEEditorResourceRoles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// Same keyword parsing as the other search methods, so all search procedures get input
			// in one form.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorResourceRoles eEditorResourceRoles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceRoles>(cmd, PopulateFromDataReader);
			eEditorResourceRoles.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return eEditorResourceRoles;
		}				
		
		/// <summary>
		/// Gets search by top results
		/// </summary>
		/// <param name = "Keyword">Keyword to be searched from EditorResource_Role</param>
		/// <param name = "AuthUserID">AuthUserID User who is performing this data access</param>
		/// <returns></returns>
		public virtual CEEditorResourceRoles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResource_Role_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceRoles>(cmd, PopulateFromDataReader);
		}

		#endregion        

		#region Generated Action Methods

		/// <summary>
		/// Performs Single Entity action given the ServiceCommand passed as a parameter and based on the ServiceCommand.Action property
		/// </summary>
		public virtual CEEditorResourceRole PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Performs Multiple Entity action given the ServiceCommand passed as a parameter and based on the ServiceCommand.Action property
		/// </summary>
		public virtual CEEditorResourceRoles PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if(action is IQueryAction<CEEditorResourceRole>)
			{
				IQueryAction<CEEditorResourceRole> queryCommand = (IQueryAction<CEEditorResourceRole>)action;
				// SelectFrom must be set before ToSQL is called, since the generated text is built
				// from it and is used both for the command and for the error mail.
				queryCommand.SelectFrom = new CEEditorResourceRole().DBSelectFrom;
				
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(queryCommand.ToSQL());
					cmd.CommandType = CommandType.Text;		
					// When the query asks to ignore user permission, the admin user's ID is bound
					// in place of the caller's, so the query runs with admin visibility.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (queryCommand.IgnoreUserPermission)? CDAUser.GetAdminUserID(): AuthUserID, SqlDbType.Int));
					
					// Parameters are added in the order given, after @Auth_User_ID; a query
					// parameter also named @Auth_User_ID would clash with it.
					foreach (CSQLParam param in queryCommand.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					
					CEEditorResourceRoles eEditorResourceRoles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceRoles>(cmd, PopulateFromDataReader);
					// NumItems here is only the number of rows returned, unlike the paged finders
					// where the procedure reports the overall total.
					eEditorResourceRoles.NumItems = eEditorResourceRoles.Count;
					return eEditorResourceRoles;
				}
				catch (Exception ex)
				{
					// The mail carries both the exception text and the generated SQL, so the
					// failing statement can be rerun. The error is then rethrown to the caller.
					CUtils.SendEmail("dev.support@mail.example", "dev.support@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryCommand.ToSQL(), true, null, "");
					throw;
				}
			}
			
			// Reached when the action is not a query action; callers then get a collection,
			// never null.
			return new CEEditorResourceRoles();
		}

		#endregion Generated Action Methods

		#region CustomAction

		/// <summary>
		/// Performs Single Entity action (with Custom Connection) given the ServiceCommand passed as a parameter and based on the ServiceCommand.Action property
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Performs Multiple Entity action (with Custom Connection) given the ServiceCommand passed as a parameter and based on the ServiceCommand.Action property
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		#endregion CustomAction
		
		///<summary>
		///  Populates a single entity instance from a DataReader object
		///  DataReader object's Read method should already have been called.
		///  This method is normally called from GetByPrimaryKey and GetAll methods
		///
		///</summary>
		/// <param name = "Reader">A SqlDataReader object that is already Read (Read methods called)</param>
		/// <returns>EditorResourceRole entity.</returns>
		public virtual CEEditorResourceRole PopulateSingleFromDataReader(CSafeDataReader reader)
		{		
			// Performs its own Read, so it only fits callers expecting at most one row, such as
			// GetByPrimaryKey.
			return PopulateSingleFromDataReader(reader, false);
		}
		
		///<summary>
		///  Populates a single entity instance from a DataReader object
		///
		///</summary>
		/// <param name = "Reader">A SqlDataReader object that is already Read (Read methods called)</param>
		/// <param name = "SuppressRead">Suppress Reader.Read method, set this to true if Read method has been already called</param>
		/// <returns>EditorResourceRole entity.</returns>
		public virtual CEEditorResourceRole PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// suppressRead is true when the caller has already advanced the reader, as the list
			// populate does. Otherwise one Read is done here and null is returned when there is no
			// row.
			if (!suppressRead && !reader.Read())
				return null;
			
			// An extended entity instance is created but returned as the base type, so callers can
			// downcast when they need the extra members.
			CEEditorResourceRole eEditorResourceRole = new CEEditorResourceRoleExt();					
			eEditorResourceRole.ResourceID = (int)reader["Resource_ID"];
			eEditorResourceRole.RoleID = (int)reader["Role_ID"];
			
			eEditorResourceRole.ResourceID = (int)reader["Resource_ID"];
			eEditorResourceRole.RoleID = (int)reader["Role_ID"];			
			eEditorResourceRole.TransactionID = (int?)reader["Transaction_ID"];
			eEditorResourceRole.DateAdded = (DateTime?)reader["Date_Added"];
			eEditorResourceRole.DateModified = (DateTime?)reader["Date_Modified"];
			eEditorResourceRole.UpdatedBy = (int?)reader["Updated_By"];
			
			// Convert.ChangeType is used for the display name columns rather than a direct cast,
			// so a non-string column value is converted instead of throwing an invalid cast.
			eEditorResourceRole.ResourceIDName = (string)Convert.ChangeType(reader["Resource_ID_Name"], typeof(string));			
			
			eEditorResourceRole.RoleIDName = (string)Convert.ChangeType(reader["Role_ID_Name"], typeof(string));			
			
			return eEditorResourceRole;
		}

		///<summary>
		///  Creates a new instance of the CEEditorResourceRole class and populates it with the content of the SqlDataReader. 
		///</summary>
		/// <param name = "Reader">SqlDataReader to be used.</param>
		/// <returns>A CEEditorResourceRole entity.</returns>
		public virtual CEEditorResourceRoles PopulateFromDataReader(CSafeDataReader reader)
		{			
			// Only an exact 0 returns early. Any other value, including the -1 that SqlClient
			// reports for plain SELECT statements, falls through to the read loop.
			if (reader.RecordsAffected == 0) return new CEEditorResourceRoles();
			
			CEEditorResourceRoles eEditorResourceRoles = new CEEditorResourceRoles();
			
			// Each row is passed with suppressRead true, because Read has already advanced the
			// reader to that row; reading again would skip every other row.
			while (reader.Read())
			{
				eEditorResourceRoles.Add(PopulateSingleFromDataReader(reader, true));
			}			
			
			return eEditorResourceRoles;
		}
	}
}
