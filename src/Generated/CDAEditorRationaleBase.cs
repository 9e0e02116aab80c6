/*
 * Maps the EditorRationale entity to SQL Server stored procedures and, through
 * PerformActionMultiple, to generated query text. Writes (Save and both Delete overloads) run on a
 * CConnectionTx obtained from the caller's argument, then commit, roll back on any exception
 * before rethrowing, and close in every case. Reads build a command without a connection
 * transaction and hand it to CDataCommon.ExecuteSafeDataReader, with PopulateFromDataReader or
 * PopulateSingleFromDataReader as the row mapper. Paged and filtered reads also copy a @NumItems
 * output parameter into the returned collection once the reader has finished.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Base.Business.Entities;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    public class CDAEditorRationaleBase
    {
        #region SAVE

        /// <summary>
        /// Inserts or updates one rationale in a single procedure call and returns the same
        /// instance it was given, now holding the IDs the procedure wrote back.
        /// </summary>
        public virtual CEEditorRationale Save(int AuthUserID, CEEditorRationale EditorRationale, CConnectionTx cnnTx)
        {
            // The argument is replaced by whatever GetConnectionTx returns, and the later Commit,
            // Rollback and Close calls all act on that returned object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_Save", cnnTx);
cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", EditorRationale.RationaleID, SqlDbType.Int, ParameterDirection.InputOutput));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorRationale.Name, SqlDbType.VarChar));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_HTML", EditorRationale.ContentHTML, SqlDbType.NVarChar));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorRationale.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // The output values are copied back before Commit, so the entity already carries
                // the stored IDs when the method returns.
                EditorRationale.RationaleID = CLibraryUtils.ForceInt(cmd.Parameters["@Rationale_ID"].Value);
EditorRationale.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // A failure in the procedure call or while reading the outputs rolls back this
                // connection transaction and propagates to the caller. Close in the finally block
                // still runs afterwards.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }

            return EditorRationale;
        }

        #endregion

        #region DELETE

        /// <summary>
        /// Deletes one rationale identified by both its RationaleID and its TransactionID, passed
        /// to the procedure together.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorRationale EditorRationale, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_Delete", cnnTx);
cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorRationale.TransactionID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", EditorRationale.RationaleID, SqlDbType.Int));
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
        /// Issues one delete call per item, all on the same connection transaction, and commits
        /// once after the loop. If any call throws, Rollback is applied to all the deletes issued
        /// so far. An empty collection skips the loop but still commits and closes.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorRationales EditorRationales, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach(CEEditorRationale EditorRationale in EditorRationales)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_Delete", cnnTx);
cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorRationale.TransactionID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", EditorRationale.RationaleID, SqlDbType.Int));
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

        #endregion

        #region GET STORED PROCEDURES

        /// <summary>
        /// Returns the mapped row for the given ID, using the single-row mapper, which returns null
        /// when the reader yields no row.
        /// </summary>
        public virtual CEEditorRationale GetByPrimaryKey(int AuthUserID, int Rationale_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_GetByPrimaryKey");
cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", Rationale_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorRationale>(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// Passes the four filter IDs, sort and paging values to the procedure. The sort column
        /// enum is sent as an int, so the procedure must agree with enColEditorRationale's numeric
        /// values.
        /// </summary>
        public virtual CEEditorRationales GetByForeignKey(int AuthUserID, int FilterClassificationID, int FilterScenarioGroupID, int FilterSituationID, int FilterPlatformID, enColEditorRationale SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID", FilterClassificationID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterScenarioGroupID", FilterScenarioGroupID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterSituationID", FilterSituationID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID", FilterPlatformID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is overwritten by the procedure. It is separate from how
            // many rows the current page returns.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorRationales retval = CDataCommon.ExecuteSafeDataReader<CEEditorRationales>(cmd, PopulateFromDataReader);
            // Read only after ExecuteSafeDataReader returns, because SqlClient fills output
            // parameters only once the result set has been consumed.
            retval.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return retval;
        }

        /// <summary>
        /// Same as GetByForeignKey plus a keyword, which is first passed through
        /// CUtils.ParseSQLSearchText. The procedure receives that processed text, not the raw
        /// keyword.
        /// </summary>
        public virtual CEEditorRationales GetSearchByForeignKey(int AuthUserID, int FilterClassificationID, int FilterScenarioGroupID, int FilterSituationID, int FilterPlatformID, string Keyword, int PageSize, int PageNum, enColEditorRationale SortColumn, bool SortAscending)
        {
            string Keyword_1 = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID", FilterClassificationID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterScenarioGroupID", FilterScenarioGroupID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterSituationID", FilterSituationID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID", FilterPlatformID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword_1, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorRationales retval = CDataCommon.ExecuteSafeDataReader<CEEditorRationales>(cmd, PopulateFromDataReader);
            retval.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return retval;
        }

        /// <summary>
        /// Unpaged read of every row the procedure returns for this user. NumItems is left as the
        /// collection sets it.
        /// </summary>
        public virtual CEEditorRationales GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorRationales>(cmd, PopulateFromDataReader);
        }

        public virtual CEEditorRationales GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string Keyword_1 = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword_1, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorRationales retval = CDataCommon.ExecuteSafeDataReader<CEEditorRationales>(cmd, PopulateFromDataReader);
            retval.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return retval;
        }

        /// <summary>
        /// Keyword search limited by TopNum with no paging parameters, so NumItems is not filled
        /// from the database here.
        /// </summary>
        public virtual CEEditorRationales GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string Keyword_1 = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorRationale_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword_1, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorRationales>(cmd, PopulateFromDataReader);
        }


        #endregion

        #region METHODS PERFORMACTION

        /// <summary>
        /// Returns null for every action. Since it is virtual, a subclass can override it.
        /// </summary>
        public virtual CEEditorRationale PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Runs only actions that are queries over CEEditorRationale, turning them into SQL text
        /// executed directly rather than through a stored procedure.
        /// </summary>
        public virtual CEEditorRationales PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEEditorRationale>)
            {
                var query = (IQueryAction<CEEditorRationale>)action;
                // SelectFrom is set before ToSQL is called, so the generated SQL selects from the
                // entity's own DBSelectFrom and yields the columns PopulateSingleFromDataReader
                // reads.
                query.SelectFrom = new CEEditorRationale().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
                    // Text command type is required because the command holds the query's SQL
                    // itself, not a procedure name.
                    cmd.CommandType = CommandType.Text;
                    // When the query asks to ignore user permissions, the admin user's ID is bound
                    // in place of the caller's ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    // Each query parameter is bound with its own name, value and DB type, so the
                    // names must match those used in the ToSQL output.
                    foreach (var param in query.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

                    var returnList = CDataCommon.ExecuteSafeDataReader<CEEditorRationales>(cmd, PopulateFromDataReader);
                    // No total-count parameter exists for generated queries, so NumItems is simply
                    // the number of rows returned.
                    returnList.NumItems = returnList.Count;
                    return returnList;
                }
                catch (Exception ex)
                {
                    // On failure the exception text and the generated SQL are e-mailed, and the
                    // exception is then rethrown, so callers can tell a failed query from one
                    // with no matches.
                    CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL());
                    throw;
                }
            }

            // Any action that is not a query over this entity type yields an empty list.
            return new CEEditorRationales();
        }

        /// <summary>
        /// Returns null for every action and does not touch the supplied connection transaction.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every action, like PerformActionSingleCustom.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }


        #endregion

        #region POPULATE

/// <summary>
/// Used as the mapper for single-row reads. It advances the reader itself.
/// </summary>
public virtual CEEditorRationale PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// With suppressRead false it reads the next row and returns null if none is left. With
        /// true it assumes the caller has already positioned the reader on a row.
        /// </summary>
        public virtual CEEditorRationale PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
                return null;

            // The instance created is CEEditorRationaleExt, though it is typed as
            // CEEditorRationale.
            CEEditorRationale EditorRationale = new CEEditorRationaleExt();
            // RationaleID, Name and ContentHTML use non-nullable casts, while the transaction,
            // date and updater columns are cast to nullable types.
            EditorRationale.RationaleID = (int)reader["Rationale_ID"];
EditorRationale.Name = (string)reader["Name"];
EditorRationale.ContentHTML = (string)reader["Content_HTML"];
EditorRationale.TransactionID = (int?)reader["Transaction_ID"];
EditorRationale.DateAdded = (DateTime?)reader["Date_Added"];
EditorRationale.DateModified = (DateTime?)reader["Date_Modified"];
EditorRationale.UpdatedBy = (int?)reader["Updated_By"];


            return EditorRationale;
        }

        /// <summary>
        /// Builds the collection by mapping each row in turn.
        /// </summary>
        public virtual CEEditorRationales PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned
            // without reading any rows.
            if (reader.RecordsAffected == 0)
                return new CEEditorRationales();

            CEEditorRationales retValue = new CEEditorRationales();
            while (reader.Read())
                retValue.Add(PopulateSingleFromDataReader(reader, true));
            
            return retValue;
        }

        #endregion
    }
}
