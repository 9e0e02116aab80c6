/*
 * Reads and writes event–platform link rows through the gsp_Event_Platform_* stored procedures,
 * and through dynamic SQL built by query actions. Save and both Delete overloads pass the supplied
 * CConnectionTx through GetConnectionTx, run their command or commands, commit, roll back and
 * rethrow on any exception, and close it in finally. Read methods build a command without a
 * connection argument and pass it to CDataCommon.ExecuteSafeDataReader, with
 * PopulateFromDataReader or PopulateSingleFromDataReader as the row mapper. Paged reads then copy
 * the @NumItems output into the returned collection. Every public member is virtual, so a derived
 * class can replace any step.
 */
#region Using Directives

using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using Base.Business.Entities;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;

#endregion

namespace Base.Data.DataAccess.Generated {
	public class CDAEventPlatformBase {

		/// <summary>
		/// Returns the same instance it was given, after updating its TransactionID from the
		/// procedure's output.
		/// </summary>
		public virtual CEEventPlatform Save(Int32 AuthUserID, CEEventPlatform EventPlatform, CConnectionTx cnnTx) {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", EventPlatform.EventID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EventPlatform.PlatformID, SqlDbType.Int));
				// InputOutput sends the entity's current TransactionID and lets the procedure
				// return a new one in the same parameter.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EventPlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// The output is read only after ExecuteNonQuery has run; 0 is passed to ForceInt
				// as the fallback value.
				EventPlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit comes after the TransactionID is copied back, so the entity holds the new
				// value by the time the save is committed.
				cnnTx.Commit();
			}
			catch (Exception ex) {
				cnnTx.Rollback();
				throw (ex);
			}
			finally {
				cnnTx.Close();
			}
			return EventPlatform;
		}

