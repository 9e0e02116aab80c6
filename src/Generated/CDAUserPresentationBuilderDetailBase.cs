/*
 * Maps the user presentation builder detail table to stored procedures through CDataCommon,
 * turning entities into SQL parameters and reader rows back into CEUserPresentationBuilderDetail
 * objects. Save and both Delete overloads run inside a CConnectionTx that each of them commits,
 * rolls back and closes itself. The select methods run without a transaction, and every one of
 * them hands its reader to PopulateFromDataReader or PopulateSingleFromDataReader.
 * PerformActionMultiple runs SQL text built by a query action and fills the same entity
 * collection, while the other PerformAction methods return null.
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
	public class CDAUserPresentationBuilderDetailBase
	{

		#region Insert, Update, Delete methods
		/// <summary>
		/// Saves one detail through gsp_User_PresentationBuilderDetail_Save and returns the same
		/// instance with MappingUserID and TransactionID rewritten from the parameter values after
		/// execution.
		/// </summary>
		public virtual CEUserPresentationBuilderDetail Save(int AuthUserID, CEUserPresentationBuilderDetail UserPresentationBuilderDetail, CConnectionTx cnnTx){
			// The connection that GetConnectionTx returns replaces the argument, and this method
			// commits, rolls back and closes it.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{				
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_Save" , cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Mapping_User_ID", UserPresentationBuilderDetail.MappingUserID, System.Data.SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserPresentationBuilderDetail.UserID, System.Data.SqlDbType.Int));
				// InputOutput lets the procedure send back the transaction id it used, which is
				// copied onto the entity after execution.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserPresentationBuilderDetail.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);
				// Read back with an empty-string fallback, so a null parameter value leaves
				// MappingUserID as "" rather than null.
				UserPresentationBuilderDetail.MappingUserID = CLibraryUtils.ForceString(cmd.Parameters["@Mapping_User_ID"].Value, "");
				// A null output value becomes 0 here.
				UserPresentationBuilderDetail.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit runs only after both values are copied back, so a failure while reading
				// them also reaches the rollback below.
				cnnTx.Commit();
			}
			catch (Exception eThrow)
			{
				cnnTx.Rollback();
				throw eThrow;
			}
			finally
			{
				// The close in finally runs on success and on failure, so the connection is not
				// usable after Save returns.
				cnnTx.Close();
			}
			return UserPresentationBuilderDetail;
		}

		/// <summary>
		/// Deletes one detail, identified by TransactionID and MappingUserID, in its own committed
		/// transaction.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEUserPresentationBuilderDetail UserPresentationBuilderDetail, CConnectionTx cnnTx){
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{				
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_Delete" , cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserPresentationBuilderDetail.TransactionID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Mapping_User_ID", UserPresentationBuilderDetail.MappingUserID, System.Data.SqlDbType.VarChar));

				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			}
			catch (Exception eThrow)
			{
				cnnTx.Rollback();
				throw eThrow;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		/// <summary>
		/// Deletes every detail in the collection inside one transaction, so one failing row rolls
		/// back the rows already deleted by this call. An empty collection executes nothing and
		/// still commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEUserPresentationBuilderDetails UserPresentationBuilderDetails, CConnectionTx cnnTx){
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CEUserPresentationBuilderDetail UserPresentationBuilderDetail in UserPresentationBuilderDetails)
				{					
					// A fresh command per item keeps the parameter lists from piling up while all
					// commands share the same cnnTx.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_Delete" , cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserPresentationBuilderDetail.TransactionID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Mapping_User_ID", UserPresentationBuilderDetail.MappingUserID, System.Data.SqlDbType.VarChar));

					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			}
			catch (Exception eThrow)
			{
				cnnTx.Rollback();
				throw eThrow;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		#endregion Insert, Update, Delete methods

		#region Select methods
		/// <summary>
		/// Reads one detail by mapping user id outside any transaction.
		/// PopulateSingleFromDataReader returns null when the procedure yields no row.
		/// </summary>
		public virtual CEUserPresentationBuilderDetail GetByPrimaryKey(int AuthUserID,string Mapping_User_ID){
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Mapping_User_ID", Mapping_User_ID, System.Data.SqlDbType.VarChar));

			return CDataCommon.ExecuteSafeDataReader<CEUserPresentationBuilderDetail>(cmd, PopulateSingleFromDataReader);			
		}
        		
		public virtual CEUserPresentationBuilderDetails GetByForeignKey(int AuthUserID, int User_ID, enColUserPresentationBuilderDetail SortColumn, bool SortAscending, int PageSize, int PageNum){
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// Seeded with 0 and marked InputOutput so the procedure can write a count into it.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEUserPresentationBuilderDetails UserPresentationBuilderDetails = CDataCommon.ExecuteSafeDataReader<CEUserPresentationBuilderDetails>(cmd, PopulateFromDataReader);
			// SqlClient fills output parameters only after the reader is consumed, so this read
			// has to follow ExecuteSafeDataReader.
			UserPresentationBuilderDetails.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return UserPresentationBuilderDetails;
		}
		
		/// <summary>
		/// Same paging and count handling as GetByForeignKey, filtered by a keyword. Parameters
		/// bind by name, so their order here differs from that method without effect.
		/// </summary>
		public virtual CEUserPresentationBuilderDetails GetSearchByForeignKey(int AuthUserID, int User_ID, string Keyword, int PageSize, int PageNum, enColUserPresentationBuilderDetail SortColumn, bool SortAscending){
			// Format the search
			string searchKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEUserPresentationBuilderDetails UserPresentationBuilderDetails = CDataCommon.ExecuteSafeDataReader<CEUserPresentationBuilderDetails>(cmd, PopulateFromDataReader);
			UserPresentationBuilderDetails.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return UserPresentationBuilderDetails;
		}

		/// <summary>
		/// Loads every detail the procedure returns for the caller in one unpaged call, so NumItems
		/// stays unset.
		/// </summary>
		public virtual CEUserPresentationBuilderDetails GetAll(int AuthUserID){
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEUserPresentationBuilderDetails>(cmd, PopulateFromDataReader);			
		}

		public virtual CEUserPresentationBuilderDetails GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum){
			// Format the search
			string searchKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEUserPresentationBuilderDetails UserPresentationBuilderDetails = CDataCommon.ExecuteSafeDataReader<CEUserPresentationBuilderDetails>(cmd, PopulateFromDataReader);
			UserPresentationBuilderDetails.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return UserPresentationBuilderDetails;
		}
		
		public virtual CEUserPresentationBuilderDetails GetSearchTop(int AuthUserID, string Keyword, int TopNum){
			// Format the search
			string searchKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_PresentationBuilderDetail_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEUserPresentationBuilderDetails>(cmd, PopulateFromDataReader);			
		}

		#endregion Select methods

		#region PerformAction methods
		/// <summary>
		/// Returns null for every action.
		/// </summary>
		public virtual CEUserPresentationBuilderDetail PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			
			// No single actions present
			
			return null;
		}

		/// <summary>
		/// Runs only query actions typed to this entity. Any other action yields an empty
		/// collection, not null.
		/// </summary>
		public virtual CEUserPresentationBuilderDetails PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEUserPresentationBuilderDetail>)
			{
				IQueryAction<CEUserPresentationBuilderDetail> selectAction = (IQueryAction<CEUserPresentationBuilderDetail>)action;
				CEUserPresentationBuilderDetail ues = new CEUserPresentationBuilderDetail();
				// SelectFrom must be set before ToSQL, since the SQL text is built from it.
				selectAction.SelectFrom = ues.DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(selectAction.ToSQL());
					// The SQL comes from the action, so the command type is switched from stored
					// procedure to text.
					cmd.CommandType = CommandType.Text;
					// With IgnoreUserPermission set, @Auth_User_ID receives the admin user id from
					// CDAUser instead of the caller's id.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (selectAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
					// Each parameter the action declares is copied onto the command with its own
					// name, value and database type.
					foreach (CSQLParam sqlParam in selectAction.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(sqlParam.Name, sqlParam.Value, sqlParam.DBType));
					}
					CEUserPresentationBuilderDetails UserPresentationBuilderDetails = CDataCommon.ExecuteSafeDataReader<CEUserPresentationBuilderDetails>(cmd, PopulateFromDataReader);
					// Dynamic queries report no count, so NumItems becomes the number of rows
					// loaded. For example, 7 rows read give NumItems 7.
					UserPresentationBuilderDetails.NumItems = UserPresentationBuilderDetails.Count;
					return UserPresentationBuilderDetails;
				}
				catch (Exception ex)
				{
					// A failure here is reported by e-mail with the exception and the generated
					// SQL, and is then rethrown to the caller.
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + selectAction.ToSQL(), true, null, "");
					throw;
				}
			}
			return new CEUserPresentationBuilderDetails();
		}

		/// <summary>
		/// Returns null for any action. The connection argument is ignored.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion PerformAction methods

		#region Populate methods
		/// <summary>
		/// Used as the reader callback for single-row reads, and always advances the reader first.
		/// </summary>
		public virtual CEUserPresentationBuilderDetail PopulateSingleFromDataReader(CSafeDataReader reader) {
			
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// suppressRead lets a caller that has already called Read on the current row map it
		/// without skipping ahead. Without it, Read returning false means no row and yields null.
		/// </summary>
		public virtual CEUserPresentationBuilderDetail PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
			if (!suppressRead)
			{
				if (!reader.Read()) return null;				
			}	
			// Builds the Ext subtype, which is returned through the base entity type.
			CEUserPresentationBuilderDetailExt UserPresentationBuilderDetail = new CEUserPresentationBuilderDetailExt();
			UserPresentationBuilderDetail.MappingUserID = (string)reader["Mapping_User_ID"];
			UserPresentationBuilderDetail.MappingUserID = (string)reader["Mapping_User_ID"];
			// Cast to a non-nullable int, so this column is expected to hold a value in every row.
			UserPresentationBuilderDetail.UserID = (int)reader["User_ID"];
			// The remaining columns are cast to nullable types.
			UserPresentationBuilderDetail.TransactionID = (int?)reader["Transaction_ID"];
			UserPresentationBuilderDetail.DateAdded = (DateTime?)reader["Date_Added"];
			UserPresentationBuilderDetail.DateModified = (DateTime?)reader["Date_Modified"];
			UserPresentationBuilderDetail.UpdatedBy = (int?)reader["Updated_By"];
			return UserPresentationBuilderDetail;
		}

		/// <summary>
		/// Builds a collection from every row. Each row is mapped with suppressRead true because
		/// this loop has already called Read.
		/// </summary>
		public virtual CEUserPresentationBuilderDetails PopulateFromDataReader(CSafeDataReader reader){
			// A reader that reports zero affected records gives back an empty collection without
			// reading any rows.
			if (reader.RecordsAffected == 0) return new CEUserPresentationBuilderDetails();			
			CEUserPresentationBuilderDetails UserPresentationBuilderDetails = new CEUserPresentationBuilderDetails();
			while (reader.Read()) {
				UserPresentationBuilderDetails.Add(PopulateSingleFromDataReader(reader, true));
			}
			return UserPresentationBuilderDetails;
		}

		#endregion Populate methods

	}
}
