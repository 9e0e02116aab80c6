using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;


namespace Base.Data.DataAccess.Generated
{
    ///<summary>
    ///This class is used to connect to the database to perform CRUD methods
    ///for the CEStudyUser object in the database.
    ///</summary>
    
	public class CDAStudyUserBase
	{


        ///<summary>
        ///This method inserts/updates a CEStudyUser object in the database.
        ///</summary>
        public virtual CEStudyUser Save(
            int AuthUserID,
            CEStudyUser StudyUser,
            CConnectionTx cnnTx)
        {
            // GetConnectionTx supplies the connection and transaction to use. Commit, Rollback and
            // Close below always act on that object, including when the caller passed one in.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_Save", cnnTx))
                {
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyUser.StudyID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", StudyUser.UserID, SqlDbType.Int));
                    // Transaction_ID is sent in and read back from the procedure. The value it
                    // returns is written onto the entity after the call.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyUser.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                    CDataCommon.ExecuteNonQuery(cmd);
                    
                    // ForceInt converts the returned value, which may be DBNull, to an int before
                    // storing it on the entity.
                    StudyUser.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);
                }

                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                // Rollback runs before the exception is thrown again, so a failed save leaves no
                // partial change in the transaction.
                throw ex;
            }
            finally
            { cnnTx.Close(); }

