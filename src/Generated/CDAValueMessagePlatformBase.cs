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
    /// Access functions for the ValueMessage_Platform table.
    /// </summary>
    public class CDAValueMessagePlatformBase
    {
        
        #region Create/Update/Delete functions
        
        /// <summary>
        /// Saves a new or updates an existing value message platform in the database.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="ValueMessagePlatform">The value message platform object holding the value message platform data to save.</param>
        /// <param name="cnnTx">Provides a database connection for transactions. You can use the CConnectionTx object to set up the transaction connection (e.g., CConnectionTx cnnTx = new CConnectionTx(cnnConfig);).</param>
        /// <returns>Returns the updated value message platform information, including any new primary key values.</returns>
        public virtual CEValueMessagePlatform Save(int AuthUserID, CEValueMessagePlatform ValueMessagePlatform, CConnectionTx cnnTx)
        {
            // GetConnectionTx supplies the connection that every command below runs on; this
            // method commits it on success and rolls it back on failure, and always closes it in
            // the finally block.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Platform_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessagePlatform.ValueMessageID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", ValueMessagePlatform.PlatformID, SqlDbType.Int));
                // InputOutput lets the procedure read the current Transaction_ID and write the
                // saved one back in the same call.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessagePlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // The procedure may assign a new Transaction_ID and hands it back through the
                // InputOutput parameter; a missing or non-numeric value becomes 0, and the same
                // object the caller passed in is updated and returned.
                ValueMessagePlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // The commit comes after the output parameter is read, so the returned
                // Transaction_ID always belongs to a committed save.
                cnnTx.Commit();

                return ValueMessagePlatform;
            }
            catch (Exception ex)
            {
                // Any failure from the procedure undoes the transaction before the exception is
                // rethrown to the caller.
                cnnTx.Rollback();
                // Rethrowing with "throw ex" resets the stack trace to this method, so traces
                // point here and not into the data layer.
                throw ex;
            }
            finally
            {
                // The connection is closed whether the save committed or rolled back.
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Saves and deletes (as appropriate) the specified value message platform information from the database.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="ValueMessagePlatform">The value message platform object holding the value message platform data to save.</param>
        /// <param name="cnnTx">Provides a database connection for transactions. You can use the CConnectionTx object to set up the transaction connection (e.g., CConnectionTx cnnTx = new CConnectionTx(cnnConfig);).</param>
        /// <returns>No return value.</returns>
        public virtual void Delete(int AuthUserID, CEValueMessagePlatform ValueMessagePlatform, CConnectionTx cnnTx)
        {
            // As in Save, this method owns the connection it is given: it commits, or rolls back
            // and rethrows, then closes it.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Platform_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Delete passes Transaction_ID as a plain input, so nothing is read back from the
                // procedure.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessagePlatform.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessagePlatform.ValueMessageID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", ValueMessagePlatform.PlatformID, SqlDbType.Int));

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
        /// Saves and deletes (as appropriate) the specified list of value message platforms from the database.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="ValueMessagePlatforms">The list of value message platforms to save.</param>
        /// <param name="cnnTx">Provides a database connection for transactions. You can use the CConnectionTx object to set up the transaction connection (e.g., CConnectionTx cnnTx = new CConnectionTx(cnnConfig);).</param>
        /// <returns>No return value.</returns>
        public virtual void Delete(int AuthUserID, CEValueMessagePlatforms ValueMessagePlatforms, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                
                // All deletes run on one connection and are committed together once the loop ends;
                // a failure on any item rolls back the deletes already made in this call. An empty
                // list runs no commands and only commits.
                foreach(var ValueMessagePlatform in ValueMessagePlatforms)
                {
                    // A new command is built for each item so parameters from an earlier item are
                    // not carried over.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Platform_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessagePlatform.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessagePlatform.ValueMessageID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", ValueMessagePlatform.PlatformID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }
                // A single commit after the loop makes the whole list one unit of work.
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

        #endregion Create/Update/Delete functions


        #region GetByPrimaryKey functions
        
        /// <summary>
        /// Returns a value message platform from the database matching the provided IDs.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="ValueMessage_ID">The key of the database row to retrieve.</param>
        /// <param name="Platform_ID">The key of the database row to retrieve.</param>
        /// <returns>A value message platform matching the provided IDs.</returns>
        public virtual CEValueMessagePlatform GetByPrimaryKey(int AuthUserID, int ValueMessage_ID, int Platform_ID)
        {
            // Create command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Platform_GetByPrimaryKey");
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));

            // The reader delegate returns null when no row matches, so callers must expect null
            // for a missing key.
            return CDataCommon.ExecuteSafeDataReader<CEValueMessagePlatform>(cmd, this.PopulateSingleFromDataReader);
        }

        #endregion GetByPrimaryKey functions


        #region GetByForeignKey functions
        
        /// <summary>
        /// Gets the value message platforms associated with the provided value message information.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="ValueMessage_ID">A key value for use as a filter in retrieving the data.</param>
        /// <param name="Platform_ID">A key value for use as a filter in retrieving the data.</param>
        /// <param name="FilterEditorCriteriaID">Controls the filter, sort and pager values used to retrieve the data.</param>
        /// <param name="FilterAllCriteriaEditorGroupID">A Filter Editor criteria ID. See the Developer's Guide for more info.</param>
        /// <param name="SortColumn">The column to sort by.</param>
        /// <param name="SortAscending">True to sort ascending, false to sort descending.</param>
        /// <param name="PageSize">Controls how many records to retrieve. A PageSize of 0 will retrieve all records matching the criteria.</param>
        /// <param name="PageNum">Controls the record offset to retrieve data from when used in conjunction with the PageSize property.</param>
        /// <returns>A value message platforms list matching the supplied parameters.</returns>
        public virtual CEValueMessagePlatforms GetByForeignKey(int AuthUserID, int ValueMessage_ID, int Platform_ID, int FilterEditorCriteriaID, int FilterAllCriteriaEditorGroupID, enColValueMessagePlatform SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            // Create command
            SqlCommand cmd = CDataCommon.GetNewCommand( "gsp_ValueMessage_Platform_GetByForeignKey" );
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID", FilterEditorCriteriaID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID", FilterAllCriteriaEditorGroupID, SqlDbType.Int ));
            // The sort column enum is passed as its integer value, so the enum values must match
            // the column numbers the procedure expects.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int ));
            // NumItems goes in as 0 and is set by the procedure to the total count of matching
            // rows, not just the rows on the page, so callers can work out the page count.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput ));
            var returnValue = CDataCommon.ExecuteSafeDataReader<CEValueMessagePlatforms >(cmd, this.PopulateFromDataReader);
            // The total is read only after the reader has finished, because an output parameter is
            // not filled until the result set has been consumed.
            returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return returnValue;
        }

        /// <summary>
        /// Gets the value message platforms associated with the provided value message information.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="ValueMessage_ID">A key value for use as a filter in retrieving the data.</param>
        /// <param name="Platform_ID">A key value for use as a filter in retrieving the data.</param>
        /// <param name="FilterEditorCriteriaID">Controls the filter, sort and pager values used to retrieve the data.</param>
        /// <param name="FilterAllCriteriaEditorGroupID">A Filter Editor criteria ID. See the Developer's Guide for more info.</param>
        /// <param name="Keyword">The text to search for.</param>
        /// <param name="PageSize">Controls how many records to retrieve. A PageSize of 0 will retrieve all records matching the criteria.</param>
        /// <param name="PageNum">Controls the record offset to retrieve data from when used in conjunction with the PageSize property.</param>
        /// <param name="SortColumn">The column to sort by.</param>
        /// <param name="SortAscending">True to sort ascending, false to sort descending.</param>
        /// <returns>A value message platforms list matching the supplied parameters.</returns>
        public virtual CEValueMessagePlatforms GetSearchByForeignKey(int AuthUserID, int ValueMessage_ID, int Platform_ID, int FilterEditorCriteriaID, int FilterAllCriteriaEditorGroupID, string Keyword, int PageSize, int PageNum, enColValueMessagePlatform SortColumn, bool SortAscending)
        {
            // The keyword is converted by ParseSQLSearchText before it is bound, so the procedure
            // receives the parsed form and not the raw text the user typed.
            var searchText = CUtils.ParseSQLSearchText( Keyword );
            // Create command
            SqlCommand cmd = CDataCommon.GetNewCommand( "gsp_ValueMessage_Platform_GetSearchByForeignKey" );
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID", FilterEditorCriteriaID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID", FilterAllCriteriaEditorGroupID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int ));
            // In this method the sort parameters come after the paging ones, unlike
            // GetByForeignKey; each parameter is bound by name, so the order in which they are
            // added does not matter.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput ));
            var returnValue = CDataCommon.ExecuteSafeDataReader<CEValueMessagePlatforms >(cmd, this.PopulateFromDataReader);
            returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return returnValue;
        }
        #endregion GetByForeignKey functions

        #region search functions
        /// <summary>
        /// Performs a search for value message platforms in the database and returns a collection view of the data.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <returns>A value message platforms list.</returns>
        public virtual CEValueMessagePlatforms GetAll(int AuthUserID)
        {
            // Create command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Platform_GetAll");
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // GetAll has no paging, so NumItems is not set on the returned list.
            return CDataCommon.ExecuteSafeDataReader<CEValueMessagePlatforms>(cmd, this.PopulateFromDataReader);
        }

        /// <summary>
        /// Performs a "simple" search for value message platforms in the database and returns a collection view of the data.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="Keyword">The text to search for.</param>
        /// <param name="PageSize">Controls how many records to retrieve. A PageSize of 0 will retrieve all records matching the keywords.</param>
        /// <param name="PageNum">Controls the record offset to retrieve data from when used in conjunction with the PageSize property.</param>
        /// <returns>A value message platforms list.</returns>
        public virtual CEValueMessagePlatforms GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            // The keyword is parsed here just as in GetSearchByForeignKey, so both searches treat
            // the search text the same way.
            var searchText = CUtils.ParseSQLSearchText( Keyword );
            // Create command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Platform_GetSearch");
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var returnValue = CDataCommon.ExecuteSafeDataReader<CEValueMessagePlatforms>(cmd, this.PopulateFromDataReader);
            // Here NumItems is the total count the procedure reports for the whole search, not the
            // number of rows on this page.
            returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return returnValue;
        }

        /// <summary>
        /// Performs a search for value message platforms in the database and returns a collection view of the data.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="Keyword">The text to search for.</param>
        /// <param name="TopNum">The number of records to retrieve.</param>
        /// <returns>A value message platforms list.</returns>
        public virtual CEValueMessagePlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            var searchText = CUtils.ParseSQLSearchText( Keyword );
            // Create command
            SqlCommand cmd = CDataCommon.GetNewCommand( "gsp_ValueMessage_Platform_GetSearchTop" );
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar ));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int ));
            // GetSearchTop does not set NumItems, so callers should use the list's Count.
            return CDataCommon.ExecuteSafeDataReader<CEValueMessagePlatforms>(cmd, this.PopulateFromDataReader);
        }
        #endregion

        #region PerformAction methods

        /// <summary>
        /// Performs the given service action (i.e., GetByPrimaryKeyByName, GetByForeignKeyByName, SearchByForeignKeyByName, etc.) on the database to retrieve a single value message platform entity.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="action">The details of the action to perform.</param>
        /// <returns>A value message platform entity.</returns>
        public virtual CEValueMessagePlatform PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;           
        }

       /// <summary>
       /// Performs the given service action (i.e., GetForeignKeyByName, SearchByForeignKeyByName, etc.) on the database to retrieve a collection of value message platform entities.
       /// </summary>
       /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
       /// <param name="action">The details of the action to perform.</param>
       /// <returns>A list of value message platform entities.</returns>
        public virtual CEValueMessagePlatforms PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions are handled here; any other action type gets an empty list.
            var queryAction = action as IQueryAction<CEValueMessagePlatform>;
            if( queryAction != null )
            {
                // The action builds its SQL from the entity's select clause, so SelectFrom must be
                // set before ToSQL is called below.
                queryAction.SelectFrom = new CEValueMessagePlatform().DBSelectFrom;

                try
                {
                    // Create command
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The text from ToSQL is run as plain SQL, not as a stored procedure, and the
                    // action's own parameters are bound below.
                    cmd.CommandType = CommandType.Text;

                    // Add parameters
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", 
                        queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach(var param in queryAction.Params)
                    {
                        // Each parameter the action supplies is bound by its name, value and
                        // database type, so the names must match the placeholders in the generated
                        // SQL.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    // Execute
                    var returnValue = CDataCommon.ExecuteSafeDataReader<CEValueMessagePlatforms>(cmd, this.PopulateFromDataReader);
                    // No total count comes back from dynamic SQL, so NumItems is just the number
                    // of rows returned.
                    returnValue.NumItems = returnValue.Count;
                    return returnValue;
                }
                catch( Exception ex )
                {
                    // On a failure the error and the SQL that caused it are emailed, and the
                    // exception is then rethrown, so a failure can be told apart from a query with
                    // no results.
                    CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", string.Empty,
                        "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true);
                    throw;
                }
            }

            // Reached for actions that are not query actions.
            return new CEValueMessagePlatforms();
        }
        
                /// <summary>
        /// Performs the given service action (i.e., GetByPrimaryKeyByName, GetByForeignKeyByName, SearchByForeignKeyByName, etc.) on the database to retrieve a single value message platform entity.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="action">The details of the action to perform.</param>
        /// <param name="cnnTx">Provides a database connection for transactions. You can use the CConnectionTx object to set up the transaction connection (e.g., CConnectionTx cnnTx = new CConnectionTx(cnnConfig);).</param>
        /// <returns>A value message platform entity.</returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;           
        }

        /// <summary>
        /// Performs the given service action (i.e., GetForeignKeyByName, SearchByForeignKeyByName, etc.) on the database to retrieve a collection of value message platform entities.
        /// </summary>
        /// <param name="AuthUserID">The ID of the currently logged in user making the request.</param>
        /// <param name="action">The details of the action to perform.</param>
        /// <param name="cnnTx">Provides a database connection for transactions. You can use the CConnectionTx object to set up the transaction connection (e.g., CConnectionTx cnnTx = new CConnectionTx(cnnConfig);).</param>
        /// <returns>A list of value message platform entities.</returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        
        #endregion PerformAction methods

        #region data populate methods

        /// <summary>
        /// Fills the supplied value message platform entity object with the values from the specified data reader.
        /// </summary>
        /// <param name="reader">A CSafeDataReader object prepositioned to its next read location.</param>
        /// <returns>Returns a value message platform entity with the supplied data.</returns>
        public virtual CEValueMessagePlatform PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return this.PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Fills the supplied value message platform entity object with the values from the current row of the specified data reader.
        /// </summary>
        /// <param name="reader">A CSafeDataReader object prepositioned to its next read location.</param>
        /// <param name="suppressRead">a flag to prevent the SqlDataReader from performing a read operation</param>
        /// <returns>Returns a value message platform entity with the supplied data.</returns>
        public virtual CEValueMessagePlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // Check for a row to return
            if((!suppressRead) && (!reader.Read()))
            {
                return null;
            }

            // Declare variable
            var b = new CEValueMessagePlatformExt();

            // Fill entity with data
            b.ValueMessageID = (int)reader["ValueMessage_ID"];
            b.PlatformID = (int)reader["Platform_ID"];
            b.ValueMessageID = (int)reader["ValueMessage_ID"];
            b.PlatformID = (int)reader["Platform_ID"];
            // These columns are cast as nullable types, so the read relies on the reader handing
            // back null rather than a DBNull value for empty columns; a DBNull would make the cast
            // throw.
            b.TransactionID = (int?)reader["Transaction_ID"];
            b.DateAdded = (DateTime?)reader["Date_Added"];
            b.DateModified = (DateTime?)reader["Date_Modified"];
            b.UpdatedBy = (int?)reader["Updated_By"];
            // Convert.ChangeType turns the column value into a string whatever its stored type, so
            // the name columns may be returned as non-string values without breaking the mapping.
            b.ValueMessageIDName = (string)Convert.ChangeType(reader["ValueMessage_ID_Name"], typeof(string));
            b.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));

            return b;
        }
    
        /// <summary>
        /// Fills a list of value message platform entity objects with the values from the specified data reader then returns the list.
        /// </summary>
        /// <param name="reader">A CSafeDataReader object </param>
        /// <returns>Returns a list of value message platform entity objects with the values from the supplied data reader.</returns>
        public virtual CEValueMessagePlatforms PopulateFromDataReader(CSafeDataReader reader)
        {
            // An empty list is returned when the reader reports zero RecordsAffected; otherwise
            // every remaining row is read. Callers always get a non-null list, never null, so they
            // can read Count and set NumItems without a check.
            if(reader.RecordsAffected == 0)
            {
                return new CEValueMessagePlatforms();
            }
            
            var returnValue = new CEValueMessagePlatforms();
            while(reader.Read())
            {
                // suppressRead is true because the while condition has already advanced the reader
                // to this row; passing false would call Read again and skip every other row.
                returnValue.Add(this.PopulateSingleFromDataReader(reader, true));
            }

            return returnValue;
        }
        
        #endregion
    }
}
