/*
 * Maps statement-content link rows between stored procedures or generated SQL and
 * CEStatementContent entities. Save and both Delete overloads run their commands on a
 * CConnectionTx and commit, or roll back and rethrow, before closing it. The read methods build a
 * command, hand it to CDataCommon.ExecuteSafeDataReader with one of the two Populate methods as
 * the row mapper, and paged reads then copy the @NumItems output into the returned collection.
 * PerformActionMultiple runs SQL text produced by an IQueryAction instead of a named procedure.
 */
using System;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using System.Data.SqlClient;
using System.Data;
using Welravia.Library.Utils;
using System.Net.Mail;

namespace Base.Data.DataAccess.Generated {
	/// <summary>
	/// All members are virtual, so a derived data-access class can replace any single operation
	/// while keeping the rest.
	/// </summary>
	public class CDAStatementContentBase  {


		/// <summary>
		/// Returns the same entity instance it was given, with TransactionID overwritten by the
		/// procedure's output value.
		/// </summary>
		public virtual CEStatementContent Save(int AuthUserID, CEStatementContent StatementContent, CConnectionTx cnnTx){
			// Commit, Rollback and Close below are all called on the object returned here, so
			// every call ends with that connection closed.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", StatementContent.StatementID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", StatementContent.ContentID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", StatementContent.DisplayOrder, SqlDbType.Int));
				// Transaction_ID is InputOutput: the entity's current value is sent in, and
				// whatever the procedure leaves in the parameter is read back after execution.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StatementContent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// ForceInt is given 0 as its fallback, so a value it cannot turn into an int is
				// stored as 0 instead of failing the save.
				StatementContent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				cnnTx.Commit();
			} catch (Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally {
				cnnTx.Close();
			}

			return StatementContent;
		}

