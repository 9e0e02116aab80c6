/*
 * Reads and writes EditorForeignType rows through stored procedures named gsp_EditorForeignType_*,
 * sending the acting user's ID as @Auth_User_ID on every command. Save and both Delete overloads
 * get a connection-and-transaction object from CConnectionTx.GetConnectionTx. On success they
 * commit, on failure they roll back and rethrow, and they close it in finally. The read methods
 * build commands without a transaction and pass them to CDataCommon.ExecuteSafeDataReader, with
 * PopulateFromDataReader or PopulateSingleFromDataReader as the callback that turns rows into
 * entities. Paged reads take the total match count from the @NumItems output parameter after the
 * reader call returns. PerformActionMultiple runs SQL text produced by a query action instead of a
 * stored procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every public member is virtual, so a derived class can replace any one operation and keep
    /// the rest.
    /// </summary>
    public class CDAEditorForeignTypeBase
    {
        /// <summary>
        /// Inserts or updates with a single procedure call. The ID and transaction ID go in as
        /// InputOutput, and the values the procedure writes back are copied onto the same entity
        /// object, which is then returned.
        /// </summary>
        public virtual CEEditorForeignType Save(int AuthUserID, CEEditorForeignType EditorForeignType, CConnectionTx cnnTx)
        {
            // The parameter is overwritten with the object GetConnectionTx returns, and every
            // later Commit, Rollback and Close in this method acts on that object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // InputOutput lets the procedure send back the key it wrote for this row.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType.EditorForeignTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorForeignType.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorForeignType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // Output values are read only after ExecuteNonQuery has run. 0 is the fallback
                // given to ForceInt when the value cannot be taken as an int.
                EditorForeignType.EditorForeignTypeID = CLibraryUtils.ForceInt(cmd.Parameters["@EditorForeignType_ID"].Value, 0);
                EditorForeignType.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // Commit comes after both outputs are copied onto the entity. An exception
                // anywhere above skips it and goes to the rollback.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // The transaction is rolled back before rethrowing, so the caller still sees the
                // failure, and finally still closes the connection.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }
            return EditorForeignType;
        }

        /// <summary>
        /// Removes one row by its ID. The entity's TransactionID is sent as input only, and the
        /// entity object itself is not changed.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorForeignType EditorForeignType, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorForeignType.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType.EditorForeignTypeID, SqlDbType.Int));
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
        /// Deletes every item in the collection inside one transaction, using a new command per
        /// item and a single Commit after the loop. A failure on any item rolls back the deletes
        /// already run. An empty collection just commits without running a command.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorForeignTypes EditorForeignTypes, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEEditorForeignType EditorForeignType in EditorForeignTypes)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorForeignType.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType.EditorForeignTypeID, SqlDbType.Int));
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
        /// Returns what PopulateSingleFromDataReader yields for the first row, which is null when
        /// the procedure returns no row.
        /// </summary>
        public virtual CEEditorForeignType GetByPrimaryKey(int AuthUserID, int EditorForeignType_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorForeignType>(cmd, PopulateSingleFromDataReader);
        }

        public virtual CEEditorForeignTypes GetByForeignKey(int AuthUserID, enColEditorForeignType SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Seeded with 0 so the parameter has a value going in; the procedure can overwrite it
            // with the total count.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorForeignTypes oReturn = CDataCommon.ExecuteSafeDataReader<CEEditorForeignTypes>(cmd, PopulateFromDataReader);
            // Read after the reader call returns, since SqlClient fills output parameters only
            // once the reader is finished. 0 is the fallback.
            oReturn.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return oReturn;
        }

        /// <summary>
        /// The keyword is passed through CUtils.ParseSQLSearchText before it is bound. Parameters
        /// are matched by name, so their order differs from GetByForeignKey without effect.
        /// </summary>
        public virtual CEEditorForeignTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColEditorForeignType SortColumn, bool SortAscending)
        {
            string strKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorForeignTypes oReturn = CDataCommon.ExecuteSafeDataReader<CEEditorForeignTypes>(cmd, PopulateFromDataReader);
            oReturn.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return oReturn;
        }


        /// <summary>
        /// Returns every row with no paging. No count parameter is sent, so NumItems is not set
        /// here.
        /// </summary>
        public virtual CEEditorForeignTypes GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorForeignTypes>(cmd, PopulateFromDataReader);
        }

        public virtual CEEditorForeignTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string strKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorForeignTypes oReturn = CDataCommon.ExecuteSafeDataReader<CEEditorForeignTypes>(cmd, PopulateFromDataReader);
            oReturn.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return oReturn;
        }

        public virtual CEEditorForeignTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string strKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorForeignType_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorForeignTypes>(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns null for any action; this class handles no single-entity actions.
        /// </summary>
        public virtual CEEditorForeignType PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Only actions implementing IQueryAction of this entity are run; any other action returns an
        /// empty collection. A failure while building or running the query is mailed and then
        /// rethrown.
        /// </summary>
        public virtual CEEditorForeignTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEEditorForeignType>)
            {
                IQueryAction<CEEditorForeignType> queryAction = (IQueryAction<CEEditorForeignType>)action;
                // SelectFrom is set from a new entity's DBSelectFrom before ToSQL is called, so
                // the generated SQL selects from this entity's source.
                queryAction.SelectFrom = new CEEditorForeignType().DBSelectFrom;
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The command is Text because the command string is SQL from ToSQL rather than
                    // a procedure name.
                    cmd.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is true, the admin user ID from CDAUser replaces
                    // the caller's ID in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    // Each CSQLParam from the action is bound by name and database type, so its
                    // value travels separately from the SQL text.
                    foreach (CSQLParam param in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEEditorForeignTypes oReturn = CDataCommon.ExecuteSafeDataReader<CEEditorForeignTypes>(cmd, PopulateFromDataReader);
                    // There is no paging on this path, so NumItems is just the number of rows
                    // read.
                    oReturn.NumItems = oReturn.Count;
                    return oReturn;
                }
                catch (Exception ex)
                {
                    // The error and the generated SQL are mailed as HTML, hence the <br/>
                    // separators; the exception is then rethrown to the caller.
                    CUtils.SendEmail("error-reports@mailhost.example", "error-reports@mailhost.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }
            }
            // Reached for any action that does not implement the query interface for this entity.
            return new CEEditorForeignTypes();
        }

        /// <summary>
        /// Returns null whatever the action or connection.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null whatever the action or connection; cnnTx is not used.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Calls Read itself before mapping, which suits a caller that expects a single row.
        /// </summary>
        public virtual CEEditorForeignType PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead true means the caller has already advanced the reader, as the loop in
        /// PopulateFromDataReader does. With false, this method calls Read and returns null when no
        /// row is left.
        /// </summary>
        public virtual CEEditorForeignType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read()) return null;
            // The object is created as CEEditorForeignTypeExt but typed as the base entity, so
            // callers receive the extended type.
            CEEditorForeignType item = new CEEditorForeignTypeExt();
            item.EditorForeignTypeID = (int)reader["EditorForeignType_ID"];
            item.EditorForeignTypeID = (int)reader["EditorForeignType_ID"];
            item.Name = (string)reader["Name"];
            // Transaction_ID, both dates and Updated_By are cast to nullable types, while the ID
            // and Name use non-nullable casts.
            item.TransactionID = (int?)reader["Transaction_ID"];
            item.DateAdded = (DateTime?)reader["Date_Added"];
            item.DateModified = (DateTime?)reader["Date_Modified"];
            item.UpdatedBy = (int?)reader["Updated_By"];
            return item;
        }

        /// <summary>
        /// Maps every remaining row of the reader into a new collection, one entity per row.
        /// </summary>
        public virtual CEEditorForeignTypes PopulateFromDataReader(CSafeDataReader reader)
        {
            // Only a RecordsAffected of exactly 0 takes this shortcut. Any other value, including
            // the -1 that ADO.NET reports for plain SELECTs, falls through to the loop.
            if (reader.RecordsAffected == 0) return new CEEditorForeignTypes();
            CEEditorForeignTypes oReturn = new CEEditorForeignTypes();
            while (reader.Read())
            {
                // true because the while condition has already called Read. Passing false would
                // make each call read again and skip every other row.
                oReturn.Add(PopulateSingleFromDataReader(reader, true));
            }
            return oReturn;
        }
    }
}
