/*
 * Stores and reads the links between key opinion leaders and events through stored procedures:
 * saving one link, deleting one or many, and fetching them by key, by filter with paging and
 * sorting, by keyword, or through a dynamic query action. Write methods take a CConnectionTx, swap
 * it for the object GetConnectionTx returns, run their procedures, commit, call Rollback and
 * rethrow on any exception, and call Close in finally. Read methods build a command and hand it to
 * ExecuteSafeDataReader with a populate callback. PopulateFromDataReader walks the rows and calls
 * PopulateSingleFromDataReader with suppressRead set, so each row is read exactly once. Paged
 * reads copy the total count from the @NumItems output parameter onto the returned collection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Welravia.Web.Utils;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Base.Business.Entities;

// ========================================================
// Summary: Class file that manages the data operations of all KeyOpinionLeaderEvents in the database
// ========================================================

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every public member is virtual, so a derived class can replace any single operation and keep
    /// the rest.
    /// </summary>
    public class CDAKeyOpinionLeaderEventBase
    {
        /***********************************************************************************
         *
         * Save Key Opinion Leader Event
         *		 - Save Key Opinion Leader Event
         *
         ***********************************************************************************/
        public virtual CEKeyOpinionLeaderEvent Save(int AuthUserID, CEKeyOpinionLeaderEvent KeyOpinionLeaderEvent, CConnectionTx cnnTx)
        {
            // Commit, Rollback and Close below act on the returned object, not on the argument.
            // How a caller-supplied transaction is affected therefore depends on GetConnectionTx.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try 
            {
                // The command is bound to the connection object from GetConnectionTx, so the
                // procedure runs inside its transaction.
                SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_Save", cnnTx);
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderEvent.KeyOpinionLeaderID, SqlDbType.Int));
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", KeyOpinionLeaderEvent.EventID, SqlDbType.Int));
                // Transaction_ID is InputOutput: the entity's current value goes in, and whatever
                // the procedure writes back is read out after execution.
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderEvent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(sqlCmd);

                // The output value passes through ForceInt before being stored. The entity passed
                // in is changed in place, and the caller sees the new TransactionID even without
                // using the return value.
                KeyOpinionLeaderEvent.TransactionID = CLibraryUtils.ForceInt(sqlCmd.Parameters["@Transaction_ID"].Value);
                // Commit runs only after the output parameter has been read. Any exception before
                // this point, in execution or conversion, takes the Rollback path.
                cnnTx.Commit();
            } 
            catch (Exception e) { cnnTx.Rollback(); throw e; }
            finally { cnnTx.Close(); }

            // Returns the same instance that was passed in, now updated, not a copy reloaded from
            // the database.
            return KeyOpinionLeaderEvent;
        }

        /***********************************************************************************
         *
         * Delete KeyOpinionLeaderEvent
         *		 - Deletes KeyOpinionLeaderEvent
         *
         ***********************************************************************************/
        public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderEvent KeyOpinionLeaderEvent, CConnectionTx cnnTx)
        {
            // Obtains the connection object the same way Save does, so the same ownership rules
            // apply: this method commits and closes it.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // The row is identified by the KeyOpinionLeader and Event pair. TransactionID and
                // the user id are sent along with it.
                SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_Delete", cnnTx);
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Unlike Save, Transaction_ID is input only here, so nothing on the entity changes
                // after the delete.
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderEvent.TransactionID, SqlDbType.Int));
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderEvent.KeyOpinionLeaderID, SqlDbType.Int));
                sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", KeyOpinionLeaderEvent.EventID, SqlDbType.Int));

                // Execute
                CDataCommon.ExecuteNonQuery(sqlCmd);
                // Commit comes right after the single ExecuteNonQuery. A failure inside the
                // procedure call skips it and goes to Rollback.
                cnnTx.Commit();
            }
            catch (Exception e) { cnnTx.Rollback(); throw e; }
            finally { cnnTx.Close(); }
        }

        /***********************************************************************************
         *
         * Delete  Multiple KeyOpinionLeaderEvent
         *		 - Deletes KeyOpinionLeaderEvent
         *
         ***********************************************************************************/
        public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderEvents KeyOpinionLeaderEvents, CConnectionTx cnnTx)
        {
            // One connection object is shared by every delete in the loop. There is a single
            // Commit after the loop and a single Rollback on failure.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                // Each item gets a fresh command with the same four parameters as the single-item
                // Delete. For example, three items run the delete procedure three times before one
                // commit.
                foreach (CEKeyOpinionLeaderEvent KeyOpinionLeaderEvent in KeyOpinionLeaderEvents)
                {
                    // Building the command per item avoids reusing a parameter collection that
                    // already holds the previous item's values.
                    SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_Delete", cnnTx);
                    sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderEvent.TransactionID, SqlDbType.Int));
                    sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderEvent.KeyOpinionLeaderID, SqlDbType.Int));
                    sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", KeyOpinionLeaderEvent.EventID, SqlDbType.Int));

                    // Execute
                    CDataCommon.ExecuteNonQuery(sqlCmd);
                }
                
                // With an empty collection the loop body never runs, and Commit is still called
                // with no commands executed.
                cnnTx.Commit();
            }
            catch (Exception e) { cnnTx.Rollback(); throw e; }
            finally { cnnTx.Close(); }
        }

		/************************************************************************************
		 *
		 * Select One By Primary Key and return a single KeyOpinionLeaderEvent
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvent GetByPrimaryKey(int AuthUserID, int KeyOpinionLeader_ID, int Event_ID)
		{
			// No connection object is passed, so this read does not join any transaction used by
			// the write methods.
			SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_GetByPrimaryKey");
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			
			// The one-argument PopulateSingleFromDataReader overload advances the reader itself.
			// The result is the first row mapped to an entity, or null when the procedure returns
			// no rows.
			return CDataCommon.ExecuteSafeDataReader(sqlCmd, PopulateSingleFromDataReader);
		}

		/************************************************************************************
		 *
		 * Select ALL By Foreign Key
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvents GetByForeignKey(int AuthUserID, int KeyOpinionLeader_ID, int Event_ID, string Search, enColKeyOpinionLeaderEvent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			// Zero or other values for the two ids are passed straight to the procedure; how they
			// filter is decided there.
			SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_GetByForeignKey");
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			// The enum is sent as SqlDbType.Int, so the procedure receives the enum member's
			// numeric value.
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems starts at 0 and is InputOutput, so the procedure can report a total count
			// independent of the page returned.
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			// Execute
			CEKeyOpinionLeaderEvents retKeyOpinionLeaderEvents = CDataCommon.ExecuteSafeDataReader(sqlCmd, PopulateFromDataReader);

            // This is read only after the reader call returns. With SqlClient, output parameters
            // are filled in once the data reader has been closed.
            retKeyOpinionLeaderEvents.NumItems = CLibraryUtils.ForceInt(sqlCmd.Parameters["@NumItems"].Value);
            return retKeyOpinionLeaderEvents;
		}

		/************************************************************************************
		 *
		 * Select by Search By Keyword
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvents GetSearchByForeignKey(int AuthUserID, int KeyOpinionLeader_ID, int Event_ID, string Search, string Keyword, int PageSize, int PageNum, enColKeyOpinionLeaderEvent SortColumn, bool SortAscending)
		{
			// Only Keyword goes through ParseSQLSearchText; Search is sent unchanged.
			string searchText = CUtils.ParseSQLSearchText(Keyword);
			
			// The parameters are added in a different order than in GetByForeignKey, but each one
			// is added by name.
			SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_GetSearchByForeignKey");
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			// The count output works as in GetByForeignKey and is copied onto the result after the
			// read.
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			// Execute
			CEKeyOpinionLeaderEvents retKeyOpinionLeaderEvents = CDataCommon.ExecuteSafeDataReader(sqlCmd, PopulateFromDataReader);

            retKeyOpinionLeaderEvents.NumItems = CLibraryUtils.ForceInt(sqlCmd.Parameters["@NumItems"].Value);
            return retKeyOpinionLeaderEvents;
		}

		/************************************************************************************
		 *
		 * Select ALL and return a collection
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvents GetAll(int AuthUserID)
		{
			// No paging or count parameter here, so NumItems on the returned collection is not set
			// by this method.
			SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_GetAll");
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader(sqlCmd, PopulateFromDataReader);
		}

		/************************************************************************************
		 *
		 * Select by Search By Keyword
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// The keyword is prepared the same way as in GetSearchByForeignKey before it is sent.
			string searchText = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_GetSearch");
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Paged like GetByForeignKey: PageSize and PageNum choose the slice, and @NumItems
			// carries the total back.
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			// Execute
			CEKeyOpinionLeaderEvents retKeyOpinionLeaderEvents = CDataCommon.ExecuteSafeDataReader(sqlCmd, PopulateFromDataReader);

            retKeyOpinionLeaderEvents.NumItems = CLibraryUtils.ForceInt(sqlCmd.Parameters["@NumItems"].Value);
            return retKeyOpinionLeaderEvents;
		}

		/************************************************************************************
		 *
		 * Select by Keyword
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			// The keyword is prepared the same way as in GetSearch before it is sent.
			string searchText = CUtils.ParseSQLSearchText(Keyword);
	
			SqlCommand sqlCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Event_GetSearchTop");
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			// TopNum is passed to the procedure to limit the rows. As with GetAll, NumItems is not
			// set on the result.
			sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(sqlCmd, PopulateFromDataReader);
		}
		
		/************************************************************************************
		 *
		 * Perform action for Single entity
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvent PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			// Returns null without querying for every input.
			return null;
		}

		/************************************************************************************
		 *
		 * Perform action for Multiple Entities
		 *
		 ************************************************************************************/	
		public virtual CEKeyOpinionLeaderEvents PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Only an IQueryAction of this entity type is handled. Any other action, including
			// null, falls through to a new empty collection rather than null.
			if(action is IQueryAction<CEKeyOpinionLeaderEvent>){
				IQueryAction<CEKeyOpinionLeaderEvent> queryAction = (IQueryAction<CEKeyOpinionLeaderEvent>) action;
				// SelectFrom is filled from a new entity's DBSelectFrom before ToSQL is called, so
				// the generated SQL uses this entity's source. Any caller value is overwritten.
				queryAction.SelectFrom = new CEKeyOpinionLeaderEvent().DBSelectFrom;

				try {
					// The SQL text from ToSQL becomes the command text. @Auth_User_ID is then
					// bound to the admin user id from CDAUser when IgnoreUserPermission is set,
					// and to AuthUserID otherwise.
					SqlCommand sqlCmd = CDataCommon.GetNewCommand(queryAction.ToSQL());

					// Query Action in DynamicSQL 
					sqlCmd.CommandType = CommandType.Text;

					// Add the Auth User ID Parameter
					sqlCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					// Add parameters
					foreach(CSQLParam param in queryAction.Params)
					{
						// Each CSQLParam is added with its own name, value and DBType, so every
						// placeholder in the generated SQL needs a matching entry in Params.
						sqlCmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
				
					// NumItems is then set to Count, meaning the number of rows actually returned
					// here, not a total across pages as in the stored-procedure searches.
					CEKeyOpinionLeaderEvents retKeyOpinionLeaderEvents = CDataCommon.ExecuteSafeDataReader(sqlCmd, PopulateFromDataReader);

                    // Set total number of records
                    retKeyOpinionLeaderEvents.NumItems = retKeyOpinionLeaderEvents.Count;
                    
                    // Returning from inside the try means the empty-collection return below is
                    // reached only when the action is not a query action.
                    return retKeyOpinionLeaderEvents;					
				}
				catch (Exception ex) {
					// On failure the exception text and generated SQL are mailed and the
					// exception is then rethrown to the caller.
					CUtils.SendEmail("developer@company.example", "developer@company.example", "", "Dynamic SQL Error", ex.ToString() +"<br/><br/>"+ queryAction.ToSQL(), true);
					// The bare throw rethrows the same exception with its original stack trace
					// after the mail is sent.
					throw;
				}
			}
			
			// return empty collection
			return new CEKeyOpinionLeaderEvents();
		}
		
		/************************************************************************************
		 *
		 * Perform action for Custom Return and Inputs (usually used for business processing)
		 *
		 ************************************************************************************/	
		 public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// Returns null without querying, and the connection object is not touched.
			return null;
		}

		/************************************************************************************
		 *
		 * Perform action for Custom Return and Inputs (usually used for business processing)
		 *
		 ************************************************************************************/	
		 public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// Returns null without querying, and the connection object is not touched.
			return null;
		}

        
        /************************************************************************************
         *
         * Populate KeyOpinionLeaderEvent from Current Data Reader
         *
         ************************************************************************************/	
        public virtual CEKeyOpinionLeaderEvent PopulateSingleFromDataReader(CSafeDataReader reader)
        {
				// suppressRead is false, so this overload calls Read first and returns null when
				// no row is left.
				return PopulateSingleFromDataReader(reader, false);
		}
	
		public virtual CEKeyOpinionLeaderEvent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
				// A null entity makes the full overload create a new one.
				return PopulateSingleFromDataReader(reader, suppressRead, null);
		}
        
        public virtual CEKeyOpinionLeaderEvent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEKeyOpinionLeaderEvent KeyOpinionLeaderEvent)
        {
				// When suppressRead is true, the caller must already have advanced the reader to a
				// row. When it is false, the method reads one row itself.
				if (!suppressRead && !reader.Read())
                {
					return null;
				}

                if (KeyOpinionLeaderEvent == null)
                {
                    // The object created is a CEKeyOpinionLeaderEventExt, returned through the
                    // base type. When an entity is supplied, it is filled in place instead.
                    KeyOpinionLeaderEvent = new CEKeyOpinionLeaderEventExt();
                }
                
                // set the object properties
                KeyOpinionLeaderEvent.KeyOpinionLeaderID = (int) reader["KeyOpinionLeader_ID"];
                KeyOpinionLeaderEvent.EventID = (int) reader["Event_ID"];
                KeyOpinionLeaderEvent.KeyOpinionLeaderID = (int) reader["KeyOpinionLeader_ID"];
                KeyOpinionLeaderEvent.EventID = (int) reader["Event_ID"];
                // These columns are cast to nullable types, unlike the key columns, which are cast
                // to int.
                KeyOpinionLeaderEvent.TransactionID = (int?) reader["Transaction_ID"];
                KeyOpinionLeaderEvent.DateAdded = (DateTime?) reader["Date_Added"];
                KeyOpinionLeaderEvent.DateModified = (DateTime?) reader["Date_Modified"];
                KeyOpinionLeaderEvent.UpdatedBy = (int?) reader["Updated_By"];

                // set extra fields
                KeyOpinionLeaderEvent.KeyOpinionLeaderIDName = (string) Convert.ChangeType(reader["KeyOpinionLeader_ID_Name"], typeof(string));
                // The display names come from joined columns beyond the base fields and are
                // converted to string through Convert.ChangeType.
                KeyOpinionLeaderEvent.EventIDName = (string) Convert.ChangeType(reader["Event_ID_Name"], typeof(string));
  
                // Returns the supplied entity or the newly created one, now filled.
                return KeyOpinionLeaderEvent;
        }
        
        /************************************************************************************
         *
         * Populate KeyOpinionLeaderEvent Collection from Data Reader
         *
         ************************************************************************************/	
        public virtual CEKeyOpinionLeaderEvents PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero affected records, an empty collection is returned
            // before any row is read.
            if (reader.RecordsAffected == 0)
            {
                return new CEKeyOpinionLeaderEvents();
            }

            // The collection is created before the loop, so a result with no rows still yields an
            // empty collection, never null.
            CEKeyOpinionLeaderEvents retKeyOpinionLeaderEvents = new CEKeyOpinionLeaderEvents();

            // iterate thru all result records
			while (reader.Read())
            {
				// suppressRead is true because the while condition has already called Read.
				// Passing false would read a second time and skip every other row.
				retKeyOpinionLeaderEvents.Add(PopulateSingleFromDataReader(reader, true));
            }

            // NumItems is not set here; callers that page set it from the output parameter
            // afterward.
            return retKeyOpinionLeaderEvents;
        }
    }
}
