/*
 * Reads and writes user cache rows. Each method wraps one stored procedure, or in
 * PerformActionMultiple a generated SQL text, binds the caller's AuthUserID as @Auth_User_ID plus
 * the entity's fields, and runs it through CDataCommon. Save and both Delete overloads run inside
 * a CConnectionTx from GetConnectionTx: they commit on success, roll back and rethrow on failure,
 * and close in finally. Reads take no transaction and map rows through PopulateFromDataReader,
 * which calls PopulateSingleFromDataReader once per row. Paged queries also return the total match
 * count through the @NumItems output parameter.
 */
using System;
using System.Net.Mail;
using System.Web;
using System.Data.SqlClient;
using System.Linq;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Base.Business.Entities;
using Welravia.Web.Utils;
using Base.Data.DataAccess;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every public method is virtual, so a derived class can replace single operations while
    /// keeping the shared command, transaction and row-mapping pattern below.
    /// </summary>
    public class CDAUserCacheBase
    {
        ///<summary>
        ///Generated: Saves a database entity of type: CEUserCache
        ///</summary>
        public virtual CEUserCache Save(
            int AuthUserID,    
            CEUserCache UserCache,
            CConnectionTx cnnTx
        )
        {
            // The connection-transaction returned here, not the argument itself, is the one every
            // command below runs on and the one committed, rolled back and closed.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // The procedure receives the authenticated user as @Auth_User_ID alongside the
                // entity keys, as every command in this class does.
                SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_Save", cnnTx);
                cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmdMain.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserCache.UserID, System.Data.SqlDbType.Int));
                cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Version", UserCache.Version, System.Data.SqlDbType.VarChar));
                // @Transaction_ID is the only parameter here declared InputOutput, so the
                // procedure can hand back a new value that is copied onto the entity after
                // execution.
                cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserCache.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));


        
                CDataCommon.ExecuteNonQuery(cmdMain);
                // Both keys are read back from the command after it runs, with 0 as the ForceInt
                // fallback: for example, a procedure that leaves @Transaction_ID null yields
                // TransactionID = 0 on the returned entity.
                UserCache.UserID = CLibraryUtils.ForceInt(cmdMain.Parameters["@User_ID"].Value, 0);
                UserCache.TransactionID = CLibraryUtils.ForceInt(cmdMain.Parameters["@Transaction_ID"].Value, 0);
                
                // Commit happens only after the output values have been copied, so the entity
                // returned reflects what was committed.
                cnnTx.Commit();
                
                // The same instance passed in is returned, now carrying the updated UserID and
                // TransactionID.
                return UserCache;
            }
            catch (System.Exception ex)
            {
                // Any failure while building or running the command rolls back the whole unit
                // before the exception is passed on.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Runs on both the success and the failure path, so the connection is released
                // whether or not Commit was reached.
                cnnTx.Close();
            }

        }



        ///<summary>
        ///Generated: Deletes a database entity of type: CEUserCache
        ///</summary>
        public virtual void Delete(
            int AuthUserID,   
            CEUserCache UserCache,
            CConnectionTx cnnTx
        )
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // The row is identified by UserID and sent with its TransactionID; no values are
                // read back from the command.
                SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_Delete", cnnTx);
                cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserCache.TransactionID, System.Data.SqlDbType.Int));
                cmdMain.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserCache.UserID, System.Data.SqlDbType.Int));


                CDataCommon.ExecuteNonQuery(cmdMain);
                // Commit follows the single delete directly, so this call is its own unit of work.
                cnnTx.Commit();
            }
            catch (System.Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }
        }


        ///<summary>
        ///Generated: Deletes multiple database entities of type: CEUserCache
        ///</summary>
        public virtual void Delete(
            int AuthUserID,   
            CEUserCaches UserCaches,
            CConnectionTx cnnTx
        )
        {
            // All deletes in the loop share this one connection-transaction, so the collection is
            // removed as a single unit.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // A fresh command is built for each entity because each row needs its own
                // parameter values.
                foreach (CEUserCache UserCache in UserCaches)
                {
                
                
                    SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_Delete", cnnTx);
                    cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			        cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserCache.TransactionID, System.Data.SqlDbType.Int));
                    cmdMain.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserCache.UserID, System.Data.SqlDbType.Int));


                    CDataCommon.ExecuteNonQuery(cmdMain);
                
                }
                
                // Commit runs once after the loop. If a delete in the middle fails, the rollback
                // below also covers the rows already deleted earlier in the same loop. An empty
                // collection sends no commands but still commits.
                cnnTx.Commit();
            }
            catch (System.Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }
        }



        ///<summary>
        ///Generated: Single query for CEUserCache -- Queries a database entity by primary key.
        ///</summary>
        public virtual CEUserCache GetByPrimaryKey(
            int AuthUserID,   
            int User_ID
        )
        {
            
            // Read-only lookup, so no connection-transaction is passed and nothing is committed.
            SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_GetByPrimaryKey");
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));

            // With no matching row, the reader's first Read fails and PopulateSingleFromDataReader
            // returns null, so callers must handle a null result.
            return CDataCommon.ExecuteSafeDataReader<CEUserCache>(cmdMain, (reader) => PopulateSingleFromDataReader(reader));
        }


        ///<summary>
        ///Generated: Multiple query for CEUserCache -- Queries multiple CEUserCache entities.
        ///</summary>
        public virtual CEUserCaches GetByForeignKey(
            int AuthUserID,  
            int User_ID,
            enColUserCache SortColumn,
            bool SortAscending,
            int PageSize,
            int PageNum
        )
        {

            // Sorting and paging are done by the procedure; this method only forwards the column
            // enum, direction, page size and page number.
            SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_GetByForeignKey");
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // @NumItems starts at 0 and carries back the total match count across all pages, not
            // just the rows on this page.
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));


            CEUserCaches UserCaches = CDataCommon.ExecuteSafeDataReader<CEUserCaches>(cmdMain, (reader) => PopulateFromDataReader(reader));
            // Read only after the reader call returns, because ADO.NET fills output parameters
            // once the reader has been consumed and closed. A missing value falls back to 0.
            UserCaches.NumItems = CLibraryUtils.ForceInt(cmdMain.Parameters["@NumItems"].Value, 0);
            
            return UserCaches;
        }


        ///<summary>
        ///Generated: Multiple keyword search for CEUserCache -- Queries multiple CEUserCache entities using a search term.
        ///</summary>
        public virtual CEUserCaches GetSearchByForeignKey(
            int AuthUserID,  
            int User_ID,
            string Keyword,
            int PageSize,
            int PageNum,
            enColUserCache SortColumn,
            bool SortAscending          
        )
        {
            // The raw keyword is passed through CUtils.ParseSQLSearchText before binding, and the
            // formatted text is what the procedure searches on.
            string formattedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_GetSearchByForeignKey");
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Keyword", formattedKeyword, System.Data.SqlDbType.VarChar));
			cmdMain.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            // The total count comes back through @NumItems, the same way as in GetByForeignKey.
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            
            CEUserCaches UserCaches = CDataCommon.ExecuteSafeDataReader<CEUserCaches>(cmdMain, (reader) => PopulateFromDataReader(reader));
            UserCaches.NumItems = CLibraryUtils.ForceInt(cmdMain.Parameters["@NumItems"].Value, 0);
            
            return UserCaches;
        }

		
        ///<summary>
        ///Generated: Multiple query for CEUserCache
        ///</summary>
        public virtual CEUserCaches GetAll(
            int AuthUserID
        )
        {
				
            SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_GetAll");
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

            // No paging parameters are sent, so NumItems is left at whatever the new collection
            // starts with instead of being set from an output value.
            return CDataCommon.ExecuteSafeDataReader<CEUserCaches>(cmdMain, (reader) => PopulateFromDataReader(reader));
        }


        ///<summary>
        ///Generated: Multiple keyword search for CEUserCache -- Queries multiple CEUserCache entities using a search term.
        ///</summary>
        public virtual CEUserCaches GetSearch(
            int AuthUserID,
            string Keyword,
			int PageSize,
            int PageNum
        )
        {

            // Same keyword formatting as the foreign-key search, but with no user filter and no
            // sort options.
            string formattedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_GetSearch");
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Keyword", formattedKeyword, System.Data.SqlDbType.VarChar));
			cmdMain.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));            

            CEUserCaches UserCaches = CDataCommon.ExecuteSafeDataReader<CEUserCaches>(cmdMain, (reader) => PopulateFromDataReader(reader));
            // PageSize and PageNum limit the rows returned, while NumItems holds the full match
            // count for the pager.
            UserCaches.NumItems = CLibraryUtils.ForceInt(cmdMain.Parameters["@NumItems"].Value, 0);
            
            return UserCaches;
        }

        ///<summary>
        ///Generated: Multiple top search for CEUserCache -- Queries top CEUserCache entities using a search term.
        ///</summary>
        public virtual CEUserCaches GetSearchTop(
            int AuthUserID,
            string Keyword,
			int TopNum
        )
        {

            // Returns at most TopNum matches. No count parameter is bound, so NumItems is not set.
            string formattedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmdMain = CDataCommon.GetNewCommand("gsp_User_Cache_GetSearchTop");
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Keyword", formattedKeyword, System.Data.SqlDbType.VarChar));
			cmdMain.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEUserCaches>(cmdMain, (reader) => PopulateFromDataReader(reader));
        }

	
        ///<summary>
        ///Generated: Performs a single service action.
        ///</summary>
        public virtual CEUserCache PerformActionSingle(
            int AuthUserID,
            IServiceAction action
        )
        {
			return null;
        }
        

        ///<summary>
        ///Generated: Performs a dynamic multiple service action.
        ///</summary>
        public virtual CEUserCaches PerformActionMultiple(
            int AuthUserID,
            IServiceAction action
        )
        {
	        // Only query actions typed to CEUserCache are run here; any other action falls through
	        // to the empty collection at the end.
	        if (action is IQueryAction<CEUserCache>)
            {
                IQueryAction<CEUserCache> actionLocal = (IQueryAction<CEUserCache>)action;
                // The FROM source comes from a new entity's DBSelectFrom, so the generated SQL
                // targets this entity's table or view whatever the action carried before.
                actionLocal.SelectFrom = new CEUserCache().DBSelectFrom;

                try
                {
                    // The command text is the SQL produced by the action, so CommandType is
                    // switched to Text on the next line.
                    SqlCommand cmdMain = CDataCommon.GetNewCommand(actionLocal.ToSQL());
                    cmdMain.CommandType = System.Data.CommandType.Text;
			        // When IgnoreUserPermission is set, the admin user's ID from
			        // CDAUser.GetAdminUserID is bound instead of the caller's, so the query runs
			        // with that user's scope.
			        cmdMain.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", actionLocal.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
                    
                    // Each CSQLParam from the action is bound by name and type, which lets the
                    // generated SQL refer to them as placeholders.
                    foreach (CSQLParam param in actionLocal.Params)
                    {
                        cmdMain.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    
                    CEUserCaches UserCaches = CDataCommon.ExecuteSafeDataReader<CEUserCaches>(cmdMain, (reader) => PopulateFromDataReader(reader));
                    // The generated SQL does not page, so NumItems is just the count of rows
                    // returned; 25 rows gives NumItems = 25.
                    UserCaches.NumItems = UserCaches.Count;

                    return UserCaches;
                }
                catch (System.Exception ex)
                {
                    // Any failure while building or running the dynamic query is caught here and
                    // sent as an HTML alert with the exception text and the generated SQL. It is
                    // then rethrown, so the caller can tell a failure from a query that matched
                    // nothing.
                    CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + actionLocal.ToSQL(), true, null, "");
                    throw;

                }
            }
            
            // Reached for any action that is not an IQueryAction<CEUserCache>: the caller gets an
            // empty collection, not null.
            return new CEUserCaches();
        }
        

        ///<summary>
        ///Generated: Performs a single custom service action.
        ///</summary>
        public virtual CEntityBase PerformActionSingleCustom(
            int AuthUserID,
            IServiceAction action,
            CConnectionTx cnnTx
        )
        {
			return null;
        }
        

        ///<summary>
        ///Generated: Performs a custom multiple service action.
        ///</summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(
            int AuthUserID,
            IServiceAction action,
            CConnectionTx cnnTx
        )
        {
            return null;
		}
        


        #region Utility Methods

        ///<summary>
        ///Generated: Populates a database entity from a SqlDataReader object.
        ///</summary>
        public virtual CEUserCache PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Callers with a fresh reader use this overload, which advances to the first row
            // itself.
            return PopulateSingleFromDataReader(reader, false);
        }
        

        ///<summary>
        ///Generated: Populates a database entity from a SqlDataReader object.
        ///</summary>
        public virtual CEUserCache PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // suppressRead is true when the caller has already moved the reader onto a row, as
            // PopulateFromDataReader does in its loop; reading again there would skip that row.
            if (!suppressRead && !reader.Read())
                return null;
                
            // The entity is built as the CEUserCacheExt subtype and returned as CEUserCache.
            CEUserCacheExt entity = new CEUserCacheExt();
            
            entity.UserID = (int)reader["User_ID"];
            entity.UserID = (int)reader["User_ID"];
            entity.Version = (string)reader["Version"];
            // Nullable casts are used for the columns that may hold no value, while User_ID and
            // Version are cast to non-nullable types.
            entity.TransactionID = (int?)reader["Transaction_ID"];
            entity.DateAdded = (DateTime?)reader["Date_Added"];
            entity.DateModified = (DateTime?)reader["Date_Modified"];
            entity.UpdatedBy = (int?)reader["Updated_By"];

    
            return entity;
        }
        

        ///<summary>
        ///Generated: Populates a collection of type: CEUserCaches from a SqlDataReader object.
        ///</summary>
        public virtual CEUserCaches PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero affected records, an empty collection is returned and
            // no rows are read.
            if (reader.RecordsAffected == 0)
                return new CEUserCaches();
                    
            CEUserCaches entities = new CEUserCaches();
                
            while (reader.Read())
            {
				// The loop's Read has already positioned the reader, so suppressRead is passed as
				// true to map the current row without advancing again.
				entities.Add(PopulateSingleFromDataReader(reader, true));
			}
                
            return entities;
        }


        #endregion
        

    }
}
