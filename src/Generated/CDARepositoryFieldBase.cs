/*
 * Maps repository field records between CERepositoryField entities and SQL Server stored
 * procedures named gsp_RepositoryField_*. Save and both Delete overloads run inside a
 * CConnectionTx that they commit, roll back on error and close. The read methods run without a
 * transaction and turn result rows into entities through PopulateFromDataReader, which calls
 * PopulateSingleFromDataReader once per row. PerformActionMultiple runs caller-built SQL text from
 * a query action through that same row mapping. The paged reads also copy a total row count from
 * an output parameter into NumItems.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using Base.Business.Entities;
using Base.Business.Entities.Generated;


namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every public member is virtual, so a derived data-access class can replace any single
	/// operation and keep the rest.
	/// </summary>
	public class CDARepositoryFieldBase
	{
/**************************************************
 * Save Functions
 * 
 **************************************************/
		public virtual CERepositoryField Save(int AuthUserID, CERepositoryField RepositoryField, CConnectionTx cnnTx)
		{
			// cnnTx is replaced by what GetConnectionTx returns. Commit, Rollback and Close are
			// then all called on that returned object, and Close runs in finally whether the save
			// succeeds or throws.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				SqlCommand cmSave = CDataCommon.GetNewCommand("gsp_RepositoryField_Save", cnnTx);
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryField.FieldID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Name", RepositoryField.Name, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", RepositoryField.EditorDataTypeID, SqlDbType.Int));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Is_Formatted", RepositoryField.IsFormatted, SqlDbType.Bit));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@TooltipHTML", RepositoryField.TooltipHTML, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Property_Path", RepositoryField.PropertyPath, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Class_Property_Path", RepositoryField.ClassPropertyPath, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Option_JSON", RepositoryField.OptionJSON, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@From_SQL", RepositoryField.FromSQL, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Column_SQL", RepositoryField.ColumnSQL, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Is_Scalar_Column", RepositoryField.IsScalarColumn, SqlDbType.Bit));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Filter_Entity_Type_ID", RepositoryField.FilterEntityTypeID, SqlDbType.Int));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Filter_Query_SQL", RepositoryField.FilterQuerySQL, SqlDbType.NVarChar));
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Filter_Is_Numeric_Field", RepositoryField.FilterIsNumericField, SqlDbType.Bit));
				// Transaction_ID is also InputOutput. The procedure's value replaces the entity's
				// value after the call.
				cmSave.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryField.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmSave);
				// The output values are read only after ExecuteNonQuery has returned. Both go
				// through ForceInt with 0 as its second argument, and the result overwrites the
				// entity's own FieldID and TransactionID.
				RepositoryField.FieldID = CLibraryUtils.ForceInt(cmSave.Parameters["@Field_ID"].Value, 0);
				RepositoryField.TransactionID = CLibraryUtils.ForceInt(cmSave.Parameters["@Transaction_ID"].Value, 0);
				// Commit comes after the output values are copied, so the entity already holds its
				// new key when the transaction ends.
				cnnTx.Commit();
			}
			catch (Exception ex) {
				cnnTx.Rollback();
				// The exception is thrown again after the rollback, so the caller still sees the
				// failure and Save returns nothing.
				throw ex;
			}
			finally {
				cnnTx.Close();
			}
			// The method returns the same instance it was given, updated in place with the output
			// key and transaction id.
			return RepositoryField;
		}
/**************************************************
 * Delete Functions
 * 
 **************************************************/
		public virtual void Delete(int AuthUserID, CERepositoryField RepositoryField, CConnectionTx cnnTx)
		{
			// Delete follows the same open, commit or rollback, and close pattern as Save. Here
			// Transaction_ID is sent as input only, so nothing is read back onto the entity.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				SqlCommand cmDelete = CDataCommon.GetNewCommand("gsp_RepositoryField_Delete", cnnTx);
				cmDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryField.TransactionID, SqlDbType.Int));
				cmDelete.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryField.FieldID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmDelete);
				cnnTx.Commit();
			}
			catch (Exception ex) {
				cnnTx.Rollback();
				throw ex;
			}
			finally {
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Deletes a whole collection inside one CConnectionTx. If any single delete throws, the
		/// rollback undoes every delete in the batch. An empty collection skips the loop and goes
		/// straight to Commit.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryFields RepositoryFields, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				foreach (CERepositoryField repositoryField in RepositoryFields) {
					// Each item gets its own SqlCommand on the shared cnnTx, so parameter values
					// never carry over from one row to the next.
					SqlCommand cmDelete = CDataCommon.GetNewCommand("gsp_RepositoryField_Delete", cnnTx);
					cmDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", repositoryField.TransactionID, SqlDbType.Int));
					cmDelete.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", repositoryField.FieldID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmDelete);
				}
				cnnTx.Commit();
			}
			catch (Exception ex) {
				cnnTx.Rollback();
				throw ex;
			}
			finally {
				cnnTx.Close();
			}
		}
