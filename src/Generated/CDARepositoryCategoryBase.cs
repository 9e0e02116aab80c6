/*
 * Maps repository category records between SQL Server stored procedures and entity objects. Save
 * and the two Delete methods run inside the connection-transaction returned by
 * CConnectionTx.GetConnectionTx: they commit on success, roll back and rethrow on error, and close
 * it in a finally block. Read methods build a command with no transaction and bind @Auth_User_ID
 * first. They hand the command to CDataCommon.ExecuteSafeDataReader with
 * PopulateSingleFromDataReader or PopulateFromDataReader as the callback that turns rows into
 * entities. Paged reads take the total row count from the @NumItems output parameter once the
 * reader is done.
 */
using System;
using System.Data;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Data.SqlClient;
namespace Base.Data.DataAccess.Generated
{
	public class CDARepositoryCategoryBase
	{
		/// <summary>
		/// Category_ID and Transaction_ID are sent as InputOutput, so the procedure can hand back
		/// their values. They are copied onto the same entity instance, which is then returned.
		/// </summary>
		public virtual CERepositoryCategory Save(int AuthUserID, CERepositoryCategory RepositoryCategory, CConnectionTx cnnTx)
		{
			// Whatever GetConnectionTx returns replaces the argument, and this method commits,
			// rolls back and closes that object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", RepositoryCategory.CategoryID , SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", RepositoryCategory.Name , SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@TitlePopupEdit", RepositoryCategory.TitlePopupEdit , SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@TitlePopupView", RepositoryCategory.TitlePopupView , SqlDbType.NChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Context_DocumentType_ID", RepositoryCategory.ContextDocumentTypeID , SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryCategory.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				
				// Output values are read only after ExecuteNonQuery. If a value cannot be
				// converted, ForceInt yields 0, so a failed ID comes back as 0 rather than an
				// exception.
				RepositoryCategory.CategoryID = CLibraryUtils.ForceInt(cmd.Parameters["@Category_ID"].Value, 0);
				RepositoryCategory.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// Commit comes after the output values are copied, so an exception while copying
				// still takes the rollback path.
				cnnTx.Commit();
			} catch(Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally{
				// Close runs after both commit and rollback, so the connection is released on
				// every path.
				cnnTx.Close();
			}
			
			return RepositoryCategory;
		}


