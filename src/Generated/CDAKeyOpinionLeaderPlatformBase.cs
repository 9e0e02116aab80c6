using System;
using System.Security.Cryptography;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Base.Business.Entities;




namespace Base.Data.DataAccess.Generated
{
    //Virtual base class for KeyOpinionLeaderPlatform object
    public class CDAKeyOpinionLeaderPlatformBase

    {
        //Saves a KeyOpinionLeaderPlatform object to the system.
        public virtual CEKeyOpinionLeaderPlatform Save(int AuthUserID, CEKeyOpinionLeaderPlatform KeyOpinionLeaderPlatform, CConnectionTx cnnTx)
        {
            // A null cnnTx is replaced by whatever GetConnectionTx returns, and that transaction
            // is committed and closed here even if the caller passed one in, so this Save cannot
            // be nested inside a larger caller transaction without being committed early.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Create the database 
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_Save",cnnTx);
                
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

                cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderPlatform.KeyOpinionLeaderID , SqlDbType.Int)); 

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", KeyOpinionLeaderPlatform.PlatformID , SqlDbType.Int)); 

                // Transaction_ID goes in and comes back as InputOutput; the procedure's returned
                // value overwrites the entity's TransactionID after the call.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderPlatform.TransactionID , SqlDbType.Int, ParameterDirection.InputOutput)); 

                // Execute the query.
                CDataCommon.ExecuteNonQuery(cmd);

