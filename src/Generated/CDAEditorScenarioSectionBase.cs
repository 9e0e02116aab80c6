/*
 * Maps one table of editor scenario sections to stored procedures and back into entity objects:
 * Save and both Delete overloads send rows out, and the Get and Search methods read rows in.
 * Writes run inside a CConnectionTx that each write method commits on success, rolls back on
 * failure and always closes, so a transaction handed in is finished by the call. Reads build their
 * own commands and hand a populate delegate to CDataCommon.ExecuteSafeDataReader, which calls
 * PopulateFromDataReader or PopulateSingleFromDataReader to turn rows into CEEditorScenarioSection
 * objects. PerformActionMultiple runs SQL text built by an IQueryAction instead of a named
 * procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Base.Business.Entities;

using Welravia.Library.Entities;

using Welravia.Web.Utils;
using Welravia.Library.Utils;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every member is virtual, so a derived data-access class can replace any single operation
    /// while keeping the rest.
    /// </summary>
    public class CDAEditorScenarioSectionBase
    {
        // Insert/Update
        public virtual CEEditorScenarioSection Save(Int32 AuthUserID, CEEditorScenarioSection EditorScenarioSection, CConnectionTx cnnTx)
        {
            // The parameter is replaced by whatever GetConnectionTx returns, and that object is
            // the one committed, rolled back and closed below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Section_ID and Transaction_ID are InputOutput, so the procedure both receives
                // the current values and can send back new ones, such as the key of a newly
                // inserted row.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", EditorScenarioSection.SectionID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorScenarioSection.Name, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorScenarioSection.DisplayOrder, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Editable", EditorScenarioSection.IsEditable, SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioSection.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Output values are read after ExecuteNonQuery and before Commit; ForceInt is
                // given 0 as its fallback, so a value it cannot turn into an int leaves SectionID
                // at 0 rather than throwing here.
                EditorScenarioSection.SectionID = CLibraryUtils.ForceInt(cmd.Parameters["@Section_ID"].Value, 0);
                EditorScenarioSection.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                cnnTx.Commit();
                // The same instance that was passed in is returned, now carrying the IDs written
                // back by the procedure.
                return EditorScenarioSection;
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Runs on both paths, so the connection is closed even when the exception is
                // rethrown.
                cnnTx.Close();
            }
        }

        // DeleteByPrimaryKey
        public virtual void Delete(Int32 AuthUserID, CEEditorScenarioSection EditorScenarioSection, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // TransactionID is sent as a plain input here, unlike Save, so the procedure
                // receives it but nothing is read back.
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioSection.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", EditorScenarioSection.SectionID, SqlDbType.Int));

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

        // DeleteByForeignKey
        public virtual void Delete(Int32 AuthUserID, CEEditorScenarioSections EditorScenarioSections, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // All rows share the one cnnTx and Commit is called only after the loop, so an
                // exception on any row skips Commit and calls Rollback for the whole batch; an
                // empty collection runs no command and still commits.
                foreach (CEEditorScenarioSection EditorScenarioSection in EditorScenarioSections)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioSection.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", EditorScenarioSection.SectionID, SqlDbType.Int));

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

        // SelectByPrimaryKey
        public virtual CEEditorScenarioSection GetByPrimaryKey(Int32 AuthUserID, Int32 Section_ID)
        {
            // No cnnTx is passed here, so reads do not join a caller's transaction.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", Section_ID, SqlDbType.Int));
            // The method group is converted to the delegate ExecuteSafeDataReader expects, which
            // picks the one-parameter overload; that overload reads a row itself and returns null
            // when no row comes back.
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        // SelectByForeignKey
        public virtual CEEditorScenarioSections GetByForeignKey(Int32 AuthUserID, Int32 IsEditable, enColEditorScenarioSection SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // IsEditable is sent as an Int here although Save sends it as a Bit.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsEditable", IsEditable, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is filled in by the procedure; its value is read only
            // after the reader call returns, because SqlClient sets output parameters once the
            // result set has been consumed.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorScenarioSections EditorScenarioSections = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // NumItems comes from the procedure's output, not from the number of rows mapped, so
            // it can differ from Count when a page holds fewer rows than the procedure reports.
            EditorScenarioSections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorScenarioSections;
        }

        // SelectForeignKeyByKeyword
        public virtual CEEditorScenarioSections GetSearchByForeignKey(Int32 AuthUserID, Int32 IsEditable, String Keyword, int PageSize, int PageNum, enColEditorScenarioSection SortColumn, bool SortAscending)
        {
            // The keyword is passed through ParseSQLSearchText and the processed string, not the
            // raw one, is what the procedure receives.
            string SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsEditable", IsEditable, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorScenarioSections EditorScenarioSections = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            EditorScenarioSections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorScenarioSections;
        }

        // SelectAll
        public virtual CEEditorScenarioSections GetAll(Int32 AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // Has no paging or count parameters, so the returned collection's NumItems is left as
            // the collection sets it by default.
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        // SelectByKeyword
        public virtual CEEditorScenarioSections GetSearch(Int32 AuthUserID, String Keyword, int PageSize, int PageNum)
        {
            string SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorScenarioSections EditorScenarioSections = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            EditorScenarioSections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return EditorScenarioSections;
        }

        // SelectByKeywordTopNum
        public virtual CEEditorScenarioSections GetSearchTop(Int32 AuthUserID, String Keyword, int TopNum)
        {
            string SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioSection_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.VarChar));
            // TopNum is passed straight through and no @NumItems output is requested, so only the
            // rows themselves come back.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CEEditorScenarioSection PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        public virtual CEEditorScenarioSections PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions produce SQL; any other action falls through to the empty
            // collection at the end.
            if (action is IQueryAction<CEEditorScenarioSection>)
            {
                IQueryAction<CEEditorScenarioSection> queryAction = (IQueryAction<CEEditorScenarioSection>)action;
                // SelectFrom must be set before ToSQL is called, since the generated text is built
                // around this entity's DBSelectFrom.
                queryAction.SelectFrom = (new CEEditorScenarioSection()).DBSelectFrom;
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The command holds SQL text from ToSQL rather than a procedure name, so its
                    // type is switched to Text.
                    cmd.CommandType = System.Data.CommandType.Text;
                    // When the action asks to ignore user permissions, the admin user ID from
                    // CDAUser is bound in place of the caller's ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
                    // Each parameter the query action collected is bound by name, value and
                    // database type, so values reach the server as parameters rather than inside
                    // the SQL text.
                    foreach (CSQLParam param in queryAction.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

                    CEEditorScenarioSections list = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // The dynamic query returns no count output, so NumItems is set to the number
                    // of rows actually mapped; for 25 rows it is 25.
                    list.NumItems = list.Count;

                    return list;
                }
                catch (Exception ex)
                {
                    // The exception is rethrown after the email is sent, so callers can tell a
                    // failed query from one that returned no rows.
                    CUtils.SendEmail("sql.errors@mail.example", "sql.errors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }
            }
            // Returned for non-query actions. It is never null.
            return new CEEditorScenarioSections();
        }

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEEditorScenarioSection PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        public virtual CEEditorScenarioSection PopulateSingleFromDataReader(CSafeDataReader reader, Boolean suppressRead)
        {
            // With suppressRead false the reader is advanced here and null means no row; with true
            // the caller has already called Read and the current row is used as is.
            if (!suppressRead && !reader.Read())
                return null;

            // The object built is the Ext subtype, returned through the base entity type.
            CEEditorScenarioSectionExt EditorScenarioSection = new CEEditorScenarioSectionExt();
            EditorScenarioSection.SectionID = (Int32)reader["Section_ID"];
            EditorScenarioSection.SectionID = (Int32)reader["Section_ID"];
            EditorScenarioSection.Name = (String)reader["Name"];
            EditorScenarioSection.DisplayOrder = (Int32)reader["Display_Order"];
            EditorScenarioSection.IsEditable = (Boolean)reader["Is_Editable"];
            // Nullable casts are used for the transaction, date and updated-by columns, while
            // Section_ID, Name, Display_Order and Is_Editable are cast to non-nullable types;
            // every column named here must be in the result set.
            EditorScenarioSection.TransactionID = (Int32?)reader["Transaction_ID"];
            EditorScenarioSection.DateAdded = (DateTime?)reader["Date_Added"];
            EditorScenarioSection.DateModified = (DateTime?)reader["Date_Modified"];
            EditorScenarioSection.UpdatedBy = (Int32?)reader["Updated_By"];
            return EditorScenarioSection;
        }

        public virtual CEEditorScenarioSections PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned
            // without reading any row.
            if (reader.RecordsAffected == 0)
                return new CEEditorScenarioSections();

            CEEditorScenarioSections EditorScenarioSections = new CEEditorScenarioSections();
            // Each Read advances to the next row and the row is mapped with suppressRead true so
            // the single-row method does not advance again and skip rows; the result is never
            // null.
            while (reader.Read())
                EditorScenarioSections.Add(PopulateSingleFromDataReader(reader, true));
            return EditorScenarioSections;
        }

    }
}
