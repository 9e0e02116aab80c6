namespace Base.Data.DataAccess.Generated
{
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Base.Data;
using Base.Data.DataAccess;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
    /// <summary>
    /// Data access base class for CEClassificationLayoutContent records.
    /// </summary>
    public class CDAClassificationLayoutContentBase
    {
        /// <summary>
        /// This is the base method which is designed to save a CEClassificationLayoutContent record
        /// and return the updated record so that the updated version can be used onward. While
        /// developing your project you may need to customize this class by manually accepting
        /// more params (like a user id or a hasPermission type of bool which you have already checked)
        /// or by changing how the save function handles new vs. existing records.
        /// </summary>
        /// <param name="AuthUserID">The user id which is used for instantiating the security manager of any stored procedure that is run.</param>
        /// <param name="ClassificationLayoutContent">CEClassificationLayoutContent record to save.</param>
        /// <param name="cnnTx">CConnectionTx transaction object.</param>
        /// <returns>CEClassificationLayoutContent record after it's been inserted/updated.</returns>
        public virtual CEClassificationLayoutContent Save(int AuthUserID, CEClassificationLayoutContent ClassificationLayoutContent, CConnectionTx cnnTx)
        {
            // Save works on whatever connection and transaction GetConnectionTx hands back for
            // cnnTx, and this method commits, rolls back and closes it itself.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
            	// The save procedure receives all three key columns and the content, so which row
            	// is inserted or updated is decided by the procedure.
            	SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_Save", cnnTx);
            	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            	cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", ClassificationLayoutContent.ClassificationID, SqlDbType.Int));
            	cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", ClassificationLayoutContent.ComponentID, SqlDbType.Int));
            	cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", ClassificationLayoutContent.LayoutTypeID, SqlDbType.Int));
            	cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_HTML", ClassificationLayoutContent.ContentHTML, SqlDbType.VarChar));
            	// @Transaction_ID is sent in with the record's current value and read back
            	// afterwards, which is why it is InputOutput rather than Input.
            	cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationLayoutContent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
            	CDataCommon.ExecuteNonQuery(cmd);
            	
            	// The returned value overwrites the record's TransactionID, so the caller gets the
            	// procedure's value back. ForceInt falls back to 0 when the output cannot be read
            	// as an int, for example when it is DBNull.
            	ClassificationLayoutContent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
            	// Commit comes only after the output value has been copied onto the record, so a
            	// successful return always carries the value the procedure produced.
            	cnnTx.Commit();
            }
            catch (Exception ex)
            {
            	// Any failure in building, running or reading the command undoes the whole
            	// transaction before the exception reaches the caller.
            	cnnTx.Rollback();
            	throw ex;
            }
            finally
            {
            	// The connection is closed on both the success path and the failure path.
            	cnnTx.Close();
            }
            
            // This returns the same instance that was passed in, now holding the updated
            // TransactionID.
            return ClassificationLayoutContent;
        }

        /// <summary>
        /// This is the base method which is designed to delete a CEClassificationLayoutContent using the primary key.
        /// </summary>
        /// <param name="AuthUserID">The user id which is used for instantiating the security manager of any stored procedure that is run.</param>
        /// <param name="ClassificationLayoutContent">CEClassificationLayoutContent record to delete.</param>
        /// <param name="cnnTx">CConnectionTx transaction object.</param>
        public virtual void Delete(int AuthUserID, CEClassificationLayoutContent ClassificationLayoutContent, CConnectionTx cnnTx)
        {
            // Delete works on the connection and transaction from GetConnectionTx and commits,
            // rolls back and closes it itself, as Save does.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The delete procedure receives the record's TransactionID along with the three
                // key columns.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationLayoutContent.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", ClassificationLayoutContent.ClassificationID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", ClassificationLayoutContent.ComponentID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", ClassificationLayoutContent.LayoutTypeID, SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(cmd);
                // Commit is reached only if the procedure ran without an exception.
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
        /// This is the base method which is designed to delete a set of CEClassificationLayoutContents using the primary key.
        /// </summary>
        /// <param name="AuthUserID">The user id which is used for instantiating the security manager of any stored procedure that is run.</param>
        /// <param name="ClassificationLayoutContents">A collection of CEClassificationLayoutContents records to delete.</param>
        /// <param name="cnnTx">CConnectionTx transaction object.</param>
        public virtual void Delete(int AuthUserID, CEClassificationLayoutContents ClassificationLayoutContents, CConnectionTx cnnTx)
        {
            // One transaction covers every record in the collection.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Each record gets its own command on the shared transaction. If any delete
                // throws, the rollback undoes the deletes that already ran, so the collection is
                // removed as a whole or not at all. An empty collection runs no command and simply
                // commits.
                foreach (CEClassificationLayoutContent ClassificationLayoutContent in ClassificationLayoutContents) {
                   SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_Delete", cnnTx);
                   cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
    
                   cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationLayoutContent.TransactionID, SqlDbType.Int));
                   cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", ClassificationLayoutContent.ClassificationID, SqlDbType.Int));
                   cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", ClassificationLayoutContent.ComponentID, SqlDbType.Int));
                   cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", ClassificationLayoutContent.LayoutTypeID, SqlDbType.Int));
                   
                   CDataCommon.ExecuteNonQuery(cmd);
                }
                // Commit happens once, after the loop has finished, and never between individual
                // deletes.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // The connection is closed whether the loop finished or failed part way through.
                cnnTx.Close();
            }
        }

        /// <summary>
        /// This is the base method which is designed to return a CEClassificationLayoutContent record using the primary key.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="Classification_ID">Classification_ID of CEClassificationLayoutContent to return.</param>
        /// <param name="Component_ID">Component_ID of CEClassificationLayoutContent to return.</param>
        /// <param name="LayoutType_ID">LayoutType_ID of CEClassificationLayoutContent to return.</param>
        /// <returns>CEClassificationLayoutContent record that matches the specified primary key.</returns>
        public virtual CEClassificationLayoutContent GetByPrimaryKey(int AuthUserID, int Classification_ID, int Component_ID, int LayoutType_ID)
        {
        	// Read methods build their command without a cnnTx, so they do not take part in any
        	// transaction a caller holds open.
        	SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_GetByPrimaryKey");
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", LayoutType_ID, SqlDbType.Int));
        	// PopulateSingleFromDataReader reads at most one row and returns null when the result
        	// set is empty, so a key with no match comes back as null.
        	return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// This is the base method which is designed to return CEClassificationLayoutContent records using the foreign key.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="SortColumn">The column to sort the results by.</param>
        /// <param name="SortAscending">If true, the results are sorted in ascending order.</param>
        /// <param name="PageSize">The total number of results to output on each page.</param>
        /// <param name="PageNum">The page number of the result set to output.</param>
        /// <returns>A collection of CEClassificationLayoutContent records for the specified foreign key.</returns>
        public virtual CEClassificationLayoutContents GetByForeignKey(int AuthUserID, int Classification_ID, int Component_ID, int LayoutType_ID, int FilterEditorGroupID, enColClassificationLayoutContent SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
        	SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_GetByForeignKey");
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", LayoutType_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
        	// The sort column enum is bound as an int, so the procedure has to map the enum's
        	// numeric values to columns.
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        	// @NumItems starts at 0 and is filled by the procedure. It is the total number of
        	// matches and may be larger than the rows on the requested page.
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
        	CEClassificationLayoutContents rtn = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        	// In ADO.NET, output parameters are only populated once the data reader has been
        	// closed, so this read has to come after ExecuteSafeDataReader returns. ForceInt gives
        	// 0 if no count comes back.
        	rtn.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
        	return rtn;
        }

        /// <summary>
        /// This is the base method which is designed to return CEClassificationLayoutContent records using the foreign key and a search keyword.
        /// </summary>
        /// <param name="Keyword">The keyword entered by the user to search for.</param>
        /// <param name="PageSize">The total number of results to output on each page.</param>
        /// <param name="PageNum">The page number of the result set to output.</param>
        /// <returns>A search result collection of CEClassificationLayoutContent records for the specified foreign key.</returns>
        public virtual CEClassificationLayoutContents GetSearchByForeignKey(int AuthUserID, int Classification_ID, int Component_ID, int LayoutType_ID, int FilterEditorGroupID, string Keyword, int PageSize, int PageNum, enColClassificationLayoutContent SortColumn, bool SortAscending)
        {
        	// The raw keyword is passed through ParseSQLSearchText, and only the parsed form is
        	// bound to @Keyword.
        	string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
        	SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_GetSearchByForeignKey");
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", LayoutType_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
        	// The parsed keyword is bound as VarChar rather than NVarChar.
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        	// In this method the sort parameters come after paging in the argument list, unlike
        	// GetByForeignKey. Callers passing them by position need the order shown here.
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
        	CEClassificationLayoutContents rtn = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        	// As in GetByForeignKey, the total is read from the output parameter after the reader
        	// has finished.
        	rtn.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
        	return rtn;
        }

        /// <summary>
        /// This is the base method which is designed to return all CEClassificationLayoutContent records.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <returns>Returns a collection of all CEClassificationLayoutContent records.</returns>
        public virtual CEClassificationLayoutContents GetAll(int AuthUserID)
        {
        	// GetAll takes no paging parameters and does not set NumItems.
        	SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_GetAll");
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        	return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// This is the base method which is designed to return CEClassificationLayoutContent records based on a search.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="Keyword">The keyword entered by the user to search for.</param>
        /// <param name="PageSize">The total number of results to output on each page.</param>
        /// <param name="PageNum">The page number of the result set to output.</param>
        /// <returns>Returns a search result collection of CEClassificationLayoutContent records based on the specified search keyword.</returns>
        public virtual CEClassificationLayoutContents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
        	// The keyword is parsed the same way as in the other search methods before it is
        	// bound.
        	string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
        	SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_GetSearch");
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
        	CEClassificationLayoutContents rtn = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        	// NumItems holds the total match count reported by the procedure, not the size of this
        	// page.
        	rtn.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
        	return rtn;
        }

        /// <summary>
        /// This is the base method which is designed to return a number of the CEClassificationLayoutContent records which match the search keyword specified based on the top number specified.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="Keyword">The keyword to use in the search.</param>
        /// <param name="TopNum">The number of CEClassificationLayoutContent records to return.</param>
        /// <returns>
        /// Returns the top X number of CEClassificationLayoutContent records which match the search keyword specified.
        /// </returns>
        /// <remarks>
        /// This method is useful when you need to return a small set of records based on a search. The records are ordered by relevency so they will be the best matching records.
        /// </remarks>
        public virtual CEClassificationLayoutContents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
        	// Keyword parsing is shared with the other search methods so all of them treat input
        	// the same way.
        	string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
        	SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_LayoutContent_GetSearchTop");
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
        	// NumItems is not set here, and the procedure limits the result to @TopNum rows.
        	return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// This is the base method which is designed to handle GET-type actions.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="action">An action to perform which has been specified by the UI and is being asked of the logic layer.</param>
        /// <returns>A single CEClassificationLayoutContent record.</returns>
        public virtual CEClassificationLayoutContent PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // The base class returns null here, and derived classes may override it.
            return null;
        }

        /// <summary>
        /// This is the base method which handles querying for either a single record or mutliple records.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="action">An action to perform which has been specified by the UI and is being asked of the logic layer.</param>
        /// <returns>An array of CEClassificationLayoutContent records.</returns>
        public virtual CEClassificationLayoutContents PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions typed for this entity are run. Any other action falls through to
            // the empty collection at the end.
            if (action is IQueryAction<CEClassificationLayoutContent>) {
                IQueryAction<CEClassificationLayoutContent> queryAction = (IQueryAction<CEClassificationLayoutContent>)action;
                
                // SelectFrom has to be set before ToSQL is called, so the generated statement
                // reads from this entity's DBSelectFrom.
                queryAction.SelectFrom = new CEClassificationLayoutContent().DBSelectFrom;
                
                try {
                    // The command text is the SQL produced by the action, not a stored procedure
                    // name, which is why CommandType is switched to Text.
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    cmd.CommandType = CommandType.Text;
                    // When the action asks to ignore user permissions, the admin user id from
                    // CDAUser is bound in place of the caller's id. The generated SQL sees only
                    // @Auth_User_ID either way.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    // Every parameter the action declares is bound with its own name, value and
                    // database type. The names must match the placeholders in the text from ToSQL.
                    foreach (CSQLParam param in queryAction.Params) {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEClassificationLayoutContents rtn = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // No total-count output exists for dynamic queries, so NumItems is simply the
                    // number of rows returned.
                    rtn.NumItems = rtn.Count;
                    return rtn;
                }
                catch (Exception ex) {
                    // On failure the exception text and the generated SQL are mailed as HTML,
                    // joined by two line breaks. The exception is then rethrown to the caller.
                    CUtils.SendEmail("errors@mail.example", "errors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }
            }
            // Non-query actions get an empty collection, never null.
            return new CEClassificationLayoutContents();
        }

        /// <summary>
        /// This is the base method which is designed to handle GET-type actions.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="action">An action to perform which has been specified by the UI and is being asked of the logic layer.</param>
        /// <param name="cnnTx">The connection object which is used if a transaction is going to be rolled back.</param>
        /// <returns>A CEntityBase object.</returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // The base class returns null here, and derived classes may override it.
            return null;
        }

        /// <summary>
        /// This is the base method which is designed to handle array-based actions.
        /// </summary>
        /// <param name="AuthUserID">The AuthUserID which is used for security in the database.</param>
        /// <param name="action">The array-based action which is being asked of the DA layer.</param>
        /// <param name="cnnTx">The connection object which is used if a transaction is going to be rolled back.</param>
        /// <returns>An array of CEntityBase objects.</returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // The base class returns null here, and derived classes may override it.
            return null;
        }

        /// <summary>
        /// This method is designed to consistently take a data reader and turn the next row into a data object.
        /// </summary>
        /// <param name="reader">A filled SqlDataReader object from which to obtain the data.</param>
        /// <returns>A CEClassificationLayoutContent object derived from the filled SqlDataReader object, or null if there are no more rows.</returns>
        public virtual CEClassificationLayoutContent PopulateSingleFromDataReader(CSafeDataReader reader) {
            // This overload always advances the reader first and returns null once no rows are
            // left.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// This method is designed to consistently take a data reader and turn the current row into a data object with a suppression of the read command.
        /// This is not an override in attempt to preserve backwards compatibility with existing code based on PopulateSingleFromDataReader(CSafeDataReader reader).
        /// </summary>
        /// <param name="reader">A filled SqlDataReader object from which to obtain the data.</param>
        /// <param name="suppressRead">If true, then the read command will not be called first.</param>
        /// <returns>A CEClassificationLayoutContent object derived from the filled SqlDataReader object.</returns>
        public virtual CEClassificationLayoutContent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
            // suppressRead is true when the caller has already called Read and positioned the
            // reader on the row to map.
            if (!suppressRead && !reader.Read()) {
                return null;
            }
            // The object is created as CEClassificationLayoutContentExt while typed as the base
            // entity, so members added in the extended class travel with every record this layer
            // returns.
            CEClassificationLayoutContent o = new CEClassificationLayoutContentExt();
            // The key columns are cast directly to int, so each result set has to supply them
            // under exactly these column names.
            o.ClassificationID = (int)reader["Classification_ID"];
            o.ComponentID = (int)reader["Component_ID"];
            o.LayoutTypeID = (int)reader["LayoutType_ID"];
            o.ClassificationID = (int)reader["Classification_ID"];
            o.ComponentID = (int)reader["Component_ID"];
            o.LayoutTypeID = (int)reader["LayoutType_ID"];
            o.ContentHTML = (string)reader["Content_HTML"];
            // The audit columns are cast to nullable types.
            o.TransactionID = (int?)reader["Transaction_ID"];
            o.DateAdded = (DateTime?)reader["Date_Added"];
            o.DateModified = (DateTime?)reader["Date_Modified"];
            o.UpdatedBy = (int?)reader["Updated_By"];
            // The three name columns are converted with Convert.ChangeType to string, so every
            // procedure feeding this mapper must return Classification_ID_Name, Component_ID_Name
            // and LayoutType_ID_Name.
            o.ClassificationIDName = (string)Convert.ChangeType(reader["Classification_ID_Name"], typeof(string));
            o.ComponentIDName = (string)Convert.ChangeType(reader["Component_ID_Name"], typeof(string));
            o.LayoutTypeIDName = (string)Convert.ChangeType(reader["LayoutType_ID_Name"], typeof(string));
            
            return o;
        }

        /// <summary>
        /// This method is designed to consistently take a SqlDataReader and turn it into a collection of data objects.
        /// Each object will be represented only once in the returned list. If you need to override this method
        /// to return a collection of one entity potentially having many of another entity directly
        /// with a one-to-many relationship (while still meeting the requirement of each object being represetned once), 
        /// you can do so by using using the following classes that are provided in this project: 
        /// CAggregator, CSingleAggregator, and CMergedCollection.
        /// </summary>
        /// <param name="reader">A filled SqlDataReader object form which to obtain the data.</param>
        /// <returns>A collection of CEClassificationLayoutContent object derived from the filled SqlDataReader object.</returns>
        public virtual CEClassificationLayoutContents PopulateFromDataReader(CSafeDataReader reader) {
        	// When the reader reports zero records affected, an empty collection is returned
        	// without reading any rows.
        	if (reader.RecordsAffected == 0) {
        		return new CEClassificationLayoutContents();
        	}
            CEClassificationLayoutContents list = new CEClassificationLayoutContents();
            // Each loop pass advances the reader once, and the mapped row is added in the order
            // the procedure returned it.
            while (reader.Read()) {
        		// true is passed because the while condition has already read the row. Passing
        		// false would skip every other row.
        		list.Add(PopulateSingleFromDataReader(reader, true));
            }
            return list;
        }
    }
}