		/// <summary>
		/// Identifies the row by both Category_ID and the entity's Transaction_ID. Nothing is read
		/// back.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryCategory RepositoryCategory, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryCategory.TransactionID , SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", RepositoryCategory.CategoryID , SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				
				cnnTx.Commit();
			} catch(Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally{
				cnnTx.Close();
			}
		
		}
		/// <summary>
		/// Every delete shares one transaction and commits once after the loop. An error on any
		/// item rolls back the deletes already run in this call. An empty collection runs no
		/// command but still commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryCategorys RepositoryCategorys, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try {
				foreach (CERepositoryCategory RepositoryCategory in RepositoryCategorys) {
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryCategory.TransactionID , SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", RepositoryCategory.CategoryID , SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			} catch(Exception ex) {
				cnnTx.Rollback();
				throw ex;
			} finally{
				cnnTx.Close();
			}
		
		}
		/// <summary>
		/// Reads at most one row, because the callback calls Read once. It returns null when the
		/// callback finds no row.
		/// </summary>
		public virtual CERepositoryCategory GetByPrimaryKey(int AuthUserID, int Category_ID)
		{
		SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID , SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CERepositoryCategory>(cmd, PopulateSingleFromDataReader);
		}
		public virtual CERepositoryCategorys GetByForeignKey(int AuthUserID, int? Context_DocumentType_ID, enColRepositoryCategory SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Context_DocumentType_ID", Context_DocumentType_ID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending , SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryCategorys RepositoryCategorys = CDataCommon.ExecuteSafeDataReader<CERepositoryCategorys>(cmd, PopulateFromDataReader);
			// SQL Server output parameters are only populated once the reader has been consumed,
			// so NumItems is read after ExecuteSafeDataReader returns. It holds the total row
			// count, not the size of this page.
			RepositoryCategorys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return RepositoryCategorys;
		}
		public virtual CERepositoryCategorys GetSearchByForeignKey(int AuthUserID, int? Context_DocumentType_ID, string Keyword, int PageSize, int PageNum, enColRepositoryCategory SortColumn, bool SortAscending)
		{
			// The raw keyword is passed through CUtils.ParseSQLSearchText before binding.
			// Parameters are bound by name, so their order here does not matter.
			string _Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Context_DocumentType_ID", Context_DocumentType_ID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword , SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending , SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryCategorys RepositoryCategorys = CDataCommon.ExecuteSafeDataReader<CERepositoryCategorys>(cmd, PopulateFromDataReader);
			RepositoryCategorys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return RepositoryCategorys;
		}
		/// <summary>
		/// Unpaged. NumItems is not set on the returned collection.
		/// </summary>
		public virtual CERepositoryCategorys GetAll(int AuthUserID)
		{
		SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CERepositoryCategorys>(cmd, PopulateFromDataReader);
		}
		/// <summary>
		/// Same paging and count handling as GetSearchByForeignKey, but with no foreign key or sort
		/// arguments.
		/// </summary>
		public virtual CERepositoryCategorys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string _Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword , SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryCategorys RepositoryCategorys = CDataCommon.ExecuteSafeDataReader<CERepositoryCategorys>(cmd, PopulateFromDataReader);
			RepositoryCategorys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return RepositoryCategorys;
		}
		/// <summary>
		/// The procedure receives TopNum as the row limit. NumItems is not set.
		/// </summary>
		public virtual CERepositoryCategorys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string _Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID , SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword , SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum , SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CERepositoryCategorys>(cmd, PopulateFromDataReader);
		}

		#region IService Members

		/// <summary>
		/// Returns null for every action.
		/// </summary>
		public virtual CERepositoryCategory PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			
			
			return null;
		}

		/// <summary>
		/// Only actions implementing IQueryAction for this entity run SQL. Any other action falls
		/// through to the empty collection at the end.
		/// </summary>
		public virtual CERepositoryCategorys PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CERepositoryCategory>) {
				IQueryAction<CERepositoryCategory> qAction = (IQueryAction<CERepositoryCategory>)action;
				// SelectFrom must be set before ToSQL is called, so the generated text selects
				// from this entity's source.
				qAction.SelectFrom = new CERepositoryCategory().DBSelectFrom;
				try {
					SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
					cmd.CommandType  = CommandType.Text;
					// When the action asks to ignore permissions, the admin user ID from CDAUser
					// replaces the caller's ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
					//Containing Parameters from the User Defined Clause
					foreach (CSQLParam param in qAction.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					CERepositoryCategorys RepositoryCategorys = CDataCommon.ExecuteSafeDataReader<CERepositoryCategorys>(cmd, PopulateFromDataReader);
					// Unlike the paged reads, NumItems here is just the number of rows returned.
					// For example, 7 rows gives NumItems 7.
					RepositoryCategorys.NumItems = RepositoryCategorys.Count;
					return RepositoryCategorys;
				} catch (Exception ex) {
					// A failing custom query is reported by email with the exception text and the
					// generated SQL. The exception is then rethrown to the caller.
					CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qAction.ToSQL(), true, null, "");
					throw;
				}
			}
			
			// Actions that are not IQueryAction for this entity get an empty collection,
			// never null.
			return new CERepositoryCategorys();
		}

		/// <summary>
		/// Returns null for every action; the transaction argument is not used.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		

		/// <summary>
		/// Returns null for every action; the transaction argument is not used.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		#endregion

		/// <summary>
		/// This overload advances the reader itself, so it is the right callback for single-row
		/// reads.
		/// </summary>
		public virtual CERepositoryCategory PopulateSingleFromDataReader(CSafeDataReader reader)
		{
            return PopulateSingleFromDataReader(reader, false);
		}

        /// <summary>
        /// suppressRead is true when the caller has already called Read, as PopulateFromDataReader
        /// does. Reading again would skip a row.
        /// </summary>
        public virtual CERepositoryCategory PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
                if (!reader.Read()) { return null; }
			
			// A CERepositoryCategoryExt is built and returned through the CERepositoryCategory
			// return type.
			CERepositoryCategoryExt RepositoryCategory = new CERepositoryCategoryExt();
			// Direct casts require each column to exist and its value to match the cast type,
			// otherwise an exception escapes.
			RepositoryCategory.CategoryID = (int)reader["Category_ID"];
			RepositoryCategory.CategoryID = (int)reader["Category_ID"];
			RepositoryCategory.Name = (string)reader["Name"];
			RepositoryCategory.TitlePopupEdit = (string)reader["TitlePopupEdit"];
			RepositoryCategory.TitlePopupView = (string)reader["TitlePopupView"];
			RepositoryCategory.ContextDocumentTypeID = (int?)reader["Context_DocumentType_ID"];
			RepositoryCategory.TransactionID = (int?)reader["Transaction_ID"];
			RepositoryCategory.DateAdded = (DateTime?)reader["Date_Added"];
			RepositoryCategory.DateModified = (DateTime?)reader["Date_Modified"];
			RepositoryCategory.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType turns the column value into a string, so a value that is not
			// already a string is converted rather than cast.
			RepositoryCategory.ContextDocumentTypeIDName =(string)Convert.ChangeType(reader["Context_DocumentType_ID_Name"], typeof(string));
			return RepositoryCategory;
		}

		public virtual CERepositoryCategorys PopulateFromDataReader(CSafeDataReader reader)
		{
			// A RecordsAffected of 0 returns an empty collection without calling Read. Any other
			// value, including a negative one, goes on to the loop.
			if (reader.RecordsAffected == 0) {
				return new CERepositoryCategorys();
			}
			CERepositoryCategorys RepositoryCategorys = new CERepositoryCategorys();
			// Each Read moves to the next row before it is mapped, which is why true is passed to
			// stop the single-row method reading again.
			while (reader.Read()) {
				RepositoryCategorys.Add(PopulateSingleFromDataReader(reader,true));
			}
			return RepositoryCategorys;
		}
	}
}
