/*
 * Maps editor-group-criteria entities to stored procedures and back. Each write method (save,
 * single delete, batch delete) binds entity fields as parameters, runs its procedure on the
 * connection/transaction obtained from CConnectionTx.GetConnectionTx, commits, rolls back and
 * rethrows on error, and always closes. Read methods create a command without a transaction and
 * hand a populate callback to CDataCommon.ExecuteSafeDataReader. PopulateFromDataReader advances
 * the reader and delegates each row to PopulateSingleFromDataReader with suppressRead set, so each
 * row is read exactly once. Paged reads fill NumItems from an output parameter after the rows are
 * loaded.
 */
namespace Base.Data.DataAccess.Generated
{
    using System;
    using System.Data;
    using Base.Business.Entities;
    using Base.Business.Entities.Generated;
    using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;

    /// <summary>
    /// Every member is virtual, so a derived data-access class can replace any single operation
    /// while inheriting the rest.
    /// </summary>
    public class CDAEditorGroupCriteriaBase
    {
        /// <summary>
        /// Returns the same entity instance it was given, with TransactionID replaced by the value
        /// the procedure writes back.
        /// </summary>
        public virtual CEEditorGroupCriteria Save(int AuthUserID, CEEditorGroupCriteria EditorGroupCriteria, CConnectionTx cnnTx)
        {
            // The argument is replaced by whatever GetConnectionTx returns, and that object is
            // committed and closed below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupCriteria.EditorGroupID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorGroupCriteria.EditorCriteriaID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorGroupCriteria.DisplayOrder, SqlDbType.Int));
                // InputOutput: the current TransactionID is sent in and the procedure's value is
                // read back after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupCriteria.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // ForceInt is given 0 as its fallback, so a value it cannot convert leaves
                // TransactionID at 0 rather than null.
                EditorGroupCriteria.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the exception is rethrown, and the finally block then
                // closes the connection on this path too.
                cnnTx.Rollback(); throw ex;
            }
            finally { cnnTx.Close(); } ;
            return EditorGroupCriteria;
        }


