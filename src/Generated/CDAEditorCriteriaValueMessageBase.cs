/*
 * Maps one kind of record, which links an editor criteria ID to a value message ID with a display
 * order, between stored procedures and entity objects. Save and both Delete overloads run on a
 * CConnectionTx obtained from CConnectionTx.GetConnectionTx; they commit on success, roll back and
 * rethrow on any exception, and close it in every case. The read methods build a command and pass
 * it to CDataCommon.ExecuteSafeDataReader together with one of the two Populate methods. Those
 * methods turn reader rows into CEEditorCriteriaValueMessageExt instances. PerformActionMultiple
 * runs SQL text produced by a query action instead of a named procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Base.Business.Entities;
using Welravia.Library.Utils;
using Welravia.Library.Entities;

namespace Base.Data.DataAccess.Generated {
	
	/// <summary>
	/// Every member is virtual, so a derived class can replace any single operation while keeping
	/// the rest.
	/// </summary>
	public class CDAEditorCriteriaValueMessageBase {
		/// <summary>
		/// Returns the same entity instance it was given, with TransactionID replaced by the value
		/// the procedure writes back.
		/// </summary>
		public virtual CEEditorCriteriaValueMessage Save( int AuthUserID, CEEditorCriteriaValueMessage EditorCriteriaValueMessage, CConnectionTx cnnTx ){
			
			// The command below is built against whatever object this call returns, and the
			// Commit, Rollback and Close calls further down act on that same object.
			cnnTx = CConnectionTx.GetConnectionTx( cnnTx );
			
			try{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_Save", cnnTx);
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@EditorCriteria_ID", EditorCriteriaValueMessage.EditorCriteriaID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", EditorCriteriaValueMessage.ValueMessageID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Display_Order", EditorCriteriaValueMessage.DisplayOrder, SqlDbType.Int ) );
				// InputOutput lets the procedure read the entity's current transaction ID and also
				// overwrite it.
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", EditorCriteriaValueMessage.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput ) );
				
				
				CDataCommon.ExecuteNonQuery( cmd );
				// ForceInt falls back to 0 when the returned value cannot be read as an int. For
				// example, a procedure that sets @Transaction_ID to 57 leaves the entity's
				// TransactionID at 57.
				EditorCriteriaValueMessage.TransactionID = CLibraryUtils.ForceInt( cmd.Parameters["@Transaction_ID"].Value, 0 );
				cnnTx.Commit();
				
			}catch( Exception ex ){
				cnnTx.Rollback();
				throw ex;
			}finally{
				cnnTx.Close();
			}
			
			return EditorCriteriaValueMessage;
		}
		
		
		/// <summary>
		/// The row to remove is identified by the EditorCriteria/ValueMessage pair. The entity's
		/// TransactionID is also passed as an ordinary input.
		/// </summary>
		public virtual void Delete( int AuthUserID, CEEditorCriteriaValueMessage EditorCriteriaValueMessage, CConnectionTx cnnTx ){
			
			cnnTx = CConnectionTx.GetConnectionTx( cnnTx );
			
			try{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_Delete", cnnTx);
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", EditorCriteriaValueMessage.TransactionID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@EditorCriteria_ID", EditorCriteriaValueMessage.EditorCriteriaID, SqlDbType.Int ) );
				cmd.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", EditorCriteriaValueMessage.ValueMessageID, SqlDbType.Int ) );
				
				CDataCommon.ExecuteNonQuery( cmd );
				cnnTx.Commit();
				
			}catch( Exception ex ){
				cnnTx.Rollback();
				throw ex;
			}finally{
				cnnTx.Close();
			}
			
		}
		
		/// <summary>
		/// All deletes share one CConnectionTx and one Commit. An exception on any item stops the
		/// loop, skips the remaining items and calls Rollback before rethrowing. An empty
		/// collection runs no command but still commits and closes.
		/// </summary>
		public virtual void Delete( int AuthUserID, CEEditorCriteriaValueMessages EditorCriteriaValueMessages, CConnectionTx cnnTx ){
			
			cnnTx = CConnectionTx.GetConnectionTx( cnnTx );
			
			try{
				foreach(CEEditorCriteriaValueMessage EditorCriteriaValueMessage in EditorCriteriaValueMessages){
					// A new command is created for each item, so no parameters carry over from the
					// previous iteration.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_Delete", cnnTx);
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@Transaction_ID", EditorCriteriaValueMessage.TransactionID, SqlDbType.Int ) );
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@EditorCriteria_ID", EditorCriteriaValueMessage.EditorCriteriaID, SqlDbType.Int ) );
					cmd.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", EditorCriteriaValueMessage.ValueMessageID, SqlDbType.Int ) );
					CDataCommon.ExecuteNonQuery( cmd );

				}
				cnnTx.Commit();
				
			}catch( Exception ex ){
				cnnTx.Rollback();
				throw ex;
			}finally{
				cnnTx.Close();
			}
			
		}
		/// <summary>
		/// This overload takes no connection argument. The result is null when the procedure
		/// returns no row, because the single-row populator returns null when its first Read fails.
		/// </summary>
		public virtual CEEditorCriteriaValueMessage GetByPrimaryKey ( int AuthUserID, int EditorCriteria_ID, int ValueMessage_ID ){
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_GetByPrimaryKey");
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int ) );
			
			
			return CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaValueMessage>( cmd, PopulateSingleFromDataReader );
			
		}
		
		/// <summary>
		/// PageSize and PageNum are passed through unchanged, and paging happens inside the
		/// procedure. The returned collection holds only the requested page.
		/// </summary>
		public virtual CEEditorCriteriaValueMessages GetByForeignKey ( int AuthUserID, int EditorCriteria_ID, int ValueMessage_ID, enColEditorCriteriaValueMessage SortColumn, bool SortAscending, int PageSize, int PageNum ){
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_GetByForeignKey");
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@SortColumn", SortColumn, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@SortAscending", SortAscending, SqlDbType.Bit ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageSize", PageSize, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageNum", PageNum, SqlDbType.Int ) );
			// @NumItems starts at 0 and is filled by the procedure, separately from the rows in
			// the current page.
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput) );
			
			
			CEEditorCriteriaValueMessages items = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaValueMessages>( cmd, PopulateFromDataReader );
			// With ADO.NET, output parameter values are only reliable after the reader is
			// finished, so this line must stay after the ExecuteSafeDataReader call. If the value
			// cannot be read as an int, NumItems is 0.
			items.NumItems = CLibraryUtils.ForceInt( cmd.Parameters["@NumItems"].Value, 0 );
			return items;
			
		}
		
		public virtual CEEditorCriteriaValueMessages GetSearchByForeignKey ( int AuthUserID, int EditorCriteria_ID, int ValueMessage_ID, string Keyword, int PageSize, int PageNum, enColEditorCriteriaValueMessage SortColumn, bool SortAscending ){
			
			// The raw keyword is run through CUtils.ParseSQLSearchText, and only the processed
			// text reaches the procedure.
			string Keywords = CUtils.ParseSQLSearchText( Keyword );
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_GetSearchByForeignKey");
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Keyword", Keywords, SqlDbType.VarChar ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageSize", PageSize, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageNum", PageNum, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@SortColumn", SortColumn, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@SortAscending", SortAscending, SqlDbType.Bit ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput) );
			
			
			CEEditorCriteriaValueMessages items = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaValueMessages>( cmd, PopulateFromDataReader );
			items.NumItems = CLibraryUtils.ForceInt( cmd.Parameters["@NumItems"].Value, 0 );
			return items;
			
		}
		
		/// <summary>
		/// Returns every row the procedure yields for this user, with no paging. NumItems is
		/// therefore not set here.
		/// </summary>
		public virtual CEEditorCriteriaValueMessages GetAll ( int AuthUserID ){
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_GetAll");
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			
			
			return CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaValueMessages>( cmd, PopulateFromDataReader );
			
		}
		
		public virtual CEEditorCriteriaValueMessages GetSearch ( int AuthUserID, string Keyword, int PageSize, int PageNum ){
			
			string Keywords = CUtils.ParseSQLSearchText( Keyword );
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_GetSearch");
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Keyword", Keywords, SqlDbType.VarChar ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageSize", PageSize, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageNum", PageNum, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput) );
			
			
			CEEditorCriteriaValueMessages items = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaValueMessages>( cmd, PopulateFromDataReader );
			items.NumItems = CLibraryUtils.ForceInt( cmd.Parameters["@NumItems"].Value, 0 );
			return items;
			
		}
		
		/// <summary>
		/// TopNum caps the result inside the procedure. No total count is requested.
		/// </summary>
		public virtual CEEditorCriteriaValueMessages GetSearchTop ( int AuthUserID, string Keyword, int TopNum ){
			
			
			string Keywords = CUtils.ParseSQLSearchText( Keyword );
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_ValueMessage_GetSearchTop");
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Auth_User_ID", AuthUserID, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@Keyword", Keywords, SqlDbType.VarChar ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@TopNum", TopNum, SqlDbType.Int ) );
			
			return CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaValueMessages>( cmd, PopulateFromDataReader );
			
		}
		
		
		/// <summary>
		/// Always returns null, whatever the action.
		/// </summary>
		public virtual CEEditorCriteriaValueMessage PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}
		
		/// <summary>
		/// Only actions implementing IQueryAction for this entity are executed. Any other action
		/// produces an empty collection without touching the database.
		/// </summary>
		public virtual CEEditorCriteriaValueMessages PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEEditorCriteriaValueMessage>)
			{
				IQueryAction<CEEditorCriteriaValueMessage> A = (IQueryAction<CEEditorCriteriaValueMessage>)action;
				// SelectFrom must be set before ToSQL is called, because the generated SQL is
				// built from it.
				A.SelectFrom = new CEEditorCriteriaValueMessage().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(A.ToSQL());
					cmd.CommandType = CommandType.Text;
					// When the action sets IgnoreUserPermission, the admin user ID from CDAUser
					// replaces the caller's ID for this query.
					cmd.Parameters.Add( CDataCommon.CreateParameter("@Auth_User_ID", (A.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int ) );
					
					foreach (CSQLParam param in A.Params)
						cmd.Parameters.Add( CDataCommon.CreateParameter(param.Name, param.Value, param.DBType ) );
					
					var items = CDataCommon.ExecuteSafeDataReader<CEEditorCriteriaValueMessages>( cmd, PopulateFromDataReader );
					// No count parameter exists for ad-hoc SQL, so NumItems is the number of rows
					// actually read.
					items.NumItems = items.Count;
					return items;
				}
				catch (Exception ex)
				{
					// The exception text and the generated SQL are emailed together. The bare
					// throw then rethrows the original exception, so callers still see the
					// failure.
					CUtils.SendEmail("errors@company.example", "errors@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + A.ToSQL (), true);
					throw;
				}
			}
			
			return new CEEditorCriteriaValueMessages();
		}

		/// <summary>
		/// Always returns null. Neither the action nor the connection is used.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Always returns null, whatever the action.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Used as the delegate for single-row reads. It advances the reader itself before mapping.
		/// </summary>
		public virtual CEEditorCriteriaValueMessage PopulateSingleFromDataReader( CSafeDataReader reader ){
			return this.PopulateSingleFromDataReader( reader, false );
		}
		
		/// <summary>
		/// Pass suppressRead as true when the reader is already positioned on a row, as the list
		/// populator does. Otherwise this method advances the reader once and returns null if there
		/// is no row.
		/// </summary>
		public virtual CEEditorCriteriaValueMessage PopulateSingleFromDataReader( CSafeDataReader reader, bool suppressRead ){
			
			if(!suppressRead)
			if(!reader.Read())
				return null;
			
			// The Ext subclass is created so the two name columns can be stored. Callers receive
			// it typed as the base entity.
			CEEditorCriteriaValueMessageExt entity = new CEEditorCriteriaValueMessageExt();
			
			entity.EditorCriteriaID = (int)reader["EditorCriteria_ID"];
			entity.ValueMessageID = (int)reader["ValueMessage_ID"];
			
			entity.EditorCriteriaID = (int)reader["EditorCriteria_ID"];
			entity.ValueMessageID = (int)reader["ValueMessage_ID"];
			entity.DisplayOrder = (int)reader["Display_Order"];
			// These four columns are cast to nullable types. The two key columns and Display_Order
			// are cast to plain int.
			entity.TransactionID = (int?)reader["Transaction_ID"];
			entity.DateAdded = (DateTime?)reader["Date_Added"];
			entity.DateModified = (DateTime?)reader["Date_Modified"];
			entity.UpdatedBy = (int?)reader["Updated_By"];
			// The two name columns are converted through Convert.ChangeType rather than cast
			// directly.
			entity.EditorCriteriaIDName = (string)Convert.ChangeType( reader["EditorCriteria_ID_Name"], typeof( string ) );
			entity.ValueMessageIDName = (string)Convert.ChangeType( reader["ValueMessage_ID_Name"], typeof( string ) );
			
			
			return entity;
			
		}
		
		/// <summary>
		/// Builds the collection for every list-returning method in this class, including
		/// PerformActionMultiple.
		/// </summary>
		public virtual CEEditorCriteriaValueMessages PopulateFromDataReader( CSafeDataReader reader ){
			
			// A reader reporting zero affected records yields an empty collection without any Read
			// call.
			if(reader.RecordsAffected == 0)
				return new CEEditorCriteriaValueMessages();
			
			CEEditorCriteriaValueMessages items = new CEEditorCriteriaValueMessages();
			
			while( reader.Read() ){
				// Read has already moved to the row here, so suppressRead is true to stop the
				// single-row populator from skipping a row.
				items.Add(this.PopulateSingleFromDataReader(reader, true));
			}
			
			return items;
			
		}
		
	}//end of class
}//end of namespace
