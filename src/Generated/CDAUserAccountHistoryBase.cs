/*
 * Reads and writes user account history records through stored procedures and maps the result rows
 * onto CEUserAccountHistory objects. Save and both Delete overloads run inside the CConnectionTx
 * returned by GetConnectionTx. They commit on success, roll back and rethrow on failure, and close
 * the connection in finally. Read methods build a procedure command and pass the reader to
 * PopulateFromDataReader or PopulateSingleFromDataReader; the paged variants also copy the
 * server's total from the @NumItems InputOutput parameter. PerformActionMultiple runs SQL text
 * that a query action generates instead of a named procedure.
 */
using System;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Data.SqlClient;

namespace Base.Data.DataAccess.Generated
{
	public class CDAUserAccountHistoryBase
	{
		public virtual CEUserAccountHistory Save(int AuthUserID, CEUserAccountHistory UserAccountHistory, CConnectionTx cnnTx)
		{
			// cnnTx is replaced by whatever GetConnectionTx returns for the argument, and the
			// Commit, Rollback and Close below all act on that returned object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_Save", cnnTx);
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserAccountHistory.UserID, System.Data.SqlDbType.Int));
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Num_Failed_Login", UserAccountHistory.NumFailedLogin, System.Data.SqlDbType.Int));
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Is_Account_Locked", UserAccountHistory.IsAccountLocked, System.Data.SqlDbType.Bit));
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Locked_On", UserAccountHistory.LockedOn, System.Data.SqlDbType.DateTime));
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Last_Password_Reset", UserAccountHistory.LastPasswordReset, System.Data.SqlDbType.DateTime));
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserAccountHistory.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmdOC);
				// Values are copied back onto the passed entity, which is then returned, so the
				// caller sees the Transaction_ID the procedure wrote to its InputOutput parameter;
				// 0 is the fallback handed to ForceInt.
				UserAccountHistory.UserID = CLibraryUtils.ForceInt(cmdOC.Parameters["@User_ID"].Value, 0);
				UserAccountHistory.TransactionID = CLibraryUtils.ForceInt(cmdOC.Parameters["@Transaction_ID"].Value, 0);
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				cnnTx.Rollback();
				// Rollback runs before the exception propagates, and the finally block still
				// closes the connection afterwards.
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			return UserAccountHistory;
		}
		public virtual void Delete(int AuthUserID, CEUserAccountHistory UserAccountHistory, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_Delete", cnnTx);
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				// The row is identified by both Transaction_ID and User_ID taken from the entity,
				// so both must be set on it.
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserAccountHistory.TransactionID, System.Data.SqlDbType.Int));
				cmdOC.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserAccountHistory.UserID, System.Data.SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmdOC);
				cnnTx.Commit();
			}
			catch(Exception ex)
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
		/// Every item is deleted with its own command on the same cnnTx, and Commit runs only once
		/// after the loop. A failure on any item therefore reaches the single Rollback for the
		/// whole batch. An empty collection issues no commands but still commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEUserAccountHistorys UserAccountHistorys, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CEUserAccountHistory UserAccountHistory in UserAccountHistorys)
				{
					SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_Delete", cnnTx);
					cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserAccountHistory.TransactionID, System.Data.SqlDbType.Int));
					cmdOC.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserAccountHistory.UserID, System.Data.SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmdOC);
				}
				cnnTx.Commit();
			}
			catch(Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		public virtual CEUserAccountHistory GetByPrimaryKey(int AuthUserID, int User_ID)
		{
			SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_GetByPrimaryKey");
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
			// PopulateSingleFromDataReader reads the first row only, so this returns null when no
			// row matches User_ID.
			return CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateSingleFromDataReader);
		}
		public virtual CEUserAccountHistorys GetByForeignKey(int AuthUserID, int User_ID, enColUserAccountHistory SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_GetByForeignKey");
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// @NumItems starts at 0 and is overwritten by the procedure with the total number of
			// matching rows, not just the rows on the requested page.
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEUserAccountHistorys oItems = CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFromDataReader);
			oItems.NumItems = CLibraryUtils.ForceInt(cmdOC.Parameters["@NumItems"].Value, 0);
			return oItems;
		}
		/// <summary>
		/// Unlike GetByForeignKey, the arguments and the bound parameters here put PageSize and
		/// PageNum before SortColumn and SortAscending, so watch the order when calling or editing.
		/// </summary>
		public virtual CEUserAccountHistorys GetSearchByForeignKey(int AuthUserID, int User_ID, string Keyword, int PageSize, int PageNum, enColUserAccountHistory SortColumn, bool SortAscending)
		{
			// The keyword is passed through ParseSQLSearchText before binding; the same step is
			// used in GetSearch and GetSearchTop.
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_GetSearchByForeignKey");
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.VarChar));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEUserAccountHistorys oItems = CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFromDataReader);
			oItems.NumItems = CLibraryUtils.ForceInt(cmdOC.Parameters["@NumItems"].Value, 0);
			return oItems;
		}
		public virtual CEUserAccountHistorys GetAll(int AuthUserID)
		{
			SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_GetAll");
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFromDataReader);
		}
		public virtual CEUserAccountHistorys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_GetSearch");
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.VarChar));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEUserAccountHistorys oItems = CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFromDataReader);
			oItems.NumItems = CLibraryUtils.ForceInt(cmdOC.Parameters["@NumItems"].Value, 0);
			return oItems;
		}
		public virtual CEUserAccountHistorys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmdOC = CDataCommon.GetNewCommand("gsp_User_AccountHistory_GetSearchTop");
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.VarChar));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFromDataReader);
		}
		public virtual CEUserAccountHistory PerformActionSingle(int AuthUserID, IServiceAction action)
		{

			// Returns null for every action, so callers must handle a null result.
			return null;
		}
		public virtual CEUserAccountHistorys PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Any action that is not a query for this entity type falls through to an empty
			// collection at the end.
			if (action is IQueryAction<CEUserAccountHistory>)
			{
				IQueryAction<CEUserAccountHistory> actionQuery = (IQueryAction<CEUserAccountHistory>)action;
				// SelectFrom must be set before ToSQL is called so the generated text selects from
				// this entity's source.
				actionQuery.SelectFrom = new CEUserAccountHistory().DBSelectFrom;
				try
				{
					SqlCommand cmdOC = CDataCommon.GetNewCommand(actionQuery.ToSQL());
					// CommandType.Text is needed because the command text is a full SQL statement
					// rather than a procedure name.
					cmdOC.CommandType = System.Data.CommandType.Text;
					// When the action asks to ignore user permission, the admin user ID from
					// CDAUser is bound in place of the caller's ID.
					cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (actionQuery.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), System.Data.SqlDbType.Int));
					// Parse the params
					foreach (CSQLParam p in actionQuery.Params)
					{
						cmdOC.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
					}
					CEUserAccountHistorys oItems = CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFromDataReader);
					// NumItems here is simply the count of rows returned, because this SQL reports
					// no separate total.
					oItems.NumItems = oItems.Count;
					return oItems;
				}
				catch (Exception e)
				{
					// The exception text and the generated SQL are emailed, and the bare throw
					// rethrows the original exception unchanged.
					CUtils.SendEmail("developer@company.example", "developer@company.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + actionQuery.ToSQL(), true, null, "");
					throw;
				}
				
			}
			return new CEUserAccountHistorys();
		}
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			// Returns null for every action; PerformActionMultipleCustom below does the same.
			return null;
		}
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			return null;
		}
		public virtual CEUserAccountHistory PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// suppressRead is true when the caller has already advanced the reader, as the loop in
		/// PopulateFromDataReader does. With false, this method calls Read itself and returns null
		/// when there is no row. The object created is a CEUserAccountHistoryExt typed as the base
		/// entity.
		/// </summary>
		public virtual CEUserAccountHistory PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead)
				if (!reader.Read())
					return null;
			CEUserAccountHistory oItem = new CEUserAccountHistoryExt();
			oItem.UserID = (int)reader["User_ID"];
			oItem.UserID = (int)reader["User_ID"];
			// Nullable casts are used for columns the entity holds as nullable, while
			// Is_Account_Locked, Date_Added and Date_Modified are cast to non-nullable types.
			oItem.NumFailedLogin = (int?)reader["Num_Failed_Login"];
			oItem.IsAccountLocked = (bool)reader["Is_Account_Locked"];
			oItem.LockedOn = (DateTime?)reader["Locked_On"];
			oItem.LastPasswordReset = (DateTime?)reader["Last_Password_Reset"];
			oItem.TransactionID = (int?)reader["Transaction_ID"];
			oItem.DateAdded = (DateTime)reader["Date_Added"];
			oItem.DateModified = (DateTime)reader["Date_Modified"];
			oItem.UpdatedBy = (int?)reader["Updated_By"];
			return oItem;
		}
		public virtual CEUserAccountHistorys PopulateFromDataReader(CSafeDataReader reader)
		{
			CEUserAccountHistorys oItems = new CEUserAccountHistorys();
			// A reader that reports zero records affected produces an empty collection without any
			// Read call.
			if (reader.RecordsAffected == 0)
				return oItems;
			while (reader.Read())
			{
				// Passing true stops PopulateSingleFromDataReader from calling Read again, which
				// would skip every other row.
				CEUserAccountHistory oItem = PopulateSingleFromDataReader(reader, true);
				oItems.Add(oItem);
			}
			return oItems;
		}
	}
}
