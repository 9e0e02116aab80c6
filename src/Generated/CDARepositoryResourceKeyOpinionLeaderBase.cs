namespace Base.Data.DataAccess.Generated
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Welravia.Web.Utils;
    using Welravia.Library;
    using Base.Business.Entities;
    using Welravia.Library.Utils;
    using Welravia.Library.Entities;
    
    /// <summary>
    /// This class maps directly to the database, and performs any necessary database code or stored procedure calls.
    /// It is provided here, for cases in which custom code "across" all business entities needs to be written for 
    /// database access.
    /// </summary>
    public class CDARepositoryResourceKeyOpinionLeaderBase
    {
        #region CRUD Methods
    
        /// <summary>
        /// Creates or Updates the given CERepositoryResourceKeyOpinionLeader passed in.
        /// </summary>
        /// <param name="AuthUserID">Current User ID</param>
        /// <param name="RepositoryResourceKeyOpinionLeader">Entity to be inserted or updated.</param>
        /// <param name="cnnTx">The Open Transaction.</param>
        /// <returns>Newly added or updated entity, with the Transaction ID returned by the stored procedure.</returns>
        public virtual CERepositoryResourceKeyOpinionLeader Save(int AuthUserID, CERepositoryResourceKeyOpinionLeader RepositoryResourceKeyOpinionLeader, CConnectionTx cnnTx)
        {
            // The given transaction, or a new one from GetConnectionTx, is owned by this method
            // from here on: it is committed or rolled back and always closed before returning.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_Save", cnnTx);
                        
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceKeyOpinionLeader.ResourceID, SqlDbType.Int));
                
                cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", RepositoryResourceKeyOpinionLeader.KeyOpinionLeaderID, SqlDbType.Int));
                
                // Transaction_ID is sent in and read back, so the procedure can take the entity's
                // current value and hand back the one it stored.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceKeyOpinionLeader.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                
                CDataCommon.ExecuteNonQuery(cmd);
              
                // A null or non-numeric value returned for the transaction becomes 0 rather than
                // throwing.
                RepositoryResourceKeyOpinionLeader.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                
                // Commit only after the output value has been read; the same transaction object is
                // committed, rolled back or closed here whatever the caller passed in.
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

            return RepositoryResourceKeyOpinionLeader;
        }
        
        /// <summary>
        /// Deletes a CERepositoryResourceKeyOpinionLeader.
        /// </summary>
        /// <param name="AuthUserID">Current User ID</param>
        /// <param name="cnnTx">The Open Transaction.</param>
        /// <param name="RepositoryResourceKeyOpinionLeader">Entity to be deleted.</param>
        public virtual void Delete(int AuthUserID, CERepositoryResourceKeyOpinionLeader RepositoryResourceKeyOpinionLeader, CConnectionTx cnnTx)
        {
            // The transaction is closed in every path, so a caller cannot reuse it for further
            // work after this call.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_Delete", cnnTx);
                
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceKeyOpinionLeader.TransactionID, SqlDbType.Int));
                    
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceKeyOpinionLeader.ResourceID, SqlDbType.Int));
                    
                cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", RepositoryResourceKeyOpinionLeader.KeyOpinionLeaderID, SqlDbType.Int));
                    
                CDataCommon.ExecuteNonQuery(cmd);
                        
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

        /// <summary>
        /// Deletes a CERepositoryResourceKeyOpinionLeaders(List of CERepositoryResourceKeyOpinionLeader).
        /// </summary>
        /// <param name="AuthUserID">Current User ID</param>
        /// <param name="cnnTx">The Open Transaction.</param>
        /// <param name="RepositoryResourceKeyOpinionLeaders">Entities to be deleted.</param>
        public virtual void Delete(int AuthUserID, CERepositoryResourceKeyOpinionLeaders RepositoryResourceKeyOpinionLeaders, CConnectionTx cnnTx)
        {
            // All links in the list are deleted in one transaction, so one failing delete rolls
            // back every delete made before it.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            
            try
            {
                // An empty list runs no command and only commits and closes the transaction.
                foreach (CERepositoryResourceKeyOpinionLeader RepositoryResourceKeyOpinionLeader in RepositoryResourceKeyOpinionLeaders)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_Delete", cnnTx);
                    
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                        
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceKeyOpinionLeader.TransactionID, SqlDbType.Int));
                        
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceKeyOpinionLeader.ResourceID, SqlDbType.Int));
                        
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", RepositoryResourceKeyOpinionLeader.KeyOpinionLeaderID, SqlDbType.Int));
                        
                    CDataCommon.ExecuteNonQuery(cmd);
                }
                        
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
        
        #endregion

        #region Standard GetBy Methods

        /// <summary>
        /// Returns the CERepositoryResourceKeyOpinionLeader for the specified primary keys if it exists.
        /// </summary>
        /// <param name="AuthUserID">ID of the user executing the method.</param>
        /// <param name="Resource_ID">Primary key.</param>
        /// <param name="KeyOpinionLeader_ID">Primary key.</param>
        /// <returns>CERepositoryResourceKeyOpinionLeader corresponding to the specified primary key if present, otherwise null.</returns>
        public virtual CERepositoryResourceKeyOpinionLeader GetByPrimaryKey(int AuthUserID, int Resource_ID, int KeyOpinionLeader_ID)
        {
            // Runs without a transaction, so it reads outside any open save or delete.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));

            // Returns null when the procedure yields no row, because the single-row reader stops
            // at the first failed Read.
            return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceKeyOpinionLeader>(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// Returns the CERepositoryResourceKeyOpinionLeaders matched by the specified foreign keys if they are present.
        /// </summary>
        /// <param name="AuthUserID">ID of the user executing the method</param>
        /// <param name="SortColumn">Column by which to sort the returned data.</param>
        /// <param name="SortAscending">Sort the data in ascending alphabetical order</param>
        /// <param name="PageSize">Number of rows per page to return. Used in conjunction with PageNum.</param>
        /// <param name="PageNum">Page number of the data you want returned. Used in conjunction with PageSize.</param>
        /// <returns>CERepositoryResourceKeyOpinionLeaders corresponding to the specified foreign key if present.</returns>

        public virtual CERepositoryResourceKeyOpinionLeaders GetByForeignKey(int AuthUserID, int Resource_ID, int KeyOpinionLeader_ID, int DocumentType_ID, string Search, int CanAdmin, enColRepositoryResourceKeyOpinionLeader SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@CanAdmin", CanAdmin, SqlDbType.Int));
            
            
            // The sort column is bound as its enum's integer value, so the procedure's column
            // numbers must follow the enum order.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // NumItems starts at 0 and is filled by the procedure with the total number of
            // matches, not the number of rows on this page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERepositoryResourceKeyOpinionLeaders list = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceKeyOpinionLeaders>(cmd, PopulateFromDataReader);
            // NumItems is read only after the reader has finished, since output parameters are set
            // once the result set is consumed; a null total becomes 0.
            list.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return list;
        }

        /// <summary>
        /// Overloaded method that returns the CERepositoryResourceKeyOpinionLeaders matched by the specified foreign keys and keyword if they are present.
        /// </summary>
        /// <returns>CERepositoryResourceKeyOpinionLeaders corresponding to the specified foreign key if present.</returns>
        public virtual CERepositoryResourceKeyOpinionLeaders GetSearchByForeignKey(int AuthUserID, int Resource_ID, int KeyOpinionLeader_ID, int DocumentType_ID, string Search, int CanAdmin, string Keyword, int PageSize, int PageNum, enColRepositoryResourceKeyOpinionLeader SortColumn, bool SortAscending)
        {
            // The raw keyword is turned into search text by ParseSQLSearchText before it is bound,
            // so the procedure gets that form rather than the user's input.
            string SQLKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@CanAdmin", CanAdmin, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            // Filled by the procedure with the total match count across all pages.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERepositoryResourceKeyOpinionLeaders list = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceKeyOpinionLeaders>(cmd, PopulateFromDataReader);
            list.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return list;
        }

        /// <summary>
        /// Returns all of the available resources.
        /// </summary>
        /// <param name="AuthUserID">Current User ID</param>
        public virtual CERepositoryResourceKeyOpinionLeaders GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            // Unpaged, so every link visible to the user is read into memory at once.
            return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceKeyOpinionLeaders>(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns a selected inteval of the available resources.
        /// </summary>
        /// <param name="AuthUserID">ID of the user executing the method</param>
        /// <param name="PageSize">Number of rows per page to return. Used in conjunction with PageNum.</param>
        /// <param name="PageNum">Page number of the data you want returned. Used in conjunction with PageSize.</param>
        public virtual CERepositoryResourceKeyOpinionLeaders GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string SQLKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Holds the total number of keyword matches, not the page length.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERepositoryResourceKeyOpinionLeaders list = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceKeyOpinionLeaders>(cmd, PopulateFromDataReader);
            list.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return list;
        }

        /// <summary>
        /// Returns the top N that matched the query data.
        /// </summary>
        /// <param name="AuthUserID">Current User ID</param>
        /// <param name="Keyword">Free text query string</param>
        /// <param name="TopNum">Top N of the data that should be returned.</param>
        /// <returns>CERepositoryResourceKeyOpinionLeaders corresponding to the free text search that are present.</returns>
        public virtual CERepositoryResourceKeyOpinionLeaders GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string SQLKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_KeyOpinionLeader_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLKeyword, SqlDbType.VarChar));
            // TopNum limits the row count in the procedure; no total is returned, so NumItems is
            // left unset.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            
            return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceKeyOpinionLeaders>(cmd, PopulateFromDataReader);
        }

        #endregion

        #region IService Methods

        /// <summary>
        /// Takes a Service call and returns a CERepositoryResourceKeyOpinionLeader
        /// </summary>
        /// <param name="AuthUserID">ID of the user executing the method.</param>
        /// <param name="action">Service Action that needs to be processed.</param>
        /// <returns>Single CERepositoryResourceKeyOpinionLeader</returns>
        public virtual CERepositoryResourceKeyOpinionLeader PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // This returns null; no single-entity action is handled here.
            return default(CERepositoryResourceKeyOpinionLeader);
        }

        /// <summary>
        /// Takes a Service call and returns a CERepositoryResourceKeyOpinionLeaders
        /// </summary>
        /// <param name="AuthUserID">ID of the user executing the method.</param>
        /// <param name="action">Service Action that needs to be processed.</param>
        /// <returns>List of CERepositoryResourceKeyOpinionLeaders</returns>
        public virtual CERepositoryResourceKeyOpinionLeaders PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CERepositoryResourceKeyOpinionLeader>)
            {
                IQueryAction<CERepositoryResourceKeyOpinionLeader> dynamicAction = (IQueryAction<CERepositoryResourceKeyOpinionLeader>)action;
                dynamicAction.SelectFrom = new CERepositoryResourceKeyOpinionLeader().DBSelectFrom;
                try
                {
                    // The query text comes from the action itself, with the select source taken
                    // from the entity, so it runs as plain text rather than as a stored procedure;
                    // values reach it only through the parameters added below.
                    SqlCommand cmd = CDataCommon.GetNewCommand(dynamicAction.ToSQL());
                    cmd.CommandType = System.Data.CommandType.Text;
                    // When the action asks to ignore user permissions, the admin user ID is bound
                    // in place of the caller's, so the query sees what an administrator would see.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (dynamicAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
                    foreach (CSQLParam param in dynamicAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CERepositoryResourceKeyOpinionLeaders entityArray = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceKeyOpinionLeaders>(cmd, PopulateFromDataReader);
                    // Dynamic queries return no total from the database, so the item count is the
                    // number of rows read; paging totals therefore match only the rows in this
                    // result.
                    entityArray.NumItems = entityArray.Count;
                    return entityArray;
                }
                catch (Exception ex)
                {
                    // A failing dynamic query is mailed with the exception and the generated SQL
                    // text, and then rethrown, so callers get an exception rather than an empty
                    // result.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + dynamicAction.ToSQL(), true, null);
                    throw;
                }
            } 
            // Actions that are not query actions for this entity end here with an empty list
            // and a NumItems left at its default.
            return new CERepositoryResourceKeyOpinionLeaders();
        }

        /// <summary>
        /// Handles a custom case for Service calls, this method should be overridden inside the Custom class when 
        /// the auto-generated method is intended to be replaced.
        /// </summary>
        /// <param name="AuthUserID">ID of the user executing the method.</param>
        /// <param name="action">Service Action that needs to be processed.</param>
        /// <param name="cnnTx">The Open Transaction.</param>
        /// <returns>The Entity being operated on.</returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Returns null unless overridden.
            return default(CEntityBase);
        }
		
		
        /// <summary>
        /// Handles a custom case for Service calls, this method should be overridden inside the Custom class when 
        /// the auto-generated method is intended to be replaced.
        /// </summary>
        /// <param name="AuthUserID">ID of the user executing the method.</param>
        /// <param name="action">Service Action that needs to be processed.</param>
        /// <param name="cnnTx">The Open Transaction.</param>
        /// <returns>The array of entities being operated on, with additional information for how many items were processed</returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Returns null unless overridden.
            return default(CEntityArrayReturn);
        } 

        #endregion
        
        #region Misc Methods

        /// <summary>
        /// Populates a single CERepositoryResourceKeyOpinionLeader from a Data Reader.
        /// </summary>
        /// <param name="reader">Populated Data Reader.</param>
        /// <returns>Single CERepositoryResourceKeyOpinionLeader.</returns>
        public virtual CERepositoryResourceKeyOpinionLeader PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Reads the next row itself and returns null when there is none.
            return this.PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Populates a single CERepositoryResourceKeyOpinionLeader from a Data Reader.
        /// </summary>
        /// <param name="reader">Populated Data Reader.</param>
        /// <param name="suppressRead">Do not call reader.Read</param>
        /// <returns>Single CERepositoryResourceKeyOpinionLeader.</returns>
        public virtual CERepositoryResourceKeyOpinionLeader PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // Passes no instance, so a new entity is created for the row.
            return this.PopulateSingleFromDataReader(reader, suppressRead, null);
        }

	    /// <summary>
	    /// Populates a single CERepositoryResourceKeyOpinionLeader from a Data Reader.
	    /// </summary>
	    /// <param name="RepositoryResourceKeyOpinionLeader">The single instance of the object that is being populated from the data reader, typically sent back from PopulateFromDataReader</param>
	    /// <param name="reader">Populated Data Reader.</param>
	    /// <param name="suppressRead">Do not call reader.Read</param>
	    /// <returns>Single CERepositoryResourceKeyOpinionLeader.</returns>
	    public virtual CERepositoryResourceKeyOpinionLeader PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CERepositoryResourceKeyOpinionLeader RepositoryResourceKeyOpinionLeader)
        {
            // With suppressRead the caller has already moved the reader onto a row; without it a
            // missing row gives null instead of an entity.
            if(!suppressRead && !reader.Read())
            {
                return null;
            }

            // A new entity is made only when none is supplied, so callers can pass an existing
            // instance to fill in place.
            if (RepositoryResourceKeyOpinionLeader == null)
            {
                // The extended entity type is created here, so every row read without a supplied
                // instance comes back as CERepositoryResourceKeyOpinionLeaderExt.
                RepositoryResourceKeyOpinionLeader = new CERepositoryResourceKeyOpinionLeaderExt();
            }

            RepositoryResourceKeyOpinionLeader.ResourceID = (int)reader["Resource_ID"];

            RepositoryResourceKeyOpinionLeader.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];

            RepositoryResourceKeyOpinionLeader.ResourceID = (int)reader["Resource_ID"];

            RepositoryResourceKeyOpinionLeader.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];

            // The nullable casts expect the reader to turn database nulls into null; a non-null
            // value of another type would throw.
            RepositoryResourceKeyOpinionLeader.TransactionID = (int?)reader["Transaction_ID"];

            RepositoryResourceKeyOpinionLeader.DateAdded = (DateTime?)reader["Date_Added"];

            RepositoryResourceKeyOpinionLeader.DateModified = (DateTime?)reader["Date_Modified"];

            RepositoryResourceKeyOpinionLeader.UpdatedBy = (int?)reader["Updated_By"];

            // These joined columns go through Convert.ChangeType, so a numeric or text value of a
            // compatible type is converted rather than failing a direct cast.
            RepositoryResourceKeyOpinionLeader.ResourceDocumentTypeID = (int)Convert.ChangeType(reader["Resource_Document_Type_ID"], typeof(int));

            RepositoryResourceKeyOpinionLeader.RepositoryResourceFileID = (int)Convert.ChangeType(reader["RepositoryResource_File_ID"], typeof(int));

            RepositoryResourceKeyOpinionLeader.RepositoryResourceFileDisplayName = (string)Convert.ChangeType(reader["RepositoryResource_File_DisplayName"], typeof(string));

            RepositoryResourceKeyOpinionLeader.RepositoryResourceFileExtension = (string)Convert.ChangeType(reader["RepositoryResource_File_Extension"], typeof(string));

            RepositoryResourceKeyOpinionLeader.ResourceIDName = (string)Convert.ChangeType(reader["Resource_ID_Name"], typeof(string));

            RepositoryResourceKeyOpinionLeader.KeyOpinionLeaderIDName = (string)Convert.ChangeType(reader["KeyOpinionLeader_ID_Name"], typeof(string));

            return RepositoryResourceKeyOpinionLeader;
        }

        /// <summary>
        /// Populates a CERepositoryResourceKeyOpinionLeaders(List CERepositoryResourceKeyOpinionLeader) from a Data Reader.
        /// </summary>
        /// <param name="reader">Populated Data Reader.</param>
        /// <returns>List of CERepositoryResourceKeyOpinionLeaders. Returns an empty list if no records are present in the Data Reader.</returns>
        public virtual CERepositoryResourceKeyOpinionLeaders PopulateFromDataReader(CSafeDataReader reader)
        {
            // No rows reported gives an empty list without reading.
            if(reader.RecordsAffected == 0)
            {
                return new CERepositoryResourceKeyOpinionLeaders();
            }
            
            CERepositoryResourceKeyOpinionLeaders entityArray = new CERepositoryResourceKeyOpinionLeaders();
            
            // Each row is filled with suppressRead set, since this loop has already called Read
            // for it.
            while (reader.Read())
            {
                // Rows are added in the order the procedure returns them, which keeps its sort and
                // paging order.
                entityArray.Add(PopulateSingleFromDataReader(reader, true));
            }
            return entityArray;
        }

        #endregion
    }
}
