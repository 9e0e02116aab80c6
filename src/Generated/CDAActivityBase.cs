/*
 * Maps Activity rows to CEActivity entities through named stored procedures, plus one path that
 * runs SQL text built by a query action. The writes (save, single delete and batch delete) run
 * their commands on the CConnectionTx returned by GetConnectionTx. They commit on success, roll
 * back on any exception, and call Close on both paths. The reads put the caller's user ID first,
 * pass the command to CDataCommon.ExecuteSafeDataReader, and let the Populate methods turn rows
 * into entities. The paged reads then copy the @NumItems output into the list, and the Populate
 * overloads chain down to one method that holds all row-to-field mapping.
 */
namespace Base.Data.DataAccess.Generated
{
    using Base.Business.Entities;
    using Base.Data.DataAccess;
    using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;

    /// <summary>
    /// Every public member is virtual, so a derived class can replace one operation and inherit the
    /// rest.
    /// </summary>
    public class CDAActivityBase
    {
        /// <summary>
        /// Sends one activity to gsp_Activity_Save and writes the IDs that come back onto the same
        /// object it returns. Activity_ID and Transaction_ID are InputOutput, so the current values
        /// go in and whatever the procedure leaves in them comes out. ForceInt maps a missing or
        /// non-numeric result to 0, so a null Transaction_ID output gives TransactionID = 0 rather
        /// than null.
        /// </summary>
        public virtual CEActivity Save(int AuthUserID, CEActivity Activity, CConnectionTx cnnTx)
        {
            // From here on the method uses the object that GetConnectionTx returns, not
            // necessarily the argument, and Commit, Rollback and Close all act on that object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_Save", cnnTx);
                command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity.ActivityID, SqlDbType.Int, ParameterDirection.InputOutput));
                command.Parameters.Add(CDataCommon.CreateParameter("@Name", Activity.Name, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@Start_Date", Activity.StartDate, SqlDbType.DateTime));
                command.Parameters.Add(CDataCommon.CreateParameter("@End_Date", Activity.EndDate, SqlDbType.DateTime));
                command.Parameters.Add(CDataCommon.CreateParameter("@Description", Activity.Description, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@Venue", Activity.Venue, SqlDbType.VarChar));
                command.Parameters.Add(CDataCommon.CreateParameter("@User_ID", Activity.UserID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Activity.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(command);
                // Output values are read only after ExecuteNonQuery has returned, because before
                // that the parameters still hold the input values.
                Activity.ActivityID = CLibraryUtils.ForceInt(command.Parameters["@Activity_ID"].Value, 0);
                Activity.TransactionID = new int?(CLibraryUtils.ForceInt(command.Parameters["@Transaction_ID"].Value, 0));
                // Commit comes after both IDs are copied, so an exception anywhere above skips it
                // and goes to the rollback.
                cnnTx.Commit();
            }
            catch (Exception exception)
            {
                // Rolls back first, then rethrows the caught exception so the caller still sees
                // the failure.
                cnnTx.Rollback();
                throw exception;
            }
            finally
            {
                // Runs on success and on failure, after Commit or Rollback has already been
                // called.
                cnnTx.Close();
            }
            return Activity;
        }

        /// <summary>
        /// Deletes one activity by its ID and passes the entity's TransactionID with it; unlike
        /// Save, nothing is read back from the command.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEActivity Activity, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_Delete", cnnTx);
                command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Activity.TransactionID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity.ActivityID, SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(command);
                cnnTx.Commit();
            }
            catch (Exception exception)
            {
                cnnTx.Rollback();
                throw exception;
            }
            finally
            {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Deletes every activity in the list under one connection/transaction. Each item gets its
        /// own command, and a single Commit follows the loop, so an exception on, for example, the
        /// third item rolls back the first two as well. An empty list issues no command and goes
        /// straight to Commit.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEActivitys Activitys, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEActivity activity in Activitys)
                {
                    SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_Delete", cnnTx);
                    command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", activity.TransactionID, SqlDbType.Int));
                    command.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", activity.ActivityID, SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(command);
                }
                cnnTx.Commit();
            }
            catch (Exception exception)
            {
                cnnTx.Rollback();
                throw exception;
            }
            finally
            {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Returns null when the procedure yields no row, because PopulateSingleFromDataReader
        /// returns null when its Read finds nothing; no connection/transaction argument is taken
        /// here.
        /// </summary>
        public virtual CEActivity GetByPrimaryKey(int AuthUserID, int Activity_ID)
        {
            SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_GetByPrimaryKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEActivity>(command, new Func<CSafeDataReader, CEActivity>(this.PopulateSingleFromDataReader));
        }

        /// <summary>
        /// Returns one page of activities filtered by user, search text and the IsNameSearch flag,
        /// sorted by the given column. A null User_ID is passed through as is, and the enum
        /// SortColumn is sent as an Int parameter.
        /// </summary>
        public virtual CEActivitys GetByForeignKey(int AuthUserID, int? User_ID, string Search, int IsNameSearch, enColActivity SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_GetByForeignKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@IsNameSearch", IsNameSearch, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // InputOutput count that starts at 0; it is read only after the reader call has
            // finished, and ForceInt turns a missing value into 0.
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEActivitys entitys = CDataCommon.ExecuteSafeDataReader<CEActivitys>(command, new Func<CSafeDataReader, CEActivitys>(this.PopulateFromDataReader));
            entitys.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);
            return entitys;
        }

        /// <summary>
        /// Takes the same filters as GetByForeignKey plus a keyword, which first goes through
        /// CUtils.ParseSQLSearchText. The argument order differs from GetByForeignKey: paging comes
        /// before sorting here.
        /// </summary>
        public virtual CEActivitys GetSearchByForeignKey(int AuthUserID, int? User_ID, string Search, int IsNameSearch, string Keyword, int PageSize, int PageNum, enColActivity SortColumn, bool SortAscending)
        {
            string keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_GetSearchByForeignKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@IsNameSearch", IsNameSearch, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEActivitys entitys = CDataCommon.ExecuteSafeDataReader<CEActivitys>(command, new Func<CSafeDataReader, CEActivitys>(this.PopulateFromDataReader));
            entitys.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);
            return entitys;
        }

        public virtual CEActivitys GetAll(int AuthUserID)
        {
            SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_GetAll");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEActivitys>(command, new Func<CSafeDataReader, CEActivitys>(this.PopulateFromDataReader));
        }

        public virtual CEActivitys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string str = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_GetSearch");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", str, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEActivitys entitys = CDataCommon.ExecuteSafeDataReader<CEActivitys>(command, new Func<CSafeDataReader, CEActivitys>(this.PopulateFromDataReader));
            entitys.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);
            return entitys;
        }

