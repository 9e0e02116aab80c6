using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;


namespace Base.Data.DataAccess.Generated
{
	public class CDAEventBase
	{
        /// <summary>
        /// Implementation of Save for CEvent
        /// </summary>
        public virtual CEEvent Save(int AuthUserID, CEEvent Event, CConnectionTx cnnTx)
        {
            //Create the connection to the database, create the command, and set the stored procedure.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            // The commit, rollback and close below are all issued on the object returned by
            // GetConnectionTx, so every step of this method shares one connection and transaction.
            try {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_Save", cnnTx);
                //Set up the database parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Event_ID is InputOutput so that the procedure can return the key it assigns; its
                // value is read back into the entity after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event.EventID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Event.Name, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Start_Date", Event.StartDate, SqlDbType.DateTime));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@End_Date", Event.EndDate, SqlDbType.DateTime));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", Event.Description, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Venue", Event.Venue, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", Event.UserID, SqlDbType.Int));
                // Transaction_ID is also round-tripped, and the value returned by the procedure
                // replaces the one on the entity, so a later Delete sends what this Save produced.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Event.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                //Execute the query and populate the parameter variables that are I/O with their values.
                CDataCommon.ExecuteNonQuery(cmd);
                // Output values are only readable after ExecuteNonQuery has finished; ForceInt
                // turns whatever the procedure left in the parameter into an int.
                Event.EventID = CLibraryUtils.ForceInt(cmd.Parameters["@Event_ID"].Value);
                Event.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

                //Commit any changes to the database if it was not passed in as a transaction;
                //otherwise, the commit will be committed later in the stack trace.
                cnnTx.Commit();
            }
            catch (Exception e){
                //If there is a problem, rollback any changes to the database and rethrow the exception.
                cnnTx.Rollback();
                throw e;
            }
            finally {
                //Finally, close the connection.
                cnnTx.Close();
            }
            // Event is returned only after a successful commit; on failure the exception is
            // rethrown and the entity may already hold no updated key.
            return Event;
        }

        /// <summary>
        /// Implementation of Delete for CEvent
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEvent Event, CConnectionTx cnnTx)
        {
            //Create the connection to the database, create the command, and set the stored procedure.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_Delete", cnnTx);

                //Set up the database parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The entity's Transaction_ID is passed to the delete procedure as a plain input
                // alongside the key.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Event.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event.EventID, SqlDbType.Int));

                //Execute the query and commit the changes, if any were made.
                CDataCommon.ExecuteNonQuery(cmd);
                cnnTx.Commit();
            }
            catch (Exception e) {
                //If there is a problem, rollback any changes to the database and rethrow the exception.
                cnnTx.Rollback();
                throw e;
            }
            finally {
                 //Finally, close the connection.
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Deletes a collection of CEvent within a single transaction, so that
        /// either all of them are deleted or, if one deletion fails, none are.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEvents Events, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                // Every delete runs on the same transaction and nothing is committed until the
                // loop ends, so a failure on any item rolls back the items already deleted. An
                // empty collection still reaches Commit with no commands run.
                foreach (CEEvent Event in Events) {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_Delete", cnnTx);

                    //Set up the database parameters
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Event.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event.EventID, SqlDbType.Int));

