/*
 * Moves situation–rationale link records between the database and CEEditorSituationRationale
 * entities. Write methods (Save and both Delete overloads) resolve a CConnectionTx, run one or
 * more stored procedures on it, then commit, or roll back and rethrow, and always close it. Read
 * methods build a command without a transaction, hand it to CDataCommon.ExecuteSafeDataReader with
 * PopulateSingleFromDataReader or PopulateFromDataReader as the row mapper, and copy any @NumItems
 * output into the result. PerformActionMultiple runs caller-built SQL through the same mapper,
 * while the other PerformAction methods return null.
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
	/// This  (CDAEditorSituationRationaleBase) encapsulates all of the data access methods (Create, Read, Update, Delete)
	/// </summary>
	public class CDAEditorSituationRationaleBase
		{

		//-------------------------------------------
		//Save
		//-------------------------------------------
		public virtual CEEditorSituationRationale Save(int AuthUserID, CEEditorSituationRationale EditorSituationRationale, CConnectionTx cnnTx)
			{
			// The connection returned here is the one the rest of the method commits, rolls back
			// and closes, so a caller who passes its own cnnTx should expect those calls to be
			// made on it.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
				{
				SqlCommand   cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_Save",cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",         AuthUserID,                                 SqlDbType.Int));
				// The link is keyed by the Situation_ID and Rationale_ID pair. Display_Order and
				// the transaction value are the only other data sent.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID",			EditorSituationRationale.SituationID,        SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID",			EditorSituationRationale.RationaleID,        SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order",			EditorSituationRationale.DisplayOrder,        SqlDbType.Int));
				// InputOutput sends the entity's current TransactionID and lets the procedure
				// write back a new one, which is copied onto the entity after execution.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",		EditorSituationRationale.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);
				// ForceInt turns the returned parameter object into an int before it is stored, so
				// the caller sees the procedure's value on the same instance it passed in.
				EditorSituationRationale.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

				// Commit runs only if the procedure did not throw. Otherwise the catch rolls back,
				// and finally closes the connection on both paths.
				cnnTx.Commit();
				}
			catch (Exception e) { cnnTx.Rollback(); throw e;}
			finally { cnnTx.Close(); }

			// The same instance that was passed in is returned, now carrying the updated
			// TransactionID. No new entity is created.
			return EditorSituationRationale;

			}


		//-------------------------------------------
		//Delete
		//-------------------------------------------
		public virtual void Delete(int AuthUserID, CEEditorSituationRationale EditorSituationRationale, CConnectionTx cnnTx)
			{
			// The connection is resolved here as in Save. This delete commits on its own after one
			// procedure call.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
				{
				SqlCommand   cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_Delete",cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",		AuthUserID,								SqlDbType.Int));
				// TransactionID is input-only here. It is sent alongside the key pair, but nothing
				// is read back after the delete.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",	EditorSituationRationale.TransactionID,						SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID",		EditorSituationRationale.SituationID,						SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID",		EditorSituationRationale.RationaleID,						SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(cmd);

				cnnTx.Commit();
				}
			catch (Exception e) { cnnTx.Rollback(); throw e;}
			finally { cnnTx.Close(); }
			}


		//-------------------------------------------
		//Delete
		//-------------------------------------------
		public virtual void Delete(int AuthUserID, CEEditorSituationRationales EditorSituationRationales, CConnectionTx cnnTx)
			{
			// One connection covers every item in the collection, unlike calling the single-item
			// Delete in a loop, which would commit once per item.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
				{
				// An empty collection runs no procedure, but Commit is still called on the
				// resolved connection.
				foreach (CEEditorSituationRationale EditorSituationRationale in EditorSituationRationales)
					{
					// A fresh command is built for each item, so parameters from one row never
					// carry into the next.
					SqlCommand   cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_Delete",cnnTx);

					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",		AuthUserID,								SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",	EditorSituationRationale.TransactionID,						SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID",		EditorSituationRationale.SituationID,						SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID",		EditorSituationRationale.RationaleID,						SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmd);
					}

				// Commit happens once, after the last item. If any item throws, the earlier
				// deletes were issued on the same connection and Rollback is called instead.
				cnnTx.Commit();
				}
			catch (Exception e) { cnnTx.Rollback(); throw e;}
			finally { cnnTx.Close(); }

			}


		//-------------------------------------------
		//GetByPrimaryKey
		//-------------------------------------------
		public virtual CEEditorSituationRationale GetByPrimaryKey(int AuthUserID, int Situation_ID, int Rationale_ID)
			{
			// No connection transaction is passed, so this read runs outside any transaction
			// opened by the write methods.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",			AuthUserID,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID",			Situation_ID,		SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID",			Rationale_ID,		SqlDbType.Int));

			// The one-argument PopulateSingleFromDataReader overload reads only the first row. It
			// yields null when the procedure returns no rows.
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
			}


		//-------------------------------------------
		//GetByForeignKey
		//-------------------------------------------
		public virtual CEEditorSituationRationales GetByForeignKey(int AuthUserID, int Situation_ID, int Rationale_ID, int FilterClassificationID, int FilterScenarioGroupID, int FilterPlatformID, enColEditorSituationRationale SortColumn, bool SortAscending, int PageSize, int PageNum)
			{
			// Situation_ID and Rationale_ID act as foreign-key filters here, together with the
			// three Filter IDs, sorting and paging values.
			SqlCommand	cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",				AuthUserID,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID",				Situation_ID,		SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID",				Rationale_ID,		SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID",  FilterClassificationID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterScenarioGroupID",    FilterScenarioGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID",         FilterPlatformID, SqlDbType.Int));
			// The enColEditorSituationRationale value is sent as an Int parameter. Its numeric
			// value, not its name, selects the sort column.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",				SortColumn,		SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",			SortAscending,	SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize",					PageSize,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum",					PageNum,			SqlDbType.Int));
			// @NumItems is seeded with 0 and declared InputOutput so the procedure can return a
			// count alongside the row set.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems",					0,           SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorSituationRationales EditorSituationRationales = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			// The output value is read only after the reader has been consumed, since SQL Server
			// delivers output parameters once the result set is done.
			EditorSituationRationales.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

			return EditorSituationRationales;
			}


		//-------------------------------------------
		//GetSearchByForeignKey
		//-------------------------------------------
		public virtual CEEditorSituationRationales GetSearchByForeignKey(int AuthUserID, int Situation_ID, int Rationale_ID, int FilterClassificationID, int FilterScenarioGroupID, int FilterPlatformID, string Keyword, int PageSize, int PageNum, enColEditorSituationRationale SortColumn, bool SortAscending)
			{
			// The raw keyword is passed through ParseSQLSearchText before binding, and only the
			// processed text reaches @Keyword.
			string		keyword   = CUtils.ParseSQLSearchText(Keyword);
 			// The signature places PageSize and PageNum before SortColumn, unlike GetByForeignKey,
 			// so positional callers must match each method's own order.
 			SqlCommand	cmd		  = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_GetSearchByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",				AuthUserID,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID",				Situation_ID,		SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID",				Rationale_ID,		SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID",   FilterClassificationID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterScenarioGroupID",    FilterScenarioGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID",         FilterPlatformID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",					keyword,			SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize",					PageSize,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum",					PageNum,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",				SortColumn,		SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",			SortAscending,	SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems",					0,           SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorSituationRationales EditorSituationRationales = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			EditorSituationRationales.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

			return EditorSituationRationales;
			}

		
		//-------------------------------------------
		//GetAll
		//-------------------------------------------
		public virtual CEEditorSituationRationales GetAll(int AuthUserID)
			{
			// Returns every row the procedure yields for the user, with no paging. NumItems is
			// left unset on the result.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_GetAll");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",		AuthUserID,			SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			}

		//-------------------------------------------
		//GetSearch
		//-------------------------------------------
		public virtual CEEditorSituationRationales GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
			{
			// Keyword-only search with paging. The same text processing and @NumItems round trip
			// as the foreign-key search apply.
			string keyword = CUtils.ParseSQLSearchText(Keyword);
 			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_GetSearch");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",		AuthUserID,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",			keyword,			SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize",			PageSize,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum",			PageNum,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems",			0,           SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorSituationRationales EditorSituationRationales = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			EditorSituationRationales.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

			return EditorSituationRationales;
			}


		//-------------------------------------------
		//GetSearchTop
		//-------------------------------------------
		public virtual CEEditorSituationRationales GetSearchTop(int AuthUserID, string Keyword, int TopNum)
			{
			// TopNum is passed to the procedure as the row limit instead of page values, and no
			// count is read back.
			string keyword = CUtils.ParseSQLSearchText(Keyword);
 			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Rationale_GetSearchTop");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",		AuthUserID,			SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",			keyword,			SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum",			TopNum,				SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			}


		//-------------------------------------------
		//PopulateSingleFromDataReader
		//-------------------------------------------
		public virtual CEEditorSituationRationale PopulateSingleFromDataReader(CSafeDataReader reader)
			{
			// Reads the next row itself before mapping it. This is the form used as the mapper for
			// single-entity lookups.
			return PopulateSingleFromDataReader(reader, false);
			}


		//-------------------------------------------
		//PopulateSingleFromDataReader
		//-------------------------------------------
		public virtual CEEditorSituationRationale PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
			{
			// Also reads the next row itself unless suppressRead is true, and always builds a new
			// entity because it passes null.
			return PopulateSingleFromDataReader(reader, suppressRead, null);
			}

		
		//-------------------------------------------
		//PopulateSingleFromDataReader
		//-------------------------------------------
		public virtual CEEditorSituationRationale PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEEditorSituationRationale EditorSituationRationale)
			{
			// suppressRead is true when the caller has already advanced the reader, as
			// PopulateFromDataReader does in its loop. Reading again here would skip a row.
			if (!suppressRead)
				{
				// Without suppressRead, an exhausted reader ends the mapping with null, and no
				// entity is created.
				if (!reader.Read()) return null;
				}

			// When no entity is supplied, a CEEditorSituationRationaleExt is created. A supplied
			// entity has its fields overwritten in place.
			if (EditorSituationRationale == null)	EditorSituationRationale = new CEEditorSituationRationaleExt();

			EditorSituationRationale.SituationID = (int)reader[@"Situation_ID"];
			EditorSituationRationale.RationaleID = (int)reader[@"Rationale_ID"];
			EditorSituationRationale.SituationID = (int)reader[@"Situation_ID"];
			EditorSituationRationale.RationaleID = (int)reader[@"Rationale_ID"];
			EditorSituationRationale.DisplayOrder = (int)reader[@"Display_Order"];
			// The nullable casts let these columns map to nullable entity properties. The key and
			// Display_Order columns are cast to plain int.
			EditorSituationRationale.TransactionID = (int?)reader[@"Transaction_ID"];
			EditorSituationRationale.DateAdded = (DateTime?)reader[@"Date_Added"];
			EditorSituationRationale.DateModified = (DateTime?)reader[@"Date_Modified"];
			EditorSituationRationale.UpdatedBy = (int?)reader[@"Updated_By"];
			// Convert.ChangeType turns the joined display-name column into a string. These names
			// are filled by the read procedures and are not sent by Save.
			EditorSituationRationale.SituationIDName = (string)Convert.ChangeType(reader[@"Situation_ID_Name"], typeof(string));
			EditorSituationRationale.RationaleIDName = (string)Convert.ChangeType(reader[@"Rationale_ID_Name"], typeof(string));
			return EditorSituationRationale;
			}


		//-------------------------------------------
		//PopulateFromDataReader
		//-------------------------------------------
		public virtual CEEditorSituationRationales PopulateFromDataReader(CSafeDataReader reader)
			{
			// When the reader reports zero records affected, an empty collection is returned
			// without calling Read.
			if (reader.RecordsAffected == 0) return new CEEditorSituationRationales(); 
			CEEditorSituationRationales EditorSituationRationales = new CEEditorSituationRationales();

			while (reader.Read())
				{
				// suppressRead is true because the while condition has already moved the reader
				// onto the row being mapped.
				EditorSituationRationales.Add(PopulateSingleFromDataReader(reader, true));
				}
			return EditorSituationRationales;
			}


		//-------------------------------------------
		//PerformActionSingle
		//-------------------------------------------
		public virtual CEEditorSituationRationale PerformActionSingle(int AuthUserID, IServiceAction action)
			{
			// Always returns null, whatever the action, so callers must handle a null result.
			return null;
			}


		//-------------------------------------------
		//PerformActionMultiple
		//-------------------------------------------
		public virtual CEEditorSituationRationales PerformActionMultiple(int AuthUserID, IServiceAction action)
			{
			// Only query actions typed for this entity are run. Any other action falls through to
			// an empty collection.
			if (action is IQueryAction<CEEditorSituationRationale>)
			    {
				IQueryAction<CEEditorSituationRationale> actionQuery = (IQueryAction<CEEditorSituationRationale>)action;

				// SelectFrom is set from a fresh entity's DBSelectFrom before ToSQL is called, so
				// the generated SQL reads from this entity's source.
				actionQuery.SelectFrom = new CEEditorSituationRationale().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(actionQuery.ToSQL());
                    // The command runs as plain SQL text built by the action, not as a stored
                    // procedure like the other methods.
                    cmd.CommandType = CommandType.Text;

                    // When IgnoreUserPermission is set, the admin user ID from CDAUser replaces
                    // the caller's ID in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (actionQuery.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
                    foreach (CSQLParam param in actionQuery.Params)
                    {
                        // Each action parameter is added with its own name, value and DB type,
                        // after @Auth_User_ID.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEEditorSituationRationales EditorSituationRationales = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // No count comes back from dynamic SQL, so NumItems is set to the number of
                    // rows actually loaded.
                    EditorSituationRationales.NumItems = EditorSituationRationales.Count;
                    return EditorSituationRationales;
                }
                catch (Exception ex)
                {
                    // A failing query is rethrown after the alert is sent, so the caller can tell
                    // a failure from a query that matched nothing. If SendEmail itself throws,
                    // that exception escapes instead.
                    CUtils.SendEmail(@"sqlalerts@company.example", @"sqlalerts@company.example", "", @"Dynamic SQL Error", ex.ToString() + "<br/><br/>" + actionQuery.ToSQL(), true);
                    throw;
                }
            }
			// Returned for actions that are not entity query actions. Callers get an empty
			// collection rather than null.
			return new CEEditorSituationRationales();
			}




		//-------------------------------------------
		//PerformActionSingleCustom
		//-------------------------------------------
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
			{
			// Always returns null, and the cnnTx argument is not used.
			return null;
			}

		//-------------------------------------------
		//PerformActionMultipleCustom
		//-------------------------------------------
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
			{
			// Always returns null, and the cnnTx argument is not used.
			return null;
			}
		}
}
