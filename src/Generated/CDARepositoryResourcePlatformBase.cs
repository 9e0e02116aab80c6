using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated {
    /// <summary>
    /// The base CDARepositoryResourcePlatform class provides the following methods:
    /// <br/>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.Save">Save</see> Saves
    /// CERepositoryResourcePlatform objects to the database</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.Delete(int,
    /// CERepositoryResourcePlatform,
    /// CConnectionTx)">Delete</see> Deletes single CERepositoryResourcePlatform objects</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.Delete(int,CERepositoryResourcePlatforms,CConnectionTx)">Delete</see> Deletes multiple CERepositoryResourcePlatform objects</li>
    /// <br/>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.GetByPrimaryKey">GetByPrimaryKey</see> Gets a CERepositoryResourcePlatform object using the specified parameters</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.GetByForeignKey">GetByForeignKey</see> Gets one or more CERepositoryResourcePlatforms object using the specified parameters</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.GetSearchByForeignKey">GetSearchByForeignKey</see> Gets search results of CERepositoryResourcePlatform</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.GetAll">GetAll</see> Gets all objects in CERepositoryResourcePlatform collection</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.GetSearch">GetSearch</see> Gets all objects matching specified search criteria</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.GetSearchTop">GetSearchTop</see> Gets top n objects matching specified search criteria (no paging)</li>
    /// <br/>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.PerformActionSingle">PerformActionSingle</see> Gets an object based on the IServiceAction performed</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.PerformActionMultiple">PerformActionMultiple</see> Gets a collection of objects based on the IServiceAction performed</li>
    /// <br/>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.PerformActionSingleCustom">PerformActionSingleCustom</see> Gets a single object based using a custom stored procedure</li>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.PerformActionMultipleCustom">PerformActionMultipleCustom</see> Gets multiple objects based using a custom stored procedure</li>
    /// <br/>
    /// 	<li><see cref="CDARepositoryResourcePlatformBase.PopulateSingleFromDataReader">PopulateFromDataReader</see> Populates CERepositoryResourcePlatform object(s) from a data reader object</li>
    /// </summary>
    public class CDARepositoryResourcePlatformBase {
        /// <summary>
        /// This method returns a CERepositoryResourcePlatform object based on the passed parameter
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="RepositoryResourcePlatform">The parameter must be typed as a CERepositoryResourcePlatform.</param>
        /// <param name="cnnTx">An existing connection/transaction (null to create new connection)</param>
        /// <returns>A CERepositoryResourcePlatform object</returns>
        public virtual CERepositoryResourcePlatform Save(int AuthUserID, CERepositoryResourcePlatform RepositoryResourcePlatform, CConnectionTx cnnTx) {
            // get connection/transaction
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            // execute sql
            try {
                // define sql command
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_Save", cnnTx);
                // add sql parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The key pair Resource_ID and Platform_ID identifies the link row being saved.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourcePlatform.ResourceID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", RepositoryResourcePlatform.PlatformID, SqlDbType.Int));
                // Transaction_ID is sent as InputOutput. The procedure can return the value it
                // assigned, and that value is copied back onto the entity after the call.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourcePlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                // execute sql
                CDataCommon.ExecuteNonQuery(cmd);
                // store generated identity values
                RepositoryResourcePlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);
                // commit transaction
                cnnTx.Commit();
            }
            catch (Exception ex) {
                // Any failure rolls back all work done on this connection/transaction, including
                // work that happened before this call when an existing cnnTx was passed in.
                cnnTx.Rollback();
                // The exception is rethrown after the rollback, so callers still see the failure.
                // The finally block below runs either way.
                throw ex;
            }
            finally {
				// The connection is closed whether the save succeeded or failed. A passed-in cnnTx
				// cannot be reused for later steps once this method returns.
				cnnTx.Close();
            }
            // The same instance that was passed in is returned, now carrying the TransactionID set
            // by the procedure.
            return RepositoryResourcePlatform;
        }
        /// <summary>
        /// This method deletes the CERepositoryResourcePlatform object from the database based on the passed parameter
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="RepositoryResourcePlatform">The parameter must be typed as a CERepositoryResourcePlatform.</param>
        /// <param name="cnnTx">An existing connection/transaction (null to create new connection)</param>
        public virtual void Delete(int AuthUserID, CERepositoryResourcePlatform RepositoryResourcePlatform, CConnectionTx cnnTx) {
            // get connection/transaction
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            // execute sql
            try {
                // define sql command
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_Delete", cnnTx);
                // add sql parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Transaction_ID is passed as input only here. The entity is not changed by a
                // delete.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourcePlatform.TransactionID, SqlDbType.Int));
                // Resource_ID and Platform_ID together form the primary key of the link being
                // removed.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourcePlatform.ResourceID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", RepositoryResourcePlatform.PlatformID, SqlDbType.Int));
                // execute sql
                CDataCommon.ExecuteNonQuery(cmd);
                // commit transaction
                cnnTx.Commit();
            }
            catch (Exception ex) {
                // Rolls back the single delete, and any earlier work on a shared cnnTx, before the
                // exception is rethrown.
                cnnTx.Rollback();
                throw ex;
            }
            finally {
				// Closes the connection on both paths, as Save does.
				cnnTx.Close();
            }
        }
        /// <summary>
        /// This method deletes multiple CERepositoryResourcePlatform objects from the database
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="RepositoryResourcePlatforms">The RepositoryResourcePlatforms parameter must be of type CERepositoryResourcePlatforms (a list of CERepositoryResourcePlatform).</param>
        /// <param name="cnnTx">An existing connection/transaction (null to create new connection)</param>
        public virtual void Delete(int AuthUserID, CERepositoryResourcePlatforms RepositoryResourcePlatforms, CConnectionTx cnnTx) {
            // get connection/transaction
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            // execute sql
            try {
                // delete each member of the objects collection
                foreach (CERepositoryResourcePlatform RepositoryResourcePlatform in RepositoryResourcePlatforms) {
                    // All deletes share one connection/transaction. The list is committed as a
                    // whole or rolled back as a whole, never partly.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_Delete", cnnTx);
                    // add sql parameters
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    // Each member supplies its own Transaction_ID and key pair. An empty
                    // collection runs no commands and only commits.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourcePlatform.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourcePlatform.ResourceID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", RepositoryResourcePlatform.PlatformID, SqlDbType.Int));
                    // execute sql
                    CDataCommon.ExecuteNonQuery(cmd);
                }
                // commit transaction
                cnnTx.Commit();
            }
            catch (Exception ex) {
                // A failure on any member undoes the deletes of the members before it as well.
                cnnTx.Rollback();
                throw ex;
            }
            finally {
				// The connection is closed once for the whole batch, after the commit or rollback.
				cnnTx.Close();
            }
        }
        /// <summary>
        /// This method returns a CERepositoryResourcePlatform object from the supplied primary keys
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="Resource_ID">The CERepositoryResourcePlatform's Resource_ID.</param>
        /// <param name="Platform_ID">The CERepositoryResourcePlatform's Platform_ID.</param>
        /// <returns>The CERepositoryResourcePlatform object</returns>
        public virtual CERepositoryResourcePlatform GetByPrimaryKey(int AuthUserID, int Resource_ID, int Platform_ID) {
            // define sql command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_GetByPrimaryKey");
            // add sql parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // Both key parts are required for the primary-key lookup. They are passed as plain
            // ints, so there is no way to send a null key.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));

            // execute sql
            return CDataCommon.ExecuteSafeDataReader<CERepositoryResourcePlatform>(cmd, PopulateSingleFromDataReader);
        }
        /// <summary>
        /// This method returns a CERepositoryResourcePlatforms object from the supplied foreign keys
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="Resource_ID">The CERepositoryResourcePlatform's Resource_ID.</param>
        /// <param name="Platform_ID">The CERepositoryResourcePlatform's Platform_ID.</param>
        /// <param name="SortColumn">Specify the column in the table to sort by</param>
        /// <param name="SortAscending">Specify whether to sort in an ascending direction</param>
        /// <param name="PageSize">The number of objects to be packed into each page</param>
        /// <param name="PageNum">The page number to return</param>
        /// <returns>A CERepositoryResourcePlatforms object collection of type CERepositoryResourcePlatform</returns>
        public virtual CERepositoryResourcePlatforms GetByForeignKey(int AuthUserID, int Resource_ID, int Platform_ID, enColRepositoryResourcePlatform SortColumn, bool SortAscending, int PageSize, int PageNum) {
            // define sql command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_GetByForeignKey");
            // add sql parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            // The sort column is sent as the enum's integer value, so the enum values must match
            // the column numbers the procedure expects.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            // PageSize and PageNum are handed to the procedure unchanged. Any rule on how pages
            // are numbered and on zero or negative values lives there.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is filled by the procedure with the total match count. It
            // can be larger than the number of rows on the current page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // execute sql
            CERepositoryResourcePlatforms RepositoryResourcePlatforms = CDataCommon.ExecuteSafeDataReader<CERepositoryResourcePlatforms>(cmd, this.PopulateFromDataReader);
            // Output parameters can only be read once the reader has been consumed and closed, so
            // this must come after ExecuteSafeDataReader. A null or missing value is forced to an
            // int.
            RepositoryResourcePlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            // NumItems carries the total count, which callers can use to work out the number of
            // pages.
            return RepositoryResourcePlatforms;
        }
        /// <summary>
        /// This method returns a CERepositoryResourcePlatforms collection based on the passed parameters
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="Resource_ID">The CERepositoryResourcePlatform's Resource_ID.</param>
        /// <param name="Platform_ID">The CERepositoryResourcePlatform's Platform_ID.</param>
        /// <returns>A CERepositoryResourcePlatforms object of CERepositoryResourcePlatform matching the search criteria</returns>
        public virtual CERepositoryResourcePlatforms GetSearchByForeignKey(int AuthUserID, int Resource_ID, int Platform_ID, String Keyword, int PageSize, int PageNum, enColRepositoryResourcePlatform SortColumn, bool SortAscending) {
            // The raw keyword is normalized into the procedure's search syntax before it is sent.
            // It is never placed in SQL text directly.
            string _Keyword = CUtils.ParseSQLSearchText(Keyword);
            // define sql command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_GetSearchByForeignKey");
            // add sql parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            // The keyword is sent as VarChar, so it is passed as non-Unicode text.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // This procedure takes the sort parameters after the paging ones. They are bound by
            // name, so the order in the call does not matter.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            // Filled by the procedure with the total number of matches before paging.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // execute sql
            CERepositoryResourcePlatforms RepositoryResourcePlatforms = CDataCommon.ExecuteSafeDataReader<CERepositoryResourcePlatforms>(cmd, this.PopulateFromDataReader);
            // Read after the reader has been fully consumed, as in GetByForeignKey.
            RepositoryResourcePlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return RepositoryResourcePlatforms;
        }
        /// <summary>
        /// This method returns a CERepositoryResourcePlatforms collection based on the passed parameters
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <returns>A CERepositoryResourcePlatforms object of CERepositoryResourcePlatform matching the search criteria</returns>
        public virtual CERepositoryResourcePlatforms GetAll(int AuthUserID) {
            // define sql command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_GetAll");
            // add sql parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            // execute sql
            return CDataCommon.ExecuteSafeDataReader<CERepositoryResourcePlatforms>(cmd, this.PopulateFromDataReader);
        }
        /// <summary>
        /// This method returns a CERepositoryResourcePlatforms collection based on the passed parameters
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="Keyword">Search text (can conatin wildcard, double-quoted words)</param>
        /// <param name="PageSize">Set the number records returned in each page</param>
        /// <param name="PageNum">Set the page to return</param>
        /// <returns>A CERepositoryResourcePlatforms object of CERepositoryResourcePlatform matching the search criteria</returns>
        public virtual CERepositoryResourcePlatforms GetSearch(int AuthUserID, String Keyword, int PageSize, int PageNum) {
            // The keyword can hold wildcards and double-quoted phrases. It is parsed here before
            // being bound as a parameter.
            string _Keyword = CUtils.ParseSQLSearchText(Keyword);
            // define sql command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_GetSearch");
            // add sql parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            // The page number and page size are passed as given. This method does not check their
            // range.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Receives the total match count across all pages.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // execute sql
            CERepositoryResourcePlatforms RepositoryResourcePlatforms = CDataCommon.ExecuteSafeDataReader<CERepositoryResourcePlatforms>(cmd, this.PopulateFromDataReader);
            // Read only after the result rows have been consumed.
            RepositoryResourcePlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return RepositoryResourcePlatforms;
        }
        /// <summary>
        /// This method returns a CERepositoryResourcePlatforms collection based on the passed parameters
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="Keyword">Search text (can conatin wildcard, double-quoted words)</param>
        /// <param name="TopNum">Set the number of records to return</param>
        /// <returns>A CERepositoryResourcePlatforms object of CERepositoryResourcePlatform matching the search criteria</returns>
        public virtual CERepositoryResourcePlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum) {

            // Uses the same keyword parsing as GetSearch, so both methods accept the same search
            // syntax.
            string _Keyword = CUtils.ParseSQLSearchText(Keyword);
            // define sql command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Platform_GetSearchTop");

            // add sql parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword, SqlDbType.VarChar));
            // TopNum limits the number of rows returned. No paging is done and no total is
            // reported, so NumItems is left unset.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            // execute sql
            return CDataCommon.ExecuteSafeDataReader<CERepositoryResourcePlatforms>(cmd, this.PopulateFromDataReader);
        }
        /// <summary>
        /// This method gets populates and returns an object from the executing the IServiceAction
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="action">The action type to execute.</param>
        /// <returns>A CERepositoryResourcePlatform object</returns>
        public virtual CERepositoryResourcePlatform PerformActionSingle(int AuthUserID, IServiceAction action) {
            // There is no single-object action here, so this base class always returns null. A
            // derived class can override it.
            return null;
        }
        /// <summary>
        /// This method gets populates and returns a collection from the executing the IServiceAction
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="action">The action type to execute.</param>
        /// <returns>A CERepositoryResourcePlatforms collection</returns>
        public virtual CERepositoryResourcePlatforms PerformActionMultiple(int AuthUserID, IServiceAction action) {
            // check action type
            if(action is IQueryAction<CERepositoryResourcePlatform>) {
                // cast the action as a IQueryAction
                IQueryAction<CERepositoryResourcePlatform> query = (IQueryAction<CERepositoryResourcePlatform>)action;
                // set the select from
                query.SelectFrom = new CERepositoryResourcePlatform().DBSelectFrom;
                // Only building and running the dynamic query is inside this try. The SelectFrom
                // assignment above runs first and is not covered by the e-mail report.
                try {
                    // define sql command
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
                    // set the command type
                    cmd.CommandType = CommandType.Text;
                    // add sql parameters
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    // add additional parameters
                    foreach (CSQLParam param in query.Params) {
                        // Every parameter named in the generated SQL must be supplied from
                        // query.Params. @Auth_User_ID is already added above, so it must not
                        // appear again in Params.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    // execute sql
                    CERepositoryResourcePlatforms RepositoryResourcePlatforms = CDataCommon.ExecuteSafeDataReader<CERepositoryResourcePlatforms>(cmd, this.PopulateFromDataReader);
                    // Dynamic queries have no @NumItems output parameter. The count therefore only
                    // reflects the rows returned here, not a total across pages. Twenty rows back
                    // gives NumItems of 20.
                    RepositoryResourcePlatforms.NumItems = RepositoryResourcePlatforms.Count;
                    return RepositoryResourcePlatforms;
                }
                catch (Exception ex) {
                    // A failing dynamic query is reported by e-mail, with the exception text and
                    // the generated SQL joined by HTML line breaks, and is then rethrown, so
                    // callers can tell a failed query from a query with no matches.
                    CUtils.SendEmail("sqlerrors@mailhost.example", "sqlerrors@mailhost.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL());
                    throw;
                }
            }
            // Reached when the action is not an IQueryAction of this entity type. The caller then
            // gets an empty, non-null collection.
            return new CERepositoryResourcePlatforms();
        }
        /// <summary>
        /// This method gets populates and returns a custom object from the executing the IServiceAction
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="action">The action type to execute.</param>
        /// <param name="cnnTx">The connection/transaction to be used.</param>
        /// <returns>A CEntityBase object</returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            // Always returns null in this base class. Callers must handle null or use a derived
            // class that overrides it.
            return null;
        }
        /// <summary>
        /// This method gets populates and returns a collection from the executing the IServiceAction
        /// </summary>
        /// <param name="AuthUserID">The user ID that is executing the stored procedure.</param>
        /// <param name="action">The action type to execute.</param>
        /// <param name="cnnTx">The connection/transaction to be used.</param>
        /// <returns>A CEntityArrayReturn result object</returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            // Always returns null in this base class. Overriding classes supply their own stored
            // procedure handling.
            return null;
        }
        /// <summary>
        /// The PopulateFromDataReader populates and returns a CERepositoryResourcePlatform object
        /// based on the current reader record.  This method is useful when reading records
        /// from a query which uses a INNER JOIN to populate multiple entities in a
        /// single pass of the data reader and is used by other methods to populate objects.
        /// </summary>
        /// <param name="reader">The reader is an object that has the CSafeDataReader base class in its ancestry.</param>
        /// <returns>A populated CERepositoryResourcePlatform object</returns>
        public virtual CERepositoryResourcePlatform PopulateSingleFromDataReader(CSafeDataReader reader) {
            // This is the delegate passed to ExecuteSafeDataReader for single-object lookups. It
            // lets this method advance the reader itself, so the caller must not call Read()
            // first.
            return this.PopulateSingleFromDataReader(reader, false);
        }
        /// <summary>
        /// See comments for the <see cref="PopulateSingleFromDataReader(CSafeDataReader)">parent method</see>.
        /// This method should only be used when reading a single record, i.e. for the GetObject methods,
        /// This method overloads the parent method.  Suppression of the reader.Read() is only performed
        /// if the read is successful.
        /// when we do not want to use #reader.Read()# to advance the record pointer
        /// </summary>
        /// <param name="reader">The reader is an object that has the CSafeDataReader base class in its ancestry.</param>
        /// <param name="suppressRead">Pass True to suppress reader.Read() functionality so it can be used in the calling function</param>
        /// <returns>The populated RepositoryResourcePlatform object</returns>
        public virtual CERepositoryResourcePlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
            // When suppressRead is false, this method reads the next row itself. It returns null
            // when the reader has no more rows, so GetByPrimaryKey returns null for a key with no
            // match instead of throwing.
            if (suppressRead == false) {
                // advance record pointer -- check for no matches
                if (!reader.Read()) {
                    // A null result means "no matching record", so callers of GetByPrimaryKey must
                    // check for null before using the object.
                    return null;
                }
            }
            // populate object
            CERepositoryResourcePlatform RepositoryResourcePlatform = new CERepositoryResourcePlatformExt();
            // handle null-able properties
            RepositoryResourcePlatform.ResourceID = (int)reader["Resource_ID"];
            // Key columns are cast straight to int, so the result set must include Resource_ID and
            // Platform_ID as non-null integer columns.
            RepositoryResourcePlatform.PlatformID = (int)reader["Platform_ID"];
            RepositoryResourcePlatform.ResourceID = (int)reader["Resource_ID"];
            RepositoryResourcePlatform.PlatformID = (int)reader["Platform_ID"];
            // The audit columns are read as nullable types. The entity can hold a missing value
            // for Transaction_ID, the dates and Updated_By.
            RepositoryResourcePlatform.TransactionID = (Int32?)reader["Transaction_ID"];
            RepositoryResourcePlatform.DateAdded = (DateTime?)reader["Date_Added"];
            RepositoryResourcePlatform.DateModified = (DateTime?)reader["Date_Modified"];
            RepositoryResourcePlatform.UpdatedBy = (Int32?)reader["Updated_By"];
            // The name columns come from joined tables. Convert.ChangeType turns them into
            // strings, so every query using this populator must return Resource_ID_Name and
            // Platform_ID_Name.
            RepositoryResourcePlatform.ResourceIDName = (String)Convert.ChangeType(reader["Resource_ID_Name"], typeof(String));
            RepositoryResourcePlatform.PlatformIDName = (String)Convert.ChangeType(reader["Platform_ID_Name"], typeof(String));
            
            // The object is created as CERepositoryResourcePlatformExt but returned through the
            // base type. Callers can downcast when they need the extended members.
            return RepositoryResourcePlatform;
        }
        /// <summary>
        /// The PopulateFromDataReader populates and returns a CERepositoryResourcePlatforms object collection
        /// from the current reader records.  This method is useful when reading multiple records
        /// from a query which uses a INNER JOIN to populate multiple entities in a
        /// single pass of the data reader.
        /// </summary>
        /// <param name="reader">The reader is an object that has the CSafeDataReader base class in its ancestry.</param>
        /// <returns>A populated CERepositoryResourcePlatforms object</returns>
        public virtual CERepositoryResourcePlatforms PopulateFromDataReader(CSafeDataReader reader) {
            // When the reader reports no affected records, an empty collection is returned without
            // reading.
            if (reader.RecordsAffected == 0) {
                return new CERepositoryResourcePlatforms();
            }
            // populate collection
            CERepositoryResourcePlatforms RepositoryResourcePlatforms = new CERepositoryResourcePlatforms();
            // loop through reader
            while (reader.Read()) {
                // suppressRead is true because this loop's reader.Read() has already moved to the
                // row. Letting the single-row overload call Read() again would skip every other
                // record.
                RepositoryResourcePlatforms.Add(this.PopulateSingleFromDataReader(reader, true));
            }
            // Rows are added in the order the procedure returns them, so the sort order set in SQL
            // is preserved.
            return RepositoryResourcePlatforms;
        }
    }
}
