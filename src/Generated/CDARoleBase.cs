using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using Base.Business.Entities;
using Base.Data.DataAccess;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// DataAccess Class for table Role
    /// </summary>
    public class CDARoleBase
    {
        /// <summary>
        /// Saves the passed in Role
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security</param>
        /// <param name="Role">The Role to save.</param>
        /// <param name="cnnTx">Force the service to use/not use transactions</param>
        /// <returns>Role</returns>
        public virtual CERole Save(int AuthUserID, CERole Role, CConnectionTx cnnTx)
        {
            // GetConnectionTx supplies the connection and transaction to use when none is passed
            // in; every path below ends in Commit or Rollback and then Close.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // Create a command object, then use the helper method to add parameters
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Role_ID is in and out: the procedure may send back the key, such as a new one
                // for an insert, and it is copied back onto the Role after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role.RoleID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Role.Name, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Administrator_Base", Role.IsAdministratorBase, SqlDbType.Bit));
                // Transaction_ID is also in and out so the Role carries the value the procedure
                // sends back for the next save or delete.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Role.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                // Run the command, then set any return values
                CDataCommon.ExecuteNonQuery(cmd);
                // A null or unconvertible output is forced to 0, so a Role coming back with RoleID
                // 0 was not given a key.
                Role.RoleID = CLibraryUtils.ForceInt(cmd.Parameters["@Role_ID"].Value, 0);
                Role.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);


                // The commit comes only after the output values are read, so a failure while
                // copying them rolls the save back.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this method.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }

            // The same Role instance passed in is returned, now updated with its key and
            // Transaction_ID.
            return Role;
        }

        /// <summary>
        /// Delete the Role with matching RoleID
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security.</param>
        /// <param name="Role">The Role to delete.</param>
        /// <param name="cnnTx">Transaction</param>
        public virtual void Delete(int AuthUserID, CERole Role, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // Create a command object, then use the helper method to add parameters
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Transaction_ID is sent with the key so the procedure can match the row being
                // deleted to the version the caller holds.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Role.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role.RoleID, SqlDbType.Int));

                // Run the command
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
        }

        /// <summary>
        /// Delete all the Roles in the given list
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security.</param>
        /// <param name="Roles">The Roles to delete.</param>
        /// <param name="cnnTx">Transaction</param>
        public virtual void Delete(int AuthUserID, CERoles Roles, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // All deletes share one transaction: if any one fails, the rollback undoes those
                // already run, and an empty list just commits nothing.
                foreach (CERole obj in Roles)
                {
                    // Create a command object, then use the helper method to add parameters
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", obj.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", obj.RoleID, SqlDbType.Int));

                    // Run the command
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
        /// Returns the Role with matching RoleID
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security.</param>
        /// <param name="Role_ID"></param>
        /// <returns>Role</returns>
        public virtual CERole GetByPrimaryKey(int AuthUserID, int Role_ID)
        {
            // Create a object,add parameters, fill it with the data
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));

            // An unknown Role_ID yields null, because PopulateSingleFromDataReader returns null
            // when there is no row.
            return CDataCommon.ExecuteSafeDataReader<CERole>(cmd,
                    reader => PopulateSingleFromDataReader(reader)
            );

        }


        /// <summary>
        /// Gets filtered results of Role
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security.</param>
        /// <param name="IsActiveUserFilter"></param>
        /// <param name="RoleName"></param>
        /// <param name="PageSize"> Number of record per page, -1 for  no limit</param>
        /// <param name="PageNum">Used to navigate the page records</param>
        /// <param name="SortColumn">What column to sort by</param>
        /// <param name="SortAscending">Sort Order</param>
        /// <returns>Roles with matching condition</returns>
        public virtual CERoles GetByForeignKey(int AuthUserID, int IsActiveUserFilter, string RoleName, enColRole SortColumn, bool SortAscending, int PageSize, int PageNum)
        {

            // Create a object,add parameters, fill it with the data
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsActiveUserFilter", IsActiveUserFilter, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@RoleName", RoleName, SqlDbType.VarChar));
            // The sort column enum is passed as its integer value, so the procedure's column
            // numbering must follow the order of enColRole.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // NumItems starts at 0 and is filled by the procedure with the total match count,
            // independent of the page returned.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERoles returnCol = CDataCommon.ExecuteSafeDataReader<CERoles>(cmd,
                    reader => PopulateFromDataReader(reader)
            );

            // The output is read only after the reader has finished, because output parameters are
            // not set until then; a missing value becomes 0.
            returnCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return returnCol;
        }

		/// <summary>
		/// Gets the search by foreign key.
		/// </summary>
		/// <param name="AuthUserID">The auth user ID.</param>
		/// <param name="IsActiveUserFilter">The is active user filter.</param>
		/// <param name="RoleName">Name of the role.</param>
		/// <param name="Keyword">The keyword.</param>
		/// <param name="PageSize">Size of the page.</param>
		/// <param name="PageNum">The page num.</param>
		/// <param name="SortColumn">The sort column.</param>
		/// <param name="SortAscending">if set to <c>true</c> [sort ascending].</param>
		/// <returns></returns>
		public virtual CERoles GetSearchByForeignKey(int AuthUserID, int IsActiveUserFilter, string RoleName, string Keyword, int PageSize, int PageNum, enColRole SortColumn, bool SortAscending)
        {
            // The keyword is passed through ParseSQLSearchText before it is sent, so the procedure
            // receives the parsed form, not the raw user text.
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            // Create a object,add parameters, fill it with the data
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsActiveUserFilter", IsActiveUserFilter, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@RoleName", RoleName, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERoles returnCol = CDataCommon.ExecuteSafeDataReader<CERoles>(cmd,
                    reader => PopulateFromDataReader(reader)
            );
            returnCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return returnCol;
        }

        /// <summary>
        /// Gets List of all Role
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security.</param>
        /// <returns>All Roles</returns>
        public virtual CERoles GetAll(int AuthUserID)
        {
            // Create a object,add parameters, fill it with the data
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CERoles>(cmd,
                    reader => PopulateFromDataReader(reader)
            );
        }

        /// <summary>
        /// Search Service
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name = "Keyword"></param>
        /// <param name="PageSize"> Number of record per page, -1 for  no limit</param>
        /// <param name="PageNum">Used to navigate the page records</param>
        /// <returns>Roles</returns>
        public virtual CERoles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            // As in the other searches, the keyword is parsed before being passed to the
            // procedure.
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            // Create a object,add parameters, fill it with the data
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));


            CERoles returnCol = CDataCommon.ExecuteSafeDataReader<CERoles>(cmd,
                    reader => PopulateFromDataReader(reader)
            );
            returnCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return returnCol;
        }

		/// <summary>
		/// Search Service
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name = "Keyword"></param>
		/// <param name="TopNum"> Max number to return</param>
		/// <returns>Roles</returns>
		public virtual CERoles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            // Create a object,add parameters, fill it with the data
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Role_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
            // TopNum caps how many rows the procedure returns; no total count is read back for
            // this search.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            CERoles returnCol = CDataCommon.ExecuteSafeDataReader<CERoles>(cmd,
                    reader => PopulateFromDataReader(reader)
            );

            return returnCol;
        }

        #region Interface Implementation

        /// <summary>
        /// Handle performing a service action (apart of the IEntityService interface)
        /// May return null if it does no data retrieval or returns a list of entities
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security.</param>
        /// <param name="action">Action to perform</param>
        /// <returns>entity returned and filled from database</returns>
        public virtual CERole PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // No single-entity actions are handled here, so this always returns null.
            return null;
        }


        /// <summary>
        /// Handle performing a service action (apart of the IEntityService interface)
        /// May return null if it does no data retrieval or returns a list of entities
        /// </summary>
        /// <param name="AuthUserID">Authenticated User ID, used for security.</param>
        /// <param name="action">Action to perform</param>
        /// <returns>list of entities with all matching conditions for action</returns>
        public virtual CERoles PerformActionMultiple(int AuthUserID, IServiceAction action)
        {

            // Only query actions for CERole are run here; any other action falls through to an
            // empty list rather than null.
            if (action is IQueryAction<CERole>)
            {
                IQueryAction<CERole> qyAction = (IQueryAction<CERole>)action;
                // The query's source is taken from a fresh CERole so the generated SQL always
                // selects from the Role table's own select clause.
                qyAction.SelectFrom = (new CERole()).DBSelectFrom;

                try
                {
                    // Create a object,add parameters, fill it with the data
                    SqlCommand cmd = CDataCommon.GetNewCommand(qyAction.ToSQL());
                    // The command text is the SQL built by the action, so it runs as text rather
                    // than as a stored procedure.
                    cmd.CommandType = CommandType.Text;
                    // When the action ignores user permission, the admin user ID is sent in place
                    // of the caller's, so the query runs with the admin's rights.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qyAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in qyAction.Params)
                    {
                        // Each parameter from the action is added with its own name, value and
                        // type; the names must match those used in the SQL from ToSQL.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CERoles entityList = CDataCommon.ExecuteSafeDataReader<CERoles>(cmd,
                            reader => PopulateFromDataReader(reader)
                    );
                    // Dynamic queries return no total count, so NumItems is simply the number of
                    // rows read.
                    entityList.NumItems = entityList.Count;
                    return entityList;
                }
                catch (Exception ex)
                {
                    // Sends the email itself
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qyAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            return new CERoles();
        }

        /// <summary>
        /// Handle performing a service action (apart of the IEntityService interface)
        /// You HAVE implement this method and call it from the base classes
        /// You can use DB transactions here, but should pass in the transaction around
        /// May just always call _save / _delete / etc in your base class.
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name="action">list of entities with all matching conditions for action</param>
        /// <param name="cnnTx">Force the service to use/not use transactions</param>
        /// <returns>(an entity with any elements updated, like new DB int keys)</returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This always returns null; no custom single action is handled.
            return null;
        }

        /// <summary>
        /// Handle performing a service action (apart of the IEntityService interface)
        /// You HAVE implement this method and call it from the base classes
        /// May return null if it does no data retrieval or returns a list of entities        
        /// You can use DB transactions here, but should pass in the transaction around
        /// May just always call _save / _delete / etc in your base class.
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name="action">list of entities with all matching conditions for action</param>
        /// <param name="cnnTx">Force the service to use/not use transactions</param>
        /// <returns>list of entities with all matching conditions for action</returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This always returns null; no custom multiple action is handled.
            return null;
        }

        #endregion

        #region Populate Method

        /// <summary>
        /// Returns a Role from a reader
        /// </summary>
        /// <param name="reader">The CSafeDataReader to read from.</param>
        /// <returns>Role</returns>
        public virtual CERole PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Returns a single Role from the DataReader
        /// </summary>
        /// <param name="reader">The CSafeDataReader to read from.</param>
        /// <param name = "suppressRead"></param>
        /// <returns>Role</returns>
        public virtual CERole PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // With suppressRead true the caller has already advanced the reader, so this method
            // only maps the current row; with it false, an empty result gives null instead of a
            // Role.
            if (!suppressRead && !reader.Read())
            {
                return null;
            }

            // The row is materialised as a CERoleExt so callers get the extended type through the
            // CERole reference.
            CERole o = new CERoleExt();
            // Role_ID, Name and Is_Administrator_Base are cast directly, so these columns must be
            // present and of these types in every procedure that feeds this method.
            o.RoleID = (int)reader["Role_ID"];
            o.Name = (string)reader["Name"];
            o.IsAdministratorBase = (bool)reader["Is_Administrator_Base"];
            // The nullable casts let Transaction_ID, Date_Added, Date_Modified and Updated_By come
            // back empty.
            o.TransactionID = (int?)reader["Transaction_ID"];
            o.DateAdded = (DateTime?)reader["Date_Added"];
            o.DateModified = (DateTime?)reader["Date_Modified"];
            o.UpdatedBy = (int?)reader["Updated_By"];

            return o;
        }


        /// <summary>
        /// Returns a Roles list from a reader
        /// </summary>
        /// <param name="reader">The CSafeDataReader to read from.</param>
        /// <returns>Roles</returns>
        public virtual CERoles PopulateFromDataReader(CSafeDataReader reader)
        {
            // A reader whose RecordsAffected is 0 yields an empty list without reading rows;
            // otherwise every row is read and mapped with suppressRead true, since the while loop
            // has already called Read.
            if (reader.RecordsAffected == 0)
            {
                return new CERoles();
            }

            CERoles entityList = new CERoles();
            while (reader.Read())
            {
                // Passing true here matters: passing false would call Read a second time and skip
                // every other row.
                entityList.Add(PopulateSingleFromDataReader(reader, true));
            }

            return entityList;
        }
        #endregion
        
    }
}
