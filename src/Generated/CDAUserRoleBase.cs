using System;
using System.Data;
using Welravia.Library;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Data.SqlClient;
using Base.Business.Entities;
using System.Linq;
using System.Net.Mail;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// DataAccess Object to handle User_Role Data Access Methods.
	///		Generated Time: 8/25/2022 10:17:58 AM
	/// </summary>
	public class CDAUserRoleBase
	{
		#region UserRole Methods
		/// <summary>
		/// Saves a single UserRole object into the database.
		/// </summary>
		/// <param name="UserRole">UserRole object</param>
		/// <param name="AuthUserID">Authorized User ID</param>
		/// <param name="cnnTx">Connection / Transaction Object</param>
		/// <returns>UserRole object</returns>
		public virtual CEUserRole Save(int AuthUserID, CEUserRole UserRole, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				//Create Parameters and Prepare the Stored Procedure Call.
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserRole.UserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", UserRole.RoleID, SqlDbType.Int));
				// Transaction_ID is sent in and read back, so the procedure can replace the value
				// the object carried.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserRole.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				//Execute the Call and update all values		
				CDataCommon.ExecuteNonQuery(cmd);
				// A null or non-integer returned value becomes 0 rather than throwing.
				UserRole.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Committed here because this method owns the connection it got from
				// GetConnectionTx; the finally block closes it on success and failure alike.
				cnnTx.Commit();
				return UserRole;
			}
			catch(Exception exc)
			{
				// Rolls back before rethrowing so a failed save leaves no partial change; note
				// that throw exc resets the stack trace to this line.
				cnnTx.Rollback();
				throw exc;
			}
			finally
			{
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Deletes the current UserRole from the database.
		/// </summary>
		/// <param name="UserRole">UserRole object</param>
		/// <param name="AuthUserID">Authorized User ID</param>		
		/// <param name="cnnTx">Connection / Transaction Object</param>
		public virtual void Delete(int AuthUserID, CEUserRole UserRole, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				//Prepare the Stored Procedure Call
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Delete sends Transaction_ID as input only, so the object's value is not
				// refreshed afterwards.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserRole.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserRole.UserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", UserRole.RoleID, SqlDbType.Int));

				//Execute Delete Command
				CDataCommon.ExecuteNonQuery(cmd);

				cnnTx.Commit();
			}
			catch(Exception exc)
			{
				cnnTx.Rollback();
				throw exc;
			}
			finally
			{
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Deletes the given UserRoles from the database.
		/// </summary>
		/// <param name="UserRoles">UserRole objects</param>
		/// <param name="AuthUserID">Authorized User ID</param>		
		/// <param name="cnnTx">Connection / Transaction Object</param>
		public virtual void Delete(int AuthUserID, CEUserRoles UserRoles, CConnectionTx cnnTx)
		{
			// All deletes share one connection and transaction, so one failing row rolls back
			// every delete already run in this call.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CEUserRole UserRole in UserRoles)
				{
					//Prepare the Stored Procedure Call
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserRole.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserRole.UserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", UserRole.RoleID, SqlDbType.Int));

					//Execute Delete Command
					CDataCommon.ExecuteNonQuery(cmd);
				}

				// Commits once after the loop; an empty list still commits and does nothing.
				cnnTx.Commit();
			}
			catch(Exception exc)
			{
				cnnTx.Rollback();
				throw exc;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		#endregion

		#region UserRole - Data Select Methods
		/// <summary>
		/// Returns a single UserRole object based on it's Primary Key.
		/// </summary>
		/// <param name="User_ID"></param>
		/// <param name="Role_ID"></param>
		/// <param name="AuthUserID">Authorized User ID</param>
		/// <returns>UserRole object, or null if it doesn't exist.</returns>
		public virtual CEUserRole GetByPrimaryKey(int AuthUserID, int User_ID, int Role_ID)
		{
			//Prepare the Stored Procedure Call.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));

			// Returns whatever PopulateSingleFromDataReader yields, which is null when no row
			// matches the key.
			return CDataCommon.ExecuteSafeDataReader<CEUserRole>(cmd, PopulateSingleFromDataReader);
		}

		/// <summary>
		/// Returns a list of all UserRole objects within the database.
		/// </summary>
		/// <param name="AuthUserID">Authorized User ID</param>
		/// <returns>UserRole objects, or empty object if none exist.</returns>
		public virtual CEUserRoles GetByForeignKey(int AuthUserID, int User_ID, int Role_ID, int IsUserDeleted, enColUserRole SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			//Prepare the Stored Procedure Call.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsUserDeleted", IsUserDeleted, SqlDbType.Int));
			// The sort column enum is sent as its integer value, so reordering enColUserRole
			// members changes which column the procedure sorts by.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// NumItems goes in as 0 and comes back holding the total match count across all pages,
			// not just the rows on this page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
		
			CEUserRoles retList = CDataCommon.ExecuteSafeDataReader<CEUserRoles>(cmd, PopulateFromDataReader);
			// Read only after the reader has run, because output parameter values are filled in
			// once the result set is consumed.
			retList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return retList;
		}

		/// <summary>
		/// Returns a list of all UserRole objects within the database.
		/// </summary>
		/// <param name="AuthUserID">Authorized User ID</param>
		/// <returns>UserRole objects, or empty object if none exist.</returns>
		public virtual CEUserRoles GetSearchByForeignKey(int AuthUserID, int User_ID, int Role_ID, int IsUserDeleted, string Keyword, int PageSize, int PageNum, enColUserRole SortColumn, bool SortAscending)
		{
			// The keyword is passed through ParseSQLSearchText before binding, and it always
			// travels as a parameter, never inside the SQL text.
			string SearchText = CUtils.ParseSQLSearchText(Keyword);

			//Prepare the Stored Procedure Call.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsUserDeleted", IsUserDeleted, SqlDbType.Int));
			// Sent as VarChar, so the keyword is bound as a non-Unicode string.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchText, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
		
			CEUserRoles retList = CDataCommon.ExecuteSafeDataReader<CEUserRoles>(cmd, PopulateFromDataReader);
			retList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return retList;
		}

		/// <summary>
		/// Returns a list of all UserRole objects within the database.
		/// </summary>
		/// <param name="AuthUserID">Authorized User ID</param>
		/// <returns>UserRole objects, or empty object if none exist.</returns>
		public virtual CEUserRoles GetAll(int AuthUserID)
		{
			//Prepare the Stored Procedure Call.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));

			// GetAll takes no paging, so NumItems is left unset on the returned list.
			return CDataCommon.ExecuteSafeDataReader<CEUserRoles>(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Returns a list of all UserRole objects within the database.
		/// </summary>
		/// <param name="AuthUserID">Authorized User ID</param>
		/// <returns>UserRole objects, or empty object if none exist.</returns>
		public virtual CEUserRoles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string SearchText = CUtils.ParseSQLSearchText(Keyword);

			//Prepare the Stored Procedure Call.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchText, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEUserRoles retList = CDataCommon.ExecuteSafeDataReader<CEUserRoles>(cmd, PopulateFromDataReader);
			retList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return retList;
		}

		/// <summary>
		/// Returns a list of all UserRole objects within the database.
		/// </summary>
		/// <param name="AuthUserID">Authorized User ID</param>
		/// <returns>UserRole objects, or empty object if none exist.</returns>
		public virtual CEUserRoles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string SearchText = CUtils.ParseSQLSearchText(Keyword);

			//Prepare the Stored Procedure Call.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_Role_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchText, SqlDbType.VarChar));
			// TopNum caps the number of rows the procedure returns; no NumItems total is read for
			// this call.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEUserRoles>(cmd, PopulateFromDataReader);
		}
		#endregion

		#region UserRole - Data Action Methods

		///Single Action
		/// <summary>
		/// Performs a single select, insert, update or delete action
		/// </summary>
		/// <param name="AuthUserID">Authorized UserID</param>
		/// <param name="action">UserRole ServiceAction Request</param>
		/// <returns>UserRole</returns>
		public virtual CEUserRole PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			// Always returns null; no single action is handled here.
			return null;
		}

		///Multiple Action
		/// <summary>
		/// Performs a generic query statement against the database.
		/// </summary>
		/// <param name="AuthUserID">Authorized UserID</param>
		/// <param name="action">UserRole QueryAction Request</param>
		/// <returns>UserRole objects with select properties loaded.</returns>
		public virtual CEUserRoles PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Only typed query actions are run; any other action type skips the database.
			if (action is IQueryAction<CEUserRole>)
			{
				IQueryAction<CEUserRole> qry = (IQueryAction<CEUserRole>)action;
				// The select-from clause always comes from a new entity and replaces anything the
				// caller set, so ToSQL always builds against the UserRole source.
				qry.SelectFrom = new CEUserRole().DBSelectFrom;

				try
				{	
					//Prepare the Stored Procedure Call.
					SqlCommand cmd = CDataCommon.GetNewCommand(qry.ToSQL());
					cmd.CommandType = System.Data.CommandType.Text;
					// When the query asks to ignore user permission, the admin user ID from
					// CDAUser is sent in place of the caller's ID, so the query runs with admin
					// rights.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qry.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
		
					foreach (CSQLParam param in qry.Params)
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

					CEUserRoles objList = CDataCommon.ExecuteSafeDataReader<CEUserRoles>(cmd, PopulateFromDataReader);					
					// No paging output parameter exists for dynamic queries, so NumItems is just
					// the count of loaded rows, for example 7 rows gives NumItems 7.
					objList.NumItems = objList.Count;
					return objList;
				}
            	catch (Exception exc)
            	{
            	    // A failed dynamic query has the exception and the generated SQL e-mailed,
            	    // then is rethrown so the caller never mistakes a failure for no matches.
            	    CUtils.SendEmail("errors@company.example", "errors@company.example", "", "Dynamic SQL Error", exc + "<br/><br/>" + qry.ToSQL(), true, null, "");
            	    throw;
            	}
			}					     
			// Actions that are not IQueryAction of CEUserRole end here and return an empty
			// list, never null.
			return new CEUserRoles();
		}
		#endregion

		#region UserRole - Data Action Methods (Custom)

		///Single Action
		/// <summary>
		/// Performs a single select, insert, update or delete action
		/// </summary>
		/// <param name="AuthUserID">Authorized UserID</param>
		/// <param name="action">UserRole ServiceAction Request</param>
		/// <param name="cnnTx">UserRole Connection Object, if in transaction</param>
		/// <returns>UserRole</returns>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion

		#region UserRole - Data Action Methods (Custom)
		/// <summary>
		/// Performs a generic query statement against the database.
		/// </summary>
		/// <param name="AuthUserID">Authorized UserID</param>
		/// <param name="action">UserRole QueryAction Request</param>
		/// <param name="cnnTx">Connection Object, if in transaction</param>
		/// <returns>Entity array with select properties loaded.</returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) 
		{  
			return null;
		}
		#endregion

		#region UserRole - Populate Methods

		public virtual CEUserRole PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEUserRole PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
				// With suppressRead true the caller has already advanced the reader, so this
				// method reads only the current row and never moves it; the list loader relies on
				// that to avoid skipping every other row.
				if(!suppressRead && !reader.Read())
					return null;

				CEUserRoleExt UserRole = new CEUserRoleExt();
				UserRole.UserID = (int) reader["User_ID"];
				UserRole.RoleID = (int) reader["Role_ID"];

				// These two fields are assigned again from the same columns, so the second
				// assignment leaves the values unchanged.
				UserRole.UserID = (int) reader["User_ID"];
				UserRole.RoleID = (int) reader["Role_ID"];
				// The nullable casts expect the safe reader to hand back null rather than DBNull
				// for empty columns; a plain cast of DBNull to int? would throw.
				UserRole.TransactionID = (int?) reader["Transaction_ID"];
				UserRole.DateAdded = (DateTime?) reader["Date_Added"];
				UserRole.DateModified = (DateTime?) reader["Date_Modified"];
				UserRole.UpdatedBy = (int?) reader["Updated_By"];

				// Convert.ChangeType turns the column value into a string, so a non-string column
				// value still loads as text.
				UserRole.RoleIDName = (string) Convert.ChangeType(reader["Role_ID_Name"], typeof(string));			
			return UserRole;
		}

		public virtual CEUserRoles PopulateFromDataReader(CSafeDataReader reader)
		{
			// Returns an empty list before reading whenever the reader reports zero affected
			// records, so no row is read in that case.
			if(reader.RecordsAffected == 0)
				return new CEUserRoles();

			CEUserRoles objList = new CEUserRoles();
			while(reader.Read())
				objList.Add(PopulateSingleFromDataReader(reader, true));

			return objList;
		}		
		#endregion

	}
}
