/*
 * Reads and writes repository user view records through stored procedures. Save and both Delete
 * overloads resolve a CConnectionTx, run their procedure, then commit on success or roll back and
 * rethrow on failure, and close it in the finally block. The read methods build commands without a
 * connection object and hand the result rows to ExecuteSafeDataReader with PopulateFromDataReader
 * or PopulateSingleFromDataReader as the mapping callback. The paged reads also copy the @NumItems
 * output into the returned collection. PerformActionMultiple runs SQL text produced by a query
 * action instead of a named procedure.
 */
using System;
using System.Data.SqlClient;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every member is virtual, so a derived class can replace any single operation and keep the
    /// rest.
    /// </summary>
    public class CDARepositoryUserViewBase
    {
        



        /// <summary>
        /// The entity passed in is changed in place and the same instance is returned: after
        /// execution it carries the View_ID and Transaction_ID that the procedure wrote back.
        /// </summary>
        public virtual CERepositoryUserView Save(Int32 AuthUserID, CERepositoryUserView RepositoryUserView, CConnectionTx cnnTx)
        {
			// The resolved connection replaces the parameter, so Commit, Rollback and Close below
			// all act on the object GetConnectionTx returned.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_Save", cnnTx);
				

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", RepositoryUserView.ViewID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", RepositoryUserView.Name, System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", RepositoryUserView.UserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryUserView.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

// Output parameters are filled only after the command executes, so these reads must follow
// ExecuteNonQuery; 0 is passed to ForceInt as the fallback value.
RepositoryUserView.ViewID = CLibraryUtils.ForceInt(cmd.Parameters["@View_ID"].Value, 0);
RepositoryUserView.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				
				// Commit happens inside the try, so a failed commit also reaches the Rollback in
				// the catch before Close runs.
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
			return RepositoryUserView;
		}



		/// <summary>
		/// The row is picked by View_ID; unlike Save, Transaction_ID goes in as a plain input and
		/// nothing is read back.
		/// </summary>
		public virtual void Delete(Int32 AuthUserID, CERepositoryUserView RepositoryUserView, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_Delete", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryUserView.TransactionID, System.Data.SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", RepositoryUserView.ViewID, System.Data.SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(cmd);
				
				cnnTx.Commit();
				return;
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
		}




		/// <summary>
		/// All deletes in the loop run through one CConnectionTx and one Commit, so a failure on
		/// any item rolls back through the same object that carried the earlier deletes. An empty
		/// collection sends no commands and goes straight to Commit.
		/// </summary>
		public virtual void Delete(Int32 AuthUserID, CERepositoryUserViews RepositoryUserViews, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CERepositoryUserView RepositoryUserView in RepositoryUserViews)
				{
					// A new command is made for each item so parameters from the previous row are
					// not carried over.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryUserView.TransactionID, System.Data.SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", RepositoryUserView.ViewID, System.Data.SqlDbType.Int));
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
		}

        /// <summary>
        /// Uses no CConnectionTx; when the procedure returns no row, PopulateSingleFromDataReader's
        /// first Read fails and the result is null.
        /// </summary>
        public virtual CERepositoryUserView GetByPrimaryKey(Int32 AuthUserID, Int32 View_ID)
        {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_GetByPrimaryKey");
               cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", View_ID, System.Data.SqlDbType.Int));

				return CDataCommon.ExecuteSafeDataReader<CERepositoryUserView>(cmd, PopulateSingleFromDataReader);
        }

        public virtual CERepositoryUserViews GetByForeignKey(Int32 AuthUserID, Int32 User_ID, enColRepositoryUserView SortColumn, bool SortAscending, Int32 PageSize, Int32 PageNum)
        {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_GetByForeignKey");
				
               cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CERepositoryUserViews UserViews = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			// The output value is read only after ExecuteSafeDataReader has returned, since an
			// output parameter is not set while its reader is still being read.
			UserViews.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
             return UserViews;
        }

        public virtual CERepositoryUserViews GetSearchByForeignKey(Int32 AuthUserID, Int32 User_ID, String Keyword, Int32 PageSize, Int32 PageNum, enColRepositoryUserView SortColumn, bool SortAscending)
        {
			// The raw keyword is passed through ParseSQLSearchText before it is bound as @Keyword.
			String SQLKeyword = CUtils.ParseSQLSearchText(Keyword);
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_GetSearchByForeignKey");
				
               cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLKeyword, System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CERepositoryUserViews UserViews = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			UserViews.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
             return UserViews;
        }

        public virtual CERepositoryUserViews GetAll(Int32 AuthUserID)
        {
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_GetAll");
               cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

				return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CERepositoryUserViews GetSearch(Int32 AuthUserID, String Keyword, Int32 PageSize, Int32 PageNum)
        {
			String SQLKeyword = CUtils.ParseSQLSearchText(Keyword);
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_GetSearch");
               cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLKeyword, System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CERepositoryUserViews UserViews = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			UserViews.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
             return UserViews;
        }

		public virtual CERepositoryUserViews GetSearchTop(Int32 AuthUserID, String Keyword, Int32 TopNum)
		{
			String SQLKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Repository_UserView_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLKeyword, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
			CERepositoryUserViews UserViews = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			return UserViews;
		}

		/// <summary>
		/// Always returns null whatever the action.
		/// </summary>
		public virtual CERepositoryUserView PerformActionSingle(Int32 AuthUserID, IServiceAction action)
        {
            return null;
        }

        public virtual CERepositoryUserViews PerformActionMultiple(Int32 AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CERepositoryUserView>)
            {
                var castAction = (IQueryAction<CERepositoryUserView>)action;
                // SelectFrom must be set before ToSQL is called so the generated text selects from
                // this entity's source.
                castAction.SelectFrom = new CERepositoryUserView().DBSelectFrom;
                try
                {
                    var cmd = CDataCommon.GetNewCommand(castAction.ToSQL());
                    cmd.CommandType = System.Data.CommandType.Text;
                    // When the action sets IgnoreUserPermission, the admin user's ID from CDAUser
                    // is bound in place of the caller's.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", castAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
               
                    foreach (CSQLParam param in castAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    var RepositoryUserViews = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // NumItems here is just the number of rows returned, not a total across pages
                    // as in the paged reads.
                    RepositoryUserViews.NumItems = RepositoryUserViews.Count;
                    return RepositoryUserViews;
                }
                catch (Exception e) {
                    // The exception and the SQL text are mailed, and the exception is then
                    // rethrown to the caller.
                    CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + castAction.ToSQL(), true, null, "");
                    throw;
                }
            }
           
            return new CERepositoryUserViews();
        }

        /// <summary>
        /// Always returns null; cnnTx is not used.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Always returns null; cnnTx is not used.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        
        public virtual CERepositoryUserView PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead is true when the caller has already moved the reader onto a row; with
        /// false, this method calls Read itself and returns null if there is no row.
        /// </summary>
        public virtual CERepositoryUserView PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
            {
                 return null;
            }

            // An instance of CERepositoryUserViewExt is built and returned through the base entity
            // type.
            var RepositoryUserView = new CERepositoryUserViewExt();

RepositoryUserView.ViewID = (Int32)reader["View_ID"];
RepositoryUserView.ViewID = (Int32)reader["View_ID"];
RepositoryUserView.Name = (String)reader["Name"];
RepositoryUserView.UserID = (Int32)reader["User_ID"];
// Transaction_ID and Updated_By are cast to nullable ints; the other columns use non-nullable
// casts.
RepositoryUserView.TransactionID = (Int32?)reader["Transaction_ID"];
RepositoryUserView.DateAdded = (DateTime)reader["Date_Added"];
RepositoryUserView.DateModified = (DateTime)reader["Date_Modified"];
RepositoryUserView.UpdatedBy = (Int32?)reader["Updated_By"];

            return RepositoryUserView;
        }

        public virtual CERepositoryUserViews PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports RecordsAffected as 0, an empty collection is returned
            // without reading any rows.
            if (reader.RecordsAffected == 0)
            {
                return new CERepositoryUserViews();
            }

            var RepositoryUserViews = new CERepositoryUserViews();

            while(reader.Read())
            {
                // true is passed because the while condition has already called Read; passing
                // false would call Read again and drop every other row.
                RepositoryUserViews.Add(PopulateSingleFromDataReader(reader, true));
            }

            return RepositoryUserViews;
        }
    }
}