		/// <summary>
		/// The entity is identified by StatementID and ContentID, and its TransactionID is sent
		/// along with them.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEStatementContent StatementContent, CConnectionTx cnnTx){
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StatementContent.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", StatementContent.StatementID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", StatementContent.ContentID, SqlDbType.Int));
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
		/// All deletes share one connection and a single Commit after the loop. If any item throws,
		/// control reaches the catch before Commit, so Rollback covers the whole batch. An empty
		/// collection runs no commands but is still committed and closed.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEStatementContents StatementContents, CConnectionTx cnnTx){
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try {
				foreach(CEStatementContent StatementContent in StatementContents) {
					// A new command is built for each item so that no parameters carry over
					// between items.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StatementContent.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", StatementContent.StatementID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", StatementContent.ContentID, SqlDbType.Int));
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


		/// <summary>
		/// No connection is passed here. PopulateSingleFromDataReader reads at most the first row
		/// and returns null when the reader has no rows.
		/// </summary>
		public virtual CEStatementContent GetByPrimaryKey(int AuthUserID,  int Statement_ID,  int Content_ID ){
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		public virtual CEStatementContents GetByForeignKey(int AuthUserID,  int Statement_ID,  int Content_ID ,  enColStatementContent SortColumn ,  bool SortAscending ,  int PageSize ,  int PageNum ){
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems goes in as 0 and is only read after ExecuteSafeDataReader returns, because
			// ADO.NET fills the output values of a reader command only after the reader is closed.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStatementContents arrRet = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			// For example, a page of 10 rows out of 57 matches gives Count 10 and NumItems 57.
			arrRet.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return arrRet;
		}

		/// <summary>
		/// Works the same way as GetByForeignKey, adding a keyword that is first passed through
		/// ParseSQLSearchText. The parameters are listed in a different order but are bound by
		/// name.
		/// </summary>
		public virtual CEStatementContents GetSearchByForeignKey(int AuthUserID,  int Statement_ID,  int Content_ID ,  string Keyword, int PageSize, int PageNum, enColStatementContent SortColumn, bool SortAscending) {
			String parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStatementContents arrRet = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			arrRet.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return arrRet;
		}

		public virtual CEStatementContents GetAll(int AuthUserID) {
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		public virtual CEStatementContents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
			String parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStatementContents arrRet = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			arrRet.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return arrRet;
		}

		public virtual CEStatementContents GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
			String parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Statement_Content_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Returns null for every action. It is virtual so that a derived class can supply its own
		/// behavior.
		/// </summary>
		public virtual CEStatementContent PerformActionSingle(int AuthUserID, IServiceAction action) {
			return null;
		}

		public virtual CEStatementContents PerformActionMultiple(int AuthUserID, IServiceAction action) {
			// Only actions that are IQueryAction of CEStatementContent run a query. Any other
			// action type skips to the empty collection at the end.
			if(action is IQueryAction<CEStatementContent> queryAction) {
				// SelectFrom must be set before ToSQL is called so that the generated text selects
				// from this entity's source.
				queryAction.SelectFrom = new CEStatementContent().DBSelectFrom;
				try {
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// ToSQL returns SQL text rather than a procedure name, so the command type is
					// switched to Text.
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the admin user id from CDAUser replaces
					// the caller's id in @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (queryAction.IgnoreUserPermission) ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each CSQLParam from the action is bound with its own name, value and
					// database type, so they must match the placeholders in the generated text.
					foreach(CSQLParam param in queryAction.Params) {
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}

					CEStatementContents ceRet = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// The query returns no separate total, so NumItems is simply the number of
					// rows read.
					ceRet.NumItems = ceRet.Count;
					return ceRet;
				} catch(Exception ex) {
					// If building or running the query throws, an alert is emailed with the
					// exception and the generated text, and the exception is then passed on to
					// the caller.
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true);
					// A bare throw keeps the original stack trace when the exception is passed on.
					throw;
				}
			}

			// Actions that are not IQueryAction of CEStatementContent fall through to an
			// empty collection.
			return new CEStatementContents();
		}

		/// <summary>
		/// Returns null for every action and does not use cnnTx.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}

		/// <summary>
		/// Returns null for every action and does not use cnnTx.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}




		/// <summary>
		/// Used as the row mapper for single-row reads. It advances the reader once before mapping.
		/// </summary>
		public virtual CEStatementContent PopulateSingleFromDataReader(CSafeDataReader reader) {
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// Pass suppressRead as true when the caller has already moved the reader onto a row, as
		/// the loop in PopulateFromDataReader does. Otherwise the method reads once itself and
		/// returns null if there is no row.
		/// </summary>
		public virtual CEStatementContent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
			if(!suppressRead && !reader.Read()) {
				return null;
			}

			// The object created is the derived CEStatementContentExt, even though the declared
			// return type is CEStatementContent.
			CEStatementContent StatementContent = new CEStatementContentExt();
			StatementContent.StatementID = (int)reader["Statement_ID"];
			StatementContent.ContentID = (int)reader["Content_ID"];
			StatementContent.StatementID = (int)reader["Statement_ID"];
			StatementContent.ContentID = (int)reader["Content_ID"];
			StatementContent.DisplayOrder = (int)reader["Display_Order"];
			StatementContent.TransactionID = (int?)reader["Transaction_ID"];
			StatementContent.DateAdded = (DateTime?)reader["Date_Added"];
			StatementContent.DateModified = (DateTime?)reader["Date_Modified"];
			StatementContent.UpdatedBy = (int?)reader["Updated_By"];
			// The two name columns are converted to string with Convert.ChangeType rather than
			// cast directly.
			StatementContent.StatementIDName = (string)Convert.ChangeType(reader["Statement_ID_Name"], typeof(string));
			StatementContent.ContentIDName = (string)Convert.ChangeType(reader["Content_ID_Name"], typeof(string));


			return StatementContent;
		}

		/// <summary>
		/// The collection mapper used by every multi-row read in this class. When the reader
		/// reports 0 records affected, an empty collection is returned without reading any rows.
		/// </summary>
		public virtual CEStatementContents PopulateFromDataReader(CSafeDataReader reader) {
			if(reader.RecordsAffected == 0) {
				return new CEStatementContents();
			}

			CEStatementContents StatementContents = new CEStatementContents();
			while(reader.Read()) {
				// The loop's Read has already positioned the reader on a row, so suppressRead is
				// true to stop a second Read from skipping a row.
				StatementContents.Add(PopulateSingleFromDataReader(reader, true));
			}
			return StatementContents;
		}
	}
}