/**************************************************
 * Get Functions
 * 
 **************************************************/
		public virtual CERepositoryField GetByPrimaryKey(int AuthUserID, int Field_ID)
		{
			// No transaction is passed to this command. If the procedure returns no row,
			// PopulateSingleFromDataReader's Read check makes the result null.
			SqlCommand cmGet = CDataCommon.GetNewCommand("gsp_RepositoryField_GetByPrimaryKey");
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CERepositoryField>(cmGet, PopulateSingleFromDataReader);
		}

		/// <summary>
		/// Arguments run SortColumn, SortAscending, PageSize, PageNum. GetSearchByForeignKey takes
		/// the paging arguments before the sort ones, so positional callers must follow each
		/// signature separately.
		/// </summary>
		public virtual CERepositoryFields GetByForeignKey
		(
			int AuthUserID
			, int EditorDataType_ID
			, enColRepositoryField SortColumn
			, bool SortAscending
			, int PageSize
			, int PageNum
		)
		{
			SqlCommand cmGet = CDataCommon.GetNewCommand("gsp_RepositoryField_GetByForeignKey");
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", EditorDataType_ID, SqlDbType.Int));
			// The sort column enum is bound as an Int, so its numeric value is what the procedure
			// receives.
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// NumItems is sent as 0 and read back once the reader call returns. That count lands
			// on ret.NumItems, while ret itself holds only the requested page.
			cmGet.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryFields ret = CDataCommon.ExecuteSafeDataReader<CERepositoryFields>(cmGet, PopulateFromDataReader);
			ret.NumItems = CLibraryUtils.ForceInt(cmGet.Parameters["@NumItems"].Value, 0);
			return ret;
		}
		public virtual CERepositoryFields GetSearchByForeignKey
		(
			int AuthUserID
			, int EditorDataType_ID
			, string Keyword
			, int PageSize
			, int PageNum
			, enColRepositoryField SortColumn
			, bool SortAscending
		)
		{
			// The raw keyword goes through ParseSQLSearchText, and only the parsed text is bound
			// to @Keyword.
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmSearchByForeignKey = CDataCommon.GetNewCommand("gsp_RepositoryField_GetSearchByForeignKey");
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", EditorDataType_ID, SqlDbType.Int));
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmSearchByForeignKey.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryFields ret = CDataCommon.ExecuteSafeDataReader<CERepositoryFields>(cmSearchByForeignKey, PopulateFromDataReader);
			ret.NumItems = CLibraryUtils.ForceInt(cmSearchByForeignKey.Parameters["@NumItems"].Value, 0);
			return ret;
		}
		/// <summary>
		/// GetAll sends no paging arguments and does not set NumItems on the collection it returns.
		/// </summary>
		public virtual CERepositoryFields GetAll(int AuthUserID)
		{
			SqlCommand cmGetAll = CDataCommon.GetNewCommand("gsp_RepositoryField_GetAll");
			cmGetAll.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CERepositoryFields>(cmGetAll, PopulateFromDataReader);
		}
		public virtual CERepositoryFields GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// GetSearch has no sort arguments, so result order is left to the procedure.
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmSearch = CDataCommon.GetNewCommand("gsp_RepositoryField_GetSearch");
			cmSearch.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmSearch.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			cmSearch.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmSearch.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmSearch.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryFields ret = CDataCommon.ExecuteSafeDataReader<CERepositoryFields>(cmSearch, PopulateFromDataReader);
			ret.NumItems = CLibraryUtils.ForceInt(cmSearch.Parameters["@NumItems"].Value, 0);
			return ret;
		}
		/// <summary>
		/// GetSearchTop passes TopNum in place of paging and also leaves NumItems unset.
		/// </summary>
		public virtual CERepositoryFields GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmSearchTop = CDataCommon.GetNewCommand("gsp_RepositoryField_GetSearchTop");
			cmSearchTop.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmSearchTop.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			cmSearchTop.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CERepositoryFields>(cmSearchTop, PopulateFromDataReader);
		}
/**************************************************
 * PerformActionSingle
 * 
 **************************************************/
		public virtual CERepositoryField PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			// The base implementation returns null for every action.
			return null;
		}
