using System;
using System.Net.Mail;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Summary description for CDAUserEditorAnnouncement.
    /// </summary>
    public class CDAUserEditorAnnouncementBase
    {
        #region Save Method
        /// <summary>
        /// Saves one viewed-announcement record in its own transaction and returns the same
        /// instance it was given, with TransactionID updated. Commit, Rollback and Close all act on
        /// the object GetConnectionTx returns, so a connection passed in is committed and closed
        /// here too.
        /// </summary>
        public virtual CEUserEditorAnnouncement Save(int AuthUserID, CEUserEditorAnnouncement UserEditorAnnouncement, CConnectionTx cnnTx)
        {
            //Create the new database connection only if one was not passed in.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                //Create the SQL command object with the stored procedure name
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_Save", cnnTx);

                //Create a parameter for each paramater in the stored procedure
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserEditorAnnouncement.UserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", UserEditorAnnouncement.AnnouncementID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Viewed", UserEditorAnnouncement.IsViewed, SqlDbType.Bit));
                // InputOutput lets the procedure receive the current TransactionID and send back
                // the value stored with the row.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserEditorAnnouncement.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                //Execute the query
                CDataCommon.ExecuteNonQuery(cmd);

                //Refresh the business entity with the new values from the query results.
                UserEditorAnnouncement.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

                // Commit runs only after the output parameter is read; a failure in either step
                // rolls back the save.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs on success and failure alike, so the connection object cannot be
                // reused after this call.
                cnnTx.Close();
            }

            return UserEditorAnnouncement;
        }
        #endregion

        #region Delete Method
        /// <summary>
        /// Deletes a single record by user and announcement, sending the entity's TransactionID
        /// along with the keys.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEUserEditorAnnouncement UserEditorAnnouncement, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                //Create the SQL command object with the stored procedure name.
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserEditorAnnouncement.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserEditorAnnouncement.UserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", UserEditorAnnouncement.AnnouncementID, SqlDbType.Int));

                //Execute the query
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
        /// All deletes in the collection share one transaction. If any row fails, every delete
        /// already made is rolled back. An empty collection runs no command and only commits.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEUserEditorAnnouncements UserEditorAnnouncements, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // A new command is built for each item, so no parameter values carry over between
                // rows.
                foreach (CEUserEditorAnnouncement UserEditorAnnouncement in UserEditorAnnouncements)
                {
                    //Create the SQL command object with the stored procedure name.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserEditorAnnouncement.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserEditorAnnouncement.UserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", UserEditorAnnouncement.AnnouncementID, SqlDbType.Int));

                    //Execute the query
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

        #region Get By Primary Keys
        /// <summary>
        /// Runs without a transaction. It returns null when the procedure yields no row, because
        /// PopulateSingleFromDataReader returns null when its first Read fails.
        /// </summary>
        public virtual CEUserEditorAnnouncement GetByPrimaryKey(int AuthUserID, int User_ID, int Announcement_ID)
        {
            //Create the SQL command object with the stored procedure name
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_GetByPrimaryKey");

            //Create a parameter for each paramater in the stored procedure
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", Announcement_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }
        #endregion

        #region Get By Foreign Keys
        /// <summary>
        /// Returns one sorted page of records matching the user and announcement keys. NumItems
        /// holds the total match count across all pages, not the size of this page.
        /// </summary>
        public virtual CEUserEditorAnnouncements GetByForeignKey(int AuthUserID, int User_ID, int Announcement_ID, enColUserEditorAnnouncement SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            //Create the SQL command object with the stored procedure name
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_GetByForeignKey");

            //Create a parameter for each paramater in the stored procedure
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", Announcement_ID, SqlDbType.Int));
            // The sort column enum is sent as its integer value, so the enum numbering must match
            // what the procedure expects.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));

            //Enter paging paramaters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

            //This parameter returns the total number of matching records
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // NumItems is read only after ExecuteSafeDataReader returns. ADO.NET fills output
            // parameters only once the reader is closed, so moving the read earlier gives a stale
            // value.
            CEUserEditorAnnouncements UserEditorAnnouncements = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            UserEditorAnnouncements.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return UserEditorAnnouncements;
        }
        /// <summary>
        /// The same as GetByForeignKey, with an added full-text keyword filter.
        /// </summary>
        public virtual CEUserEditorAnnouncements GetSearchByForeignKey(int AuthUserID, int User_ID, int Announcement_ID, string Keyword, int PageSize, int PageNum, enColUserEditorAnnouncement SortColumn, bool SortAscending)
        {
            //Clean Keyword of characters not accepted by Full-Text Search
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            //Create the SQL command object with the stored procedure name
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_GetSearchByForeignKey");

            //Create a parameter for each paramater in the stored procedure
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", Announcement_ID, SqlDbType.Int));
            // The keyword sent here is the cleaned one from ParseSQLSearchText, not the caller's
            // original text.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));

            //Enter paging paramaters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            //This parameter returns the total number of matching records
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEUserEditorAnnouncements UserEditorAnnouncements = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            UserEditorAnnouncements.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return UserEditorAnnouncements;
        }
        #endregion

        #region Get All Rows
        /// <summary>
        /// Returns every row in one collection with no paging. NumItems is not set here.
        /// </summary>
        public virtual CEUserEditorAnnouncements GetAll(int AuthUserID)
        {
            //Create the SQL command object with the stored procedure name
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_GetAll");

            //Create a parameter for each paramater in the stored procedure
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }
        #endregion

        #region SearchAll method
        /// <summary>
        /// Keyword search over all records. Each call returns one page, and the total match count
        /// is in NumItems.
        /// </summary>
        public virtual CEUserEditorAnnouncements GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            //Clean Keyword of characters not accepted by Full-Text Search
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            //Create the SQL command object with the stored procedure name.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_GetSearch");

            //Enter search paramaters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));

            //Enter paging paramaters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

            //This parameter returns the total number of matching records
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEUserEditorAnnouncements UserEditorAnnouncements = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            UserEditorAnnouncements.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return UserEditorAnnouncements;
        }
        #endregion

        #region SearchTop method
        /// <summary>
        /// Returns at most TopNum matches. There is no paging and no total count.
        /// </summary>
        public virtual CEUserEditorAnnouncements GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            //Clean Keyword of characters not accepted by Full-Text Search
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            //Create the SQL command object with the stored procedure name.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_EditorAnnouncement_GetSearchTop");

            //Enter search paramaters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }
        #endregion

        #region PerformActionSingle
        /// <summary>
        /// Always returns null for any action.
        /// </summary>
        public virtual CEUserEditorAnnouncement PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }
        #endregion

        #region PerformActionMultiple
        /// <summary>
        /// Runs a query action as dynamic SQL text. Actions of any other type get an empty
        /// collection.
        /// </summary>
        public virtual CEUserEditorAnnouncements PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEUserEditorAnnouncement>)
            {
                IQueryAction<CEUserEditorAnnouncement> queryAction = (IQueryAction<CEUserEditorAnnouncement>)action;

                // SelectFrom must be set before ToSQL is called, because the generated SQL uses
                // it.
                queryAction.SelectFrom = new CEUserEditorAnnouncement().DBSelectFrom;
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    cmd.CommandType = CommandType.Text;

                    // When the action ignores user permission, the admin user ID is sent in place
                    // of the caller's ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    foreach (CSQLParam param in queryAction.Params)
                    {
                        // Caller values are passed only as parameters. The SQL text itself comes
                        // from ToSQL.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEUserEditorAnnouncements UserEditorAnnouncements = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // There is no count output parameter here, so NumItems is set to the number of
                    // rows returned.
                    UserEditorAnnouncements.NumItems = UserEditorAnnouncements.Count;

                    return UserEditorAnnouncements;
                }
                catch (Exception ex)
                {
                    // Failures are e-mailed with the exception and the SQL text in an HTML body
                    // and are then rethrown. The caller then receives the exception, so a failed
                    // query is not mistaken for a query with no matches.
                    CUtils.SendEmail("dev-alerts@company.example", "dev-alerts@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null);
                    throw;
                }
            }
            // Callers get an empty collection rather than null for unsupported actions.
            return new CEUserEditorAnnouncements();
        }
        #endregion

        #region PerformCustomServiceActionSingle

        /// <summary>
        /// Always returns null. The connection argument is not used.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        #region PerformCustomServiceActionMultiple
        /// <summary>
        /// Always returns null. The connection argument is not used.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        #region Populate Methods
        /// <summary>
        /// Returns a fully populated business object using the current record from the Data Reader.
        /// After calling this method, the reader will have advanced to next row in the reader.
        /// </summary>
        /// <param name="reader">The reader object currently open and pointed to a row of the User_EditorAnnouncement table in the database.</param>
        /// <returns>A UserEditorAnnouncement object populated with information from the current row of the User_EditorAnnouncement table.</returns>
        public virtual CEUserEditorAnnouncement PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Reads the next row itself before mapping it.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// This method is a overload of PopulateSingleFromDataReader, which includes a flag "suppressRead" to specify whether or not the data reader is read
        /// </summary>
        /// <param name="reader">The reader object currently open and pointed to a row of the User_EditorAnnouncement table in the database.</param>
        /// <param name="suppressRead">If true the Reader will not be read, otherwise it will be read (use false in this case).</param>
        /// <returns>A UserEditorAnnouncement object populated with information from the current row of the User_EditorAnnouncement table.</returns>
        public virtual CEUserEditorAnnouncement PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // With suppressRead true, the caller must already have advanced the reader onto a row.
            // With false, null means the reader had no further rows.
            if (!suppressRead && !reader.Read())
            {
                return null;
            }

            // The extended entity type is created, so callers receive CEUserEditorAnnouncementExt
            // instances typed as the base entity.
            CEUserEditorAnnouncement UserEditorAnnouncement = new CEUserEditorAnnouncementExt();

            //Regular properties
            UserEditorAnnouncement.UserID = (int)reader["User_ID"];
            UserEditorAnnouncement.AnnouncementID = (int)reader["Announcement_ID"];

            //Complex Properties
            UserEditorAnnouncement.UserID = (int)reader["User_ID"];
            UserEditorAnnouncement.AnnouncementID = (int)reader["Announcement_ID"];
            UserEditorAnnouncement.IsViewed = (bool)reader["Is_Viewed"];
            // TransactionID and Updated_By are cast to nullable int, while the other columns are
            // cast directly to their value types.
            UserEditorAnnouncement.TransactionID = (int?)reader["Transaction_ID"];
            UserEditorAnnouncement.DateAdded = (DateTime)reader["Date_Added"];
            UserEditorAnnouncement.DateModified = (DateTime)reader["Date_Modified"];
            UserEditorAnnouncement.UpdatedBy = (int?)reader["Updated_By"];
            // Announcement_ID_Name is a column produced by the procedure for display. Every
            // procedure whose rows reach this method must return it, or mapping fails.
            UserEditorAnnouncement.AnnouncementIDName = (string)Convert.ChangeType(reader["Announcement_ID_Name"], typeof(string));

            return UserEditorAnnouncement;
        }

        /// <summary>
        /// Populates a new UserEditorAnnouncements collection from the Reader provided
        /// </summary>
        /// <param name="reader">The open reader returned from the database call (stored procedure must return rows from User_EditorAnnouncement)</param>
        /// <returns>A UserEditorAnnouncements containing one item for each row in the reader.</returns>
        public virtual CEUserEditorAnnouncements PopulateFromDataReader(CSafeDataReader reader)
        {
            // Only an exact 0 short-circuits. Any other RecordsAffected value, including a
            // negative one, goes on to the read loop.
            if (reader.RecordsAffected == 0)
            {
                return new CEUserEditorAnnouncements();
            }

            CEUserEditorAnnouncements UserEditorAnnouncementCol = new CEUserEditorAnnouncements();

            while (reader.Read())
            {
                // suppressRead is true because the loop's Read has already moved to the row;
                // reading again would skip every other row.
                UserEditorAnnouncementCol.Add(PopulateSingleFromDataReader(reader, true));
            }

            return UserEditorAnnouncementCol;
        }
        #endregion
    }
}
