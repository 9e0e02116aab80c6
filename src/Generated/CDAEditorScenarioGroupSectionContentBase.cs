using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Base.Data.DataAccess;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
	public class CDAEditorScenarioGroupSectionContentBase
	{
		#region Save
		/// <summary>
		/// Saves (inserts or updates) a EditorScenarioGroupSectionContent entity return EditorScenarioGroupSectionContent DB entity.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="EditorScenarioGroupSectionContent">EditorScenarioGroupSectionContent entity.</param>
        public virtual CEEditorScenarioGroupSectionContent Save(
			int AuthUserID
			, CEEditorScenarioGroupSectionContent EditorScenarioGroupSectionContent
            , CConnectionTx cnnTx )
		{
            // Every path below ends by closing this connection in the finally block, and commit or
            // rollback acts on this same object, so a transaction passed in by the caller is
            // finished here.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_Save", cnnTx);

			/* Reset the Current User ID */
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorScenarioGroupSectionContent.ClassificationID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", EditorScenarioGroupSectionContent.ScenarioGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioSection_ID", EditorScenarioGroupSectionContent.ScenarioSectionID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_HTML", EditorScenarioGroupSectionContent.ContentHTML, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroupSectionContent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

			CDataCommon.ExecuteNonQuery(cmd);
			// The procedure writes the saved row's transaction id back through the InputOutput
			// parameter. It is copied onto the entity, with 0 as the fallback value, so the
			// returned entity carries the stored id.
			EditorScenarioGroupSectionContent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

            // The commit comes only after the output parameter has been read, so a failure while
            // reading it still rolls the save back.
            cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes the save before the exception is rethrown to the caller.
                cnnTx.Rollback();
                throw ex;
            }
            finally{
                // The connection is closed whether the save committed or failed.
                cnnTx.Close();
            }

			return EditorScenarioGroupSectionContent;
		}

		#endregion

		#region Delete

		/// <summary>
		/// Deletes an EditorScenarioGroupSectionContent entity by primary key.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="EditorScenarioGroupSectionContent">CEEditorScenarioGroupSectionContent entity.</param>
		public virtual void Delete(int AuthUserID, CEEditorScenarioGroupSectionContent EditorScenarioGroupSectionContent, CConnectionTx cnnTx){

            // This single delete follows the same commit, rollback and close pattern as Save.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {


			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_Delete", cnnTx);

			/* Reset the Current User ID */
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			/* Delete Item */
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroupSectionContent.TransactionID, SqlDbType.Int));
			// The three ids together identify the row, with the transaction id sent alongside
			// them.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorScenarioGroupSectionContent.ClassificationID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", EditorScenarioGroupSectionContent.ScenarioGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioSection_ID", EditorScenarioGroupSectionContent.ScenarioSectionID, SqlDbType.Int));

			CDataCommon.ExecuteNonQuery(cmd);
            cnnTx.Commit();

			}
			catch(Exception ex){
				cnnTx.Rollback();
				throw ex;
			}
			finally{
				cnnTx.Close();
			}
		}	

		/// <summary>
		/// All deletes in the collection share one transaction. A failure on any item rolls back
		/// the items already deleted. An empty collection runs no command and only commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorScenarioGroupSectionContents EditorScenarioGroupSectionContents, CConnectionTx cnnTx){
		
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {

				//Loop through and delete each EditorScenarioGroupSectionContent object.
				foreach(CEEditorScenarioGroupSectionContent EditorScenarioGroupSectionContent in EditorScenarioGroupSectionContents){

					// A new command is built for each item so its parameters never carry over from
					// the previous item.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_Delete", cnnTx);

					/* Reset the Current User ID */
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					/* Delete Item */
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroupSectionContent.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorScenarioGroupSectionContent.ClassificationID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", EditorScenarioGroupSectionContent.ScenarioGroupID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioSection_ID", EditorScenarioGroupSectionContent.ScenarioSectionID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmd);

				}
	
	           // The commit runs once, after every item has been deleted.
	           cnnTx.Commit();

			}
			catch(Exception ex){
				cnnTx.Rollback();
				throw ex;
			}
			finally{
				cnnTx.Close();
			}

		}


		#endregion

		#region GetByPrimaryKey

		/// <summary>
		/// Gets a EditorScenarioGroupSectionContent object via primary key.	
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="Classification_ID"></param>
		/// <param name="ScenarioGroup_ID"></param>
		/// <param name="ScenarioSection_ID"></param>
		public virtual CEEditorScenarioGroupSectionContent GetByPrimaryKey(int AuthUserID, int Classification_ID, int ScenarioGroup_ID, int ScenarioSection_ID)
		{            
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioSection_ID", ScenarioSection_ID, SqlDbType.Int));

			// The single-row populator returns null when the procedure yields no row, so callers
			// must handle a null result.
			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupSectionContent>(cmd, PopulateSingleFromDataReader);
		
		}		

		#endregion

		#region GetByForeignKey

		/// <summary>
		/// Gets EditorScenarioGroupSectionContent objects for the specified Search filter parameters.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="Classification_ID"></param>
		/// <param name="ScenarioGroup_ID"></param>
		/// <param name="ScenarioSection_ID"></param>
		/// <param name="FilterEditorGroupID"></param>
		/// <param name="SortColumn">Sort column.</param>
		/// <param name="SortAscending">Sort ascending flag.</param>
		/// <param name="PageSize">Page size (-1 = return all)</param>
		/// <param name="PageNum">Page number (1 based)</param>
		public virtual CEEditorScenarioGroupSectionContents GetByForeignKey(int AuthUserID, int Classification_ID, int ScenarioGroup_ID, int ScenarioSection_ID, int FilterEditorGroupID, enColEditorScenarioGroupSectionContent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{            
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioSection_ID", ScenarioSection_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
			// The sort column enum is sent as its integer value, so the enum's numbering must
			// match what the procedure expects.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			// A page size of -1 returns all rows, and page numbers start at 1.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// The NumItems argument starts at 0, and the procedure sets it to the total match
			// count, not to the page length.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorScenarioGroupSectionContents EditorScenarioGroupSectionContents = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupSectionContents>(cmd, PopulateFromDataReader);
			// In ADO.NET, output parameter values are only available once the reader has been
			// consumed and closed. That is why NumItems is read after the populate call.
			EditorScenarioGroupSectionContents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return EditorScenarioGroupSectionContents;
		
		}		

		#endregion

		#region GetSearchByForeignKey

		/// <summary>
		/// Gets EditorScenarioGroupSectionContent objects for the specified Search keyword parameters.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="Classification_ID"></param>
		/// <param name="ScenarioGroup_ID"></param>
		/// <param name="ScenarioSection_ID"></param>
		/// <param name="FilterEditorGroupID"></param>
		/// <param name="Keyword"></param>
		/// <param name="PageSize">Page size (-1 = return all)</param>
		/// <param name="PageNum">Page number (1 based)</param>
		/// <param name="SortColumn"></param>
		/// <param name="SortAscending"></param>
		public virtual CEEditorScenarioGroupSectionContents GetSearchByForeignKey(int AuthUserID, int Classification_ID, int ScenarioGroup_ID, int ScenarioSection_ID, int FilterEditorGroupID, string Keyword, int PageSize, int PageNum, enColEditorScenarioGroupSectionContent SortColumn, bool SortAscending)
		{            
			//Parse the test for boolean stuff.
			var query =  CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioSection_ID", ScenarioSection_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
			// The procedure receives the keyword as rewritten by ParseSQLSearchText, not the raw
			// text the user typed.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", query, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorScenarioGroupSectionContents EditorScenarioGroupSectionContents = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupSectionContents>(cmd, PopulateFromDataReader);			
			// As in GetByForeignKey, the total count is read only after the reader has been
			// consumed.
			EditorScenarioGroupSectionContents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return EditorScenarioGroupSectionContents;
		
		}		

		#endregion

		#region GetAll

		/// <summary>
		/// Gets all EditorScenarioGroupSectionContent objects.
		/// </summary>
		/// <param name="AuthUserID"></param>
		public virtual CEEditorScenarioGroupSectionContents GetAll(int AuthUserID)
		{            
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupSectionContents>(cmd, PopulateFromDataReader);
		
		}		

		#endregion

		#region GetSearch

		/// <summary>
		/// Gets the EditorScenarioGroupSectionContent objects matching a keyword.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="Keyword">Search keyword.</param>
		/// <param name="PageSize">Page size (-1 = return all)</param>
		/// <param name="PageNum">Page number (1 based)</param>
		public virtual CEEditorScenarioGroupSectionContents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{            
			//Parse the test for boolean stuff.
			var query =  CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", query, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorScenarioGroupSectionContents EditorScenarioGroupSectionContents = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupSectionContents>(cmd, PopulateFromDataReader);			
			// As in GetByForeignKey, the total count is read only after the reader has been
			// consumed.
			EditorScenarioGroupSectionContents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return EditorScenarioGroupSectionContents;
		
		}		

		#endregion

		#region GetSearchTop

		/// <summary>
		/// Gets the top EditorScenarioGroupSectionContent objects matching a keyword.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="Keyword">Search keyword.</param>
		/// <param name="TopNum">Returns the top number of rows specified.</param>
		public virtual CEEditorScenarioGroupSectionContents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{            
			//Parse the test for boolean stuff.
			var query =  CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_SectionContent_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", query, SqlDbType.VarChar));
			// TopNum caps the number of rows returned. No total count is reported for this query.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupSectionContents>(cmd, PopulateFromDataReader);
		
		}		

		#endregion

		#region Service-related

		/// <summary>
		/// Perform a standard single service action.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		public virtual CEEditorScenarioGroupSectionContent PerformActionSingle(int AuthUserID, IServiceAction action) {

			// The base implementation returns null. A subclass overrides this method to handle
			// single actions.
			return null;
		}

		/// <summary>
		/// Perform a standard multiple service action.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		public virtual CEEditorScenarioGroupSectionContents PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Only query actions are handled here. Any other action type falls through to the
			// empty collection at the end.
			if (action is IQueryAction<CEEditorScenarioGroupSectionContent>)
			{
				var queryAction = (IQueryAction<CEEditorScenarioGroupSectionContent>)action;
                // The query action is given this entity's select source before its SQL is
                // generated below.
                queryAction.SelectFrom = new CEEditorScenarioGroupSectionContent().DBSelectFrom;
				
				try
				{					
                    // The SQL text is generated by the action, and its values are added as
                    // parameters rather than written into the text.
                    var cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					cmd.CommandType = CommandType.Text;
					// When the action sets IgnoreUserPermission, the admin user id is passed in
					// place of the caller's id.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (queryAction.IgnoreUserPermission) ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					foreach (var p in queryAction.Params)
						cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));

					var entities = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupSectionContents>(cmd, PopulateFromDataReader);
					// No count comes back from generated SQL, so NumItems is the number of rows
					// returned here, not a total across pages.
					entities.NumItems = entities.Count;					
					return entities;
				}
				catch(Exception ex)
				{
					// On failure, the exception and the generated SQL are mailed. The exception
					// is then rethrown to the caller.
					CUtils.SendEmail("errors@company.example", "errors@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
					throw;
				}

			}
			// An empty collection is returned, not null, for non-query actions.
			return new CEEditorScenarioGroupSectionContents();

		}

		/// <summary>
		/// Perform a custom single service action.  Subclass and override to implement functions specific to your application.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {

			// The base implementation returns null. A subclass overrides this method to supply
			// custom behaviour.
			return null;
		}

		/// <summary>
		/// Perform a custom multiple service action.  Subclass and override to implement functions specific to your application.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {

			// The base implementation returns null. A subclass overrides this method to supply
			// custom behaviour.
			return null;
		}

		#endregion

		#region Data Reader Populate

		/// <summary>
		/// Populates an EditorScenarioGroupSectionContent object from a DataReader.
		/// </summary>
		/// <param name="reader"></param>
		public virtual CEEditorScenarioGroupSectionContent PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			// A standalone single fetch must advance the reader itself, so it passes false for
			// suppressRead.
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// Populates an EditorScenarioGroupSectionContent object from a DataReader and has the option to suppress the reader.Read() call.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="suppressRead"></param>
		public virtual CEEditorScenarioGroupSectionContent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{            
			//If suppressRead is false and there are no records, simply return null.
			if (!suppressRead && !reader.Read())
				return null;

			// The extended subtype is created, so the members it adds or overrides apply to every
			// loaded entity.
			CEEditorScenarioGroupSectionContent EditorScenarioGroupSectionContent = new CEEditorScenarioGroupSectionContentExt();			
			EditorScenarioGroupSectionContent.ClassificationID = (int)reader["Classification_ID"];
			EditorScenarioGroupSectionContent.ScenarioGroupID = (int)reader["ScenarioGroup_ID"];
			EditorScenarioGroupSectionContent.ScenarioSectionID = (int)reader["ScenarioSection_ID"];
			EditorScenarioGroupSectionContent.ClassificationID = (int)reader["Classification_ID"];
			EditorScenarioGroupSectionContent.ScenarioGroupID = (int)reader["ScenarioGroup_ID"];
			EditorScenarioGroupSectionContent.ScenarioSectionID = (int)reader["ScenarioSection_ID"];
			EditorScenarioGroupSectionContent.ContentHTML = (string)reader["Content_HTML"];
			// These columns are cast to nullable types, while the key columns and Content_HTML
			// above are cast to non-nullable ones.
			EditorScenarioGroupSectionContent.TransactionID = (int?)reader["Transaction_ID"];
			EditorScenarioGroupSectionContent.DateAdded = (DateTime?)reader["Date_Added"];
			EditorScenarioGroupSectionContent.DateModified = (DateTime?)reader["Date_Modified"];
			EditorScenarioGroupSectionContent.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType turns the display-name column into a string, whatever type the
			// column has in the result set.
			EditorScenarioGroupSectionContent.ClassificationIDName = (string)Convert.ChangeType(reader["Classification_ID_Name"], typeof(string));
			EditorScenarioGroupSectionContent.ScenarioGroupIDName = (string)Convert.ChangeType(reader["ScenarioGroup_ID_Name"], typeof(string));
			EditorScenarioGroupSectionContent.ScenarioSectionIDName = (string)Convert.ChangeType(reader["ScenarioSection_ID_Name"], typeof(string));

			return EditorScenarioGroupSectionContent; 
        }

		/// <summary>
		/// Populates a collection of EditorScenarioGroupSectionContent objects from a DataReader.
		/// </summary>
		/// <param name="reader"></param>
		public virtual CEEditorScenarioGroupSectionContents PopulateFromDataReader(CSafeDataReader reader)
		{
			//If no records return empty Key Database collection...
			if (reader.RecordsAffected == 0)
				return new CEEditorScenarioGroupSectionContents();

			CEEditorScenarioGroupSectionContents EditorScenarioGroupSectionContents = new CEEditorScenarioGroupSectionContents();
			// Read has already advanced the reader here, so each row is populated with
			// suppressRead set to true. Otherwise every other row would be skipped.
			while (reader.Read())
				EditorScenarioGroupSectionContents.Add(PopulateSingleFromDataReader(reader, true));
			
			return EditorScenarioGroupSectionContents;

		}

        #endregion
	}
}