/**************************************************
 * PerformActionMultiple
 * 
 **************************************************/
		public virtual CERepositoryFields PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Only actions that implement IQueryAction for this entity type are executed. All
			// others skip to the empty collection at the end.
			if (action is IQueryAction<CERepositoryField>) {
				IQueryAction<CERepositoryField> queryAction = (IQueryAction<CERepositoryField>)action;
				// SelectFrom must be set before ToSQL is called, because ToSQL produces the
				// command text that runs.
				queryAction.SelectFrom = new CERepositoryField().DBSelectFrom;
				try {
					SqlCommand cmGetSearch = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// CommandType is set to Text because the command holds the SQL from ToSQL and
					// not a procedure name.
					cmGetSearch.CommandType = System.Data.CommandType.Text;
					// When IgnoreUserPermission is set, the admin user id from CDAUser is bound in
					// place of the caller's id. Every parameter the action supplies is added after
					// that.
					cmGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					foreach (CSQLParam sqlParam in queryAction.Params) {
						cmGetSearch.Parameters.Add(CDataCommon.CreateParameter(sqlParam.Name, sqlParam.Value, sqlParam.DBType));
					}
					CERepositoryFields ret = CDataCommon.ExecuteSafeDataReader<CERepositoryFields>(cmGetSearch, PopulateFromDataReader);
					// NumItems is the number of rows loaded here and not a total from the server,
					// so with a limited query it equals the page length.
					ret.NumItems = ret.Count;
					return ret;
				}
				catch (Exception ex) {
					// On failure, an email with the exception text and the generated SQL is sent,
					// and then the original exception is rethrown unchanged.
					CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
					throw;
				}
			}
			// Actions that are not a query action for this entity end up here and get an
			// empty collection, never null.
			return new CERepositoryFields();
		}
/**************************************************
 * PerformActionSingleCustom
 * 
 **************************************************/
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// The base returns null here and in PerformActionMultipleCustom. The cnnTx argument is
			// not used.
			return null;
		}
/**************************************************
 * PerformActionMultipleCustom
 * 
 **************************************************/
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
/**************************************************
 * PopulateFromDataReader Function
 * 
 **************************************************/
		public virtual CERepositoryField PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			// Passing false means this overload calls Read itself, which suits a single-row
			// result.
			return PopulateSingleFromDataReader(reader, false);
		}
		public virtual CERepositoryField PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// suppressRead is true when the caller has already advanced the reader. Otherwise a
			// failed Read returns null instead of an entity.
			if (!suppressRead && !reader.Read())
				return null;
			// The object built is a CERepositoryFieldExt even though the declared return type is
			// CERepositoryField.
			CERepositoryFieldExt repositoryField = new CERepositoryFieldExt();
			repositoryField.FieldID = (Int32)reader["Field_ID"];
			repositoryField.FieldID = (Int32)reader["Field_ID"];
			repositoryField.Name = (String)reader["Name"];
			repositoryField.EditorDataTypeID = (Int32)reader["EditorDataType_ID"];
			repositoryField.IsFormatted = (Boolean)reader["Is_Formatted"];
			repositoryField.TooltipHTML = (String)reader["TooltipHTML"];
			repositoryField.PropertyPath = (String)reader["Property_Path"];
			repositoryField.ClassPropertyPath = (String)reader["Class_Property_Path"];
			repositoryField.OptionJSON = (String)reader["Option_JSON"];
			repositoryField.FromSQL = (String)reader["From_SQL"];
			repositoryField.ColumnSQL = (String)reader["Column_SQL"];
			repositoryField.IsScalarColumn = (Boolean)reader["Is_Scalar_Column"];
			// These columns are cast to nullable types, while the earlier ones use non-nullable
			// casts.
			repositoryField.FilterEntityTypeID = (Int32?)reader["Filter_Entity_Type_ID"];
			repositoryField.FilterQuerySQL = (String)reader["Filter_Query_SQL"];
			repositoryField.FilterIsNumericField = (Boolean?)reader["Filter_Is_Numeric_Field"];
			repositoryField.TransactionID = (Int32?)reader["Transaction_ID"];
			repositoryField.DateAdded = (DateTime?)reader["Date_Added"];
			repositoryField.DateModified = (DateTime?)reader["Date_Modified"];
			repositoryField.UpdatedBy = (Int32?)reader["Updated_By"];
			// The display name of the EditorDataType_ID foreign key comes from a joined column and
			// is converted to String with Convert.ChangeType.
			repositoryField.EditorDataTypeIDName = (String)Convert.ChangeType((object)reader["EditorDataType_ID_Name"], typeof(String));
			return repositoryField;
		}
		public virtual CERepositoryFields PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero records affected, an empty collection returns without
			// any row being read.
			if (reader.RecordsAffected == 0)
				return new CERepositoryFields();
			CERepositoryFields repositoryFields = new CERepositoryFields();
			while (reader.Read()) {
				// true is passed because the while condition has already moved to the row, and a
				// second Read here would skip it.
				repositoryFields.Add(PopulateSingleFromDataReader(reader, true));
			}
			return repositoryFields;
		}
	}
}