		/// <summary>
		/// Sends TransactionID together with both key columns; the matching is left to the
		/// procedure.
		/// </summary>
		public virtual void Delete(Int32 AuthUserID, CEEventPlatform EventPlatform, CConnectionTx cnnTx) {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EventPlatform.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", EventPlatform.EventID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EventPlatform.PlatformID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			}
			catch (Exception ex) {
				cnnTx.Rollback();
				throw (ex);
			}
			finally {
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Every item is deleted through the same cnnTx, with one Commit after the loop. An
		/// exception at any item skips that Commit and calls Rollback.
		/// </summary>
		public virtual void Delete(Int32 AuthUserID, CEEventPlatforms EventPlatforms, CConnectionTx cnnTx) {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				// An empty collection runs no command, but Commit is still called.
				foreach(CEEventPlatform EventPlatform in EventPlatforms) {
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EventPlatform.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", EventPlatform.EventID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EventPlatform.PlatformID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				// Commit runs once after all the items, so items deleted before a failing one are
				// still inside the work that Rollback acts on.
				cnnTx.Commit();
			}
			catch (Exception ex) {
				cnnTx.Rollback();
				throw (ex);
			}
			finally {
				cnnTx.Close();
			}
		}

		/// <summary>
		/// PopulateSingleFromDataReader reads at most one row, so the result is null when the
		/// procedure returns none, and only the first row is used if it returns several.
		/// </summary>
		public virtual CEEventPlatform GetByPrimaryKey(Int32 AuthUserID, int Event_ID, int Platform_ID) {
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			// Passing the one-argument overload lets the mapper call Read itself.
			return CDataCommon.ExecuteSafeDataReader<CEEventPlatform>(cmd, PopulateSingleFromDataReader);
		}

		/// <summary>
		/// SortColumn is sent as its integer enum value. PageSize and PageNum go to the procedure
		/// unchanged, and any paging happens there.
		/// </summary>
		public virtual CEEventPlatforms GetByForeignKey(Int32 AuthUserID, int Event_ID, int Platform_ID, enColEventPlatform SortColumn, Boolean SortAscending, Int32 PageSize, Int32 PageNum) {
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Seeded with 0 and overwritten by the procedure with the total match count, which can
			// be larger than the page returned.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEventPlatforms oEventPlatforms = CDataCommon.ExecuteSafeDataReader<CEEventPlatforms>(cmd, PopulateFromDataReader);
			// SqlClient fills output parameters only after the data reader is closed, so this runs
			// after ExecuteSafeDataReader returns rather than inside the mapper.
			oEventPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return oEventPlatforms;
		}

		/// <summary>
		/// The argument order differs from GetByForeignKey: paging comes before sorting here, so
		/// callers passing arguments by position must follow this signature.
		/// </summary>
		public virtual CEEventPlatforms GetSearchByForeignKey(Int32 AuthUserID, int Event_ID, int Platform_ID, string Keyword, Int32 PageSize, Int32 PageNum, enColEventPlatform SortColumn, Boolean SortAscending) {
			// The keyword is passed through ParseSQLSearchText before it is bound as a VarChar
			// parameter.
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEventPlatforms oEventPlatforms = CDataCommon.ExecuteSafeDataReader<CEEventPlatforms>(cmd, PopulateFromDataReader);
			oEventPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return oEventPlatforms;
		}

		public virtual CEEventPlatforms GetAll(Int32 AuthUserID) {
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEventPlatforms>(cmd, PopulateFromDataReader);
		}

		public virtual CEEventPlatforms GetSearch(Int32 AuthUserID, string Keyword, Int32 PageSize, Int32 PageNum) {
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEventPlatforms oEventPlatforms = CDataCommon.ExecuteSafeDataReader<CEEventPlatforms>(cmd, PopulateFromDataReader);
			oEventPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return oEventPlatforms;
		}

		/// <summary>
		/// TopNum limits the rows in the procedure itself; like GetAll, this sets no NumItems.
		/// </summary>
		public virtual CEEventPlatforms GetSearchTop(Int32 AuthUserID, string Keyword, Int32 TopNum) {
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_Event_Platform_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEventPlatforms>(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Returns null for every action.
		/// </summary>
		public virtual CEEventPlatform PerformActionSingle(int AuthUserID, IServiceAction action) {
			return (null);
		}

		public virtual CEEventPlatforms PerformActionMultiple(int AuthUserID, IServiceAction action) {
			// Only query actions build SQL here; any other action type gets an empty collection
			// rather than null or an exception.
			if (action is IQueryAction<CEEventPlatform>) {
				IQueryAction<CEEventPlatform> queryAction = (IQueryAction<CEEventPlatform>)action;
				// SelectFrom has to be set before ToSQL is called, because the generated text is
				// built from it.
				queryAction.SelectFrom = new CEEventPlatform().DBSelectFrom;
				try {
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					cmd.CommandType = CommandType.Text;

					// When the action asks to ignore permissions, the admin user ID from CDAUser
					// is bound in place of the caller's ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", ((queryAction.IgnoreUserPermission) ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
					foreach (CSQLParam param in queryAction.Params) {
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CEEventPlatforms EventPlatforms = CDataCommon.ExecuteSafeDataReader<CEEventPlatforms>(cmd, PopulateFromDataReader);
					// Dynamic queries return no total count, so NumItems is the number of rows
					// actually read; for example, 25 rows give 25 even if more would match without
					// paging.
					EventPlatforms.NumItems = EventPlatforms.Count;
					return EventPlatforms;
				} catch (Exception ex) {
					// The exception is rethrown after the mail is sent, so callers can tell a
					// failed query from one that matched nothing.
					CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true);
					throw;
				}
			}
			return new CEEventPlatforms();
		}

		/// <summary>
		/// Returns null for every input.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}

		/// <summary>
		/// Returns null for every input.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}

		/// <summary>
		/// Used as the mapper for single-row reads; it advances the reader itself.
		/// </summary>
		public virtual CEEventPlatform PopulateSingleFromDataReader(CSafeDataReader reader) {
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// suppressRead is true when the caller has already called Read and positioned the reader
		/// on a row; otherwise this method reads once and returns null at the end of the data.
		/// </summary>
		public virtual CEEventPlatform PopulateSingleFromDataReader(CSafeDataReader reader, Boolean suppressRead) {
			if (!suppressRead && !reader.Read())
				return null;

			// A CEEventPlatformExt is created and returned as CEEventPlatform, so callers see the
			// base type unless they cast.
			CEEventPlatformExt oEventPlatform = new CEEventPlatformExt();
			oEventPlatform.EventID = (Int32)reader["Event_ID"];
			oEventPlatform.PlatformID = (Int32)reader["Platform_ID"];
			oEventPlatform.EventID = (Int32)reader["Event_ID"];
			oEventPlatform.PlatformID = (Int32)reader["Platform_ID"];
			// The audit columns are cast to nullable types, unlike the two key columns above.
			oEventPlatform.TransactionID = (Int32?)reader["Transaction_ID"];
			oEventPlatform.DateAdded = (DateTime?)reader["Date_Added"];
			oEventPlatform.DateModified = (DateTime?)reader["Date_Modified"];
			oEventPlatform.UpdatedBy = (Int32?)reader["Updated_By"];
			// The two name columns are converted with Convert.ChangeType instead of a direct cast.
			oEventPlatform.EventIDName = (String)Convert.ChangeType(reader["Event_ID_Name"], typeof(String));
			oEventPlatform.PlatformIDName = (String)Convert.ChangeType(reader["Platform_ID_Name"], typeof(String));

			return oEventPlatform;
		}

		/// <summary>
		/// Builds the whole collection by reading rows in a loop and handing each one to the
		/// single-row mapper.
		/// </summary>
		public virtual CEEventPlatforms PopulateFromDataReader(CSafeDataReader reader) {
			// A zero RecordsAffected count returns an empty collection without calling Read.
			if (reader.RecordsAffected == 0)
				return new CEEventPlatforms();

			CEEventPlatforms oEventPlatforms = new CEEventPlatforms();
			while (reader.Read()) {
				// suppressRead must be true here because this loop has already advanced the
				// reader. With rows A, B and C, passing false would make the mapper read again, so
				// it would fill from B after the loop read A and skip rows.
				oEventPlatforms.Add(PopulateSingleFromDataReader(reader, true));
			}
			return oEventPlatforms;
		}
	}
}
