/*
 * Reads and writes claim records through SQL Server stored procedures, plus one path that runs SQL
 * text built by a query action. Save and both Delete methods take a transaction connection from
 * CConnectionTx.GetConnectionTx, run their commands on it, commit on success, roll back and
 * rethrow on failure, and always close it. Reads build a command without a connection and pass it
 * to CDataCommon.ExecuteSafeDataReader with PopulateSingleFromDataReader or
 * PopulateFromDataReader, which map result columns onto CEClaim objects. Paged reads copy the
 * procedure's @NumItems output into NumItems on the returned list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
	public class CDAClaimBase
	{
		
		public virtual CEClaim Save( Int32 AuthUserID, CEClaim Claim, CConnectionTx cnnTx  ) 
		{
			// The caller's cnnTx may be null; whatever GetConnectionTx returns is the object that
			// Commit, Rollback and Close are called on below.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_Save", cnnTx );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
				// Claim_ID is InputOutput so the procedure can send back the key it used, for
				// example a new key for an unsaved claim; it is read back after execution.
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Claim_ID", Claim.ClaimID, SqlDbType.Int, System.Data.ParameterDirection.InputOutput ) );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Name", Claim.Name, SqlDbType.NVarChar ) );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@ClaimType_ID", Claim.ClaimTypeID, SqlDbType.Int ) );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Badge_ID", Claim.BadgeID, SqlDbType.Int ) );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", Claim.ValueMessageID, SqlDbType.Int ) );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Statement_ID", Claim.StatementID, SqlDbType.Int ) );
				// Transaction_ID is also InputOutput and is copied back onto the entity together
				// with the key.
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", Claim.TransactionID, SqlDbType.Int, System.Data.ParameterDirection.InputOutput ) );
				CDataCommon.ExecuteNonQuery( dbCommand );
				// ForceInt converts the output values to Int32 and writes them onto the same Claim
				// object that was passed in, so the caller's reference also holds the new values.
				Claim.ClaimID = CLibraryUtils.ForceInt(dbCommand.Parameters[ "@Claim_ID" ].Value);
				Claim.TransactionID = CLibraryUtils.ForceInt(dbCommand.Parameters[ "@Transaction_ID" ].Value);
				// Commit runs only after both output values are copied, so an exception while
				// reading them also leads to the rollback.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rollback is followed by a rethrow, and the finally block closes the connection
				// on both the success and failure paths.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();

			}
			
			return Claim;
		}

		
		public virtual void Delete( Int32 AuthUserID, CEClaim Claim, CConnectionTx cnnTx  ) 
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_Delete", cnnTx );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
				// Unlike Save, Transaction_ID is sent here as plain input and nothing is read
				// back.
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", Claim.TransactionID, SqlDbType.Int ) );
				dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Claim_ID", Claim.ClaimID, SqlDbType.Int ) );
				CDataCommon.ExecuteNonQuery( dbCommand );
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

		
		public virtual void Delete( Int32 AuthUserID, CEClaims Claims, CConnectionTx cnnTx  ) 
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				// Each claim gets its own command on the same connection object, and Commit is
				// called once after the loop, so an exception on any row goes to the single
				// Rollback below.
				foreach (CEClaim Claim in Claims)
				{
					SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_Delete", cnnTx );
					dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
					dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", Claim.TransactionID, SqlDbType.Int ) );
					dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Claim_ID", Claim.ClaimID, SqlDbType.Int ) );
					CDataCommon.ExecuteNonQuery( dbCommand );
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
		/// Returns null when no row comes back, because the single-row mapper returns null when the
		/// first Read fails.
		/// </summary>
		public virtual CEClaim GetByPrimaryKey( Int32 AuthUserID, Int32 Claim_ID ) 
		{

			SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_GetByPrimaryKey" );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Claim_ID", Claim_ID, SqlDbType.Int ) );

			return CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateSingleFromDataReader);
		}
		
		
		/// <summary>
		/// ValueMessage_ID and Statement_ID are nullable, while the other filters are plain
		/// integers.
		/// </summary>
		public virtual CEClaims GetByForeignKey( Int32 AuthUserID, Int32 ClaimType_ID, Int32 Badge_ID, Int32? ValueMessage_ID, Int32? Statement_ID, Int32 FilterEditorGroupID, Int32 IsRestrictedAccess, enColClaim SortColumn, Boolean SortAscending, Int32 PageSize, Int32 PageNum ) 
		{

			SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_GetByForeignKey" );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@ClaimType_ID", ClaimType_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Badge_ID", Badge_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Statement_ID", Statement_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@IsRestrictedAccess", IsRestrictedAccess, SqlDbType.Int ) );
			// The enColClaim value is sent as an Int parameter.
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@SortColumn", SortColumn, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@SortAscending", SortAscending, SqlDbType.Bit ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@PageSize", PageSize, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@PageNum", PageNum, SqlDbType.Int ) );
			// @NumItems starts at 0 and is filled by the procedure. ADO.NET fills output
			// parameters only once the reader is closed, so it is read after ExecuteSafeDataReader
			// returns.
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@NumItems", 0, SqlDbType.Int, System.Data.ParameterDirection.InputOutput ) );

			CEClaims oEntities = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
			// NumItems holds the count reported by the procedure, which may differ from the number
			// of rows on the returned page.
			oEntities.NumItems = CLibraryUtils.ForceInt( dbCommand.Parameters[ "@NumItems" ].Value );
			return oEntities;
		}
		
		
		public virtual CEClaims GetSearchByForeignKey( Int32 AuthUserID, Int32 ClaimType_ID, Int32 Badge_ID, Int32? ValueMessage_ID, Int32? Statement_ID, Int32 FilterEditorGroupID, Int32 IsRestrictedAccess, String Keyword, Int32 PageSize, Int32 PageNum, enColClaim SortColumn, Boolean SortAscending ) 
		{
			// The raw keyword goes through ParseSQLSearchText, and only the result is sent as
			// @Keyword.
			string ParsedKey = CUtils.ParseSQLSearchText(Keyword);			

			SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_GetSearchByForeignKey" );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@ClaimType_ID", ClaimType_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Badge_ID", Badge_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Statement_ID", Statement_ID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@IsRestrictedAccess", IsRestrictedAccess, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Keyword", ParsedKey, SqlDbType.NVarChar ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@PageSize", PageSize, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@PageNum", PageNum, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@SortColumn", SortColumn, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@SortAscending", SortAscending, SqlDbType.Bit ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@NumItems", 0, SqlDbType.Int, System.Data.ParameterDirection.InputOutput ) );

			CEClaims oEntities = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
			oEntities.NumItems = CLibraryUtils.ForceInt( dbCommand.Parameters[ "@NumItems" ].Value );
			return oEntities;
		}
		
		
		public virtual CEClaims GetAll( Int32 AuthUserID ) 
		{

			SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_GetAll" );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );

			return CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
		}

		
		public virtual CEClaims GetSearch( Int32 AuthUserID, String Keyword, Int32 PageSize, Int32 PageNum ) 
		{
			// The keyword is prepared the same way as in GetSearchByForeignKey.
			string ParsedKey = CUtils.ParseSQLSearchText(Keyword);			

			SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_GetSearch" );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Keyword", ParsedKey, SqlDbType.NVarChar ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@PageSize", PageSize, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@PageNum", PageNum, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@NumItems", 0, SqlDbType.Int, System.Data.ParameterDirection.InputOutput ) );

			CEClaims oEntities = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
			oEntities.NumItems = CLibraryUtils.ForceInt( dbCommand.Parameters[ "@NumItems" ].Value );
			return oEntities;
		}
		
		
		public virtual CEClaims GetSearchTop( Int32 AuthUserID, String Keyword, Int32 TopNum ) 
		{
			string ParsedKey = CUtils.ParseSQLSearchText(Keyword);			

			SqlCommand dbCommand = CDataCommon.GetNewCommand( "gsp_Claim_GetSearchTop" );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@Keyword", ParsedKey, SqlDbType.NVarChar ) );
			dbCommand.Parameters.Add( CDataCommon.CreateParameter( "@TopNum", TopNum, SqlDbType.Int ) );

			return CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
		}
		
		/// <summary>
		/// This method always returns null.
		/// </summary>
		public virtual CEClaim PerformActionSingle( Int32 AuthUserID, IServiceAction action )
        {
			return null;
		}

        public virtual CEClaims PerformActionMultiple( Int32 AuthUserID, IServiceAction action )
        {
			// Only actions that implement IQueryAction over CEClaim are run. Any other action gets
			// an empty list.
			if (action is IQueryAction<CEClaim>)
			{
				IQueryAction<CEClaim> queryAction = (IQueryAction<CEClaim>)action;
				// SelectFrom is set from a fresh CEClaim before ToSQL is called, so the generated
				// SQL uses the claim entity's source.
				queryAction.SelectFrom = new CEClaim().DBSelectFrom;

				try
				{
					SqlCommand dbCommand = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// CommandType is switched to Text because the command holds SQL from ToSQL
					// rather than a procedure name.
					dbCommand.CommandType = CommandType.Text;
					// When the action sets IgnoreUserPermission, the id from
					// CDAUser.GetAdminUserID replaces the caller's id in @Auth_User_ID.
					dbCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					// Each parameter from the action is added with its own name, value and DBType,
					// after @Auth_User_ID.
					foreach (CSQLParam item in queryAction.Params)
					{
						dbCommand.Parameters.Add(CDataCommon.CreateParameter(item.Name, item.Value, item.DBType));
					}

					CEClaims oEntities = CDataCommon.ExecuteSafeDataReader(dbCommand, PopulateFromDataReader);
					// NumItems is set to the number of rows returned, not to a total count from
					// the database.
					oEntities.NumItems = oEntities.Count;
					return oEntities;
				}
				catch (Exception ex2)
				{
					// The failure is mailed with the exception and the SQL text and then
					// rethrown to the caller.
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex2.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
					throw;
				}
			}

			// Returned for any action that is not a query action over claims. This method
			// never returns null.
			return new CEClaims();
        }

			
		/// <summary>
		/// This method always returns null.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
			return null;
		}

		/// <summary>
		/// This method always returns null.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
			return null;
		}

		
		/// <summary>
		/// Calls the full overload with suppressRead false and no target, so it reads one row
		/// itself.
		/// </summary>
		public virtual CEClaim PopulateSingleFromDataReader( CSafeDataReader reader )
		{
			return PopulateSingleFromDataReader(reader, false);
		}



		/// <summary>
		/// Passes a null target, so a new entity is created for the row.
		/// </summary>
		public virtual CEClaim PopulateSingleFromDataReader( CSafeDataReader reader, Boolean suppressRead )
		{
			return PopulateSingleFromDataReader(reader, suppressRead, null);
		}



		public virtual CEClaim PopulateSingleFromDataReader( CSafeDataReader reader, Boolean suppressRead, CEClaim Claim )
		{
			// When suppressRead is true, the caller has already moved the reader onto a row, as
			// PopulateFromDataReader does. Otherwise one Read is done here, and null is returned
			// if no row remains.
			if (!suppressRead)
			{
				if (!reader.Read())
					return null;
			}
			
			// A claim passed in is filled in place. Without one, a CEClaimExt is created.
			if (Claim == null)
			{	
			
				Claim = new CEClaimExt();
			}
			
			// Claim_ID, Name, ClaimType_ID and Badge_ID are cast to non-nullable types, while the
			// columns that follow are cast to nullable types.
			Claim.ClaimID = (Int32)reader["Claim_ID"];
			Claim.Name = (String)reader["Name"];
			Claim.ClaimTypeID = (Int32)reader["ClaimType_ID"];
			Claim.BadgeID = (Int32)reader["Badge_ID"];
			Claim.ValueMessageID = (Int32?)reader["ValueMessage_ID"];
			Claim.StatementID = (Int32?)reader["Statement_ID"];
			Claim.TransactionID = (Int32?)reader["Transaction_ID"];
			Claim.DateAdded = (DateTime?)reader["Date_Added"];
			Claim.DateModified = (DateTime?)reader["Date_Modified"];
			Claim.UpdatedBy = (Int32?)reader["Updated_By"];
			// The four _Name columns hold display text for the related ids and are converted to
			// String with Convert.ChangeType instead of a direct cast.
			Claim.ClaimTypeIDName = (String)Convert.ChangeType(reader["ClaimType_ID_Name"], typeof(String)); 
			Claim.BadgeIDName = (String)Convert.ChangeType(reader["Badge_ID_Name"], typeof(String)); 
			Claim.ValueMessageIDName = (String)Convert.ChangeType(reader["ValueMessage_ID_Name"], typeof(String)); 
			Claim.StatementIDName = (String)Convert.ChangeType(reader["Statement_ID_Name"], typeof(String)); 

			return Claim;
		}

		public virtual CEClaims PopulateFromDataReader( CSafeDataReader reader )
		{
			// When RecordsAffected is 0, an empty list is returned without reading any rows.
			if (reader.RecordsAffected == 0)
			{
				return new CEClaims();
			}
			
			CEClaims oList = new CEClaims();
			
			while (reader.Read())
			{
				// suppressRead is true because the while condition has already called Read for
				// this row.
				oList.Add(PopulateSingleFromDataReader(reader, true));
			}

			return oList;
		}
	}
}
