/*
 * Maps repository document type entities to SQL Server stored procedures: writes go through Save
 * and the two Delete overloads, reads through GetAll and the GetBy and GetSearch methods, and
 * query actions through PerformActionMultiple. Write methods resolve the passed CConnectionTx
 * through CConnectionTx.GetConnectionTx, run their commands on it, commit on success, roll back
 * and rethrow on failure, and close it in every case. Read methods build commands without a
 * transaction and hand the reader to PopulateFromDataReader or PopulateSingleFromDataReader, which
 * turn rows into entity objects. Paged reads add an @NumItems InputOutput parameter and copy its
 * value into the collection's NumItems after the reader runs.
 */
namespace Base.Data.DataAccess.Generated {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Net.Mail;
    using Base.Business.Entities;
    using Welravia.Library.Utils;
    using Welravia.Library.Entities;
    using Welravia.Web.Utils;
    
    
    public class CDARepositoryDocumentTypeBase {
        
        public CDARepositoryDocumentTypeBase() {
        }
        
        /// <summary>
        /// Sends the entity's fields to gsp_RepositoryDocumentType_Save, then writes the
        /// procedure's DocumentType_ID and Transaction_ID outputs back into the same object. That
        /// object is also the return value, so the caller's instance is changed in place.
        /// </summary>
        public virtual CERepositoryDocumentType Save(int AuthUserID, CERepositoryDocumentType RepositoryDocumentType, CConnectionTx cnnTx) {
            // The argument is replaced by whatever GetConnectionTx returns, so the command,
            // Commit, Rollback and Close below all act on that returned object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                SqlCommand cmdSave = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Save", cnnTx);
                cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                // InputOutput lets the procedure receive the current ID and hand back an ID, which
                // is read into the entity once the command has run.
                cmdSave.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", RepositoryDocumentType.DocumentTypeID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Name", RepositoryDocumentType.Name, System.Data.SqlDbType.NVarChar));
                cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", RepositoryDocumentType.DisplayOrder, System.Data.SqlDbType.Int));
                cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Is_Restricted_View", RepositoryDocumentType.IsRestrictedView, System.Data.SqlDbType.Bit));
                cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryDocumentType.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                
                CDataCommon.ExecuteNonQuery(cmdSave);
                // ForceInt is given 0 as its fallback, so DocumentTypeID is set to 0 when the
                // output cannot be taken as an int.
                RepositoryDocumentType.DocumentTypeID = CLibraryUtils.ForceInt(cmdSave.Parameters["@DocumentType_ID"].Value, 0);
                // The property is always assigned a value here and never null; a fallback from
                // ForceInt becomes 0 rather than null.
                RepositoryDocumentType.TransactionID = new Nullable<int>(CLibraryUtils.ForceInt(cmdSave.Parameters["@Transaction_ID"].Value, 0));
                // Commit comes only after both outputs have been copied, so a failure while
                // reading them still leads to Rollback.
                cnnTx.Commit();
            }
            catch (Exception exc) {
                // Rollback precedes the rethrow, so the caller receives the exception only after
                // the transaction is undone.
                cnnTx.Rollback();
                throw exc;
            }
            finally {
                // Close runs after both Commit and Rollback, so the resolved connection is closed
                // on every path out of the method.
                cnnTx.Close();
            }
            return RepositoryDocumentType;
        }
        
        /// <summary>
        /// Deletes a single row through gsp_RepositoryDocumentType_Delete; Transaction_ID is passed
        /// as input only, so the entity is not changed by this call.
        /// </summary>
        public virtual void Delete(int AuthUserID, CERepositoryDocumentType RepositoryDocumentType, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                SqlCommand cmdDelete = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Delete", cnnTx);
                cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryDocumentType.TransactionID, System.Data.SqlDbType.Int));
                cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", RepositoryDocumentType.DocumentTypeID, System.Data.SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(cmdDelete);
                cnnTx.Commit();
            }
            catch (Exception exc) {
                cnnTx.Rollback();
                throw exc;
            }
            finally {
                cnnTx.Close();
            }
        }
        
        /// <summary>
        /// Runs one delete command per item, all on the same resolved transaction, with a single
        /// Commit after the loop. A failure on any item skips the Commit and calls Rollback on the
        /// transaction that ran the earlier deletes. An empty collection runs no commands and
        /// simply commits and closes.
        /// </summary>
        public virtual void Delete(int AuthUserID, CERepositoryDocumentTypes RepositoryDocumentTypes, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                foreach (CERepositoryDocumentType RepositoryDocumentType in RepositoryDocumentTypes) {
                    SqlCommand cmdDelete = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Delete", cnnTx);
                    cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryDocumentType.TransactionID, System.Data.SqlDbType.Int));
                    cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", RepositoryDocumentType.DocumentTypeID, System.Data.SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmdDelete);
                }
                cnnTx.Commit();
            }
            catch (Exception exc) {
                cnnTx.Rollback();
                throw exc;
            }
            finally {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Runs without a transaction and uses the one-argument PopulateSingleFromDataReader, which
        /// reads the first row itself and returns null when there is none.
        /// </summary>
        public virtual CERepositoryDocumentType GetByPrimaryKey(int AuthUserID, int DocumentType_ID) {
            SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_GetByPrimaryKey");
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmdGet, PopulateSingleFromDataReader);
        }
        
        public virtual CERepositoryDocumentTypes GetByForeignKey(int AuthUserID, int FilterVisibleComponentID, enColRepositoryDocumentType SortColumn, bool SortAscending, int PageSize, int PageNum) {
            SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_GetByForeignKey");
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@FilterVisibleComponentID", FilterVisibleComponentID, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            
            // SqlClient fills output parameters only once the reader is closed, so @NumItems is
            // read after ExecuteSafeDataReader returns.
            CERepositoryDocumentTypes retRepositoryDocumentType = CDataCommon.ExecuteSafeDataReader(cmdGet, PopulateFromDataReader);
            retRepositoryDocumentType.NumItems = CLibraryUtils.ForceInt(cmdGet.Parameters["@NumItems"].Value, 0);
            return retRepositoryDocumentType;
        }
        
        /// <summary>
        /// The keyword goes through CUtils.ParseSQLSearchText before binding. The sort arguments
        /// come after PageSize and PageNum here, the reverse of GetByForeignKey's order, so
        /// positional callers must keep them apart.
        /// </summary>
        public virtual CERepositoryDocumentTypes GetSearchByForeignKey(int AuthUserID, int FilterVisibleComponentID, string Keyword, int PageSize, int PageNum, enColRepositoryDocumentType SortColumn, bool SortAscending) {
            string KeywordClean = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_GetSearchByForeignKey");
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@FilterVisibleComponentID", FilterVisibleComponentID, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Keyword", KeywordClean, System.Data.SqlDbType.NVarChar));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            CERepositoryDocumentTypes retRepositoryDocumentType = CDataCommon.ExecuteSafeDataReader(cmdGet, PopulateFromDataReader);
            retRepositoryDocumentType.NumItems = CLibraryUtils.ForceInt(cmdGet.Parameters["@NumItems"].Value, 0);
            return retRepositoryDocumentType;
        }

        public virtual CERepositoryDocumentTypes GetAll(int AuthUserID) {
            SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_GetAll");
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmdGet, PopulateFromDataReader);
        }

        /// <summary>
        /// Same keyword handling as GetSearchByForeignKey, but with no foreign key filter and no
        /// sort arguments.
        /// </summary>
        public virtual CERepositoryDocumentTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
            string KeywordClean = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_GetSearch");
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Keyword", KeywordClean, System.Data.SqlDbType.NVarChar));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CERepositoryDocumentTypes retRepositoryDocumentType = CDataCommon.ExecuteSafeDataReader(cmdGet, PopulateFromDataReader);
            retRepositoryDocumentType.NumItems = CLibraryUtils.ForceInt(cmdGet.Parameters["@NumItems"].Value, 0);

            return retRepositoryDocumentType;
        }

        public virtual CERepositoryDocumentTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
            string KeywordClean = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_GetSearchTop");
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Keyword", KeywordClean, System.Data.SqlDbType.NVarChar));
            cmdGet.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmdGet, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns null in this class; a subclass must override it to give single-item actions any
        /// effect.
        /// </summary>
        public virtual CERepositoryDocumentType PerformActionSingle(int AuthUserID, IServiceAction action) {
            //Implement in Sub Class
            return null;
        }

        /// <summary>
        /// Only actions that implement IQueryAction of CERepositoryDocumentType run SQL here.
        /// SelectFrom is taken from a fresh entity's DBSelectFrom before ToSQL is called, so the
        /// generated query reads from that entity's source.
        /// </summary>
        public virtual CERepositoryDocumentTypes PerformActionMultiple(int AuthUserID, IServiceAction action) {
            if (action is IQueryAction<CERepositoryDocumentType>) {
                IQueryAction<CERepositoryDocumentType> q = (IQueryAction<CERepositoryDocumentType>)action;
                q.SelectFrom = new CERepositoryDocumentType().DBSelectFrom;
                try
                {

                    SqlCommand cmdPerformAction = CDataCommon.GetNewCommand(q.ToSQL());
                    // Text is needed because the command holds SQL generated by ToSQL, not a
                    // procedure name.
                    cmdPerformAction.CommandType = System.Data.CommandType.Text;

                    // When IgnoreUserPermission is set, the ID returned by CDAUser.GetAdminUserID
                    // replaces the caller's ID in @Auth_User_ID.
                    cmdPerformAction.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (q.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), System.Data.SqlDbType.Int));

                    // Each CSQLParam is bound with its own name, value and type, so the SQL from
                    // ToSQL must refer to exactly these names.
                    foreach (CSQLParam param in q.Params)
                        cmdPerformAction.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

                    CERepositoryDocumentTypes retItems = CDataCommon.ExecuteSafeDataReader(cmdPerformAction, PopulateFromDataReader);
                    // No paging output exists for dynamic queries, so NumItems equals the number
                    // of rows read; for example, 7 rows give NumItems 7.
                    retItems.NumItems = retItems.Count;
                    return retItems;
                }
                catch (Exception ex)
                {
                    //Send Error Email Using the Object
                    CUtils.SendEmail("errors@mail.example", "errors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + q.ToSQL(), true, null, "");
                    // After the exception text and the generated SQL are sent by email, the
                    // original exception is rethrown unchanged so the caller still sees the
                    // failure.
                    throw;

                }
            }
            // Reached for non-query actions, so an empty result does not by itself show that
            // nothing matched.
            return new CERepositoryDocumentTypes();
        }

        /// <summary>
        /// Returns null here and does not use cnnTx; the behaviour comes only from a subclass
        /// override.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            //Implement in Sub Class
            return null;
        }

        /// <summary>
        /// Returns null here as well; callers receive a CEntityArrayReturn only when a subclass
        /// overrides this method.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {

            //Implement in Sub Class
            return null;
        }

        /// <summary>
        /// Passes suppressRead as false, so the method advances the reader itself; this form is the
        /// delegate GetByPrimaryKey uses.
        /// </summary>
        public virtual CERepositoryDocumentType PopulateSingleFromDataReader(CSafeDataReader reader) {
            return PopulateSingleFromDataReader(reader, false);
        }

        public virtual CERepositoryDocumentType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {

            // With suppressRead true the caller has already called Read and the current row is
            // used; with false, an empty result returns null.
            if (!suppressRead && !reader.Read())
                return null;

            // Creates a CERepositoryDocumentTypeExt but types it as the base, so every populated
            // item is really the Ext subclass.
            CERepositoryDocumentType retItem = new CERepositoryDocumentTypeExt();

            // Each column is read by name and unboxed with a direct cast, so the result set must
            // contain these columns with matching types; a bigint arriving for an int column, for
            // example, would fail the cast.
            retItem.DocumentTypeID = (int)reader["DocumentType_ID"];

			retItem.DocumentTypeID = (int)reader["DocumentType_ID"];

			retItem.Name = (string)reader["Name"];

			retItem.DisplayOrder = (int)reader["Display_Order"];

			retItem.IsRestrictedView = (bool)reader["Is_Restricted_View"];

			retItem.TransactionID = (int?)reader["Transaction_ID"];

			retItem.DateAdded = (DateTime)reader["Date_Added"];

			retItem.DateModified = (DateTime)reader["Date_Modified"];

			retItem.UpdatedBy = (int?)reader["Updated_By"];

            return retItem;

        }

        /// <summary>
        /// SqlClient reports RecordsAffected as -1 for SELECT statements, so row-returning queries
        /// pass this check and reach the loop; 0 yields an empty collection.
        /// </summary>
        public virtual CERepositoryDocumentTypes PopulateFromDataReader(CSafeDataReader reader) {
            if (reader.RecordsAffected == 0)
                return new CERepositoryDocumentTypes();

            CERepositoryDocumentTypes retItems = new CERepositoryDocumentTypes();
            while (reader.Read())
                retItems.Add(PopulateSingleFromDataReader(reader, true));
            return retItems;
        }
    }
}