        /// <summary>
        /// Keyword search limited by TopNum, with no paging and no count output.
        /// </summary>
        public virtual CEActivitys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string str = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand command = CDataCommon.GetNewCommand("gsp_Activity_GetSearchTop");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", str, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEActivitys>(command, new Func<CSafeDataReader, CEActivitys>(this.PopulateFromDataReader));
        }

        /// <summary>
        /// Returns null for any action.
        /// </summary>
        public virtual CEActivity PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Runs a dynamic query only when the action is an IQueryAction&lt;CEActivity&gt;; any
        /// other action gets an empty list.
        /// </summary>
        public virtual CEActivitys PerformActionMultiple(int AuthUserID, IServiceAction action)
        {

            if (action is IQueryAction<CEActivity>)
            {
                IQueryAction<CEActivity> actionDyn = (IQueryAction<CEActivity>)action;

                // The action's SelectFrom is set from a fresh entity's DBSelectFrom before ToSQL
                // is called, so the generated text selects from the Activity source.
                actionDyn.SelectFrom = new CEActivity().DBSelectFrom;

                try
                {
                    SqlCommand cmdDyn = CDataCommon.GetNewCommand(actionDyn.ToSQL());
                    // The command text is the SQL that the action produced, so the command type is
                    // Text and not stored procedure.
                    cmdDyn.CommandType = CommandType.Text;

                    // When the action sets IgnoreUserPermission, the admin user ID from CDAUser
                    // replaces the caller's ID.
                    cmdDyn.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (actionDyn.IgnoreUserPermission) ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));

                    // Each action parameter is bound with its own name, value and type after
                    // @Auth_User_ID.
                    foreach (CSQLParam param in actionDyn.Params)
                    {
                        cmdDyn.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEActivitys itemsDyn = CDataCommon.ExecuteSafeDataReader(cmdDyn, PopulateFromDataReader);
                    // There is no count output here, so NumItems is simply the number of rows
                    // returned; for example, 12 rows give NumItems = 12.
                    itemsDyn.NumItems = itemsDyn.Count;
                    return itemsDyn;
                }
                catch (Exception ex)
                {
                    // A failure mails the exception together with the SQL text, and is then
                    // rethrown to the caller.
                    CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + actionDyn.ToSQL(), true, null, "");
                    throw;
                }
            }
            return new CEActivitys();
        }

        /// <summary>
        /// Returns null for any action and does not use the connection/transaction.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any action and does not use the connection/transaction.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Advances the reader itself and returns null when no row remains.
        /// </summary>
        public virtual CEActivity PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return this.PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Pass suppressRead = true when the caller has already advanced the reader, as the loop in
        /// PopulateFromDataReader does.
        /// </summary>
        public virtual CEActivity PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            return this.PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        /// <summary>
        /// Fills the given entity, or a new CEActivityExt when none is passed, from the current
        /// row. With suppressRead false it calls Read once first, and a false result returns null
        /// without creating an entity.
        /// </summary>
        public virtual CEActivity PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEActivity Activity)
        {
            if (!suppressRead && !reader.Read())
            {
                return null;
            }
            if (Activity == null)
            {
                Activity = new CEActivityExt();
            }
            // Columns are read by name, so every procedure and the DBSelectFrom query that feed
            // this method must return these column names.
            Activity.ActivityID = (int)reader["Activity_ID"];
            Activity.Name = (string)reader["Name"];
            Activity.StartDate = (DateTime)reader["Start_Date"];
            Activity.EndDate = (DateTime)reader["End_Date"];
            Activity.Description = (string)reader["Description"];
            Activity.Venue = (string)reader["Venue"];
            Activity.UserID = (int?)reader["User_ID"];
            Activity.TransactionID = (int?)reader["Transaction_ID"];
            Activity.DateAdded = (DateTime)reader["Date_Added"];
            Activity.DateModified = (DateTime)reader["Date_Modified"];
            Activity.UpdatedBy = (int?)reader["Updated_By"];
            return Activity;
        }

        /// <summary>
        /// Builds a list from all remaining rows; when the reader reports RecordsAffected == 0, it
        /// returns an empty list without calling Read.
        /// </summary>
        public virtual CEActivitys PopulateFromDataReader(CSafeDataReader reader)
        {
            if (reader.RecordsAffected == 0)
            {
                return new CEActivitys();
            }
            CEActivitys activitys = new CEActivitys();
            while (reader.Read())
            {
                // suppressRead is true because the while condition has already moved the reader
                // onto this row.
                activitys.Add(this.PopulateSingleFromDataReader(reader, true));
            }
            return activitys;
        }
    }
}
