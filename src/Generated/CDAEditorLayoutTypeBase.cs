/*
 * Maps editor layout type entities to SQL Server stored procedures: saving, deleting, fetching by
 * key, paged listing and keyword search, plus running generated query actions as text SQL. Write
 * methods obtain a connection transaction through CConnectionTx.GetConnectionTx, commit on
 * success, roll back and rethrow on any exception, and close it in a finally block. Read methods
 * hand their command to CDataCommon.ExecuteSafeDataReader together with one of the two populate
 * methods at the bottom, which turn rows into entities. Paged reads also take back a total count
 * through an InputOutput parameter once the reader call has returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Welravia.Library;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    public class CDAEditorLayoutTypeBase
    {

        /// <summary>
        /// Sends the entity to the save procedure and writes the key and transaction values the
        /// procedure hands back onto the same instance, which is then returned to the caller.
        /// </summary>
        public virtual CEEditorLayoutType Save(int AuthUserID, CEEditorLayoutType EditorLayoutType, CConnectionTx cnnTx) {
            var actualCnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_Save", actualCnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // InputOutput so the procedure can return the key it assigns; the current value,
                // for example 0 on a new entity, goes in and the stored key comes back.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", EditorLayoutType.LayoutTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorLayoutType.Name, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorLayoutType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // The output values are only available after ExecuteNonQuery, so these reads must
                // follow it; ForceInt is given 0 as the fallback value.
                EditorLayoutType.LayoutTypeID = CLibraryUtils.ForceInt(cmd.Parameters["@LayoutType_ID"].Value, 0);
                EditorLayoutType.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                actualCnnTx.Commit();
            } catch (Exception e) {
                actualCnnTx.Rollback();
                // Rethrowing after Rollback means the finally block still closes the connection
                // before the exception reaches the caller.
                throw e;
            } finally {
                actualCnnTx.Close();
            }
            return EditorLayoutType;
        }

        /// <summary>
        /// Deletes one entity, identified by its key and passing its transaction value along,
        /// inside its own commit or rollback.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorLayoutType EditorLayoutType, CConnectionTx cnnTx) {
            var actualCnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_Delete", actualCnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorLayoutType.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", EditorLayoutType.LayoutTypeID, SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(cmd);
                actualCnnTx.Commit();
            } catch (Exception e) {
                actualCnnTx.Rollback();
                throw e;
            } finally {
                actualCnnTx.Close();
            }
        }

        /// <summary>
        /// Runs the delete procedure once per item under one connection transaction with a single
        /// Commit after the loop, so an exception on any item rolls back the deletes issued before
        /// it. An empty collection runs no command and goes straight to Commit.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorLayoutTypes EditorLayoutTypes, CConnectionTx cnnTx) {
            var actualCnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                foreach (CEEditorLayoutType EditorLayoutType in EditorLayoutTypes) {
                    // A new command is built for each item because the parameters differ per
                    // entity.
                    var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_Delete", actualCnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorLayoutType.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", EditorLayoutType.LayoutTypeID, SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmd);
                }
                actualCnnTx.Commit();
            } catch (Exception e) {
                actualCnnTx.Rollback();
                throw e;
            } finally {
                actualCnnTx.Close();
            }
        }

        /// <summary>
        /// Returns the single matching row, or null when the reader yields no row, as
        /// PopulateSingleFromDataReader returns null when the first Read fails.
        /// </summary>
        public virtual CEEditorLayoutType GetByPrimaryKey(int AuthUserID, int LayoutType_ID) {
            var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@LayoutType_ID", LayoutType_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorLayoutType>(cmd, PopulateSingleFromDataReader);
        }

        public virtual CEEditorLayoutTypes GetByForeignKey(int AuthUserID, enColEditorLayoutType SortColumn, bool SortAscending, int PageSize, int PageNum) {
            var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Starts at 0 and is overwritten by the procedure with the item count used for paging.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var retCollection = CDataCommon.ExecuteSafeDataReader<CEEditorLayoutTypes>(cmd, PopulateFromDataReader);
            // Read only after ExecuteSafeDataReader has returned, as output parameter values are
            // filled in after the results have been consumed.
            retCollection.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return retCollection;
        }

        /// <summary>
        /// Same paging and sorting contract as GetByForeignKey, with the rows filtered by a keyword
        /// that first goes through CUtils.ParseSQLSearchText.
        /// </summary>
        public virtual CEEditorLayoutTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColEditorLayoutType SortColumn, bool SortAscending) {
            var searchKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var retCollection = CDataCommon.ExecuteSafeDataReader<CEEditorLayoutTypes>(cmd, PopulateFromDataReader);
            retCollection.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return retCollection;
        }

        /// <summary>
        /// Returns every row the procedure yields for this user, with no paging and no count set.
        /// </summary>
        public virtual CEEditorLayoutTypes GetAll(int AuthUserID) {
            var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorLayoutTypes>(cmd, PopulateFromDataReader);
        }

        public virtual CEEditorLayoutTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
            var searchKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var retCollection = CDataCommon.ExecuteSafeDataReader<CEEditorLayoutTypes>(cmd, PopulateFromDataReader);
            retCollection.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return retCollection;
        }

        /// <summary>
        /// Returns at most TopNum matches for the keyword, without paging or a count.
        /// </summary>
        public virtual CEEditorLayoutTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
            var searchKeyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_EditorLayoutType_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorLayoutTypes>(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns null here; being virtual, a derived class can supply its own handling.
        /// </summary>
        public virtual CEEditorLayoutType PerformActionSingle(int AuthUserID, IServiceAction action) {
            return null;
        }

        /// <summary>
        /// Handles only IQueryAction of this entity type; any other action returns an empty
        /// collection without touching the database.
        /// </summary>
        public virtual CEEditorLayoutTypes PerformActionMultiple(int AuthUserID, IServiceAction action) {
            if (action is IQueryAction<CEEditorLayoutType>) {
                var queryAction = (IQueryAction<CEEditorLayoutType>)action;
                // SelectFrom must be set before ToSQL is called, because the generated SQL is
                // built from it.
                queryAction.SelectFrom = new CEEditorLayoutType().DBSelectFrom;
                try {
                    var cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The command text is generated SQL rather than a procedure name, so the
                    // command type is switched to Text.
                    cmd.CommandType = CommandType.Text;
                    // When the action asks to ignore user permissions, the admin user ID is bound
                    // to @Auth_User_ID in place of the caller's ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam sqlParam in queryAction.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(sqlParam.Name, sqlParam.Value, sqlParam.DBType));
                    var EditorLayoutTypes = CDataCommon.ExecuteSafeDataReader<CEEditorLayoutTypes>(cmd, PopulateFromDataReader);
                    // No count output exists for generated SQL, so NumItems is simply the number
                    // of rows returned.
                    EditorLayoutTypes.NumItems = EditorLayoutTypes.Count;
                    return EditorLayoutTypes;
                }catch (Exception ex) {
                    // On failure, the exception text and the generated SQL are emailed as an HTML
                    // message, and the exception is then rethrown unchanged.
                    CUtils.SendEmail("sqlerrors@company.example", "sqlerrors@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }
            }
            return new CEEditorLayoutTypes();
        }

        /// <summary>
        /// Returns null here; being virtual, a derived class can supply its own handling.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            return null;
        }

        /// <summary>
        /// Returns null here; being virtual, a derived class can supply its own handling.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            return null;
        }

        /// <summary>
        /// Entry point for single-row reads: it advances the reader itself before mapping.
        /// </summary>
        public virtual CEEditorLayoutType PopulateSingleFromDataReader(CSafeDataReader reader) {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// When suppressRead is true the caller has already moved to the current row, as the loop
        /// in PopulateFromDataReader does; when false, the method reads one row and returns null if
        /// there is none.
        /// </summary>
        public virtual CEEditorLayoutType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
            if (!suppressRead && !reader.Read()) return null;
            // The object built is a CEEditorLayoutTypeExt, returned through the CEEditorLayoutType
            // type.
            var ent = new CEEditorLayoutTypeExt();
            ent.LayoutTypeID = (int)reader["LayoutType_ID"];
            ent.LayoutTypeID = (int)reader["LayoutType_ID"];
            ent.Name = (string)reader["Name"];
            // Transaction ID, both dates and Updated_By are cast to nullable types, while the key
            // and Name use plain casts.
            ent.TransactionID = (int?)reader["Transaction_ID"];
            ent.DateAdded = (DateTime?)reader["Date_Added"];
            ent.DateModified = (DateTime?)reader["Date_Modified"];
            ent.UpdatedBy = (int?)reader["Updated_By"];
            return ent;
        }

        /// <summary>
        /// Maps every remaining row into a collection, calling the single-row mapper with
        /// suppressRead set to true so that no row is skipped.
        /// </summary>
        public virtual CEEditorLayoutTypes PopulateFromDataReader(CSafeDataReader reader) {
            // When the reader reports zero records affected, an empty collection is returned
            // without reading.
            if (reader.RecordsAffected == 0) return new CEEditorLayoutTypes();
            var coll = new CEEditorLayoutTypes();
            while (reader.Read()) coll.Add(PopulateSingleFromDataReader(reader, true));
            return coll;
        }
    }
}
