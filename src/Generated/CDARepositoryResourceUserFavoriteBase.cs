/*
 * Data access for favourite links between a repository resource and a user, with most calls mapped
 * onto stored procedures named gsp_RepositoryResource_UserFavorite_*. Save and both Delete
 * overloads run on a CConnectionTx that is committed on success, rolled back and rethrown on
 * failure, and closed in every case. Reads build a SqlCommand and pass it to
 * CDataCommon.ExecuteSafeDataReader along with one of the two populate methods. Paged reads then
 * copy the @NumItems output onto the collection. PerformActionMultiple instead runs SQL text built
 * by an IQueryAction, binding the acting user's ID and the query's own parameters.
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
    	/// Every public member is virtual, so a derived class can replace any single operation
    	/// while keeping the rest.
    	/// </summary>
    	public class CDARepositoryResourceUserFavoriteBase
	{
		/// <summary>
		/// Writes the favourite through the save procedure and returns the same object it was
		/// given, with TransactionID overwritten by the procedure's value.
		/// </summary>
		public virtual CERepositoryResourceUserFavorite Save(
					int AuthUserID, 
					CERepositoryResourceUserFavorite RepositoryResourceUserFavorite, 
					CConnectionTx cnnTx)
		{
			// Commit, Rollback and Close below all act on the object GetConnectionTx returns for
			// the caller's argument, so this method ends that connection's work itself.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceUserFavorite.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", RepositoryResourceUserFavorite.UserID, SqlDbType.Int));
				// @Transaction_ID is InputOutput: the entity's current TransactionID goes in, and
				// the procedure's value comes back in the same parameter.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceUserFavorite.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// The output is read only after ExecuteNonQuery has run, with 0 given to ForceInt
				// as the fallback.
				RepositoryResourceUserFavorite.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				cnnTx.Commit();
			}
			catch (Exception exc)
			{
				// Rolling back before the rethrow keeps a failed save from leaving partial changes
				// on the connection.
				cnnTx.Rollback();
				throw exc;
			}
			finally
			{
				cnnTx.Close();
			}

 			return RepositoryResourceUserFavorite;
		}

		/// <summary>
		/// Deletes one favourite identified by Resource_ID and User_ID; TransactionID is sent as
		/// input only, so the entity is not changed.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryResourceUserFavorite RepositoryResourceUserFavorite, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{			
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceUserFavorite.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceUserFavorite.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", RepositoryResourceUserFavorite.UserID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			}
			catch (Exception exc)
			{
				cnnTx.Rollback();
				throw exc;
			}
			finally
			{
				cnnTx.Close();
			}
		}

		/// <summary>
		/// All rows are deleted on one connection and committed once after the loop. A failure on
		/// the third of five items therefore rolls back the two earlier deletes as well. An empty
		/// collection still reaches Commit with nothing executed.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryResourceUserFavorites RepositoryResourceUserFavorites, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CERepositoryResourceUserFavorite RepositoryResourceUserFavorite in RepositoryResourceUserFavorites)
				{
					// Each item gets a fresh command, since the four parameters differ per row.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceUserFavorite.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceUserFavorite.ResourceID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", RepositoryResourceUserFavorite.UserID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			}
			catch (Exception exc)
			{
				cnnTx.Rollback();
				throw exc;
			}
			finally
			{
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Returns null when the procedure yields no row, because PopulateSingleFromDataReader
		/// stops at the first failed Read; no connection object is passed here.
		/// </summary>
		public virtual CERepositoryResourceUserFavorite GetByPrimaryKey(int AuthUserID, int Resource_ID, int User_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
 			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		public virtual CERepositoryResourceUserFavorites GetByForeignKey(int AuthUserID, 
					int Resource_ID, 
					int User_ID, 
					enColRepositoryResourceUserFavorite SortColumn,
					bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems starts at 0 and is filled by the procedure; it must be read after
			// ExecuteSafeDataReader returns, since SqlClient sets output values only once the data
			// reader is closed.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
 			CERepositoryResourceUserFavorites objRepositoryResourceUserFavorites = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
 			// NumItems holds the procedure's output value, not the number of rows added to this
 			// collection.
 			objRepositoryResourceUserFavorites.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
 			return objRepositoryResourceUserFavorites;
 		}

		public virtual CERepositoryResourceUserFavorites GetSearchByForeignKey(int AuthUserID, 
						int Resource_ID, 
						int User_ID, 
						String Keyword, 
						int PageSize, 
						int PageNum, 
						enColRepositoryResourceUserFavorite SortColumn,
						 bool SortAscending)
		{
			// Only the text returned by CUtils.ParseSQLSearchText reaches the procedure; the raw
			// keyword is never bound.
			string FormattedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", FormattedKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryResourceUserFavorites objRepositoryResourceUserFavorites = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			objRepositoryResourceUserFavorites.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return objRepositoryResourceUserFavorites;
		}

		public virtual CERepositoryResourceUserFavorites GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		public virtual CERepositoryResourceUserFavorites GetSearch(int AuthUserID, String Keyword, int PageSize, int PageNum)
		{
			string FormattedKeyword = CUtils.ParseSQLSearchText(Keyword);
  			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_GetSearch");
 			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", FormattedKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryResourceUserFavorites objRepositoryResourceUserFavorites = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			objRepositoryResourceUserFavorites.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return objRepositoryResourceUserFavorites;
		}

		/// <summary>
		/// TopNum is handed to the procedure as is; as in GetAll, NumItems is not set here.
		/// </summary>
		public virtual CERepositoryResourceUserFavorites GetSearchTop(int AuthUserID, String Keyword, int TopNum)
		{
			string FormattedKeyword = CUtils.ParseSQLSearchText(Keyword);
  			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_UserFavorite_GetSearchTop");
 			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", FormattedKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

   		public virtual CERepositoryResourceUserFavorite PerformActionSingle(int AuthUserID, IServiceAction action)
		{
   			return null;
		}

		public virtual CERepositoryResourceUserFavorites PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CERepositoryResourceUserFavorite>)
			{
				IQueryAction<CERepositoryResourceUserFavorite> query = (IQueryAction<CERepositoryResourceUserFavorite>)action;
				// The query's SelectFrom is set from a new entity's DBSelectFrom before ToSQL is
				// called, so the generated text reads from this entity's source.
				query.SelectFrom = new CERepositoryResourceUserFavorite().DBSelectFrom; 
 
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
					// CommandType.Text is required because the command holds SQL text from
					// query.ToSQL(), not a procedure name.
					cmd.CommandType = CommandType.Text;
				
					// With IgnoreUserPermission set, the ID from CDAUser.GetAdminUserID replaces
					// AuthUserID in @Auth_User_ID. The query's own parameters follow in the order
					// of query.Params.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					foreach (CSQLParam param in query.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}			
					
					CERepositoryResourceUserFavorites objRepositoryResourceUserFavorites =
                        CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// This path has no count output, so NumItems equals the rows read: a result of
					// 4 rows gives NumItems 4.
					objRepositoryResourceUserFavorites.NumItems = objRepositoryResourceUserFavorites.Count;

					return objRepositoryResourceUserFavorites;
				}
				catch (Exception exc)
				{
					// A failing query is rethrown after the exception text and the generated SQL
					// are mailed as an HTML alert.
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "",
						"Dynamic SQL Error", exc.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
					// The bare throw rethrows the caught exception with its original stack trace.
					throw;
				}
			}

			// Callers get an empty collection, never null, for action types other than
			// IQueryAction.
			return new CERepositoryResourceUserFavorites();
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
		/// Entry point for single-row reads such as GetByPrimaryKey; it advances the reader itself.
		/// </summary>
		public virtual CERepositoryResourceUserFavorite PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
 
		public virtual CERepositoryResourceUserFavorite PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// suppressRead true means the caller has already called Read and the reader sits on
			// the row to map, as in PopulateFromDataReader's loop.
			if (!suppressRead)
			{
				if (!reader.Read())
				{
					return null;
				}
			}
 			
		    // The object created is a CERepositoryResourceUserFavoriteExt, returned through the
		    // base entity type.
		    CERepositoryResourceUserFavoriteExt objRepositoryResourceUserFavorite = new CERepositoryResourceUserFavoriteExt();

			objRepositoryResourceUserFavorite.ResourceID = (int) reader["Resource_ID"];
			objRepositoryResourceUserFavorite.UserID = (int) reader["User_ID"];
			objRepositoryResourceUserFavorite.ResourceID = (int) reader["Resource_ID"];
			objRepositoryResourceUserFavorite.UserID = (int) reader["User_ID"];
			objRepositoryResourceUserFavorite.TransactionID = (int?) reader["Transaction_ID"];
			objRepositoryResourceUserFavorite.DateAdded = (DateTime) reader["Date_Added"];
			objRepositoryResourceUserFavorite.DateModified = (DateTime) reader["Date_Modified"];
			objRepositoryResourceUserFavorite.UpdatedBy = (int?) reader["Updated_By"];
			// Resource_ID_Name is converted with Convert.ChangeType to string rather than cast
			// directly like the columns above.
			objRepositoryResourceUserFavorite.ResourceIDName = (string) Convert.ChangeType(reader["Resource_ID_Name"], typeof(string));
 			
			return objRepositoryResourceUserFavorite;
		}

		public virtual CERepositoryResourceUserFavorites PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero RecordsAffected, an empty collection is returned
			// without any Read; otherwise every row is mapped.
			if (reader.RecordsAffected == 0)
			{
				return new CERepositoryResourceUserFavorites();
			}

			CERepositoryResourceUserFavorites objRepositoryResourceUserFavorites = new CERepositoryResourceUserFavorites();
			while (reader.Read())
			{
				// True is passed because the while condition has already moved the reader onto
				// this row; a second Read here would skip it.
				objRepositoryResourceUserFavorites.Add(PopulateSingleFromDataReader(reader, true));
			}
			
			return objRepositoryResourceUserFavorites;
		}
 	}
}