            return StudyUser;
        }


        ///<summary>
        ///This method deletes an existing CEStudyUser object in the database.
        ///</summary>
        public virtual void Delete(
            int AuthUserID,
            CEStudyUser StudyUser,
            CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_Delete", cnnTx))
                {
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyUser.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyUser.StudyID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", StudyUser.UserID, SqlDbType.Int));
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
            { cnnTx.Close(); }
        }

        ///<summary>
        ///This method deletes a list of existing CEStudyUser objects in the database.
        ///</summary>
        public virtual void Delete(
            int AuthUserID,
            CEStudyUsers StudyUsers,
            CConnectionTx cnnTx)
        {
            // Every row in the list is deleted in one transaction. If any delete fails, the whole
            // list is rolled back.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                //go through each item and delete it from the database
                foreach (CEStudyUser StudyUser in StudyUsers)
                {
                    using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_Delete", cnnTx))
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyUser.TransactionID, SqlDbType.Int));
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyUser.StudyID, SqlDbType.Int));
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", StudyUser.UserID, SqlDbType.Int));
                        CDataCommon.ExecuteNonQuery(cmd);
                        
                    }
                }
                // The commit runs once, after the loop. An empty list commits without running any
                // command.
                cnnTx.Commit();
                            
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            { cnnTx.Close(); }

        }

        ///<summary>
        ///This method returns one CEStudyUser object from the database that 
        ///has the specified primary key.
        ///</summary>
        public virtual CEStudyUser GetByPrimaryKey(
            int AuthUserID,
            int Study_ID,
            int User_ID)
        {
            using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_GetByPrimaryKey"))
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));

                // Returns null when the key matches no row, because the single-row reader returns
                // null when Read finds nothing.
                return CDataCommon.ExecuteSafeDataReader<CEStudyUser>(cmd, PopulateSingleFromDataReader);

            }
        }

        ///<summary>
        ///This method returns one page (as a CEStudyUsers collection) of CEStudyUser objects from the database 
        ///that have a specific Foreign Key ID value that match the passed value and passed filterID.
        ///If the PageSize and PageNum parameters are set to zero, the entire list will be returned if the filterID is an empty string.
        ///The FilterID is implemented in the database to have a specific customized filter specified
        ///in a stored procedure.  This method allows the filterID to be passed to the database.
        ///</summary>
        public virtual CEStudyUsers GetByForeignKey(
            int AuthUserID,
            int Study_ID,
            int User_ID,
            string FilterID,
            enColStudyUser SortColumn,
            bool SortAscending,
            int PageSize,
            int PageNum)
        {
            using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_GetByForeignKey"))
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
                // FilterID selects a filter defined in the stored procedure. As the summary says,
                // page size and number of zero with an empty filter return the whole list.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
                // @NumItems starts at zero and is filled in by the procedure with the total match
                // count, which can be larger than the rows on this page.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

                CEStudyUsers items = CDataCommon.ExecuteSafeDataReader<CEStudyUsers>(cmd, PopulateFromDataReader);
                // This is read only after ExecuteSafeDataReader returns, because ADO.NET fills
                // output parameters only once the reader is closed.
                items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
                return items;
            }
        }

        ///<summary>
        ///This method queries for all CEStudyUser records that match the keyword parameter
        ///that have a certain specific Foreign Key.
        ///and returns that list as a CEStudyUsers collection with paging set by the PageSize and PageNum parameters.
        ///</summary>
        public virtual CEStudyUsers GetSearchByForeignKey(
            int AuthUserID,
            int Study_ID,
            int User_ID,
            string FilterID,
            string Keyword,
            int PageSize,
            int PageNum,
             enColStudyUser SortColumn,
            bool SortAscending)
        {
            // The keyword is passed through ParseSQLSearchText before it is sent, so the procedure
            // receives the parsed text and not the raw input.
            string Keyword1 = CUtils.ParseSQLSearchText(Keyword);
            using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_GetSearchByForeignKey"))
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword1, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

                CEStudyUsers items = CDataCommon.ExecuteSafeDataReader<CEStudyUsers>(cmd, PopulateFromDataReader);
                // As in GetByForeignKey, NumItems holds the total match count rather than the size
                // of this page.
                items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
                return items;
                
            }
        }

        ///<summary>
        ///This method returns a collection of all CEStudyUser objects from the database.
        ///</summary>
        public virtual CEStudyUsers GetAll(
            int AuthUserID)
        {
            using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_GetAll"))
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

                return CDataCommon.ExecuteSafeDataReader<CEStudyUsers>(cmd, PopulateFromDataReader);
            }
        }

        ///<summary>
        ///This method queries for all CEStudyUser records that match the keyword parameter
        ///and returns that list as a CEStudyUsers collection with paging set by the PageSize and PageNum parameters.
        ///</summary>
        public virtual CEStudyUsers GetSearch(
            int AuthUserID,
            string Keyword,
            int PageSize,
            int PageNum)
        {
            string Keyword1 = CUtils.ParseSQLSearchText(Keyword);
            using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_GetSearch"))
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword1, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
                
                CEStudyUsers items = CDataCommon.ExecuteSafeDataReader<CEStudyUsers>(cmd, PopulateFromDataReader);
                items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
                return items;
            }
        }

        ///<summary>
        ///This method queries for the top X number of CEStudyUser records that match the keyword parameter
        ///and returns that list as a CEStudyUsers collection.
        ///</summary>
        public virtual CEStudyUsers GetSearchTop(
            int AuthUserID, 
            string Keyword,
            int TopNum)
        {
            string Keyword1 = CUtils.ParseSQLSearchText(Keyword);
            using (SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_User_GetSearchTop"))
            {
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword1, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
                
                // No count comes back here, so NumItems is left as the collection sets it.
                return CDataCommon.ExecuteSafeDataReader<CEStudyUsers>(cmd, PopulateFromDataReader);

            }
        }

        public virtual CEStudyUser PerformActionSingle(
            int AuthUserID,
            IServiceAction action)
        {
            return null;
        }

        ///<summary>
        /// This method queries for a CEStudyUsers based on the Query passed to it.
        ///</summary>
        public virtual CEStudyUsers PerformActionMultiple(
            int AuthUserID,
           IServiceAction action)
        {
            // Only query actions are run. Any other action falls through and gets an empty
            // collection.
            if (action is IQueryAction<CEStudyUser>)
            {
                IQueryAction<CEStudyUser> query = (IQueryAction<CEStudyUser>)action;
                // The select source always comes from the entity, so the generated SQL reads the
                // columns that PopulateSingleFromDataReader expects, including the joined display
                // columns.
                query.SelectFrom = new CEStudyUser().DBSelectFrom;
                try
                {
                    using (SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL()))
                    {
                        // The built query is plain SQL text rather than a stored procedure name.
                        // Its values go in as parameters from query.Params.
                        cmd.CommandType = CommandType.Text;
                        // When the query asks to ignore user permission, the admin user's ID is
                        // sent as @Auth_User_ID instead of the caller's.
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                        foreach (CSQLParam param in query.Params)
                        {
                            cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                        }

                        CEStudyUsers items = CDataCommon.ExecuteSafeDataReader<CEStudyUsers>(cmd, PopulateFromDataReader);
                        // There is no server-side total for a built query, so NumItems is simply
                        // the number of rows that came back.
                        items.NumItems = items.Count;
                        return items;
                    }
                }
                catch (Exception ex)
                {
                    // A failure is e-mailed together with the SQL text and is then thrown again,
                    // so the caller can tell a failed query from one that matched nothing.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    throw;
                }
            }

            return new CEStudyUsers();
        }

        public virtual CEntityBase PerformActionSingleCustom(
            int AuthUserID,
            IServiceAction action,
            CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(
            int AuthUserID, 
            IServiceAction action,
            CConnectionTx cnnTx)
        {
            return null;
        }



        ///<summary>
        /// THis method populates one CEStudyUser object from the specified CSafeDataReader.
        ///</summary>
        public virtual CEStudyUser PopulateSingleFromDataReader(
                CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        ///<summary>
        /// THis method populates one CEStudyUser object from the specified CSafeDataReader.
        ///</summary>
        public virtual CEStudyUser PopulateSingleFromDataReader(
                CSafeDataReader reader, bool suppressRead)
        {
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        ///<summary>
        /// THis method populates one CEStudyUser object from the specified CSafeDataReader.
        ///</summary>
        public virtual CEStudyUser PopulateSingleFromDataReader(
            CSafeDataReader reader, bool suppressRead, CEStudyUser StudyUser)
        {
            // Unless suppressRead is set, this advances the reader itself and returns null when no
            // row is left. Pass suppressRead true only when the caller has already called Read and
            // the reader sits on the row to copy.
            if (suppressRead == false && reader.Read() == false) { return null; }
            if (StudyUser == null)
            {
                // With no target object passed in, the row is copied into a new CEStudyUserExt, so
                // callers get that type back through the CEStudyUser return type.
                StudyUser = new CEStudyUserExt();
            }


            StudyUser.StudyID = (int)reader["Study_ID"];                
            StudyUser.UserID = (int)reader["User_ID"];                
            StudyUser.StudyID = (int)reader["Study_ID"];                
            StudyUser.UserID = (int)reader["User_ID"];                
            // Transaction_ID and Updated_By are cast to nullable int, while the key columns and
            // the two dates are cast to non-nullable types, so a NULL in one of those other
            // columns will make its cast fail.
            StudyUser.TransactionID = (int?)reader["Transaction_ID"];                
            StudyUser.DateAdded = (DateTime)reader["Date_Added"];                
            StudyUser.DateModified = (DateTime)reader["Date_Modified"];                
            StudyUser.UpdatedBy = (int?)reader["Updated_By"];                

            // These four columns are read through Convert.ChangeType, which is more forgiving
            // about the source type than a direct cast. The query feeding this reader must return
            // them along with the table's own columns.
            StudyUser.UserDisplayName = (string)Convert.ChangeType(reader["User_DisplayName"], typeof(string));
            StudyUser.UserUsername = (string)Convert.ChangeType(reader["User_Username"], typeof(string));
            StudyUser.IsUserDeleted = (bool)Convert.ChangeType(reader["Is_User_Deleted"], typeof(bool));
            StudyUser.StudyIDName = (string)Convert.ChangeType(reader["Study_ID_Name"], typeof(string));

            return StudyUser;     
        }

        ///<summary>
        ///This method populates a CEStudyUsers collection from the specified CSafeDataReader.
        /// It assumes that the safeDataReader has already been opened and positioned at the appropriate row and
        /// therefore does not call the Read method.
        ///</summary>
        public virtual CEStudyUsers PopulateFromDataReader(CSafeDataReader reader)
        {
            
            // When the reader reports that no records were affected, an empty collection is
            // returned without reading any rows.
            if (reader.RecordsAffected == 0) { return new CEStudyUsers();}
            CEStudyUsers items = new CEStudyUsers();

            // Each row is read here and then copied with suppressRead true, so the single-row
            // method does not advance the reader a second time and skip every other row.
            while (reader.Read())
            {
                items.Add(PopulateSingleFromDataReader(reader, true));
            }

            return items;
        }


    }
}