                    //Execute the query.
                    CDataCommon.ExecuteNonQuery(cmd);

                }

                // The single commit after the loop is what makes the whole collection succeed or
                // fail as one unit.
                cnnTx.Commit();
            }
            catch (Exception e) {
                //If there is a problem, rollback any changes to the database and rethrow the exception.
                cnnTx.Rollback();
                throw e;
            }
            finally {
                //Finally, close the connection.
                cnnTx.Close();
            }
        }


        public virtual CEEvent GetByPrimaryKey(
            int AuthUserID,
            int Event_ID
        )
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }


        public virtual CEEvents GetByForeignKey(
            int AuthUserID,
            int? User_ID,
            string Search,
            int IsNameSearch,
            enColEvent SortColumn,
            bool SortAscending,
            int PageSize,
            int PageNum
        )
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsNameSearch", IsNameSearch, SqlDbType.Int));
            // The sort column enum is passed as its integer value, so its numbering must match
            // what the procedure expects.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // NumItems starts at 0 and is InputOutput so the procedure can report the total match
            // count, which may exceed the page returned.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int,
                ParameterDirection.InputOutput));
            CEEvents items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // The output is read after ExecuteSafeDataReader returns; NumItems then carries the
            // total across all pages, not the number of rows in this page.
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return items;
        }


        public virtual CEEvents GetSearchByForeignKey(
            int AuthUserID,
            int? User_ID,
            string Search,
            int IsNameSearch,
            string Keyword,
            int PageSize,
            int PageNum,
            enColEvent SortColumn,
            bool SortAscending
        )
        {
            // The raw keyword is passed through ParseSQLSearchText before it is sent, so the
            // procedure receives the translated form rather than user input as typed.
            string TranslatedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsNameSearch", IsNameSearch, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", TranslatedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int,
                ParameterDirection.InputOutput));
            CEEvents items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return items;
        }


        public virtual CEEvents GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }


        public virtual CEEvents GetSearch(
            int AuthUserID,
            string Keyword,
            int PageSize,
            int PageNum
        )
        {
            string TranslatedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", TranslatedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int,
                ParameterDirection.InputOutput));
            CEEvents items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return items;
        }


        public virtual CEEvents GetSearchTop(
            int AuthUserID,
            string Keyword,
            int TopNum
        )
        {
            string TranslatedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Event_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", TranslatedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CEEvent PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // This base implementation always returns null.
            return null;
        }

        public virtual CEEvents PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEEvent>)
            {
                var queryAction = (IQueryAction<CEEvent>)action;
                // SelectFrom is set from a fresh CEEvent before ToSQL is called, so the generated
                // text always selects from this entity's source.
                queryAction.SelectFrom = new CEEvent().DBSelectFrom;
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The command is switched to text because the query is built at run time
                    // instead of naming a stored procedure.
                    cmd.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is set, the admin user's ID replaces the caller's
                    // as @Auth_User_ID, so the query runs with admin scope.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in queryAction.Params)
                    {
                        // Each action parameter is bound by name with its own type, keeping values
                        // out of the SQL text built by ToSQL.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEEvents items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // Dynamic queries return no separate total, so NumItems is simply the number
                    // of rows read.
                    items.NumItems = items.Count;
                    return items;
                }
                catch (Exception ex)
                {
                    // Errors are reported by email with the exception and the generated SQL, then
                    // rethrown so the caller can tell a failure from no matches.
                    CUtils.SendEmail(
                        "developer@company.example",
                        "developer@company.example",
                        "",
                        "Dynamic SQL Error",
                        ex.ToString() + "<br/><br/>" + queryAction.ToSQL(),
                        true
                    );
                    throw;
                }
            }
            // Actions that are not IQueryAction of CEEvent end here with an empty collection
            // rather than null.
            return new CEEvents();
        }


        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This base implementation always returns null.
            return null;
        }


        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This base implementation always returns null.
            return null;
        }


        /// <summary>
        /// Used to populate a single Event from a SqlDataReader.
        /// </summary>
        public virtual CEEvent PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// This method is needed for loops within the populate functions, and can 
        /// suppress the reading step.
        /// </summary>
        public virtual CEEvent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            //Passing null lets the hook method create a new CEEvent.
            //This will allow child objects to reuse the populate methods without
            //rewriting code.
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        /// <summary>
        /// Hook method needed to allow us to call 
        /// a child's population method while allowing all child properties to be set at once.
        /// If null is passed in, then a new CEvent is created.
        /// </summary>
        public virtual CEEvent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEEvent Event)
        {
            //If we are not going to suppress the read step and there is
            //no data, then return a null CEEvent.
            if (!suppressRead) {
                // With suppressRead false this Read consumes the first row, so a caller wanting a
                // single record gets null when the result set is empty rather than an exception.
                if (!reader.Read())
                    return null;
            }

            if (Event == null) {
                // A bare instance is created as the extended type so callers receive CEEventExt
                // even through the base populate chain; a caller that passes its own object keeps
                // its runtime type.
                Event = new CEEventExt();
            }

            Event.EventID = (int)reader["Event_ID"];
            Event.Name = (string)reader["Name"];
            Event.StartDate = (DateTime)reader["Start_Date"];
            Event.EndDate = (DateTime)reader["End_Date"];
            Event.Description = (string)reader["Description"];
            Event.Venue = (string)reader["Venue"];
            // The nullable casts here only hold if the reader hands back null for database nulls;
            // the non-nullable casts above require those columns never to be null.
            Event.UserID = (int?)reader["User_ID"];
            Event.TransactionID = (int?)reader["Transaction_ID"];
            Event.DateAdded = (DateTime)reader["Date_Added"];
            Event.DateModified = (DateTime)reader["Date_Modified"];
            Event.UpdatedBy = (int?)reader["Updated_By"];
            return Event;
        }

        /// <summary>
        /// Used to populate a collection of a CEvent from a SqlDataReader.
        /// </summary>
        public virtual CEEvents PopulateFromDataReader(CSafeDataReader reader)
        {
            // A reader over a stored procedure reports -1 for RecordsAffected, so this
            // short-circuit returns an empty collection only when the reported count is exactly
            // zero; a -1 still falls through to the read loop.
            if (reader.RecordsAffected == 0)
                return new CEEvents();
            CEEvents collection = new CEEvents();

            while (reader.Read()) {
                // suppressRead is true because the while condition has already advanced the
                // reader; passing false would skip every other row.
                collection.Add(PopulateSingleFromDataReader(reader, true));
            }
            return collection;
        }
    }
}
