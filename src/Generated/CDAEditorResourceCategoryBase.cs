/*
 * Maps the editor resource category entity to stored procedures. Save and both deletes run on a
 * connection-transaction object: they commit on success, roll back and rethrow on any exception,
 * and always close it. Reads build commands without a transaction and pass a safe data reader to
 * the populate methods. The list builder loops over rows and calls the single-row builder with
 * reading suppressed, so the loop alone advances the reader. Paged reads seed an InputOutput count
 * at 0 and copy its returned value onto the collection, and query actions run generated SQL text
 * through the same row mapping.
 */
using System;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Data;

using Welravia.Library;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using System.Web;

using Base.Business.Entities;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated 
{
	//
	// This file implements the data access layer for the CDAEditorResourceCategoryBase class.
	// 

	public class CDAEditorResourceCategoryBase
	{



		public virtual CEEditorResourceCategory Save(int AuthUserID, CEEditorResourceCategory EditorResourceCategory, CConnectionTx cnnTx)
		{

			// The parameter is replaced by whatever GetConnectionTx returns, and that returned
			// object is the one committed, rolled back and closed below.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{	
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Category_ID is InputOutput, so whatever value the procedure leaves in it is
				// copied back onto the entity after execution.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorResourceCategory.CategoryID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorResourceCategory.Name, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", EditorResourceCategory.Description, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorResourceCategory.DisplayOrder, SqlDbType.Int));
				// Transaction_ID is also InputOutput and is read back the same way as the key.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceCategory.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				
				// ForceInt falls back to 0, so an output it cannot turn into an integer leaves the
				// entity holding 0 rather than throwing.
				EditorResourceCategory.CategoryID = CLibraryUtils.ForceInt(cmd.Parameters["@Category_ID"].Value, 0);
				EditorResourceCategory.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				
				// Commit comes only after both read-backs; an exception in either of them reaches
				// the catch and rolls the save back.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rollback runs before the rethrow, and the finally block then closes the
				// connection whether the transaction was committed or rolled back.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			// The same instance that was passed in is returned, now carrying the key and
			// transaction values read back from the procedure.
			return EditorResourceCategory;
		}

		public virtual void Delete(int AuthUserID, CEEditorResourceCategory EditorResourceCategory, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{	
				// The caller's Transaction_ID is sent as plain input next to the key, and unlike
				// Save nothing is read back from the command.
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceCategory.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorResourceCategory.CategoryID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
	}//Delete


			public virtual void Delete(int AuthUserID, CEEditorResourceCategorys EditorResourceCategorys, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{	
				
				// Every delete in the loop shares one transaction, so a failure on the third item
				// also undoes the first two; an empty collection runs no command and just commits.
				foreach(CEEditorResourceCategory EditorResourceCategory in EditorResourceCategorys)
				{
					// A new command is built for each item so that each execution carries exactly
					// one set of parameters.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",EditorResourceCategory.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID",EditorResourceCategory.CategoryID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
	}//Delete
	

		public virtual CEEditorResourceCategory GetByPrimaryKey(int AuthUserID, int Category_ID)
		{	
			// No transaction is passed here, so the lookup runs outside any pending write.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
			// The one-argument populate overload reads one row itself and returns null when the
			// result has no rows, so a missing key yields null.
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategory>(cmd, PopulateSingleFromDataReader);
		}//GetByPrimaryKey

		public virtual CEEditorResourceCategorys GetByForeignKey(int AuthUserID, int FilterCategoryComponentID, enColEditorResourceCategory SortColumn, bool SortAscending, int PageSize, int PageNum)
		{	
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryComponentID", FilterCategoryComponentID, SqlDbType.Int));
			// The sort enum is sent as an Int, so its numeric values must match what the procedure
			// expects.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems starts at 0 and is InputOutput so the procedure can report a count
			// separately from the returned rows.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEditorResourceCategorys results = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategorys>(cmd, PopulateFromDataReader);
			// NumItems takes the value reported by the procedure rather than the number of rows in
			// this page, which can differ from Count.
			results.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return results;
		}//GetByForeignKey

		/// <summary>
		/// PageSize and PageNum come before the sort arguments here, the reverse of
		/// GetByForeignKey, so positional callers must follow each signature separately.
		/// </summary>
		public virtual CEEditorResourceCategorys GetSearchByForeignKey(int AuthUserID, int FilterCategoryComponentID, string Keyword, int PageSize, int PageNum, enColEditorResourceCategory SortColumn, bool SortAscending)		{	
			// Only the text returned by ParseSQLSearchText is sent to the procedure; the raw
			// keyword never reaches the command.
			string searchText = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterCategoryComponentID", FilterCategoryComponentID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEditorResourceCategorys results = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategorys>(cmd, PopulateFromDataReader);
			results.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return results;
		}//GetSearchByForeignKey

		public virtual CEEditorResourceCategorys GetAll(int AuthUserID)
		{	
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategorys>(cmd, PopulateFromDataReader);
		}//GetAll

		public virtual CEEditorResourceCategorys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{	
			string searchText = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			// Same page mapping as the foreign-key read; the count comes from the output parameter
			// and not from the collection.
			CEEditorResourceCategorys results = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategorys>(cmd, PopulateFromDataReader);
			results.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return results;
		}//GetSearch

		public virtual CEEditorResourceCategorys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{	
			string searchText = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			// No count parameter is used, so NumItems stays at whatever the new collection holds
			// by default.
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategorys>(cmd, PopulateFromDataReader);
		}//GetSearchTop

		public virtual CEEditorResourceCategory PerformActionSingle(int AuthUserID, IServiceAction action)
		{			
			return null;
		}

		public virtual CEEditorResourceCategorys PerformActionMultiple(int AuthUserID, IServiceAction action)
		{			
			// Only query actions typed for this entity are handled; any other action type skips
			// the database entirely.
			if (action is IQueryAction<CEEditorResourceCategory>)
			{
				IQueryAction<CEEditorResourceCategory> qAction = (IQueryAction<CEEditorResourceCategory>)action;
				// SelectFrom must be set before ToSQL so the generated text selects from this
				// entity's source.
				qAction.SelectFrom = new CEEditorResourceCategory().DBSelectFrom;
			
				string sql = qAction.ToSQL();
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(sql);
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the administrator's ID replaces the
					// caller's ID in @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));				

					// Action parameters are added after @Auth_User_ID, each keeping the name,
					// value and type the action supplied.
					foreach(CSQLParam param in qAction.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));				
					}//Foreach

					CEEditorResourceCategorys results = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategorys>(cmd, PopulateFromDataReader);
					// There is no separate total here, so NumItems is the row count; for example,
					// five rows returned gives NumItems 5.
					results.NumItems = results.Count;
					return results;
				}
				catch(Exception ex)
				{
					// Any failure of the generated SQL is rethrown to the caller after the mail is sent.
					CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + sql, true, null, "");
					throw;
				}			
			}//if
			// Actions that are not IQueryAction of this entity end here with an empty collection.
			return new CEEditorResourceCategorys();
		}

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{			
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{			
			return null;
		}

		public virtual CEEditorResourceCategory PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEEditorResourceCategory PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			return PopulateSingleFromDataReader(reader, suppressRead, null);
		}

		public virtual CEEditorResourceCategory PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEEditorResourceCategory EditorResourceCategory)
		{
			// With suppressRead true the caller has already advanced the reader, so this method
			// maps the current row without reading.
			if (!suppressRead && !reader.Read()) {
				return null;
			}
			if (EditorResourceCategory == null) {
				// When no entity is supplied, a CEEditorResourceCategoryExt is created; a supplied
				// entity is filled in place and returned.
				EditorResourceCategory = new CEEditorResourceCategoryExt();
			}
			EditorResourceCategory.CategoryID = reader["Category_ID"];
			EditorResourceCategory.Name = reader["Name"];
			EditorResourceCategory.Description = reader["Description"];
			EditorResourceCategory.DisplayOrder = reader["Display_Order"];
			EditorResourceCategory.TransactionID = reader["Transaction_ID"];
			EditorResourceCategory.DateAdded = reader["Date_Added"];
			EditorResourceCategory.DateModified = reader["Date_Modified"];
			EditorResourceCategory.UpdatedBy = reader["Updated_By"];
			return EditorResourceCategory;
		}

		public virtual CEEditorResourceCategorys PopulateFromDataReader(CSafeDataReader reader)
		{
			// When RecordsAffected is 0, an empty collection is returned without reading any rows.
			if(reader.RecordsAffected == 0)
			{
				return new CEEditorResourceCategorys();
			}
			CEEditorResourceCategorys EditorResourceCategorys = new CEEditorResourceCategorys();
			while (reader.Read()) {
				// true is passed because the while condition has already advanced to the row; with
				// three rows the loop reads three times and the populate call reads none.
				EditorResourceCategorys.Add(PopulateSingleFromDataReader(reader, true));
			}
			return EditorResourceCategorys;
		}

	}//CDAEditorResourceCategoryBase
}
