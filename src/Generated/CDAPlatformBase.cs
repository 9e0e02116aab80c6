/*
 * Stores and reads platform records in the database. Saves and deletes run stored procedures
 * inside a CConnectionTx: each one adds its parameters, executes, commits on success, rolls back
 * and rethrows on failure, and closes the connection in finally. Reads run without a transaction
 * and pass a CSafeDataReader to PopulateFromDataReader or PopulateSingleFromDataReader, which map
 * each row to a CEPlatformExt. Paged queries take their total count from the @NumItems output
 * parameter once the reader has been consumed, while query actions run generated SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using Base.Business.Entities;
using Base.Data.DataAccess;
using Base.Data.DataAccess.Generated;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated {
	/// <summary>
	/// All members are virtual, so a derived class can override any single operation.
	/// </summary>
	public class CDAPlatformBase {
		public virtual CEPlatform Save(int AuthUserID, CEPlatform Platform, CConnectionTx cnnTx ) {
			SqlCommand cmd;

			// Commit, Rollback and Close below act on the object returned here, not on the
			// argument as passed.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try {
				cmd = CDataCommon.GetNewCommand("gsp_Platform_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Platform_ID is sent both ways, so the procedure can hand back the record's key,
				// which is copied onto the entity after execution.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform.PlatformID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Platform.Name, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", Platform.DisplayName, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", Platform.Description, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Icon_HTML", Platform.IconHTML, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", Platform.DisplayOrder, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Option_JSON", Platform.OptionJSON, SqlDbType.NVarChar));
				// TransactionID is also two-way; the value the procedure writes back replaces the
				// entity's value.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Platform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);

				// Output values are read only after ExecuteNonQuery returns, and ForceInt converts
				// them. The same entity passed in is changed and returned, so the caller's
				// reference sees the new values. If execution throws, the entity keeps its old
				// values.
				Platform.PlatformID = CLibraryUtils.ForceInt(cmd.Parameters["@Platform_ID"].Value);
				Platform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);
				cnnTx.Commit();
			} catch (Exception ex) {
				// Rollback runs before the exception leaves the method, and Close still runs
				// afterwards in finally.
				cnnTx.Rollback();
				throw ex;
			} finally {
				cnnTx.Close();
			}

			return Platform;
		}

		public virtual void Delete(int AuthUserID, CEPlatform Platform, CConnectionTx cnnTx ) {
			SqlCommand cmd;

			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try {
				cmd = CDataCommon.GetNewCommand("gsp_Platform_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Unlike Save, TransactionID is sent here as input only, and nothing is read back.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Platform.TransactionID, SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform.PlatformID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			} catch (Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally {
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Deletes every platform in the collection inside one transaction with a single commit
		/// after the loop. A failure on any item reaches the one Rollback call. An empty collection
		/// executes no commands but still commits and closes.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEPlatforms Platforms, CConnectionTx cnnTx ) {
			SqlCommand cmd;

			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try {
				foreach (CEPlatform Platform in Platforms) {
					// Each item gets a fresh command on the shared cnnTx, so parameters from the
					// previous item are not carried over.
					cmd = CDataCommon.GetNewCommand("gsp_Platform_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Platform.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform.PlatformID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}

				cnnTx.Commit();
			} catch (Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally {
				cnnTx.Close();
			}
		}

		public virtual CEPlatform GetByPrimaryKey(int AuthUserID, int Platform_ID) {
			SqlCommand cmd;

			// No transaction is passed; reads use the command as GetNewCommand builds it.
			cmd = CDataCommon.GetNewCommand("gsp_Platform_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));

			// PopulateSingleFromDataReader reads only the first row and returns null when there is
			// none.
			return CDataCommon.ExecuteSafeDataReader<CEPlatform>(cmd, PopulateSingleFromDataReader);
		}

		public virtual CEPlatforms GetByForeignKey(int AuthUserID, int FilterClassificationID, int FilterEditorGroupID, enColPlatform SortColumn, bool SortAscending, int PageSize, int PageNum) {
			SqlCommand cmd;

			cmd = CDataCommon.GetNewCommand("gsp_Platform_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID", FilterClassificationID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
			// The enum is bound as an Int, so the procedure receives its numeric value.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems is sent as 0 and overwritten by the procedure. SqlClient fills output
			// parameters only after the reader is closed, so the count is read once
			// ExecuteSafeDataReader has returned.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEPlatforms result = CDataCommon.ExecuteSafeDataReader<CEPlatforms>(cmd, PopulateFromDataReader);
			result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return result;
		}

		public virtual CEPlatforms GetSearchByForeignKey(int AuthUserID, int FilterClassificationID, int FilterEditorGroupID, string Keyword, int PageSize, int PageNum, enColPlatform SortColumn, bool SortAscending) {
			SqlCommand cmd;

			// The keyword is passed through ParseSQLSearchText before binding, as are the keywords
			// in the other search methods.
			Keyword = CUtils.ParseSQLSearchText(Keyword);

			cmd = CDataCommon.GetNewCommand("gsp_Platform_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID", FilterClassificationID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEPlatforms result = CDataCommon.ExecuteSafeDataReader<CEPlatforms>(cmd, PopulateFromDataReader);
			result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return result;
		}

		public virtual CEPlatforms GetAll(int AuthUserID) {
			SqlCommand cmd;

			cmd = CDataCommon.GetNewCommand("gsp_Platform_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEPlatforms>(cmd, PopulateFromDataReader);
		}

		public virtual CEPlatforms GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
			SqlCommand cmd;

			Keyword = CUtils.ParseSQLSearchText(Keyword);

			cmd = CDataCommon.GetNewCommand("gsp_Platform_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEPlatforms result = CDataCommon.ExecuteSafeDataReader<CEPlatforms>(cmd, PopulateFromDataReader);
			result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return result;
		}

		public virtual CEPlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
			SqlCommand cmd;

			Keyword = CUtils.ParseSQLSearchText(Keyword);

			// Returns at most TopNum rows and has no @NumItems, so the result's NumItems is left
			// as the collection sets it.
			cmd = CDataCommon.GetNewCommand("gsp_Platform_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEPlatforms>(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Returns null for every action.
		/// </summary>
		public virtual CEPlatform PerformActionSingle(int AuthUserID, IServiceAction action) {
			return null;
		}

		/// <summary>
		/// Only IQueryAction&lt;CEPlatform&gt; actions run. Any other action gives an empty
		/// collection rather than an exception; a failed query is mailed and rethrown.
		/// </summary>
		public virtual CEPlatforms PerformActionMultiple(int AuthUserID, IServiceAction action) {
			if (action is IQueryAction<CEPlatform>) {
				IQueryAction<CEPlatform> qAction = (IQueryAction<CEPlatform>)action;
				// SelectFrom must be set before ToSQL is called, because the generated text takes
				// its source from a fresh CEPlatform.
				qAction.SelectFrom = new CEPlatform().DBSelectFrom;

				try {
					SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
					// The command text is generated SQL rather than a procedure name, so the type
					// is switched to Text.
					cmd.CommandType = System.Data.CommandType.Text;
					// When the action ignores user permission, the admin user's ID replaces the
					// caller's in @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					// Each action parameter is bound by name with its own DB type; the names must
					// match the placeholders in the ToSQL output.
					foreach (CSQLParam p in qAction.Params) {
						cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
					}

					CEPlatforms result = CDataCommon.ExecuteSafeDataReader<CEPlatforms>(cmd, PopulateFromDataReader);
					// There is no count parameter here, so NumItems is just the number of rows
					// returned, for example 3 rows give NumItems = 3.
					result.NumItems = result.Count;
					return result;
				} catch (Exception ex) {
					// The error is e-mailed with the generated SQL and then rethrown to the
					// caller.
					CUtils.SendEmail("developer@mail.example", // To
					"developer@mail.example", // CC
					"", // From
					"Dynamic SQL Error", // Subject
					ex.ToString() + "<br/><br/>" + qAction.ToSQL(), // Body
					true);
					// A bare throw rethrows the exception after the mail is sent.
					throw;
				}
			}

			return new CEPlatforms();
		}

		/// <summary>
		/// Returns null for every action; the transaction argument is not used.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}

		/// <summary>
		/// Returns null for every action; the transaction argument is not used.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}

		public virtual CEPlatform PopulateSingleFromDataReader(CSafeDataReader reader) {
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEPlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
			// With suppressRead false, this call advances the reader itself and yields null on an
			// empty result. With true, the caller has already positioned the reader on a row.
			if (suppressRead == false && reader.Read() == false) return null;
			// The object created is CEPlatformExt, although it is typed and returned as
			// CEPlatform.
			CEPlatform result = new CEPlatformExt();

			// The key and Display_Order use non-nullable casts, while TransactionID, the dates and
			// UpdatedBy use nullable ones.
			result.PlatformID = (int)reader["Platform_ID"];
			result.Name = (string)reader["Name"];
			result.DisplayName = (string)reader["Display_Name"];
			result.Description = (string)reader["Description"];
			result.IconHTML = (string)reader["Icon_HTML"];
			result.DisplayOrder = (int)reader["Display_Order"];
			result.OptionJSON = (string)reader["Option_JSON"];
			result.TransactionID = (int?)reader["Transaction_ID"];
			result.DateAdded = (DateTime?)reader["Date_Added"];
			result.DateModified = (DateTime?)reader["Date_Modified"];
			result.UpdatedBy = (int?)reader["Updated_By"];

			return result;
		}

		public virtual CEPlatforms PopulateFromDataReader(CSafeDataReader reader) {
			// If the reader reports zero records affected, an empty collection is returned without
			// reading.
			if (reader.RecordsAffected == 0) return new CEPlatforms();
			CEPlatforms result = new CEPlatforms();

			while (reader.Read()) {
				// Passes true because the while condition has already called Read. Passing false
				// would skip every other row: with rows A, B, C, only B would be mapped, and the
				// loop would then stop.
				result.Add(PopulateSingleFromDataReader(reader, true));
			}

			return result;
		}
	}
}
