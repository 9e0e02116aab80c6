using Base.Business.Entities;
using Base.Data.DataAccess;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using System;
using System.Data.SqlClient;
using System.Data;

namespace Base.Data.DataAccess.Generated {
    ///<summary>
    /// Archive Business Object - DataAccessBase [UTF8]
    ///</summary>
    public class CDAArchiveBase {
        ///<summary>
        /// Update Archive
        ///</summary>
        public virtual CEArchive Save(int AuthUserID, CEArchive Archive, CConnectionTx cnnTx) {
            // Every write commits and closes cnnTx before returning, so a transaction passed in by
            // the caller is also finished here and cannot be extended with further commands
            // afterwards.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                // setup database command
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Archive_ID", Archive.ArchiveID, SqlDbType.BigInt, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Key_ID", Archive.KeyID, SqlDbType.BigInt));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Key_String", Archive.KeyString, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Archive_Table_ID", Archive.ArchiveTableID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Archive_Table_Name", Archive.ArchiveTableName, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Foreign_Transaction_ID", Archive.ForeignTransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Update_By", Archive.UpdateBy, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Username", Archive.Username, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Serialized", Archive.Serialized, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Comment", Archive.Comment, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Archive.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                // execute database command
                CDataCommon.ExecuteNonQuery(cmd);
                // The stored procedure sets @Archive_ID as an output; if it comes back null or
                // DBNull the id falls back to 0, so callers relying on a saved id should treat 0
                // as no row written.
                Archive.ArchiveID = CLibraryUtils.ForceLng(cmd.Parameters["@Archive_ID"].Value, 0);
                // @Transaction_ID is also read back from the procedure, so the returned object
                // carries the database's transaction value rather than the one passed in.
                Archive.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // commit database transaction
                cnnTx.Commit();
            } catch (Exception exc) {
                // rollback database transaction
                cnnTx.Rollback();
                // Rethrowing with throw exc resets the stack trace to this line; the finally block
                // still closes the connection after the rollback.
                throw exc;
            } finally {
                // close transaction database connection
                cnnTx.Close();
            }
            // The same instance passed in is returned, now carrying the ids read back from the
            // procedure.
            return Archive;
        }

        ///<summary>
        /// Delete Archive
        ///</summary>
        public virtual void Delete(int AuthUserID, CEArchive Archive, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                // setup database command
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The snapshot's TransactionID is sent along with its id, so a stale TransactionID
                // reaches the delete procedure as given.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Archive.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Archive_ID", Archive.ArchiveID, SqlDbType.BigInt));
                // execute database command
                CDataCommon.ExecuteNonQuery(cmd);
                // commit database transaction
                cnnTx.Commit();
            } catch (Exception exc) {
                // rollback database transaction
                cnnTx.Rollback();
                throw exc;
            } finally {
                // close transaction database connection
                cnnTx.Close();
            }
        }

        ///<summary>
        /// Delete Archives
        ///</summary>
        public virtual void Delete(int AuthUserID, CEArchives Archives, CConnectionTx cnnTx) {
            // All deletes share one transaction: a failure on any item rolls back every delete
            // already run in this loop, and an empty collection just commits without touching the
            // database.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                // execute data repository for each Archive
                foreach (CEArchive Archive in Archives) {
                    // setup database command
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Archive.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Archive_ID", Archive.ArchiveID, SqlDbType.BigInt));
                    // execute database command
                    CDataCommon.ExecuteNonQuery(cmd);
                }
                // commit database transaction
                cnnTx.Commit();
            } catch (Exception exc) {
                // rollback database transaction
                cnnTx.Rollback();
                throw exc;
            } finally {
                // close transaction database connection
                cnnTx.Close();
            }
        }

        ///<summary>
        /// Get Archive By Primary Key
        ///
        ///May return null.
        ///</summary>
        public virtual CEArchive GetByPrimaryKey(int AuthUserID, long Archive_ID) {
            // setup database command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_GetByPrimaryKey");
            // This read does not use a transaction; it returns null when the procedure yields no
            // row.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Archive_ID", Archive_ID, SqlDbType.BigInt));
            // execute database command and return populated object
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        ///<summary>
        /// Get Archives By Foreign Key
        ///</summary>
        public virtual CEArchives GetByForeignKey(int AuthUserID, enColArchive SortColumn, bool SortAscending, int PageSize, int PageNum) {
            // setup database command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems is an output for the total row count across all pages, not the size of the
            // returned page; it becomes 0 when the procedure leaves it null.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            // execute database command and return populated object
            CEArchives Archives = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // NumItems is overwritten after the reader is done so paging controls can show the
            // full total.
            Archives.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return Archives;
        }

        ///<summary>
        /// Search Archives By Foreign Key
        ///</summary>
        public virtual CEArchives GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColArchive SortColumn, bool SortAscending) {
            // fix up keyword parameter (add * to end of each word and null characters allowed)
            string textToFind = CUtils.ParseSQLSearchText(Keyword);
            // setup database command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // The keyword is passed after ParseSQLSearchText rewrites it, not as the user typed
            // it.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", textToFind, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            // execute database command and return populated object
            CEArchives Archives = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            Archives.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return Archives;
        }

        ///<summary>
        /// Get all Archives
        ///</summary>
        public virtual CEArchives GetAll(int AuthUserID) {
            // setup database command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // execute database command and return populated object
            CEArchives archives = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            return archives;
        }

        ///<summary>
        /// Search Archives
        ///</summary>
        public virtual CEArchives GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
            // fix up keyword parameter (add * to end of each word and null characters allowed)
            string textToFind = CUtils.ParseSQLSearchText(Keyword);
            // setup database command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", textToFind, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            // execute database command and return populated object
            CEArchives Archives = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            Archives.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return Archives;
        }

        ///<summary>
        /// Search Archives Top
        ///</summary>
        public virtual CEArchives GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
            // fix up keyword parameter (add * to end of each word and null characters allowed)
            string textToFind = CUtils.ParseSQLSearchText(Keyword);
            // setup database command
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Archive_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", textToFind, SqlDbType.NVarChar));
            // TopNum caps the row count in the procedure; no total count is read back here.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            // execute database command and return populated object
            CEArchives Archives = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            return Archives;
        }

        ///<summary>
        /// Performs Action that returns only one Archive
        ///</summary>
        public virtual CEArchive PerformActionSingle(int AuthUserID, IServiceAction action) {
            // Always returns null regardless of the action.
            return null;
        }

        ///<summary>
        /// Performs Action that returns any number of Archives
        ///</summary>
        public virtual CEArchives PerformActionMultiple(int AuthUserID, IServiceAction action) {
           // Any action that is not an IQueryAction of CEArchive falls through to an empty
           // collection instead of an error.
           if (action is IQueryAction<CEArchive>) 
           {
                // cast action as QueryAction<Archive>
                IQueryAction<CEArchive> _action = (IQueryAction<CEArchive>)action;

                // setup the select from section of the query
                _action.SelectFrom = new CEArchive().DBSelectFrom;

                // Failures of the dynamic query are rethrown after the mail is sent, so
                // callers can tell a failed query from one with no matches.
                try
                {
                    // setup database command
                    SqlCommand cmd = CDataCommon.GetNewCommand(_action.ToSQL());
                    // The text from ToSQL runs as plain SQL, so it must declare @Auth_User_ID and
                    // every name in Params for the added parameters to bind.
                    cmd.CommandType = CommandType.Text;

                    // When the action asks to ignore user permissions, the admin user's id
                    // replaces the caller's for this query.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", _action.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    // set parameter values
                    foreach(CSQLParam _param in _action.Params)
                    {
                        // Parameter names come from the action and must match the placeholders in
                        // its SQL; a duplicate name is added twice as given.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(_param.Name,_param.Value,_param.DBType));
                    }

                    // execute command
                    CEArchives Archives = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // There is no paging output here, so NumItems equals the number of rows
                    // actually read.
                    Archives.NumItems = Archives.Count;
                    return Archives;

                }
                catch(Exception exc)
                {
                    // The mail body holds the exception text plus the generated SQL, joined by
                    // HTML breaks, and the final true flag marks it as HTML.
                    CUtils.SendEmail("sql-errors@mail.example", "sql-errors@mail.example","","Dynamic SQL Error",exc + "<br/><br/>" + _action.ToSQL(),true,null,"");
                    throw;
                }
            }
            return new CEArchives();
        }

        ///<summary>
        /// Performs Action that returns only one Archive
        ///</summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx = null) {

            // Always returns null; the transaction argument is not used.
            return null;
        }

        ///<summary>
        /// Performs Action that returns any number of Archives
        ///</summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx = null) {

            // Always returns null; the transaction argument is not used.
            return null;
        }

        ///<summary>
        /// Populates One Archive From DataReader
        ///
        ///May return null.
        ///</summary>
        public virtual CEArchive PopulateSingleFromDataReader(CSafeDataReader reader) {
            // Passing false makes the method advance the reader itself, which fits a single-row
            // result.
            return PopulateSingleFromDataReader(reader, false);
        }

        ///<summary>
        /// Populates One Archive From DataReader
        ///
        ///May return null.
        ///</summary>
        public virtual CEArchive PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
            // check for has data
            if ((!suppressRead) && (!reader.Read())) {
                // No row means null here, which is why GetByPrimaryKey can return null.
                return null;
            }
            // The object is created as CEArchiveExt, so subclass behaviour applies even though the
            // declared type is CEArchive.
            CEArchive Archive = new CEArchiveExt();
            // Each column is cast directly, so a DBNull or a type not matching the cast throws
            // InvalidCastException; the columns must be non-null and typed as cast here.
            Archive.ArchiveID = (long) reader["Archive_ID"];
            Archive.KeyID = (long) reader["Key_ID"];
            Archive.KeyString = (string) reader["Key_String"];
            Archive.ArchiveTableID = (int) reader["Archive_Table_ID"];
            Archive.ArchiveTableName = (string) reader["Archive_Table_Name"];
            Archive.ForeignTransactionID = (int) reader["Foreign_Transaction_ID"];
            Archive.UpdateBy = (int) reader["Update_By"];
            Archive.Username = (string) reader["Username"];
            Archive.Serialized = (string) reader["Serialized"];
            Archive.Comment = (string) reader["Comment"];
            Archive.TransactionID = (int) reader["Transaction_ID"];
            Archive.DateAdded = (DateTime) reader["Date_Added"];
            Archive.DateModified = (DateTime) reader["Date_Modified"];
            // Updated_By is read in addition to Update_By; both columns must exist in every result
            // set fed to this method.
            Archive.UpdatedBy = (int) reader["Updated_By"];
            return Archive;
        }

        ///<summary>
        /// Populates Archives From DataReader
        ///</summary>
        public virtual CEArchives PopulateFromDataReader(CSafeDataReader reader) {
            // check for has data
            if (reader.RecordsAffected == 0) {
                // An empty collection is returned without reading when RecordsAffected is 0.
                return new CEArchives();
            }
            CEArchives Archives = new CEArchives();
            while (reader.Read()){
                // Passing true stops the single-row method from calling Read again, which would
                // otherwise skip every other row.
                Archives.Add(PopulateSingleFromDataReader(reader, true));
            }
            return Archives;
        }
    }
}
