/*
 * Reads and writes role ranking rows through stored procedures, turning each result row into a
 * ranking entity and each result set into a ranking collection. Save and both Delete overloads
 * obtain a connection transaction, run their commands on it, commit on success, roll back on any
 * exception and close it on every path. The read methods build a command with no transaction
 * argument and hand it to ExecuteSafeDataReader with one of the two Populate methods as the row
 * mapper. Paged and search reads also pass an @NumItems parameter and copy its returned value onto
 * the collection. PerformActionMultiple runs caller-built SQL text through the same mapper.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Base.Business.Entities;
using Welravia.Library.Utils;

#region ClassDescription

    ///<summary>
    /// CDARoleRanking Class - For Table Base.dbo.Role_Ranking 
    ///</summary>
#endregion

namespace Base.Data.DataAccess.Generated
{
    public class CDARoleRankingBase
    {
    		/// <summary>
		/// saves a record to the database
		/// </summary>
		public virtual CERoleRanking Save(int AuthUserID,CERoleRanking RoleRanking, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			// The parameter is replaced by whatever GetConnectionTx returns, and Commit, Rollback
			// and Close below all act on that returned object.
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);

			try	
			{

				#region Create Command
				SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_Save",cnnTx);
				#endregion

				#region Parameters
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Role_ID",RoleRanking.RoleID,SqlDbType.Int));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Rank_Level",RoleRanking.RankLevel,SqlDbType.Int));
				// Transaction_ID is the only parameter sent as InputOutput, so the procedure can
				// hand back a value that replaces the entity's TransactionID.
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Transaction_ID",RoleRanking.TransactionID,SqlDbType.Int, ParameterDirection.InputOutput));
				#endregion

				Welravia.Web.Utils.CDataCommon.ExecuteNonQuery(cmd);

				#region Update Parameters
				// Both values are read back from the parameter collection after the procedure
				// runs. ForceInt is given default(int), 0, as its fallback. The same entity
				// instance that came in is updated and returned.
				RoleRanking.RoleID = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@Role_ID"].Value,default(int));
				RoleRanking.TransactionID = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value,default(int));
				#endregion

				// Commit is reached only if the command and the read-back of both parameters
				// succeed. An exception from any of those steps goes to Rollback instead.
				cnnTx.Commit();
			}
			catch(Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				// Close is called on every path, whether Commit ran or Rollback ran.
				cnnTx.Close();
				cnnTx = null;
			}

			return RoleRanking;
		}
		/// <summary>
		/// Deletes a record from the database by primary key
		/// </summary>
		public virtual void Delete(int AuthUserID, CERoleRanking RoleRanking, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				#region Create Command
				// Deletion is keyed by Role_ID. The user and transaction ids are sent alongside
				// it, and RankLevel is not passed.
				SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_Delete",cnnTx);
				#endregion

				#region Parameters
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Transaction_ID",RoleRanking.TransactionID,SqlDbType.Int));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Role_ID",RoleRanking.RoleID,SqlDbType.Int));
				#endregion

				Welravia.Web.Utils.CDataCommon.ExecuteNonQuery(cmd);

				cnnTx.Commit();
			}
			catch(Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
				cnnTx = null;
			}

			return;
		}
		/// <summary>
		/// Deletes a record of the list from the database
		/// </summary>
		public virtual void Delete(int AuthUserID, CERoleRankings RoleRankings, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			// Every row in the list is deleted on this one connection transaction. Commit runs
			// only once, after the loop.
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// If the delete for an item throws, the remaining items are skipped and Rollback
				// runs instead of Commit. With an empty list no command runs, but Commit is still
				// called.
				foreach (CERoleRanking RoleRanking in RoleRankings)
				{
					#region Create Command
					// A new command is built for each item, so its parameters never carry over
					// from the previous row.
					SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_Delete", cnnTx);
					#endregion

					#region Parameters
					cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Transaction_ID", RoleRanking.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Role_ID", RoleRanking.RoleID, SqlDbType.Int));
					#endregion

					Welravia.Web.Utils.CDataCommon.ExecuteNonQuery(cmd);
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
				cnnTx = null;
			}

			return;
		}
		/// <summary>
		/// Gets a record from the Base.dbo.Role_Ranking by primary key
		/// </summary>
		public virtual CERoleRanking GetByPrimaryKey(int AuthUserID,int Role_ID)
		{
#region Create SqlCommand
			SqlCommand cmd=Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_GetByPrimaryKey");
#endregion

#region SqlParameters
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Role_ID",Role_ID,SqlDbType.Int));
#endregion

			
			// PopulateSingleFromDataReader reads at most one row, so the result is null when the
			// procedure returns no row.
			return Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader(cmd,PopulateSingleFromDataReader);
		}
		/// <summary>
		/// Gets objects from the database by foreign key
		/// </summary>
		public virtual CERoleRankings GetByForeignKey(int AuthUserID,int Role_ID, enColRoleRanking SortColumn, bool SortAscending, int PageSize,int PageNum)
		{
#region Create SqlCommand
			SqlCommand cmd=Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_GetByForeignKey");
#endregion

#region SqlParameters
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Role_ID",Role_ID,SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems is sent as 0 and is expected to come back holding a total item count,
			// separate from the rows on this page.
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int,ParameterDirection.InputOutput));
#endregion

			
			CERoleRankings eRoleRankings = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader(cmd,PopulateFromDataReader);
			// This output value is read only after the reader call returns. ADO.NET fills output
			// parameters of a reader command only once the reader is closed.
			eRoleRankings.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,default(int));
			return eRoleRankings;
		}
		/// <summary>
		/// Gets objects from the database by foreign key search keyword
		/// </summary>
		public virtual CERoleRankings GetSearchByForeignKey(int AuthUserID, int Role_ID, string Keyword, int PageSize, int PageNum, enColRoleRanking SortColumn, bool SortAscending)
		{
			// The keyword is passed through ParseSQLSearchText first, and the result, not the raw
			// text, is bound as @Keyword.
			string eKeyword = Welravia.Web.Utils.CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_GetSearchByForeignKey");
			#region SqlParameters
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Keyword", eKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortColumn",  SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			#endregion

			CERoleRankings eRoleRankings = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			eRoleRankings.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, default(int));
			return eRoleRankings;
		}
		/// <summary>
		/// Gets all objects from the database
		/// </summary>
		public virtual CERoleRankings GetAll(int AuthUserID)
		{
#region Create SqlCommand
			SqlCommand cmd=Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_GetAll");
#endregion

#region SqlParameters
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
#endregion

			// Unlike the paged reads, no @NumItems is requested, so NumItems on the returned
			// collection is never set here.
			return Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader(cmd,PopulateFromDataReader);
		}
		/// <summary>
		/// Gets objects from the database by search keyword
		/// </summary>
		public virtual CERoleRankings GetSearch(int AuthUserID,string Keyword,int PageSize, int PageNum)
		{
			string eKeyword = Welravia.Web.Utils.CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd=Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_GetSearch");
 
			#region SqlParameters
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Keyword",eKeyword,SqlDbType.VarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageSize",PageSize,SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageNum",PageNum,SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@NumItems",0,SqlDbType.Int,ParameterDirection.InputOutput));
			#endregion

			CERoleRankings eRoleRankings = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader(cmd,PopulateFromDataReader);
			eRoleRankings.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,default(int));
			return eRoleRankings;
		}
		/// <summary>
		/// Gets objects from the database by top 
		/// </summary>
		public virtual CERoleRankings GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string eKeyword = Welravia.Web.Utils.CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd=Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_Role_Ranking_GetSearchTop");
 
			#region SqlParameters
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Keyword",eKeyword,SqlDbType.VarChar));
			// TopNum is passed straight through and no paging or count parameter is sent, so
			// NumItems is left unset here as well.
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@TopNum",TopNum,SqlDbType.Int));
			#endregion

			return Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
		public virtual CERoleRanking PerformActionSingle(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			return null;
		}
		public virtual CERoleRankings PerformActionMultiple(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			// Only query actions typed for this entity are run. Any other action falls through and
			// gets an empty collection.
			if (action is Welravia.Library.Entities.IQueryAction<CERoleRanking>)
			{
				Welravia.Library.Entities.IQueryAction<CERoleRanking> qAction = (Welravia.Library.Entities.IQueryAction<CERoleRanking>)action;
				// SelectFrom must be set before ToSQL is called, because the generated text is
				// built from it.
				qAction.SelectFrom = new CERoleRanking().DBSelectFrom;
				try
				{
					SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand(qAction.ToSQL());
					// The action's SQL is run as text rather than as a stored procedure name.
					cmd.CommandType = CommandType.Text;
					// When the action asks to ignore user permissions, the admin user id from
					// CDAUser is bound in place of the caller's id.
					cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));

					// The action's own parameters are added by name after @Auth_User_ID, with the
					// type each one declares.
					foreach (Welravia.Library.Entities.CSQLParam sqlparam in qAction.Params)
						cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter(sqlparam.Name, sqlparam.Value, sqlparam.DBType));
					
					CERoleRankings eRoleRankings = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// No total count comes back from the database, so NumItems is set to the
					// number of rows returned. For example, 7 rows gives NumItems 7.
					eRoleRankings.NumItems = eRoleRankings.Count;
					return eRoleRankings;
				}
				catch (Exception ex)
				{
					// The exception text and the generated SQL are mailed, and the exception is
					// then rethrown, so a caller can tell a failed query from one with no matches.
					Welravia.Web.Utils.CUtils.SendEmail("sqlerrors@company.example", "sqlerrors@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qAction.ToSQL(), true, null, string.Empty);
					throw;
				}
			}
			return new CERoleRankings();
		}
		public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			return null;
		}
		public virtual Welravia.Library.Entities.CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			return null;
		}
		public virtual CERoleRanking PopulateSingleFromDataReader(Welravia.Web.Utils.CSafeDataReader reader)
		{
			// This one-argument overload is the mapper for single-row reads. It advances the
			// reader itself and gives null when no row is left.
			return PopulateSingleFromDataReader(reader, false);
		}
		public virtual CERoleRanking PopulateSingleFromDataReader(Welravia.Web.Utils.CSafeDataReader reader, bool suppressRead)
		{
			// When suppressRead is true the caller has already called Read, as the loop in
			// PopulateFromDataReader does. Reading again here would skip a row.
			if (!suppressRead)
				if (!reader.Read())
					return null;

			// The object created is the CERoleRankingExt subtype, though it is returned as
			// CERoleRanking.
			CERoleRanking eRoleRanking = new CERoleRankingExt();
			eRoleRanking.RoleID = (System.Int32)reader["Role_ID"];
			
			
			eRoleRanking.RoleID = (System.Int32)reader["Role_ID"];
			eRoleRanking.RankLevel = (System.Int32)reader["Rank_Level"];
			// TransactionID and UpdatedBy are cast to nullable ints, while RoleID, RankLevel and
			// both dates use non-nullable casts.
			eRoleRanking.TransactionID = (System.Int32?)reader["Transaction_ID"];
			eRoleRanking.DateAdded = (System.DateTime)reader["Date_Added"];
			eRoleRanking.DateModified = (System.DateTime)reader["Date_Modified"];
			eRoleRanking.UpdatedBy = (System.Int32?)reader["Updated_By"];
			// Role_ID_Name comes from the result set rather than from the table's own columns, and
			// it is converted to string with Convert.ChangeType.
			eRoleRanking.RoleIDName = (string)Convert.ChangeType(reader["Role_ID_Name"], typeof(string));

			return eRoleRanking;
		}
		public virtual CERoleRankings PopulateFromDataReader(Welravia.Web.Utils.CSafeDataReader reader)
		{
			// When the reader reports zero affected records, an empty collection is returned and
			// no row is read.
			if (reader.RecordsAffected == 0)
				return new CERoleRankings();

			CERoleRankings eRoleRankings = new CERoleRankings();
			// Each Read advances to the next row before the row is mapped with suppressRead set to
			// true, so every row is mapped exactly once.
			while(reader.Read())
			{

				eRoleRankings.Add(PopulateSingleFromDataReader(reader, true));
			}
			return eRoleRankings;
		}
	}
}
