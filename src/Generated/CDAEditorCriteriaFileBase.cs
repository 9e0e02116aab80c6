/*
 * Moves editor-criteria-to-file link records between SQL Server stored procedures and
 * CEEditorCriteriaFile entities. Save and both Delete overloads run on the connection object
 * returned by CConnectionTx.GetConnectionTx. They commit inside the try, roll back and rethrow on
 * any exception, and close that object in finally. The read methods build a command without a
 * transaction and hand it to ExecuteSafeDataReader with one of the populate methods. The paged
 * ones also copy the @NumItems output into the collection. Both populate methods form the single
 * row-to-entity mapping behind every read, so a renamed result column breaks all of them at once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every member is virtual, so a derived class can replace one query or the row mapping and
    /// keep the rest.
    /// </summary>
    public class CDAEditorCriteriaFileBase
    {
        public virtual CEEditorCriteriaFile Save(int AuthUserID, CEEditorCriteriaFile EditorCriteriaFile, CConnectionTx cnnTx)
        {
            // The cnnTx argument is overwritten with what GetConnectionTx returns. Every later
            // Commit, Rollback and Close acts on that returned object, not necessarily on the one
            // the caller passed.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteriaFile.EditorCriteriaID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", EditorCriteriaFile.FileID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorCriteriaFile.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteriaFile.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // This must come after ExecuteNonQuery, because an output parameter's Value is
                // filled in only once the command has run. ForceInt is given 0 as its default.
                EditorCriteriaFile.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // Commit sits inside the try, so an exception thrown by the commit itself also
                // leads to the Rollback below.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // The rollback comes before the rethrow, so the caller only sees the exception
                // after the work has been undone.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // This runs on both the success and the failure path, so cnnTx is closed whether
                // the save committed or rolled back.
                cnnTx.Close();
            }
            return EditorCriteriaFile;
        }

        /// <summary>
        /// The row is identified by the EditorCriteriaID and FileID pair. The entity's
        /// TransactionID is passed as a plain input here, not read back as it is in Save.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorCriteriaFile EditorCriteriaFile, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteriaFile.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteriaFile.EditorCriteriaID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", EditorCriteriaFile.FileID, SqlDbType.Int));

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
        /// One delete command is sent per item, all on the same cnnTx, and Commit is called once
        /// after the loop. If the third item fails, Commit is skipped and Rollback is called on the
        /// cnnTx that the first two commands also used. An empty collection sends no command but
        /// still reaches Commit.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorCriteriaFiles EditorCriteriaFiles, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEEditorCriteriaFile EditorCriteriaFile in EditorCriteriaFiles)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteriaFile.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteriaFile.EditorCriteriaID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", EditorCriteriaFile.FileID, SqlDbType.Int));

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
        /// No cnnTx is passed, so this read does not take part in a caller's transaction. The
        /// one-argument populate overload reads at most the first row and yields null when the
        /// result has none.
        /// </summary>
        public virtual CEEditorCriteriaFile GetByPrimaryKey(int AuthUserID, int EditorCriteria_ID, int File_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        public virtual CEEditorCriteriaFiles GetByForeignKey(int AuthUserID, int EditorCriteria_ID, int File_ID, enColEditorCriteriaFile SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems is in/out and is seeded with 0. The procedure is expected to overwrite it
            // with the total number of matching rows.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorCriteriaFiles EditorCriteriaFiles = (CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader));
            // For a command run through a reader, ADO.NET fills output parameters only after the
            // reader is closed. This line therefore relies on ExecuteSafeDataReader having
            // finished with the reader.
            EditorCriteriaFiles.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorCriteriaFiles;
        }

        /// <summary>
        /// Its argument order differs from GetByForeignKey: here Keyword, PageSize and PageNum come
        /// before SortColumn and SortAscending, so callers passing positional arguments must follow
        /// this order.
        /// </summary>
        public virtual CEEditorCriteriaFiles GetSearchByForeignKey(int AuthUserID, int EditorCriteria_ID, int File_ID, string Keyword, int PageSize, int PageNum, enColEditorCriteriaFile SortColumn, bool SortAscending)
        {
            // The raw keyword is never bound directly; only the result of ParseSQLSearchText is
            // sent as @Keyword.
            String ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorCriteriaFiles EditorCriteriaFiles = (CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader));
            EditorCriteriaFiles.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorCriteriaFiles;
        }

        /// <summary>
        /// Unlike the paged reads, this leaves NumItems unset on the returned collection.
        /// </summary>
        public virtual CEEditorCriteriaFiles GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CEEditorCriteriaFiles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            String ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorCriteriaFiles EditorCriteriaFiles = (CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader));
            EditorCriteriaFiles.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorCriteriaFiles;
        }

        /// <summary>
        /// TopNum is sent to the procedure as the row limit. NumItems is not set here either.
        /// </summary>
        public virtual CEEditorCriteriaFiles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            String ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_File_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }
        public virtual CEEditorCriteriaFile PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Only an IQueryAction&lt;CEEditorCriteriaFile&gt; is executed. Any other action type
        /// falls through to an empty collection.
        /// </summary>
        public virtual CEEditorCriteriaFiles PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEEditorCriteriaFile>)
            {
                IQueryAction<CEEditorCriteriaFile> queryAction = (IQueryAction<CEEditorCriteriaFile>)action;
                // SelectFrom has to be set before ToSQL is called, so the generated SQL selects
                // from this entity's DBSelectFrom source.
                queryAction.SelectFrom = new CEEditorCriteriaFile().DBSelectFrom;

                try
                {
                    // The command text is the SQL produced by the action rather than a procedure
                    // name, which is why CommandType is switched to Text on the next line.
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    cmd.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is set, the ID from CDAUser.GetAdminUserID
                    // replaces the caller's ID as @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));

                    // The action's own parameters are added after @Auth_User_ID, each with the
                    // name, value and DB type it carries.
                    foreach (CSQLParam param in queryAction.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

                    CEEditorCriteriaFiles EditorCriteriaFiles = (CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader));
                    // No count output exists for ad-hoc SQL, so NumItems is just the number of
                    // rows returned, not a total across pages.
                    EditorCriteriaFiles.NumItems = EditorCriteriaFiles.Count;
                    return EditorCriteriaFiles;
                }
                catch (Exception e)
                {
                    // A failing ad-hoc query is e-mailed with the exception text and the generated
                    // SQL, and is then rethrown to the caller.
                    CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            // A non-query action gets a new collection with no items added.
            return new CEEditorCriteriaFiles();
        }

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        /// <summary>
        /// This overload passes suppressRead as false, so it advances the reader itself and maps
        /// only the first row.
        /// </summary>
        public virtual CEEditorCriteriaFile PopulateSingleFromDataReader(CSafeDataReader reader) { return PopulateSingleFromDataReader(reader, false); }
        /// <summary>
        /// suppressRead is true when the caller has already called Read for the current row, as the
        /// loop in PopulateFromDataReader does. Without it, every other row would be skipped.
        /// </summary>
        public virtual CEEditorCriteriaFile PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
                return null;

            // The object created is a CEEditorCriteriaFileExt, returned under the base type, so
            // callers can receive the derived type without any change to this mapping.
            CEEditorCriteriaFile EditorCriteriaFile = new CEEditorCriteriaFileExt();
            EditorCriteriaFile.EditorCriteriaID = (int)reader["EditorCriteria_ID"];
            EditorCriteriaFile.FileID = (int)reader["File_ID"];
            EditorCriteriaFile.EditorCriteriaID = (int)reader["EditorCriteria_ID"];
            EditorCriteriaFile.FileID = (int)reader["File_ID"];
            EditorCriteriaFile.Name = (string)reader["Name"];
            EditorCriteriaFile.TransactionID = (int?)reader["Transaction_ID"];
            EditorCriteriaFile.DateAdded = (DateTime?)reader["Date_Added"];
            EditorCriteriaFile.DateModified = (DateTime?)reader["Date_Modified"];
            EditorCriteriaFile.UpdatedBy = (int?)reader["Updated_By"];
            EditorCriteriaFile.FileSize = (Int64?)reader["File_Size"];
            // File_DateModified, EditorCriteria_ID_Name and File_ID_Name are converted with
            // Convert.ChangeType instead of the direct casts used above.
            EditorCriteriaFile.FileDateModified = (DateTime)Convert.ChangeType(reader["File_DateModified"], typeof(DateTime));
            EditorCriteriaFile.EditorCriteriaIDName = (string)Convert.ChangeType(reader["EditorCriteria_ID_Name"], typeof(string));
            EditorCriteriaFile.FileIDName = (string)Convert.ChangeType(reader["File_ID_Name"], typeof(string));

            return EditorCriteriaFile;
        }
        public virtual CEEditorCriteriaFiles PopulateFromDataReader(CSafeDataReader reader)
        {
            // A reader that reports RecordsAffected as 0 returns an empty collection without any
            // Read. Any other value, including a negative one, goes on to the loop below.
            if (reader.RecordsAffected == 0)
                return new CEEditorCriteriaFiles();

            CEEditorCriteriaFiles EditorCriteriaFiles = new CEEditorCriteriaFiles();

            // Read has already moved to the row, so each row is mapped with suppressRead set to
            // true. A result with no rows leaves the new collection empty.
            while (reader.Read())
                EditorCriteriaFiles.Add(PopulateSingleFromDataReader(reader, true));

            return EditorCriteriaFiles;
        }
    }
}
