/*
 * Reads and writes external file records by mapping each operation onto a stored procedure, or for
 * query actions onto SQL text the action builds, through the CDataCommon helpers. Save and both
 * Delete overloads get a connection and transaction from CConnectionTx.GetConnectionTx, commit on
 * success, roll back and rethrow on failure, and close in a finally block. Read methods build a
 * command without a transaction and hand it to ExecuteSafeDataReader with PopulateFromDataReader
 * or PopulateSingleFromDataReader as the row mapper. The paged reads copy the @NumItems output
 * into the result afterwards. Every command built here carries @Auth_User_ID, and every method is
 * virtual so a subclass can replace it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;

using Base.Business.Entities;


namespace Base.Data.DataAccess.Generated
{
    public class CDAExternalFileBase
    {
        /// <summary>
        /// Sends the entity's fields to gsp_ExternalFile_Save and returns the same ExternalFile
        /// instance, updated in place. Commit, rollback and close all act on the object
        /// GetConnectionTx returns, whether or not the caller passed one in.
        /// </summary>
        public virtual CEExternalFile Save(int AuthUserID, CEExternalFile ExternalFile, CConnectionTx cnnTx)
        {
            // The parameter is reassigned so the rest of the method, including the catch and
            // finally blocks, works on the resolved connection.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // File_ID is input-output so the procedure can hand back a key, which the code
                // copies onto the entity after the call.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", ExternalFile.FileID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_Type", ExternalFile.ContentType, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", ExternalFile.SubsectionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ExternalFile.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalFile.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // Output values are readable only after ExecuteNonQuery has run, so these two
                // writes must stay after it; ForceInt converts the returned object to an int.
                ExternalFile.FileID = CLibraryUtils.ForceInt(cmd.Parameters["@File_ID"].Value);
                ExternalFile.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);


                // The commit sits after the output values are copied, so an exception while
                // reading them still reaches the rollback.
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



            return ExternalFile;
        }



        /// <summary>
        /// Deletes a single record through gsp_ExternalFile_Delete, identified by File_ID and sent
        /// with the entity's TransactionID; the entity itself is not changed.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalFile ExternalFile, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalFile.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", ExternalFile.FileID, SqlDbType.Int));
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
        /// Issues one delete command per item, all on the same cnnTx, and commits once after the
        /// loop. A failure on any item rolls back the transaction, including the deletes already
        /// run in it. An empty collection runs no command and just commits.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalFiles ExternalFiles, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                   foreach (CEExternalFile ExternalFile in ExternalFiles)
                   {
                       SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_Delete", cnnTx);
                       cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                       cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalFile.TransactionID, SqlDbType.Int));
                       cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", ExternalFile.FileID, SqlDbType.Int));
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
        /// Runs without a cnnTx. The mapper returns null when the reader has no row, which is how a
        /// missing key shows up to the caller.
        /// </summary>
        public virtual CEExternalFile GetByPrimaryKey(int AuthUserID, int File_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }



        public virtual CEExternalFiles GetByForeignKey(int AuthUserID, int Subsection_ID, enColExternalFile SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", Subsection_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalFiles retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // Output parameters are filled only once the reader is done, so NumItems is read after
            // ExecuteSafeDataReader returns.
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return retVal;
        }



        /// <summary>
        /// Same paging and NumItems handling as GetByForeignKey, with a keyword filter added;
        /// parameters are added in a different order, but each is bound by its name.
        /// </summary>
        public virtual CEExternalFiles GetSearchByForeignKey(int AuthUserID, int Subsection_ID, String Keyword, int PageSize, int PageNum, enColExternalFile SortColumn, bool SortAscending)
        {
            // The raw keyword is passed through CUtils.ParseSQLSearchText before it is bound as
            // @Keyword.
            String tempKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", Subsection_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", tempKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalFiles retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return retVal;
        }



        /// <summary>
        /// Unpaged read; NumItems is left as the collection sets it rather than taken from the
        /// database.
        /// </summary>
        public virtual CEExternalFiles GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }



        /// <summary>
        /// Paged keyword search across all subsections, with the same NumItems output handling as
        /// the other paged reads.
        /// </summary>
        public virtual CEExternalFiles GetSearch(int AuthUserID, String Keyword, int PageSize, int PageNum)
        {
            String tempKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", tempKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalFiles retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return retVal;
        }



        /// <summary>
        /// Caps the result at TopNum rows; no count parameter is sent and NumItems is not set here.
        /// </summary>
        public virtual CEExternalFiles GetSearchTop(int AuthUserID, String Keyword, int TopNum)
        {
            String tempKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalFile_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", tempKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }



        /// <summary>
        /// Returns null in every case.
        /// </summary>
        public virtual CEExternalFile PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }




        /// <summary>
        /// Handles only IQueryAction&lt;CEExternalFile&gt;; any other action returns an empty
        /// collection rather than null.
        /// </summary>
        public virtual CEExternalFiles PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEExternalFile>)
            {
                IQueryAction<CEExternalFile> queryAction = (IQueryAction<CEExternalFile>)action;
                // SelectFrom must be set before ToSQL is called, since the action builds its SQL
                // text from it.
                queryAction.SelectFrom = new CEExternalFile().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The SQL comes from the action, so the command runs as text instead of as a
                    // stored procedure.
                    cmd.CommandType = CommandType.Text;
                    // When the action sets IgnoreUserPermission, the admin user's ID is bound in
                    // place of the caller's.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in queryAction.Params)
                    {
                        // Each action parameter is bound with its own name, value and database
                        // type, so the SQL from ToSQL has to use these same names.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEExternalFiles retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // No total comes back from the database, so NumItems equals the rows returned.
                    retVal.NumItems = retVal.Count;
                    return retVal;
                }
                catch (Exception ex)
                {
                    // A failure is e-mailed together with the generated SQL and then rethrown, so
                    // the caller can tell an error apart from no matches.
                    CUtils.SendEmail("dev-alerts@mail.example", "dev-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    // A bare throw keeps the original stack trace of the exception.
                    throw;
                }
            }
            return new CEExternalFiles();
        }



        /// <summary>
        /// Returns null in every case; the cnnTx argument is not used.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null in every case; the cnnTx argument is not used.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }


        /// <summary>
        /// Entry point for single-row reads: it lets the mapper advance the reader itself.
        /// </summary>
        public virtual Base.Business.Entities.CEExternalFile PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }


        /// <summary>
        /// When suppressRead is true the caller has already moved the reader onto a row, so no Read
        /// is done here. Otherwise a failed Read, meaning no row, yields null. The object created
        /// is a CEExternalFileExt, returned through the CEExternalFile type.
        /// </summary>
        public virtual Base.Business.Entities.CEExternalFile PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
                return null;

            Base.Business.Entities.CEExternalFileExt retObject = new Base.Business.Entities.CEExternalFileExt();
            retObject.FileID = (int)reader["File_ID"];
            retObject.ContentType = (string)reader["Content_Type"];
            retObject.SubsectionID = (int)reader["Subsection_ID"];
            retObject.Name = (string)reader["Name"];
            // The nullable casts here differ from the plain int casts above, so only these columns
            // are read as nullable.
            retObject.TransactionID = (int?)reader["Transaction_ID"];

            retObject.DateAdded = (DateTime?)reader["Date_Added"];
            retObject.DateModified = (DateTime?)reader["Date_Modified"];
            retObject.UpdatedBy = (int?)reader["Updated_By"];


            // Subsection_ID_Name is converted through Convert.ChangeType rather than cast
            // directly.
            retObject.SubsectionIDName = (string)Convert.ChangeType(reader["Subsection_ID_Name"], typeof(string));

            return retObject;
        }




        public virtual Base.Business.Entities.CEExternalFiles PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero affected records, an empty collection is returned
            // without reading any row.
            if (reader.RecordsAffected == 0)
            {
                return new Base.Business.Entities.CEExternalFiles();
            }
            else
            {
                Base.Business.Entities.CEExternalFiles retObject = new Base.Business.Entities.CEExternalFiles();
                while (reader.Read())
                {
                    // Read has already advanced to this row, so true stops the single-row mapper
                    // from skipping it with a second Read.
                    retObject.Add(PopulateSingleFromDataReader(reader, true));
                }
                return retObject;
            }
        }
    }
}
