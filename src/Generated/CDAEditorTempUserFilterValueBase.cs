/*
 * Reads and writes editor temp user filter value rows through stored procedures and maps result
 * rows into entity objects. Save and both Delete overloads get a connection and transaction from
 * CConnectionTx.GetConnectionTx, run their procedures, commit on success, roll back and rethrow on
 * an exception, and close the connection in every case. The read methods build commands without a
 * transaction and pass one of the PopulateFromDataReader or PopulateSingleFromDataReader methods
 * to CDataCommon.ExecuteSafeDataReader as the row-mapping callback. The paged reads also read a
 * total count from an output parameter once the reader is done. PerformActionMultiple runs SQL
 * text built by a query action object instead of a named procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated 
{
	/// <summary>
	/// Every member is virtual, so a derived class can replace any single procedure call or the row
	/// mapping without changing the others.
	/// </summary>
	public class CDAEditorTempUserFilterValueBase
	{
		/// <summary>
		/// Inserts or updates one row and returns the same entity instance that was passed in, with
		/// TransactionID updated from the procedure's output.
		/// </summary>
		public virtual CEEditorTempUserFilterValue Save(int AuthUserID, CEEditorTempUserFilterValue EditorTempUserFilterValue, CConnectionTx cnnTx)
		{
			// The parameter is reassigned to whatever GetConnectionTx returns, and Commit,
			// Rollback and Close below all act on that object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_Save", cnnTx);
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Filter_ID", EditorTempUserFilterValue.FilterID, SqlDbType.NVarChar));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@User_ID", EditorTempUserFilterValue.UserID, SqlDbType.Int));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Entity_Type_ID", EditorTempUserFilterValue.EntityTypeID, SqlDbType.Int));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Item_ID", EditorTempUserFilterValue.ItemID, SqlDbType.Int));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Filter_Value_Numeric", EditorTempUserFilterValue.FilterValueNumeric, SqlDbType.Int));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Filter_Value_Text", EditorTempUserFilterValue.FilterValueText, SqlDbType.VarChar));
				// TransactionID goes in with the entity's current value and is also read back
				// after execution, so the procedure can set or change it.
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorTempUserFilterValue.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(dbCommand);
				
				// The output value is read only after ExecuteNonQuery, because ADO.NET fills
				// output parameters only once the command has run. ForceInt is given 0 as its
				// fallback argument.
				EditorTempUserFilterValue.TransactionID = CLibraryUtils.ForceInt(dbCommand.Parameters["@Transaction_ID"].Value, 0);
				// The commit comes after the output value is read, so a failure while reading it
				// still leads to the rollback below.
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				// Close runs after either a commit or a rollback, so the connection is released
				// even when the exception is rethrown.
				cnnTx.Close();
			}
			
			// The caller gets back its own object, now holding the new TransactionID, and no new
			// entity is built.
			return EditorTempUserFilterValue;
		}
		
		
		/// <summary>
		/// Deletes one row, identified by TransactionID together with the four key columns, inside
		/// its own commit-or-rollback unit.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorTempUserFilterValue EditorTempUserFilterValue, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_Delete", cnnTx);
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Parameters are matched by name, so their order here differs from Save without
				// effect.
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorTempUserFilterValue.TransactionID, SqlDbType.Int));				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Filter_ID", EditorTempUserFilterValue.FilterID, SqlDbType.NVarChar));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@User_ID", EditorTempUserFilterValue.UserID, SqlDbType.Int));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Entity_Type_ID", EditorTempUserFilterValue.EntityTypeID, SqlDbType.Int));
				dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Item_ID", EditorTempUserFilterValue.ItemID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(dbCommand);
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		
		
		/// <summary>
		/// Deletes every entity in the collection through one connection and transaction, with one
		/// procedure call per item.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorTempUserFilterValues EditorTempUserFilterValues, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				// Each item gets a fresh command, but all of them share cnnTx, so no item is
				// committed on its own.
				foreach (CEEditorTempUserFilterValue EditorTempUserFilterValue in EditorTempUserFilterValues)
				{
					SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_Delete", cnnTx);
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorTempUserFilterValue.TransactionID, SqlDbType.Int));
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Filter_ID", EditorTempUserFilterValue.FilterID, SqlDbType.NVarChar));
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@User_ID", EditorTempUserFilterValue.UserID, SqlDbType.Int));
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Entity_Type_ID", EditorTempUserFilterValue.EntityTypeID, SqlDbType.Int));
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Item_ID", EditorTempUserFilterValue.ItemID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(dbCommand);
				}
				
				// There is a single commit after the loop. For example, with three items where the
				// second call throws, the rollback undoes the first delete and the third is never
				// attempted. An empty collection runs no commands and only commits.
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		
		
		/// <summary>
		/// Looks up one row by the four key values. The mapping callback returns null when the
		/// reader has no row.
		/// </summary>
		public virtual CEEditorTempUserFilterValue GetByPrimaryKey(int AuthUserID, string Filter_ID, int User_ID, int Entity_Type_ID, int Item_ID)
		{
			// No transaction is passed here, unlike the write methods.
			SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_GetByPrimaryKey");
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Filter_ID", Filter_ID, SqlDbType.NVarChar));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Entity_Type_ID", Entity_Type_ID, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Item_ID", Item_ID, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateSingleFromDataReader);
		}
		
		
		/// <summary>
		/// Returns one sorted page of rows for a user, filter and entity type, with NumItems set
		/// from the procedure's output rather than from the number of rows returned.
		/// </summary>
		public virtual CEEditorTempUserFilterValues GetByForeignKey(int AuthUserID, int User_ID, string FilterID, int EntityTypeID, enColEditorTempUserFilterValue SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_GetByForeignKey");
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@User_ID",User_ID,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID,SqlDbType.VarChar));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@EntityTypeID", EntityTypeID,SqlDbType.Int));
			// The enum column selector is sent as its integer value.
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// NumItems is sent as 0 and overwritten by the procedure.
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorTempUserFilterValues results = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
			// This is read after ExecuteSafeDataReader returns, because a SqlCommand output
			// parameter is only filled once its reader has been closed.
			results.NumItems = CLibraryUtils.ForceInt(dbCommand.Parameters["@NumItems"].Value, 0);
			return results;
		}
		
		
		/// <summary>
		/// Same as GetByForeignKey with an added keyword filter. The keyword first passes through
		/// CUtils.ParseSQLSearchText before it is bound.
		/// </summary>
		public virtual CEEditorTempUserFilterValues GetSearchByForeignKey(int AuthUserID, int User_ID, string FilterID, int EntityTypeID, string Keyword, int PageSize, int PageNum, enColEditorTempUserFilterValue SortColumn, bool SortAscending)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_GetSearchByForeignKey");
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@User_ID",User_ID,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID,SqlDbType.VarChar));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@EntityTypeID", EntityTypeID,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorTempUserFilterValues results = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
			results.NumItems = CLibraryUtils.ForceInt(dbCommand.Parameters["@NumItems"].Value, 0);
			return results;
		}
		
		
		/// <summary>
		/// Returns every row without paging. NumItems is left unset.
		/// </summary>
		public virtual CEEditorTempUserFilterValues GetAll(int AuthUserID)
		{
			SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_GetAll");
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(dbCommand,PopulateFromDataReader);
		}
		
		
		/// <summary>
		/// Keyword search over all rows, with paging and a total count read back as in
		/// GetByForeignKey, but without sort parameters.
		/// </summary>
		public virtual CEEditorTempUserFilterValues GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_GetSearch");
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorTempUserFilterValues results = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
			results.NumItems = CLibraryUtils.ForceInt(dbCommand.Parameters["@NumItems"].Value, 0);
			return results;
		}
		
		
		/// <summary>
		/// Keyword search limited by TopNum, with no paging and no count output.
		/// </summary>
		public virtual CEEditorTempUserFilterValues GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand dbCommand = CDataCommon.GetNewCommand("gsp_EditorTempUserFilterValue_GetSearchTop");
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID,SqlDbType.Int));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			dbCommand.Parameters.Add(CDataCommon.CreateParameter("@TopNum",TopNum,SqlDbType.Int));		
			return CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
		}
		
		
		public virtual CEEditorTempUserFilterValue PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}
		
		
		/// <summary>
		/// Runs a caller-built text query only when the action is an IQueryAction for this entity.
		/// Any other action type returns an empty collection; a failure is mailed and rethrown.
		/// </summary>
		public virtual CEEditorTempUserFilterValues PerformActionMultiple(int AuthUserID, IServiceAction action)
		{			
			if (action is IQueryAction<CEEditorTempUserFilterValue>)
			{
				IQueryAction<CEEditorTempUserFilterValue> queryAction = action as IQueryAction<CEEditorTempUserFilterValue>;
				// SelectFrom is taken from a fresh entity before ToSQL is called, so the generated
				// text selects from this entity's source.
				queryAction.SelectFrom = new CEEditorTempUserFilterValue().DBSelectFrom;

				try
				{
					SqlCommand dbCommand = CDataCommon.GetNewCommand(queryAction.ToSQL());
					dbCommand.CommandType = CommandType.Text;
					// When the action asks to ignore user permission, the admin user ID from
					// CDAUser replaces the caller's ID in @Auth_User_ID.
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					foreach (CSQLParam param in queryAction.Params)
					{
						dbCommand.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
				
					CEEditorTempUserFilterValues result = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
					// There is no separate total count for query text, so NumItems equals the rows
					// actually returned.
					result.NumItems = result.Count;
					
					return result;
				}
				catch (Exception ex)
				{
					// The exception text and the generated SQL are sent by e-mail as HTML, and
					// the error is then rethrown to the caller.
					Welravia.Web.Utils.CUtils.SendEmail("dev.alerts@example.com", "dev.alerts@example.com", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
					throw;
				}
			}

			// Reached only when the action is not an IQueryAction for this entity type, so callers
			// get an empty collection rather than null.
			return new CEEditorTempUserFilterValues();
		}
		
		
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		
		
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{			
			return null;
		}
		
		
		/// <summary>
		/// Used as the callback for single-row reads: it advances the reader itself before mapping.
		/// </summary>
		public virtual CEEditorTempUserFilterValue PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
		
		/// <summary>
		/// Maps the current row into an entity. When suppressRead is true, the caller must already
		/// have advanced the reader to a row.
		/// </summary>
		public virtual CEEditorTempUserFilterValue PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
		    // With suppressRead false and no row left, this returns null instead of mapping.
		    if (!suppressRead) if (!reader.Read()) return null;
			
			// Builds the Ext subtype while the declared return type stays
			// CEEditorTempUserFilterValue.
			CEEditorTempUserFilterValueExt EditorTempUserFilterValue = new CEEditorTempUserFilterValueExt();

			// Populate object from reader
			EditorTempUserFilterValue.FilterID = (string)reader["Filter_ID"];
			EditorTempUserFilterValue.UserID = (int)reader["User_ID"];
			EditorTempUserFilterValue.EntityTypeID = (int)reader["Entity_Type_ID"];
			EditorTempUserFilterValue.ItemID = (int)reader["Item_ID"];
			EditorTempUserFilterValue.FilterValueNumeric = (int?)reader["Filter_Value_Numeric"];
			EditorTempUserFilterValue.FilterValueText = (string)reader["Filter_Value_Text"];
			EditorTempUserFilterValue.TransactionID = (int?)reader["Transaction_ID"];
			EditorTempUserFilterValue.DateAdded = (DateTime?)reader["Date_Added"];
			EditorTempUserFilterValue.DateModified = (DateTime?)reader["Date_Modified"];
			EditorTempUserFilterValue.UpdatedBy = (int?)reader["Updated_By"];
			
			return EditorTempUserFilterValue;
		}
		
		
	    public virtual CEEditorTempUserFilterValues PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero affected records, an empty collection is returned
			// without reading any rows.
			if (reader.RecordsAffected == 0) return new CEEditorTempUserFilterValues();
			
			CEEditorTempUserFilterValues EditorTempUserFilterValues = new CEEditorTempUserFilterValues();
			CEEditorTempUserFilterValue EditorTempUserFilterValue;
			
			while (reader.Read())
			{
				// Passing true matters here. With false, each pass would read twice: with three
				// rows, row 2 would be mapped, then the second pass would read row 3 and a null
				// would be added for the missing fourth.
				EditorTempUserFilterValue = PopulateSingleFromDataReader(reader, true);
				EditorTempUserFilterValues.Add(EditorTempUserFilterValue);
			}
			
			return EditorTempUserFilterValues;
		}
				
	}     
}
