/*
 * Maps one user classification component setting entity to its stored procedures and to dynamic
 * SQL. Save and both Delete overloads run inside a connection transaction: they commit on success,
 * call rollback and rethrow on failure, and close in a finally block. Read methods build a command
 * without a transaction and pass it to ExecuteSafeDataReader together with PopulateFromDataReader
 * or PopulateSingleFromDataReader as the row mapper. Paged and search reads then copy the
 * @NumItems output parameter onto the returned list. PerformActionMultiple runs SQL text produced
 * by a query action through the same row mapping.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Base.Business.Entities;
 
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every public method is virtual, so a derived data access class can replace any single
    /// operation while keeping the shared row mapping.
    /// </summary>
    public class CDAUserClassificationComponentSettingBase
    {
		/// <summary>
		/// Returns the same instance it was given, with TransactionID replaced by the value the
		/// procedure writes back.
		/// </summary>
		public virtual CEUserClassificationComponentSetting Save(int AuthUserID, CEUserClassificationComponentSetting UserClassificationComponentSetting, CConnectionTx cnnTx)
        {
            // Commit, Rollback and Close below are all called on the object returned here, not on
            // the argument as passed in.
            cnnTx = CConnectionTx.GetConnectionTx( cnnTx );

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand( "gsp_User_ClassificationComponentSetting_Save", cnnTx );

                cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@User_ID", UserClassificationComponentSetting.UserID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Classification_ID", UserClassificationComponentSetting.ClassificationID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Component_ID", UserClassificationComponentSetting.ComponentID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Name", UserClassificationComponentSetting.Name, SqlDbType.VarChar ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@JSON", UserClassificationComponentSetting.JSON, SqlDbType.NVarChar ) );
				// InputOutput sends the entity's current TransactionID and lets the procedure
				// overwrite it in the same parameter.
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", UserClassificationComponentSetting.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput ) );
				
				CDataCommon.ExecuteNonQuery( cmd );

				// The output value goes through ForceInt with 0 as the fallback, so the entity
				// never receives a raw database value.
				UserClassificationComponentSetting.TransactionID = CLibraryUtils.ForceInt( cmd.Parameters[ "@Transaction_ID" ].Value, 0 );

                // Commit comes only after the output parameter has been read, so a failure while
                // reading it still reaches the rollback path.
                cnnTx.Commit();
                return UserClassificationComponentSetting;
            }	
            catch (Exception exc)
            {
                // Rollback runs before the exception is rethrown, so the caller sees the error and
                // no commit is made by this method.
                cnnTx.Rollback();
                
                throw exc;
            } 
            finally
            {
				// Close runs on success and on failure alike, after either the commit or the
				// rollback.
				cnnTx.Close();
            }
        }

		/// <summary>
		/// The row is identified by user, classification, component and name; TransactionID is sent
		/// along with that key.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEUserClassificationComponentSetting UserClassificationComponentSetting, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx( cnnTx );

	        try
	        {
				SqlCommand cmd = CDataCommon.GetNewCommand( "gsp_User_ClassificationComponentSetting_Delete", cnnTx );

                cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", UserClassificationComponentSetting.TransactionID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@User_ID", UserClassificationComponentSetting.UserID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Classification_ID", UserClassificationComponentSetting.ClassificationID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Component_ID", UserClassificationComponentSetting.ComponentID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Name", UserClassificationComponentSetting.Name, SqlDbType.VarChar ) );
				
				CDataCommon.ExecuteNonQuery( cmd );

				cnnTx.Commit();
            }
            catch (Exception exc)
            {
				cnnTx.Rollback();
				
				throw exc;
            }
            finally
            {
				cnnTx.Close();
            }
        }

		/// <summary>
		/// Every item is deleted through one transaction, and Commit is reached only after the
		/// whole loop finishes.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEUserClassificationComponentSettings UserClassificationComponentSettings, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx( cnnTx );

	        try
	        {
                // An empty collection skips the loop, and the commit still runs with no commands
                // issued.
                foreach (CEUserClassificationComponentSetting UserClassificationComponentSetting in UserClassificationComponentSettings)
                {
                    // Each item gets a new command with its own parameter set, all bound to the
                    // shared cnnTx.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationComponentSetting_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", UserClassificationComponentSetting.TransactionID, SqlDbType.Int ) );
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@User_ID", UserClassificationComponentSetting.UserID, SqlDbType.Int ) );
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@Classification_ID", UserClassificationComponentSetting.ClassificationID, SqlDbType.Int ) );
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@Component_ID", UserClassificationComponentSetting.ComponentID, SqlDbType.Int ) );
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@Name", UserClassificationComponentSetting.Name, SqlDbType.VarChar ) );
					
					CDataCommon.ExecuteNonQuery( cmd );
				}

				cnnTx.Commit();
            }
            catch (Exception exc)
            {
				// If any item fails, Rollback is called for the whole batch, so deletes that
				// already ran in the loop are not committed here.
				cnnTx.Rollback();
				
				throw exc;
            }
            finally
            {
				cnnTx.Close();
            }
        }

		/// <summary>
		/// Reads with no transaction argument. PopulateSingleFromDataReader returns null when the
		/// result has no row.
		/// </summary>
		public virtual CEUserClassificationComponentSetting GetByPrimaryKey(int AuthUserID, int User_ID, int Classification_ID, int Component_ID, string Name)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationComponentSetting_GetByPrimaryKey");
                      
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@User_ID", User_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Classification_ID", Classification_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Component_ID", Component_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Name", Name, SqlDbType.VarChar ) );
			
			return CDataCommon.ExecuteSafeDataReader<CEUserClassificationComponentSetting>( cmd, PopulateSingleFromDataReader );
        }

		/// <summary>
		/// Returns one page of rows filtered by the three foreign keys, sorted by the given column
		/// and direction.
		/// </summary>
		public virtual CEUserClassificationComponentSettings GetByForeignKey(int AuthUserID, int User_ID, int Classification_ID, int Component_ID, enColUserClassificationComponentSetting SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationComponentSetting_GetByForeignKey");
                      
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@User_ID", User_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Classification_ID", Classification_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Component_ID", Component_ID, SqlDbType.Int ) );
			// The enum is bound as an Int, so the procedure receives the numeric value of the enum
			// member.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Seeded with 0 and marked InputOutput so the procedure can write the total count back
			// into it.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEUserClassificationComponentSettings UserClassificationComponentSettings = CDataCommon.ExecuteSafeDataReader<CEUserClassificationComponentSettings>( cmd, PopulateFromDataReader );
			// SqlClient output values are available only after the reader has closed, so the count
			// is read once ExecuteSafeDataReader has returned.
			UserClassificationComponentSettings.NumItems = CLibraryUtils.ForceInt( cmd.Parameters[ "@NumItems" ].Value, 0 );

			return UserClassificationComponentSettings;
        }

		/// <summary>
		/// The parameter order differs from GetByForeignKey: here PageSize and PageNum come before
		/// SortColumn and SortAscending, so positional callers must follow this signature.
		/// </summary>
		public virtual CEUserClassificationComponentSettings GetSearchByForeignKey(int AuthUserID, int User_ID, int Classification_ID, int Component_ID, string Keyword, int PageSize, int PageNum, enColUserClassificationComponentSetting SortColumn, bool SortAscending)
        {
			// The keyword is run through ParseSQLSearchText before it is bound as NVarChar.
			Keyword = CUtils.ParseSQLSearchText( Keyword );
			
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationComponentSetting_GetSearchByForeignKey");
                      
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@User_ID", User_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Classification_ID", Classification_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Component_ID", Component_ID, SqlDbType.Int ) );
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEUserClassificationComponentSettings UserClassificationComponentSettings = CDataCommon.ExecuteSafeDataReader<CEUserClassificationComponentSettings>( cmd, PopulateFromDataReader );
			UserClassificationComponentSettings.NumItems = CLibraryUtils.ForceInt( cmd.Parameters[ "@NumItems" ].Value, 0 );

			return UserClassificationComponentSettings;
        }

		/// <summary>
		/// Takes no paging or count parameter, so NumItems on the result is left as the list
		/// constructor sets it.
		/// </summary>
		public virtual CEUserClassificationComponentSettings GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationComponentSetting_GetAll");
                      
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader<CEUserClassificationComponentSettings>( cmd, PopulateFromDataReader );
        }

		/// <summary>
		/// Has no sort arguments; any ordering comes from the procedure itself.
		/// </summary>
		public virtual CEUserClassificationComponentSettings GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
			Keyword = CUtils.ParseSQLSearchText( Keyword );
			
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationComponentSetting_GetSearch");
                      
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEUserClassificationComponentSettings UserClassificationComponentSettings = CDataCommon.ExecuteSafeDataReader<CEUserClassificationComponentSettings>( cmd, PopulateFromDataReader );
			UserClassificationComponentSettings.NumItems = CLibraryUtils.ForceInt( cmd.Parameters[ "@NumItems" ].Value, 0 );

			return UserClassificationComponentSettings;
        }

		/// <summary>
		/// Returns at most TopNum rows as the procedure limits them, and does not set NumItems.
		/// </summary>
		public virtual CEUserClassificationComponentSettings GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
			Keyword = CUtils.ParseSQLSearchText( Keyword );
			
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationComponentSetting_GetSearchTop");
                      
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader<CEUserClassificationComponentSettings>( cmd, PopulateFromDataReader );
        }
        
        //---- CUSTOM PERFORM ACTION
        
        public virtual CEUserClassificationComponentSetting PerformActionSingle(int AuthUserID, IServiceAction action)         
        {
            // Returns null for every action; callers must handle the null.
            return null;
        }
        
        /// <summary>
        /// Handles only query actions, and any other action type falls through to an empty list.
        /// </summary>
        public virtual CEUserClassificationComponentSettings PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
			//---- GENERIC QUERY ACTION PASSED FROM BUSINESS LAYER
			
			if (action is IQueryAction<CEUserClassificationComponentSetting>)
			{
				IQueryAction<CEUserClassificationComponentSetting> queryAction = (IQueryAction<CEUserClassificationComponentSetting>) action;
				// SelectFrom is set before ToSQL is called, so the generated SQL selects from this
				// entity's DBSelectFrom source.
				queryAction.SelectFrom = new CEUserClassificationComponentSetting().DBSelectFrom;			
			
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand( queryAction.ToSQL() );					
					// CommandType.Text is needed because the command holds SQL statement text
					// rather than a procedure name.
					cmd.CommandType = CommandType.Text;									
					
					// When IgnoreUserPermission is set, the admin user ID from CDAUser replaces
					// the caller's ID in @Auth_User_ID.
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", (queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID(): AuthUserID), SqlDbType.Int ) );
					// Each CSQLParam is added by its own name, so those names must match the
					// placeholders inside the SQL from ToSQL.
					foreach( CSQLParam param in queryAction.Params )
					{
						cmd.Parameters.Add( CDataCommon.CreateParameter( param.Name, param.Value, param.DBType ) );
					} 				
							
					CEUserClassificationComponentSettings UserClassificationComponentSettings = CDataCommon.ExecuteSafeDataReader<CEUserClassificationComponentSettings>( cmd, PopulateFromDataReader);
					// Dynamic queries return no count parameter, so NumItems is set to the number
					// of rows read; seven rows give NumItems 7.
					UserClassificationComponentSettings.NumItems = UserClassificationComponentSettings.Count;
					
					return UserClassificationComponentSettings;
				}
				catch (Exception ex)
				{
					// Sends an alert mail containing the exception text and the generated SQL,
					// then rethrows the same exception with throw, so callers still see the
					// failure.
					CUtils.SendEmail( "dev-alerts@mail.example", "dev-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "" );
					throw;
				}
			}
			 
            // Callers get an empty list, never null, for an action that is not a query action;
            // a query that threw passes its exception on.
            return new CEUserClassificationComponentSettings();
        }
      
        /// <summary>
        /// Returns null; a derived class must override it to support single custom actions.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        
        /// <summary>
        /// Returns null; a derived class must override it to support multiple custom actions.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

		/// <summary>
		/// Reads one row itself; for use when the reader has not yet been advanced.
		/// </summary>
		public virtual CEUserClassificationComponentSetting PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// With suppressRead true, the caller has already moved the reader onto a row; with false,
		/// this method reads one row and returns null if there is none.
		/// </summary>
		public virtual CEUserClassificationComponentSetting PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
			{
				return null;
			}
			else
			{
				// Creates the Ext subclass while typing it as the base entity, so callers receive
				// the extended type from every read.
				CEUserClassificationComponentSetting entity = new CEUserClassificationComponentSettingExt();
				entity.UserID = (int)reader["User_ID"];
				entity.ClassificationID = (int)reader["Classification_ID"];
				entity.ComponentID = (int)reader["Component_ID"];
				entity.Name = (string)reader["Name"];
				entity.UserID = (int)reader["User_ID"];
				entity.ClassificationID = (int)reader["Classification_ID"];
				entity.ComponentID = (int)reader["Component_ID"];
				entity.Name = (string)reader["Name"];
				entity.JSON = (string)reader["JSON"];			
				// The nullable casts let Transaction_ID and Updated_By carry no value on the
				// entity.
				entity.TransactionID = (int?)reader["Transaction_ID"];
				entity.DateAdded = (DateTime)reader["Date_Added"];
				entity.DateModified = (DateTime)reader["Date_Modified"];
				entity.UpdatedBy = (int?)reader["Updated_By"];				
				// The two name columns go through Convert.ChangeType to string instead of a direct
				// cast.
				entity.ClassificationIDName = (string)Convert.ChangeType(reader["Classification_ID_Name"], typeof(string));
				entity.ComponentIDName = (string)Convert.ChangeType(reader["Component_ID_Name"], typeof(string));
				
				return entity;	
			}
		}

		/// <summary>
		/// Shared by every list read, so it is the single place where rows become list entries.
		/// </summary>
		public virtual CEUserClassificationComponentSettings PopulateFromDataReader(CSafeDataReader reader)
		{
			// A reader reporting zero records affected yields an empty list without reading any
			// rows.
			if (reader.RecordsAffected == 0)
			{
				return new CEUserClassificationComponentSettings();
			}
			else
			{
				CEUserClassificationComponentSettings entityList = new CEUserClassificationComponentSettings();

				// Each Read moves to the next row, and PopulateSingleFromDataReader is called with
				// suppressRead true so that it does not skip a row.
				while (reader.Read())
				{
					entityList.Add( PopulateSingleFromDataReader(reader, true) );
				}
				
				return entityList;
			}
		}
    }
}