        /// <summary>
        /// Removes one row identified by the entity's EditorGroupID and EditorCriteriaID;
        /// TransactionID is sent as a plain input here, not read back.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorGroupCriteria EditorGroupCriteria, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupCriteria.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupCriteria.EditorGroupID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorGroupCriteria.EditorCriteriaID, SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(cmd);
                cnnTx.Commit();
                return;
            }
            catch (Exception ex)
            {
                cnnTx.Rollback(); throw ex;
            }
            finally { cnnTx.Close(); } ;
        }


        /// <summary>
        /// Deletes every entity in the collection inside one commit, so a failure on any row rolls
        /// back the deletes already run in this call.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorGroupCriterias EditorGroupCriterias, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // A new command is built per entity on the same cnnTx; for an empty collection no
                // command runs but Commit is still called.
                foreach (CEEditorGroupCriteria EditorGroupCriteria in EditorGroupCriterias)
                {
                    var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupCriteria.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupCriteria.EditorGroupID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorGroupCriteria.EditorCriteriaID, SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmd);
                }
                cnnTx.Commit();
                return;
            }
            catch (Exception ex)
            {
                cnnTx.Rollback(); throw ex;
            }
            finally { cnnTx.Close(); } ;
        }


        /// <summary>
        /// Looks up one row by the composite key (group ID, criteria ID).
        /// </summary>
        public virtual CEEditorGroupCriteria GetByPrimaryKey(int AuthUserID, int EditorGroup_ID, int EditorCriteria_ID)
        {
            var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            // The one-argument PopulateSingleFromDataReader is the callback; it calls Read itself
            // and yields null when the procedure returns no row.
            var entity = CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
            return entity;
        }


        /// <summary>
        /// Paged listing filtered by the foreign keys and FilterEditorForeignTypeID; SortColumn is
        /// sent as its enum's integer value.
        /// </summary>
        public virtual CEEditorGroupCriterias GetByForeignKey(int AuthUserID, int EditorGroup_ID, int EditorCriteria_ID, int FilterEditorForeignTypeID, enColEditorGroupCriteria SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorForeignTypeID", FilterEditorForeignTypeID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and receives the total match count from the procedure, which
            // can exceed the rows in the returned page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var entityList = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // Read only after ExecuteSafeDataReader returns; if the value cannot be converted,
            // ForceInt's fallback of 0 is stored.
            entityList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return entityList;
        }


        /// <summary>
        /// Same filters as GetByForeignKey plus a keyword; the parameter list is bound in a
        /// different order from that method.
        /// </summary>
        public virtual CEEditorGroupCriterias GetSearchByForeignKey(int AuthUserID, int EditorGroup_ID, int EditorCriteria_ID, int FilterEditorForeignTypeID, string Keyword, int PageSize, int PageNum, enColEditorGroupCriteria SortColumn, bool SortAscending)
        {
            // The raw keyword is passed through ParseSQLSearchText and only the parsed text is
            // bound to @Keyword.
            var parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorForeignTypeID", FilterEditorForeignTypeID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var entityList = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            entityList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return entityList;
        }


        /// <summary>
        /// Unpaged: NumItems is not set here, so callers should use the list's Count.
        /// </summary>
        public virtual CEEditorGroupCriterias GetAll(int AuthUserID)
        {
            var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            var entityList = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            return entityList;
        }


        public virtual CEEditorGroupCriterias GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            var parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var entityList = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            entityList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return entityList;
        }


        /// <summary>
        /// Keyword search limited to TopNum rows; it has no count output, so NumItems is left
        /// unset.
        /// </summary>
        public virtual CEEditorGroupCriterias GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            var parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Criteria_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            var entityList = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            return entityList;
        }


        /// <summary>
        /// Returns null for every action; being virtual, a derived class can supply real handling.
        /// </summary>
        public virtual CEEditorGroupCriteria PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }


        /// <summary>
        /// Only IQueryAction&lt;CEEditorGroupCriteria&gt; is executed; any other action yields an
        /// empty collection rather than null.
        /// </summary>
        public virtual CEEditorGroupCriterias PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEEditorGroupCriteria>)
            {
                var query = (IQueryAction<CEEditorGroupCriteria>)action;
                // SelectFrom must be set before ToSQL is called, because the generated SQL is
                // built from it.
                query.SelectFrom = new CEEditorGroupCriteria().DBSelectFrom;
                try
                {
                    var cmd = CDataCommon.GetNewCommand(query.ToSQL());
                    // The command text is the generated SQL itself, so CommandType is switched
                    // from stored procedure to Text.
                    cmd.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is true, the admin user's ID replaces the caller's
                    // in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (var param in query.Params)
                    {
                        // Each query parameter is bound with its own name, value and DB type, in
                        // the order the query lists them.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    var entityList = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // Dynamic queries return no count parameter, so NumItems is just the number of
                    // rows loaded; 5 rows gives NumItems 5.
                    entityList.NumItems = entityList.Count;
                    return entityList;
                }
                catch (Exception e)
                {
                    // The exception text and the generated SQL are emailed as an HTML body, then
                    // the bare throw rethrows the original exception.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    throw;
                }
            }
            return new CEEditorGroupCriterias();
        }


        /// <summary>
        /// Returns null for any action and ignores cnnTx; available as an override point.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }


        /// <summary>
        /// Returns null for any action, with cnnTx unused; available as an override point.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }


        /// <summary>
        /// Used as the callback for single-row reads; it advances the reader itself.
        /// </summary>
        public virtual CEEditorGroupCriteria PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }


        /// <summary>
        /// suppressRead true means the caller has already called Read, so the current row is used
        /// as is.
        /// </summary>
        public virtual CEEditorGroupCriteria PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
            {
                // Without suppressRead, an empty result returns null instead of an entity.
                if (!reader.Read()) return null;
            }
            // Builds the extended CEEditorGroupCriteriaExt type but exposes it as
            // CEEditorGroupCriteria; key and order columns are cast as int, while the transaction,
            // date and updater columns are cast as nullable.
            CEEditorGroupCriteria entity = new CEEditorGroupCriteriaExt
            {
                EditorGroupID = (int)reader["EditorGroup_ID"],
                EditorCriteriaID = (int)reader["EditorCriteria_ID"],
                DisplayOrder = (int)reader["Display_Order"],
                TransactionID = (int?)reader["Transaction_ID"],
                DateAdded = (DateTime?)reader["Date_Added"],
                DateModified = (DateTime?)reader["Date_Modified"],
                UpdatedBy = (int?)reader["Updated_By"],
                EditorCriteriaIDName = (string)Convert.ChangeType(reader["EditorCriteria_ID_Name"], typeof(string))
            };
            return entity;
        }


        /// <summary>
        /// Callback for every list read; the caller gets a non-null collection on all paths.
        /// </summary>
        public virtual CEEditorGroupCriterias PopulateFromDataReader(CSafeDataReader reader)
        {
            // When RecordsAffected is 0 the reader is not iterated and an empty collection is
            // returned.
            if (reader.RecordsAffected == 0) return new CEEditorGroupCriterias();
            var entityList = new CEEditorGroupCriterias();
            while (reader.Read())
            {
                // Read has already advanced to this row, so suppressRead is true; with 3 rows the
                // loop reads 3 times and adds 3 entities.
                entityList.Add(PopulateSingleFromDataReader(reader, true));
            }
            return entityList;
        }
    }
}
