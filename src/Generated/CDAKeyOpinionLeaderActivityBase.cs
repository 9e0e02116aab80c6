/*
 * Maps rows that link a key opinion leader to an activity between the database and
 * CEKeyOpinionLeaderActivity entities, using stored procedures and, for query actions, dynamic SQL
 * text. Save and both Delete overloads get a connection-and-transaction object, run their
 * procedure, commit on success, roll back and rethrow on failure, and close it in every case. The
 * read methods build a command and run it through CDataCommon.ExecuteSafeDataReader, passing
 * PopulateSingleFromDataReader or PopulateFromDataReader as the row mapper; paged reads then copy
 * the @NumItems output into the collection. Every command sends @Auth_User_ID, and every member is
 * virtual so a subclass can override it.
 */
#region

using System;
using System.Data;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

#endregion

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Business Data Access Layer : Document Description.
    /// <br /><b>Date Generated: 8/28/2019 1:58:14 PM</b>
    /// <br /><b>Notes:</b>
    /// <ul> 
    ///     <li> * This class is designed for inheritance, so it is recommended </li>
    ///     <li> * that you do not change it as new generations will overwrite. </li>
    /// </ul>
    /// </summary>
    public class CDAKeyOpinionLeaderActivityBase
    {
        #region Save, Delete

        /// <summary>
        /// Writes the link named by KeyOpinionLeaderID and ActivityID through
        /// gsp_KeyOpinionLeader_Activity_Save and returns the same entity instance it was given,
        /// with TransactionID replaced by the procedure's output.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivity Save(int AuthUserID, CEKeyOpinionLeaderActivity KeyOpinionLeaderActivity, CConnectionTx cnnTx)
        {
            // The local cnnTx is replaced by whatever GetConnectionTx returns, so the commit,
            // rollback and close below act on that returned object, which need not be the
            // argument.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderActivity.KeyOpinionLeaderID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", KeyOpinionLeaderActivity.ActivityID, SqlDbType.Int));
                // @Transaction_ID is InputOutput: the entity's current TransactionID goes in, and
                // the value the procedure leaves in it is read back after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderActivity.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // The output is read only after ExecuteNonQuery has run, and 0 is passed to
                // ForceInt as its fallback value.
                KeyOpinionLeaderActivity.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // Commit comes after the output value is copied, so a failure in either step lands
                // in the catch block and rolls back.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the exception is rethrown, and the finally block then
                // closes the connection whether the call succeeded or failed.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }

            // This is reached only when no exception escaped, so a caller receives the entity only
            // after Commit has run.
            return KeyOpinionLeaderActivity;
        }

        /// <summary>
        /// Removes one link through gsp_KeyOpinionLeader_Activity_Delete, sending the composite key
        /// and the entity's TransactionID, inside its own commit-or-rollback block like Save.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderActivity KeyOpinionLeaderActivity, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderActivity.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderActivity.KeyOpinionLeaderID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", KeyOpinionLeaderActivity.ActivityID, SqlDbType.Int));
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
        /// Deletes every entity of the collection with one procedure call per item inside the
        /// single transaction obtained below, so a failure on any item skips the commit and rolls
        /// back instead.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderActivitys KeyOpinionLeaderActivitys, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                foreach (var KeyOpinionLeaderActivity in KeyOpinionLeaderActivitys)
                {
                    // A fresh command is built for each item, so parameters from one entity never
                    // carry over to the next.
                    var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderActivity.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderActivity.KeyOpinionLeaderID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", KeyOpinionLeaderActivity.ActivityID, SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmd);
                }

                // Commit is reached only after the loop ends; with an empty collection no
                // procedure runs, but Commit is still called.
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

        #region Get

        /// <summary>
        /// Gets a(n) KeyOpinionLeaderActivity by primary key: KeyOpinionLeader_ID, Activity_ID
        /// </summary>
        public virtual CEKeyOpinionLeaderActivity GetByPrimaryKey(int AuthUserID, int KeyOpinionLeader_ID, int Activity_ID)
        {
            // Read commands get no connection-and-transaction argument, unlike the write methods
            // above.
            var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, SqlDbType.Int));
            // PopulateSingleFromDataReader is the mapper here, so at most one row is read, and
            // null comes back when the result set has no row.
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// Gets a(n) KeyOpinionLeaderActivity by foreign key: Activity_ID, KeyOpinionLeader_ID
        /// </summary>
        public virtual CEKeyOpinionLeaderActivitys GetByForeignKey(int AuthUserID, int KeyOpinionLeader_ID, int Activity_ID, string Search,
            enColKeyOpinionLeaderActivity SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            // Sends both key values together with search text, sort and paging arguments;
            // @NumItems starts at 0 and is InputOutput so the procedure can fill it.
            var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            // SortColumn is declared with SqlDbType.Int, so the enum's numeric values are what the
            // procedure sees for the sort column.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // By the time ExecuteSafeDataReader returns, the rows have been mapped, and only then
            // is the output parameter read on the next line.
            var KeyOpinionLeaderActivitys = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // NumItems is taken from the @NumItems output, not from the number of rows read, with
            // 0 passed to ForceInt as the fallback.
            KeyOpinionLeaderActivitys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return KeyOpinionLeaderActivitys;
        }

        /// <summary>
        /// Gets a(n) KeyOpinionLeaderActivity by foreign key: Activity_ID, KeyOpinionLeader_ID
        /// And also filters based on the search criteria.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivitys GetSearchByForeignKey(int AuthUserID, int KeyOpinionLeader_ID, int Activity_ID, string Search, string Keyword, int PageSize, int PageNum, enColKeyOpinionLeaderActivity SortColumn, bool SortAscending)
        {
            // Only Keyword goes through ParseSQLSearchText before being sent as @Keyword; Search
            // is sent unchanged.
            var keyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // As in GetByForeignKey, the collection is mapped first and the @NumItems output is
            // read afterwards.
            var KeyOpinionLeaderActivitys = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            KeyOpinionLeaderActivitys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return KeyOpinionLeaderActivitys;
        }

        /// <summary>
        /// Gets all KeyOpinionLeaderActivitys.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivitys GetAll(int AuthUserID)
        {
            // Unlike the paged reads, this returns the mapped collection directly and reads no
            // count output.
            var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Gets a batch of search results.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivitys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            // The keyword is parsed the same way as in GetSearchByForeignKey, but no key, Search
            // or sort arguments are sent.
            var keyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var KeyOpinionLeaderActivitys = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            KeyOpinionLeaderActivitys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return KeyOpinionLeaderActivitys;
        }

        /// <summary>
        /// Gets a batch of search results.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivitys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            // @TopNum is sent in place of page arguments, and no @NumItems output is read, so
            // NumItems is not set by this method.
            var keyword = CUtils.ParseSQLSearchText(Keyword);
            var cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Activity_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        #endregion

        #region Perform Action

        /// <summary>
        /// Perform action single.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivity PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivitys PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // if the action is a Query Action then execute query
            if (action is IQueryAction<CEKeyOpinionLeaderActivity>)
            {
                // The cast cannot yield null here because the is-check above has already matched
                // this type.
                var qry = action as IQueryAction<CEKeyOpinionLeaderActivity>;

                // ///////////////////////////////////////////////////
                // here we fill out the select from property of this query with the 
                // table query from this KeyOpinionLeaderActivity
                var tempClass = new CEKeyOpinionLeaderActivity();
                // SelectFrom is filled from a new entity's DBSelectFrom before ToSQL is called
                // below, so the generated text draws its select source from this entity type.
                qry.SelectFrom = tempClass.DBSelectFrom;
                // ///////////////////////////////////////////////////

                // /////////////////////////////////////////////////////
                // select from the database and build the objects, for a multiple element
                try
                {
                    var cmd = CDataCommon.GetNewCommand(qry.ToSQL());
                    // The generated SQL runs as CommandType.Text rather than as a stored procedure
                    // name.
                    cmd.CommandType = CommandType.Text;

                    // When the query asks to ignore user permission, the admin user ID from
                    // CDAUser replaces the caller's ID in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qry.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    // Each query parameter is added with its own name, value and DB type, after
                    // @Auth_User_ID.
                    foreach (var prm in qry.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(prm.Name, prm.Value, prm.DBType));

                    var KeyOpinionLeaderActivitys = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // NumItems here is the count of rows read, since no count output is requested
                    // from dynamic queries.
                    KeyOpinionLeaderActivitys.NumItems = KeyOpinionLeaderActivitys.Count;
                    return KeyOpinionLeaderActivitys;
                }
                catch (Exception ex)
                {
                    // The exception and the generated SQL are e-mailed, and the exception is then
                    // rethrown to the caller.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "",
                        "Dynamic SQL Error", ex + "<br/><br/>" + qry.ToSQL(), true, null, "");
                    // The exception and the generated SQL text are e-mailed first, and then the
                    // bare throw passes the original exception on to the caller.
                    throw;
                }
            }

            // An action that is not a query action for this entity type yields an empty
            // collection, not null.
            return new CEKeyOpinionLeaderActivitys();
        }

        /// <summary>
        /// Perform action single.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Perform custom action for multiple, as well as return multiple types from query.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        #region Data Population

        /// <summary>
        /// Takes a data reader and returns a populated object.
        /// </summary>
        /// <param name="reader">The data reader to be used.</param>
        public virtual CEKeyOpinionLeaderActivity PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Passes suppressRead false, so this overload calls Read itself before mapping;
            // GetByPrimaryKey uses it as its mapper.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Takes a data reader and returns a populated object.
        /// </summary>
        /// <param name="reader">The data reader to be used.</param>
        /// <param name="suppressRead">If set to <c>true</c> the reader's read command is suppressed.</param>
        public virtual CEKeyOpinionLeaderActivity PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // Passes a null entity, so the three-argument overload creates a new one.
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        /// <summary>
        /// Reads data from a reader and populates the object.
        /// </summary>
        /// <param name="reader">The reader to be used to get the data.</param>
        /// <param name="suppressRead">if set to <c>true</c> the reader's Read() method is supressed.</param>
        /// <param name="KeyOpinionLeaderActivity">The entity.</param>
        public virtual CEKeyOpinionLeaderActivity PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEKeyOpinionLeaderActivity KeyOpinionLeaderActivity)
        {
            // With suppressRead false the method advances the reader and returns null when there
            // is no row; PopulateFromDataReader has already called Read and passes true, since
            // calling Read twice would skip every other row, for example mapping only rows 1 and 3
            // of four.
            if (!suppressRead)
                if (!reader.Read())
                    return null;
            // A caller that supplies no entity gets a new CEKeyOpinionLeaderActivityExt instance,
            // returned under the CEKeyOpinionLeaderActivity type.
            if (KeyOpinionLeaderActivity == null)
                KeyOpinionLeaderActivity = new CEKeyOpinionLeaderActivityExt();

            KeyOpinionLeaderActivity.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];
            KeyOpinionLeaderActivity.ActivityID = (int)reader["Activity_ID"];
            KeyOpinionLeaderActivity.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];
            KeyOpinionLeaderActivity.ActivityID = (int)reader["Activity_ID"];
            // The transaction, date and updated-by columns are cast to nullable types, while the
            // two key columns above are cast to plain int.
            KeyOpinionLeaderActivity.TransactionID = (int?)reader["Transaction_ID"];
            KeyOpinionLeaderActivity.DateAdded = (DateTime?)reader["Date_Added"];
            KeyOpinionLeaderActivity.DateModified = (DateTime?)reader["Date_Modified"];
            KeyOpinionLeaderActivity.UpdatedBy = (int?)reader["Updated_By"];
            // The two name columns are converted through Convert.ChangeType to string and then
            // taken with as string.
            KeyOpinionLeaderActivity.KeyOpinionLeaderIDName = Convert.ChangeType(reader["KeyOpinionLeader_ID_Name"], typeof(string)) as string;
            KeyOpinionLeaderActivity.ActivityIDName = Convert.ChangeType(reader["Activity_ID_Name"], typeof(string)) as string;

            return KeyOpinionLeaderActivity;
        }

        /// <summary>
        /// Builds the collection by calling Read in a loop and handing each positioned row to the
        /// single-row mapper with suppressRead true.
        /// </summary>
        public virtual CEKeyOpinionLeaderActivitys PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned
            // without any Read call.
            if (reader.RecordsAffected == 0)
                return new CEKeyOpinionLeaderActivitys();

            var KeyOpinionLeaderActivitys = new CEKeyOpinionLeaderActivitys();
            // Each row becomes one entity, and the loop stops at the first Read that returns
            // false, so an empty result gives an empty collection.
            while (reader.Read())
                KeyOpinionLeaderActivitys.Add(PopulateSingleFromDataReader(reader, true));

            return KeyOpinionLeaderActivitys;
        }

        #endregion
    }
}