                // ForceInt falls back to 0 when the output value cannot be read as an int, so a
                // missing or null Transaction_ID leaves the entity with 0 rather than throwing.
                KeyOpinionLeaderPlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value,0); ;

                cnnTx.Commit();
            }
            catch ( Exception e)
            {
                // Rollback runs before the rethrow so no partial write survives a failed save; the
                // finally block still closes the connection afterwards.
                cnnTx.Rollback();
                // Rethrowing with throw (e) resets the stack trace to this line, so callers see
                // the failure as coming from here.
                throw (e);
            }
            finally
            {
                cnnTx.Close();
            }

            return KeyOpinionLeaderPlatform;
        }


        //Deletes a KeyOpinionLeaderPlatform object from the system.
        public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderPlatform KeyOpinionLeaderPlatform, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Create the database 
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_Delete",cnnTx);
                
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

                // Unlike Save, Transaction_ID is input only here; the delete passes the caller's
                // value and reads nothing back.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderPlatform.TransactionID , SqlDbType.Int)); 

                cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderPlatform.KeyOpinionLeaderID , SqlDbType.Int)); 

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", KeyOpinionLeaderPlatform.PlatformID , SqlDbType.Int)); 

                // Execute the query.
                CDataCommon.ExecuteNonQuery(cmd);

                cnnTx.Commit();
            }
            catch ( Exception e)
            {
                cnnTx.Rollback();
                throw (e);
            }
            finally
            {
                cnnTx.Close();
            }

        }


        //Deletes a list of KeyOpinionLeaderPlatform objects from the system.
        public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderPlatforms KeyOpinionLeaderPlatforms, CConnectionTx cnnTx)
        {
            // One transaction spans the whole list: a failure on any item rolls back every delete
            // already run in the loop, and an empty list just commits with no commands issued.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // A fresh command is built per item because parameters are added by name and would
                // collide if one command were reused.
                foreach (CEKeyOpinionLeaderPlatform KeyOpinionLeaderPlatform in KeyOpinionLeaderPlatforms)
                {
                    // Create the database 
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_Delete",cnnTx);
                    
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderPlatform.TransactionID , SqlDbType.Int)); 

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderPlatform.KeyOpinionLeaderID , SqlDbType.Int)); 

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", KeyOpinionLeaderPlatform.PlatformID , SqlDbType.Int)); 

                    // Execute the query.
                    CDataCommon.ExecuteNonQuery(cmd);
                }

                cnnTx.Commit();
            }
            catch ( Exception e)
            {
                cnnTx.Rollback();
                throw (e);
            }
            finally
            {
                cnnTx.Close();
            }

        }


        // Gets a KeyOpinionLeaderPlatform object, based its primary key
        public virtual CEKeyOpinionLeaderPlatform GetByPrimaryKey(int AuthUserID,int KeyOpinionLeader_ID,int Platform_ID)
        {
            // Create the database object and stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID",KeyOpinionLeader_ID,SqlDbType.Int)); 

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID",Platform_ID,SqlDbType.Int)); 


            //execute the query and return the collection
            return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderPlatform>(cmd, delegate (CSafeDataReader reader) { return PopulateSingleFromDataReader(reader); });
        }

        // Gets a KeyOpinionLeaderPlatforms object, based on a for key to a specific table
        public virtual CEKeyOpinionLeaderPlatforms GetByForeignKey(int AuthUserID,int KeyOpinionLeader_ID,int Platform_ID,enColKeyOpinionLeaderPlatform SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            // Create the database object and stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID",KeyOpinionLeader_ID,SqlDbType.Int)); 

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID",Platform_ID,SqlDbType.Int)); 

            // SortColumn is sent as the integer value of the enum, so reordering or renumbering
            // enColKeyOpinionLeaderPlatform changes which column the procedure sorts on.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",SortColumn,SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",SortAscending,SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize",PageSize,SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum",PageNum,SqlDbType.Int));
            // NumItems is seeded with 0 and filled by the procedure with the total match count,
            // which can exceed the page size; it is read only after the reader has been consumed,
            // since output parameters are not available until then.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems",0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEKeyOpinionLeaderPlatforms KeyOpinionLeaderPlatforms = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderPlatforms>(cmd, delegate (CSafeDataReader reader) { return PopulateFromDataReader(reader); });

            // With PageSize 10, PageNum 2 and 35 matching rows, the collection would hold one page
            // of rows while NumItems carries 35.
            KeyOpinionLeaderPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,0);

            //execute the query and return the collection
            return KeyOpinionLeaderPlatforms;
        }


        // Gets a KeyOpinionLeaderPlatforms object, based on a for key search a specific table
        public virtual CEKeyOpinionLeaderPlatforms GetSearchByForeignKey(int AuthUserID,int KeyOpinionLeader_ID,int Platform_ID,string Keyword,int PageSize,int PageNum,enColKeyOpinionLeaderPlatform SortColumn, bool SortAscending)
        {
            // Keyword passes through ParseSQLSearchText before it is sent as a parameter, so the
            // procedure sees the parsed text, not the raw input.
            string cleanedKeyword = CUtils.ParseSQLSearchText(Keyword);

            // Create the database object and stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID",KeyOpinionLeader_ID,SqlDbType.Int)); 

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID",Platform_ID,SqlDbType.Int)); 

            // VarChar, not NVarChar, is declared here, so the keyword is sent as non-Unicode text.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",cleanedKeyword,SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize",PageSize,SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum",PageNum,SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems",0, SqlDbType.Int, ParameterDirection.InputOutput));


            CEKeyOpinionLeaderPlatforms KeyOpinionLeaderPlatforms = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderPlatforms>(cmd, delegate (CSafeDataReader reader) { return PopulateFromDataReader(reader); });

            KeyOpinionLeaderPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,0);

            //execute the query and return the collection
            return KeyOpinionLeaderPlatforms;
        }


        // Gets all the KeyOpinionLeaderPlatforms from the system
        public virtual CEKeyOpinionLeaderPlatforms GetAll(int AuthUserID)
        {
            // Create the database object and stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            //execute the query and return the collection
            return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderPlatforms>(cmd, delegate (CSafeDataReader reader) { return PopulateFromDataReader(reader); });
        }


        //Gets an all the KeyOpinionLeaderPlatform objects in the system based on a keyword search
        public virtual CEKeyOpinionLeaderPlatforms GetSearch(int AuthUserID, string Keyword,int PageSize,int PageNum)
        {
            string cleanedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",cleanedKeyword,SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize",PageSize,SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum",PageNum,SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems",0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEKeyOpinionLeaderPlatforms KeyOpinionLeaderPlatforms = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderPlatforms>(cmd, delegate (CSafeDataReader reader) { return PopulateFromDataReader(reader); });

            KeyOpinionLeaderPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value,0);

            //execute the query and return the collection
            return KeyOpinionLeaderPlatforms;
        }


        //Gets an all the top KeyOpinionLeaderPlatform objects in the system based on a keyword search
        public virtual CEKeyOpinionLeaderPlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string cleanedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Platform_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",cleanedKeyword,SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum",TopNum,SqlDbType.Int));

            //execute the query and return the collection
            return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderPlatforms>(cmd, delegate (CSafeDataReader reader) { return PopulateFromDataReader(reader); });
        }


        //Processes an action, a single business object method that does not return a value back to the caller.
        public virtual CEKeyOpinionLeaderPlatform PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            //No actions defined by the developer. Return NULL by default.
            return null;
        }

        //Processes an action, a multiple business object method that does not return a value back to the caller.
        public virtual CEKeyOpinionLeaderPlatforms PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions are run; any other action type falls through to the empty
            // collection at the end.
            if (action is IQueryAction<CEKeyOpinionLeaderPlatform>)
            {
                IQueryAction<CEKeyOpinionLeaderPlatform> queryAction = (IQueryAction<CEKeyOpinionLeaderPlatform>)action;
                // SelectFrom is set from the entity before ToSQL is called so the generated SQL
                // targets this entity's source.
                queryAction.SelectFrom = new CEKeyOpinionLeaderPlatform().DBSelectFrom;

                try
                {
                    // Create the database object and stored procedure
                    SqlCommand cmd;
                    
                    cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());

                    // The command text is SQL built by the action, not a procedure name, so
                    // CommandType must be Text.
                    cmd.CommandType = CommandType.Text;


                // When the action asks to ignore user permissions, the admin user's ID is sent in
                // place of the caller's.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                foreach (CSQLParam dbParam in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(dbParam.Name, dbParam.Value, dbParam.DBType));
                    }

                    //execute the query and return the collection
                    CEKeyOpinionLeaderPlatforms KeyOpinionLeaderPlatforms = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderPlatforms>(cmd, delegate (CSafeDataReader reader) { return PopulateFromDataReader(reader); });

                    // Dynamic queries return no total count, so NumItems is only the number of
                    // rows actually read.
                    KeyOpinionLeaderPlatforms.NumItems = KeyOpinionLeaderPlatforms.Count;

                    return KeyOpinionLeaderPlatforms;
                }
                catch (Exception e)
                {
                    // The exception is reported by e-mail with the failing SQL and then rethrown
                    // to the caller.
                    CUtils.SendEmail("developer@mailhost.example", "developer@mailhost.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }

            }

            return new CEKeyOpinionLeaderPlatforms();        ;
        }

        //Processes an action, a single business object method that returns a generic business entity back to the caller.
        // This method requires manual coding by the developer to properly return the concrete business entity type.
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Returns null until an override supplies the concrete entity; callers must handle
            // null.
            return null;
        }

        //Processes an action,  a multiple business object method that returns a generic business entity array collection back to the caller.
        // This method requires manual coding by the developer to properly return the concrete business entity type.
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        //Simplified call to Populate a KeyOpinionLeaderPlatform business entity from the current record of
        // a SQL query datareader object.
        public virtual CEKeyOpinionLeaderPlatform PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        //Advanced call to Populate a KeyOpinionLeaderPlatform business entity from a SQL query datareader object by
        // providing an option to suppress the execution of the DataReader's 'Read' operation.
        public virtual CEKeyOpinionLeaderPlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // With suppressRead the caller has already advanced the reader; otherwise an empty
            // result returns null instead of an entity.
            if (!suppressRead && !reader.Read()) return null;

            // The Ext type is created so derived data can hang off the same object while callers
            // see the base type.
            CEKeyOpinionLeaderPlatformExt KeyOpinionLeaderPlatform = new CEKeyOpinionLeaderPlatformExt();

            // These casts throw if the column is DBNull, so the key columns must never come back
            // null from any procedure using this mapper.
            KeyOpinionLeaderPlatform.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];
            KeyOpinionLeaderPlatform.PlatformID = (int)reader["Platform_ID"];
            KeyOpinionLeaderPlatform.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];
            KeyOpinionLeaderPlatform.PlatformID = (int)reader["Platform_ID"];
            // Casting a DBNull value to int? or DateTime? throws rather than yielding null, so
            // these columns are only safe when the reader supplies null for them.
            KeyOpinionLeaderPlatform.TransactionID = (int?)reader["Transaction_ID"];
            KeyOpinionLeaderPlatform.DateAdded = (System.DateTime?)reader["Date_Added"];
            KeyOpinionLeaderPlatform.DateModified = (System.DateTime?)reader["Date_Modified"];
            KeyOpinionLeaderPlatform.UpdatedBy = (int?)reader["Updated_By"];
            // Convert.ChangeType turns the name columns into strings whatever their database type;
            // every procedure feeding this mapper must return both name columns or the lookup
            // fails.
            KeyOpinionLeaderPlatform.KeyOpinionLeaderIDName = (string)Convert.ChangeType(reader["KeyOpinionLeader_ID_Name"],typeof(string));
            KeyOpinionLeaderPlatform.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"],typeof(string));


            return KeyOpinionLeaderPlatform;
        }

        //Populates a KeyOpinionLeaderPlatforms business entity collection from a SQL query datareader object.
        public virtual CEKeyOpinionLeaderPlatforms PopulateFromDataReader(CSafeDataReader reader)
        {
            // RecordsAffected is -1 for a plain SELECT, so this shortcut only fires when the batch
            // reports exactly zero changed rows; the loop below also yields an empty collection
            // when there are no rows.
            if (reader.RecordsAffected == 0) return new CEKeyOpinionLeaderPlatforms();

            CEKeyOpinionLeaderPlatforms KeyOpinionLeaderPlatforms = new CEKeyOpinionLeaderPlatforms();
 
            while (reader.Read())
            {
                KeyOpinionLeaderPlatforms.Add(PopulateSingleFromDataReader(reader, true));
            }

            return KeyOpinionLeaderPlatforms;
        }


    }

}
