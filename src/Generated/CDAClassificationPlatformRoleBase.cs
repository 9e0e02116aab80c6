using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// CDAClassificationPlatformRoleBase is a class that is meant to struture all calls on the Database for the ClassificationPlatformRole entity. Any custom DB data calls should be implemented in the CEClassificationPlatformRole class.
    /// </summary>
    public class CDAClassificationPlatformRoleBase 
    {
        /// <summary>
        /// Save saves the current record to the database. New records are immediatly commited to the database and updated records are handled within the confines of the connection that was provided as a parameter
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="ClassificationPlatformRole">A CEClassificationPlatformRole object representing a collection of CEClassificationPlatformRole objects, one of which will be saved.</param>
        /// <param name="cnnTx">A CConnetionTx representing an open connection and transaction on the database.</param>
        /// <returns>A fresh CEClassificationPlatformRole object that represents what was saved in the DB after the database as cleaned, synced and the changes potentially recorded.</returns>
        public virtual CEClassificationPlatformRole Save(int AuthUserID, CEClassificationPlatformRole ClassificationPlatformRole, CConnectionTx cnnTx)
        {
            // The argument is replaced by whatever GetConnectionTx returns, and every later call
            // in this method uses that returned object.
            cnnTx =  CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_Save",cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
                // InputOutput lets the procedure send back the key it assigned. The value is read
                // at the next step only after ExecuteNonQuery has run.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID",ClassificationPlatformRole.RoleID,SqlDbType.Int,ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID",ClassificationPlatformRole.ClassificationID,SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID",ClassificationPlatformRole.PlatformID,SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name",ClassificationPlatformRole.Name,SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Administrator_Base",ClassificationPlatformRole.IsAdministratorBase,SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",ClassificationPlatformRole.TransactionID,SqlDbType.Int,ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // The output values are copied onto the entity before the commit. If the procedure
                // leaves either output empty, ForceInt is called with 0 as its second argument.
                ClassificationPlatformRole.RoleID = CLibraryUtils.ForceInt(cmd.Parameters["@Role_ID"].Value,0);
                ClassificationPlatformRole.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value,0);
                // The commit comes only after both output values have been copied, so any failure
                // up to this point reaches the rollback below.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs on both paths, after either the commit or the rollback.
                cnnTx.Close();
            }

            // The returned object is the same instance that was passed in, now carrying the RoleID
            // and TransactionID read back from the procedure.
            return ClassificationPlatformRole;
        }
        /// <summary>
        /// Delete deletes the provided ClassificationPlatformRole Entity from the Database
        /// </summary>
        /// <param name="AuthUserID">An inetger respresenting the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="ClassificationPlatformRole">A CEClassificationPlatformRole object representing a collection of CEClassificationPlatformRole objects, one of which will be deleted.</param>
        /// <param name="cnnTx">A CConnectionTx representing an open connection and transaction on the database.</param>
        public virtual void Delete(int AuthUserID, CEClassificationPlatformRole ClassificationPlatformRole,CConnectionTx cnnTx)
        {   
            // The argument is replaced by the object GetConnectionTx returns before the delete
            // runs.
            cnnTx =  CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The entity's TransactionID is sent along with the key on delete.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationPlatformRole.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", ClassificationPlatformRole.RoleID, SqlDbType.Int)); 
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
        /// Every row is deleted through the same connection and transaction, and Commit is reached
        /// only after the last row succeeds. A failure on any row sends the whole batch to
        /// Rollback. An empty collection runs no command but still commits.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEClassificationPlatformRoles ClassificationPlatformRoles, CConnectionTx cnnTx)
        {   
            // The batch uses the connection returned by GetConnectionTx, not the argument, for
            // every row.
            cnnTx =  CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach(var ClassificationPlatformRole in ClassificationPlatformRoles)
                {
                    // A new command is built for each row, so parameters from one row never carry
                    // over to the next.
                    var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationPlatformRole.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", ClassificationPlatformRole.RoleID, SqlDbType.Int));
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
        /// GetByPrimaryKey gets a CEClassificationPlatformRole by it's primary key from the DB
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="Role_ID">Parameter Description</param>
        /// <returns>A CEClassificationPlatformRole representing the row that had a matching primary key</returns>
        public virtual CEClassificationPlatformRole GetByPrimaryKey(int AuthUserID, int Role_ID)
        {
            // No connection is passed, unlike Save and Delete, so this call runs without the
            // caller's transaction object.
            var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID",Role_ID,SqlDbType.Int));

            // PopulateSingleFromDataReader reads at most one row, so the result is null when no
            // row matches.
            return CDataCommon.ExecuteSafeDataReader<CEClassificationPlatformRole>(cmd, PopulateSingleFromDataReader);
        }
        /// <summary>
        /// GetByForeignKey gets a CEClassificationPlatformRole by it's foreign key from the DB
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="Classification_ID">Parameter Description</param>
        /// <param name="Platform_ID">Parameter Description</param>
        /// <param name="Name">Parameter Description</param>
        /// <param name="SortColumn">A CEClassificationPlatformRole.enSortType that holds the column and direction that should be sorted by when returning accounts</param>
        /// <param name="SortAscending">A bool indicating if the returned accounts should be returned in ascending (true) or descending (false) order</param>
        /// <param name="PageSize">An int representing the number of records that should be returned for a single page of records</param>
        /// <param name="PageNum">An int representing the number of the page of records that should be returned</param>
        /// <returns>A  CEClassificationPlatformRoles Representing the set of all rows that match the foreign key, taking into account sorting and paging parameters</returns>
        public virtual CEClassificationPlatformRoles GetByForeignKey(int AuthUserID, int Classification_ID, int Platform_ID, string Name, enColClassificationPlatformRole SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, SqlDbType.VarChar));
            // The enum is sent as its underlying integer, so renumbering
            // enColClassificationPlatformRole members changes which column the procedure sorts by.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems goes in as 0 and is overwritten by the procedure with the total match
            // count.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var ageArray = CDataCommon.ExecuteSafeDataReader<CEClassificationPlatformRoles>(cmd, PopulateFromDataReader);
            // Output parameter values are only filled in once the data reader has been closed, so
            // this must stay after the result set has been fully read. @NumItems holds the total
            // match count for paging, not the size of the returned page.
            ageArray.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return ageArray;
        }
        /// <summary>
        /// GetSearchByForeignKey gets a CEClassificationPlatformRole by it's foreign key for the provided keyword and foreign key
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="Classification_ID">Parameter Description</param>
        /// <param name="Platform_ID">Parameter Description</param>
        /// <param name="Name">Parameter Description</param>
        /// <param name="Keyword">A string that is used in a full text search to filter results</param>
        /// <param name="PageSize">An int representing the number of records that should be returned for a single page of records</param>
        /// <param name="PageNum">An int representing the number of the page of records that should be returned</param>
        /// <param name="SortColumn">A CEClassificationPlatformRole.enSortType that holds the column and direction that should be sorted by when returning accounts</param>
        /// <param name="SortAscending">A bool indicating if the returned accounts should be returned in ascending (true) or descending (false) order</param>
        public virtual CEClassificationPlatformRoles GetSearchByForeignKey(int AuthUserID, int Classification_ID, int Platform_ID, string Name, string Keyword, int PageSize, int PageNum, enColClassificationPlatformRole SortColumn, bool SortAscending)
        {
            // The keyword is reformatted by ParseSQLSearchText before it is sent, so the procedure
            // never receives the raw input.
            string formattedKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", formattedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var ageArray = CDataCommon.ExecuteSafeDataReader<CEClassificationPlatformRoles>(cmd, PopulateFromDataReader);
            ageArray.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return ageArray;
        
        }
        /// <summary>
        /// GetAll gets everything in the table and does not include sorting or paging as it will always be used to get a quick list of all ClassificationPlatformRole for client side pre caching
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <returns>A CEClassificationPlatformRoles representing all of the data in the CEClassificationPlatformRole table</returns>
        public virtual CEClassificationPlatformRoles GetAll(int AuthUserID)
        {
            var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,SqlDbType.Int));


            // Unlike the paged lookups, NumItems is not set on this result.
            return CDataCommon.ExecuteSafeDataReader<CEClassificationPlatformRoles>(cmd, PopulateFromDataReader);
        }
        /// <summary>
        /// GetSearch gets a CEClassificationPlatformRole for the provided keyword
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="Keyword">A string that is used in a full text search to filter results</param>
        /// <param name="PageSize">An int representing the number of records that should be returned for a single page of records</param>
        /// <param name="PageNum">An int representing the number of the page of records that should be returned</param>
        public virtual CEClassificationPlatformRoles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string formattedKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int)); 
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", formattedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var ageArray = CDataCommon.ExecuteSafeDataReader<CEClassificationPlatformRoles>(cmd, PopulateFromDataReader);
            ageArray.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return ageArray;
        
        }
        /// <summary>
        /// GetSearchTop gets the top x number of results based on the keyword passed in
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="Keyword">A string that is used in a full text search to filter results</param>
        /// <param name="TopNum">An int representing how many results should be returned</param>
        public virtual CEClassificationPlatformRoles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string formattedKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_Classification_Platform_Role_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int)); 
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",formattedKeyword , SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEClassificationPlatformRoles>(cmd, PopulateFromDataReader);        
        }
        /// <summary>
        /// PerformActionSingle performs the action provided with the single return type. This method is more of an RPC than the standard  BE methods and can be used to call functionality that is not implemented within the other structured BE methods.
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="action">Parameter Description</param>
        public virtual CEClassificationPlatformRole PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }
        /// <summary>
        /// PerformActionMultiple performs the action provided with the multiple return type.  This method is more of an RPC than the standard  BE methods and can be used to call functionality that is not implemented within the other structured BE methods.
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="action">Parameter Description</param>
        public virtual CEClassificationPlatformRoles PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            //
            // Test if we are dealing with a query 
            //
            if (action is IQueryAction<CEClassificationPlatformRole>)
            {
                // This cast is guarded by the type check above, so it cannot fail.
                var qAction = (IQueryAction<CEClassificationPlatformRole>)action;
                // SelectFrom must be set before ToSQL is called, so the generated SQL reads from
                // this entity's select source.
                qAction.SelectFrom = new CEClassificationPlatformRole().DBSelectFrom;
				
				try{
                // The SQL is built inside the try so the catch can still report generation errors
                // by calling ToSQL again.
                var sql = qAction.ToSQL();
				
				// Setup the command
				var cmd = CDataCommon.GetNewCommand(sql);
				// The command text is generated SQL rather than a procedure name, so the type is
				// set to Text.
				cmd.CommandType = CommandType.Text;
                // When the query asks to ignore user permissions, the admin user ID is sent in
                // place of the caller's, so checks inside the SQL run as that user.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (qAction.IgnoreUserPermission) ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
				
				
				foreach (var param in qAction.Params)
				{
					// Each query parameter keeps its own name and database type. The names must
					// match the placeholders in the generated SQL.
					cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
				}
				
				// The dynamic query is read with the same row mapper as the stored procedures, so
				// it must return the same column names, including both joined name columns.
				var list = CDataCommon.ExecuteSafeDataReader<CEClassificationPlatformRoles>(cmd, PopulateFromDataReader);
				// Dynamic queries return no total count, so NumItems is only the number of rows
				// actually read.
				list.NumItems = list.Count;
				return list;
				}
				catch(Exception e){
					// The alert body holds the exception text and the SQL, joined by HTML line
					// breaks. ToSQL is called a second time here to rebuild the SQL text.
					CUtils.SendEmail("sql.alerts@mailhost.example","sql.alerts@mailhost.example","", "Dynamic SQL Error", e.ToString() + "<br/><br/>"+qAction.ToSQL() ,true,null,"");
					// A bare throw rethrows the original exception with its stack trace intact
					// after the alert is sent.
					throw;
				}
            }

            // Actions that are not queries for this entity get an empty collection, never null.
            return new CEClassificationPlatformRoles();
        }
        /// <summary>
        /// PerformActionSingleCustom performs the action provided with the single return type. This method is more of an RPC than the standard  BE methods and can be used to call functionality that is not implemented within the other structured BE methods.
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="action">Parameter Description</param>
        /// <param name="cnnTx">A CConnetionTx representing an open connection and transaction on the database.</param>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action,CConnectionTx cnnTx)
        {
            return null;
        }
        /// <summary>
        /// PerformActionMultipleCustom performs the action provided with the multiple return type. This method is more of an RPC than the standard  BE methods and can be used to call functionality that is not implemented within the other structured BE methods.
        /// </summary>
        /// <param name="AuthUserID">An inetger representing the primary key of the current authenticated user. This is used for auditing and access control.</param>
        /// <param name="action">Parameter Description</param>
        /// <param name="cnnTx">A CConnetionTx representing an open connection and transaction on the database.</param>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// PopulateSingleFromDataReader takes what ever data is at the current position in the CSafeDataReader and creates a ClassificationPlatformRole from that data
        /// </summary>
        /// <param name="reader">A CSafeDataReader object located at the beginning of the record that should be used to supply the data for the return object </param>
        public virtual CEClassificationPlatformRole PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }
        /// <summary>
        /// PopulateSingleFromDataReader takes what ever data is at the current position in the CSafeDataReader and creates a ClassificationPlatformRole from that data
        /// </summary>
        /// <param name="reader">A CSafeDataReader object located at the beginning of the record that should be used to supply the data for the return object </param>
        /// <param name="suppressRead">A bool when set to true will not call the read method on the data reader</param>
        public virtual CEClassificationPlatformRole PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // Pass suppressRead as true only when the caller has already advanced the reader onto
            // a row. Otherwise this method reads the row itself and returns null when none is
            // left, which is how GetByPrimaryKey yields null for a missing key.
            if (!suppressRead && !reader.Read())
                return null; 
            // An Ext instance is built so it can also carry the joined name columns. It is
            // returned as the base entity type.
            var o = new CEClassificationPlatformRoleExt();
            // These columns are cast to non-nullable types and must hold a value in every row. The
            // date, transaction and updated-by columns below use nullable casts.
            o.RoleID = (int)reader["Role_ID"];
            o.ClassificationID = (int)reader["Classification_ID"];
            o.PlatformID = (int)reader["Platform_ID"];
            o.Name = (string)reader["Name"];
            o.IsAdministratorBase = (bool)reader["Is_Administrator_Base"];
            o.TransactionID = (int?)reader["Transaction_ID"];
            o.DateAdded = (DateTime?)reader["Date_Added"];
            o.DateModified = (DateTime?)reader["Date_Modified"];
            o.UpdatedBy = (int?)reader["Updated_By"];
            // ChangeType turns whatever type the joined name column holds into a string, instead
            // of relying on a direct cast.
            o.ClassificationIDName = Convert.ChangeType(reader["Classification_ID_Name"], typeof (string)) as string;
            o.PlatformIDName = Convert.ChangeType(reader["Platform_ID_Name"], typeof (string)) as string;
            
            return o;
        }
        /// <summary>
        /// PopulateFromDataReader takes the CSafeDataReader in it's position at the beginning of the result set and structures the entire set of returned records into a CEClassificationPlatformRole
        /// </summary>
        /// <param name="reader">A CSafeDataReader object in it's default position ready to read the returned data</param>
        public virtual CEClassificationPlatformRoles PopulateFromDataReader(CSafeDataReader reader)
        {
            // A reader that reports 0 records affected gives an empty collection without any row
            // being read. Any other value reads every remaining row.
            if (reader.RecordsAffected == 0)
                return new CEClassificationPlatformRoles();
            var result = new CEClassificationPlatformRoles();
            while(reader.Read()){
                // The while condition has already called Read, so true is passed here. Passing
                // false would read a second time and skip every other row.
                result.Add(PopulateSingleFromDataReader(reader,true));           
            }
            return result;
        }
    }
}
