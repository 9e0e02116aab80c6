/*
 * Reads and writes the link records between a classification platform and a component through
 * stored procedures and one dynamic-SQL path. Each write method resolves its connection through
 * CConnectionTx.GetConnectionTx. It calls Commit after the last statement, calls Rollback and
 * rethrows on any exception, and calls Close in finally. Read methods build a command without a
 * transaction and hand it to CDataCommon.ExecuteSafeDataReader together with a populate callback.
 * PopulateFromDataReader loops over rows and delegates each row to PopulateSingleFromDataReader.
 * Paged reads take the total item count from an output parameter after the rows are read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated {
	public class CDAClassificationPlatformComponentBase {
		/// <summary>
		/// Writes one link row and returns the same instance it was given, updated with the
		/// transaction id the procedure writes back; ClassificationPlatformID and ComponentID are
		/// sent as the key.
		/// </summary>
		public virtual CEClassificationPlatformComponent Save(int AuthUserID, CEClassificationPlatformComponent ClassificationPlatformComponent, CConnectionTx cnnTx) {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatformComponent.ClassificationPlatformID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", ClassificationPlatformComponent.ComponentID, SqlDbType.Int));
				// InputOutput lets the procedure both receive the entity's current TransactionID
				// and replace it.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationPlatformComponent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// The value is read back after execution; ForceInt is given 0 as its fallback, so
				// a null output ends up as TransactionID 0.
				ClassificationPlatformComponent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit comes only after the output value is copied, so the entity is updated
				// before the transaction ends.
				cnnTx.Commit();
				return ClassificationPlatformComponent;
			} catch(Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally {
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Deletes one link row identified by the ClassificationPlatformID and ComponentID pair,
		/// passing its TransactionID along with the key.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEClassificationPlatformComponent ClassificationPlatformComponent, CConnectionTx cnnTx) {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationPlatformComponent.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatformComponent.ClassificationPlatformID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", ClassificationPlatformComponent.ComponentID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			} catch(Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally {
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Deletes every item of the collection inside one transaction, issuing a separate command
		/// per item. A failure on any item triggers Rollback on the shared transaction, which
		/// covers the deletes already run in the loop. An empty collection runs no command and goes
		/// straight to Commit.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEClassificationPlatformComponents ClassificationPlatformComponents, CConnectionTx cnnTx) {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				foreach(CEClassificationPlatformComponent ClassificationPlatformComponent in ClassificationPlatformComponents) {
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationPlatformComponent.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatformComponent.ClassificationPlatformID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", ClassificationPlatformComponent.ComponentID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			} catch(Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally {
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Looks up one row by its two-part key; PopulateSingleFromDataReader returns null when the
		/// reader yields no row, so callers get null for a missing pair.
		/// </summary>
		public virtual CEClassificationPlatformComponent GetByPrimaryKey(int AuthUserID, int ClassificationPlatform_ID, int Component_ID) {
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		/// <summary>
		/// Returns one page of rows filtered by the two ids and the editor-group flag, sorted by
		/// SortColumn, together with the total match count.
		/// </summary>
		public virtual CEClassificationPlatformComponents GetByForeignKey(int AuthUserID, int ClassificationPlatform_ID, int Component_ID, int HasMultipleEditorGroups, enColClassificationPlatformComponent SortColumn, bool SortAscending, int PageSize, int PageNum) {
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@HasMultipleEditorGroups", HasMultipleEditorGroups, SqlDbType.Int));
			// The enum is sent as an Int parameter, so the procedure sees the enum's numeric
			// value.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Starts at 0 and is overwritten by the procedure with the total count across all
			// pages, not the size of this page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEClassificationPlatformComponents col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			// Under ADO.NET, output parameter values are filled in only once the reader has been
			// consumed and closed, so NumItems must be read after ExecuteSafeDataReader returns
			// and not inside the populate callback.
			col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return col;
		}

		/// <summary>
		/// Same filtering and paging as GetByForeignKey plus a keyword. Parameters are added in a
		/// different order, and the sort arguments come after the page arguments in the signature.
		/// </summary>
		public virtual CEClassificationPlatformComponents GetSearchByForeignKey(int AuthUserID, int ClassificationPlatform_ID, int Component_ID, int HasMultipleEditorGroups, string Keyword, int PageSize, int PageNum, enColClassificationPlatformComponent SortColumn, bool SortAscending) {
			// The raw keyword passes through CUtils.ParseSQLSearchText first, and only the
			// processed text reaches the @Keyword parameter.
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@HasMultipleEditorGroups", HasMultipleEditorGroups, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEClassificationPlatformComponents col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return col;
		}

		/// <summary>
		/// Returns every row visible to the given user in one collection, with no paging and no
		/// count parameter.
		/// </summary>
		public virtual CEClassificationPlatformComponents GetAll(int AuthUserID) {
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		public virtual CEClassificationPlatformComponents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEClassificationPlatformComponents col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			col.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return col;
		}

		/// <summary>
		/// Returns at most the number of matches the procedure takes from TopNum, with no paging;
		/// NumItems is not set here.
		/// </summary>
		public virtual CEClassificationPlatformComponents GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Component_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		public virtual CEClassificationPlatformComponent PerformActionSingle(int AuthUserID, IServiceAction action) {
			return null;
		}

		/// <summary>
		/// Handles only IQueryAction actions for this entity type; any other action yields an empty
		/// collection rather than null.
		/// </summary>
		public virtual CEClassificationPlatformComponents PerformActionMultiple(int AuthUserID, IServiceAction action) {
			if(action is IQueryAction<CEClassificationPlatformComponent>) {
				IQueryAction<CEClassificationPlatformComponent> queryAction = (IQueryAction<CEClassificationPlatformComponent>) action;
				// SelectFrom has to be assigned before ToSQL is called, because it supplies the
				// FROM source for the SQL that the action generates.
				queryAction.SelectFrom = new CEClassificationPlatformComponent().DBSelectFrom;
				try {
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// The generated SQL is run as command text, not as a stored procedure name.
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the admin user id from CDAUser replaces
					// the caller's id for @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each CSQLParam contributes its own name, value and type, so the parameter
					// names in the generated SQL must match those in Params.
					foreach(CSQLParam p in queryAction.Params) {
						cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
					}
					CEClassificationPlatformComponents col = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// No count parameter exists on this path, so NumItems is the number of rows
					// returned, not a total across pages.
					col.NumItems = col.Count;
					return col;
				} catch (Exception ex) {
					// The exception and the generated SQL are emailed and the exception is then
					// rethrown, so callers can tell a failure from a query with no matches.
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL());
					throw;
				}
			}
			return new CEClassificationPlatformComponents();
		}

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			return null;
		}

		public virtual CEClassificationPlatformComponent PopulateSingleFromDataReader(CSafeDataReader reader) {
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEClassificationPlatformComponent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
			return PopulateSingleFromDataReader(reader, suppressRead, null);
		}
		/// <summary>
		/// Maps the current reader row onto an entity. When suppressRead is false the method
		/// advances the reader first and returns null if there is no row. When suppressRead is true
		/// the caller has already called Read, as PopulateFromDataReader's loop does. A null entity
		/// argument is replaced with a new CEClassificationPlatformComponentExt.
		/// </summary>
		public virtual CEClassificationPlatformComponent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEClassificationPlatformComponent ClassificationPlatformComponent) {
			if(!suppressRead && !reader.Read()) {
				return null;
			}
			if(ClassificationPlatformComponent == null) {
				ClassificationPlatformComponent = new CEClassificationPlatformComponentExt();
			}
			ClassificationPlatformComponent.ClassificationPlatformID = (int) reader["ClassificationPlatform_ID"];
			ClassificationPlatformComponent.ComponentID = (int) reader["Component_ID"];
			ClassificationPlatformComponent.ClassificationPlatformID = (int) reader["ClassificationPlatform_ID"];
			ClassificationPlatformComponent.ComponentID = (int) reader["Component_ID"];
			// The audit columns are cast to nullable types, so these fields may come back empty.
			ClassificationPlatformComponent.TransactionID = (int?) reader["Transaction_ID"];
			ClassificationPlatformComponent.DateAdded = (DateTime?) reader["Date_Added"];
			ClassificationPlatformComponent.DateModified = (DateTime?) reader["Date_Modified"];
			ClassificationPlatformComponent.UpdatedBy = (int?) reader["Updated_By"];
			// The display and count columns go through Convert.ChangeType before the cast, so a
			// column stored as another numeric or text type is converted to int or string.
			ClassificationPlatformComponent.ComponentDisplayOrder = (int) Convert.ChangeType(reader["Component_Display_Order"], typeof(int));
			ClassificationPlatformComponent.ComponentDisplayName = (string) Convert.ChangeType(reader["Component_Display_Name"], typeof(string));
			ClassificationPlatformComponent.RefPlatformID = (int) Convert.ChangeType(reader["RefPlatform_ID"], typeof(int));
			ClassificationPlatformComponent.CountEditorGroupReference = (int) Convert.ChangeType(reader["Count_EditorGroup_Reference"], typeof(int));
			ClassificationPlatformComponent.ComponentLabelName = (string) Convert.ChangeType(reader["Component_Label_Name"], typeof(string));
			ClassificationPlatformComponent.ComponentIDName = (string) Convert.ChangeType(reader["Component_ID_Name"], typeof(string));
			return ClassificationPlatformComponent;
		}

		/// <summary>
		/// Builds the collection used by every multi-row read. When RecordsAffected is 0 it returns
		/// an empty collection without reading.
		/// </summary>
		public virtual CEClassificationPlatformComponents PopulateFromDataReader(CSafeDataReader reader) {
			if(reader.RecordsAffected == 0) {
				return new CEClassificationPlatformComponents();
			}
			CEClassificationPlatformComponents cols = new CEClassificationPlatformComponents();
			while(reader.Read()) {
				// Passes true so that PopulateSingleFromDataReader maps the row this loop has just
				// advanced to instead of skipping one.
				cols.Add(PopulateSingleFromDataReader(reader, true));
			}
			return cols;
		}
	}
}
