using System;
using System.Data.SqlClient;
using Base.Business.Entities;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// The CDAEditorScenarioGroupContentBase is a class that is used as a base class in the CDAEditorScenarioGroupContent Data Access class.
	/// </summary>
	public class CDAEditorScenarioGroupContentBase
	{

		/// <summary>
		/// Saves an EditorScenarioGroupContent.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the save.</param>
		/// <param name="EditorScenarioGroupContent">The EditorScenarioGroupContent being saved.</param>
		/// <param name="cnnTx">An optional parameter that you can use to include the data save(s) into a multiple-transaction.</param>
		/// <returns>CEEditorScenarioGroupContent</returns>
		public virtual CEEditorScenarioGroupContent Save(Int32 AuthUserID, CEEditorScenarioGroupContent EditorScenarioGroupContent, CConnectionTx cnnTx)
		{
			// GetConnectionTx either returns the passed transaction or opens a new one; the
			// commit, rollback and close below all act on whichever is returned.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_Save", cnnTx);

				// setup parameters
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorScenarioGroupContent.ClassificationID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", EditorScenarioGroupContent.ScenarioGroupID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_HTML", EditorScenarioGroupContent.ContentHTML, System.Data.SqlDbType.VarChar));
				// Transaction_ID is InputOutput: the current value goes in, and the procedure's
				// value is read back into the entity after the call.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroupContent.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

				// execute stored procedure
				CDataCommon.ExecuteNonQuery(cmd);

				// update passed object
				EditorScenarioGroupContent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit happens only after the output parameter has been copied, so a failure
				// while reading it still rolls back.
				cnnTx.Commit();
			}
			catch (Exception exc)
			{
				// Rollback runs before the rethrow, so a failed save leaves no partial change in
				// the transaction.
				cnnTx.Rollback();

				// throw exc rethrows the same exception object but restarts its stack trace at
				// this line.
				throw exc;
			}
			finally
			{
				// Close runs on both success and failure, so the connection is released after
				// either commit or rollback.
				cnnTx.Close();
			}
			// The same instance passed in is returned, now carrying the Transaction_ID from the
			// database.
			return EditorScenarioGroupContent;
		}

		/// <summary>
		/// Deletes an EditorScenarioGroupContent.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the delete.</param>
		/// <param name="EditorScenarioGroupContent">The EditorScenarioGroupContent being deleted.</param>
		/// <param name="cnnTx">An optional parameter that you can use to include the data delete(s) into a multiple-transaction.</param>
		public virtual void Delete(Int32 AuthUserID, CEEditorScenarioGroupContent EditorScenarioGroupContent, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_Delete", cnnTx);

				// setup parameters
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				// Delete sends Transaction_ID as input only, together with both key columns.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroupContent.TransactionID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorScenarioGroupContent.ClassificationID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", EditorScenarioGroupContent.ScenarioGroupID, System.Data.SqlDbType.Int));

				// execute stored procedure
				CDataCommon.ExecuteNonQuery(cmd);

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
		/// Deletes an EditorScenarioGroupContents.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the delete.</param>
		/// <param name="EditorScenarioGroupContents">The EditorScenarioGroupContents being deleted.</param>
		/// <param name="cnnTx">An optional parameter that you can use to include the data delete(s) into a multiple-transaction.</param>
		public virtual void Delete(Int32 AuthUserID, CEEditorScenarioGroupContents EditorScenarioGroupContents, CConnectionTx cnnTx)
		{
			// A single connection transaction covers every row in the collection.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// An empty collection runs no commands and simply commits.
				foreach (CEEditorScenarioGroupContent EditorScenarioGroupContent in EditorScenarioGroupContents)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_Delete", cnnTx);

					// setup parameters
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroupContent.TransactionID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorScenarioGroupContent.ClassificationID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", EditorScenarioGroupContent.ScenarioGroupID, System.Data.SqlDbType.Int));

					// execute stored procedure
					CDataCommon.ExecuteNonQuery(cmd);
				}

				// Commit happens once after the loop, so if any row fails, all earlier deletes in
				// the batch are rolled back.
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
		/// Gets an EditorScenarioGroupContent by its Primary Key.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the select.</param>
		/// <param name="Classification_ID">The EditorScenarioGroupContent's Classification_ID.</param>
		/// <param name="ScenarioGroup_ID">The EditorScenarioGroupContent's ScenarioGroup_ID.</param>
		/// <returns>CEEditorScenarioGroupContent</returns>
		public virtual CEEditorScenarioGroupContent GetByPrimaryKey(Int32 AuthUserID, Int32 Classification_ID, Int32 ScenarioGroup_ID)
		{
			// Reads open no transaction of their own, so they run outside any pending save.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_GetByPrimaryKey");

			// setup parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, System.Data.SqlDbType.Int));

			// execute stored procedure
			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupContent>(cmd, reader => {
				return PopulateSingleFromDataReader(reader);
			});

		}

		/// <summary>
		/// Gets a CEEditorScenarioGroupContents by its Foreign Key.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the select.</param>
		/// <param name="Classification_ID">The EditorScenarioGroupContent's Classification_ID.</param>
		/// <param name="ScenarioGroup_ID">The EditorScenarioGroupContent's ScenarioGroup_ID.</param>
		/// <param name="FilterEditorGroupID">The EditorScenarioGroupContent's Filter_EditorGroup ID.</param>
		/// <param name="SortColumn">The identifier of the column that the collection is sorted by.</param>
		/// <param name="SortAscending">Whether the column is sorted in ascending order, true for ascending, false for descending.</param>
		/// <param name="PageSize">The number of EditorScenarioGroupContents to return per page.</param>
		/// <param name="PageNum">The page number of items to return.</param>
		/// <returns>CEEditorScenarioGroupContents</returns>
		public virtual CEEditorScenarioGroupContents GetByForeignKey(Int32 AuthUserID, Int32 Classification_ID, Int32 ScenarioGroup_ID, Int32 FilterEditorGroupID, enColEditorScenarioGroupContent SortColumn, Boolean SortAscending, Int32 PageSize, Int32 PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_GetByForeignKey");

			// setup parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, System.Data.SqlDbType.Int));
			// The sort column enum is passed as its integer value, so reordering
			// enColEditorScenarioGroupContent changes which column the procedure sorts by.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// @NumItems carries the total match count back out, which can exceed this page's size;
			// it is read after the reader has finished.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			// execute stored procedure
			CEEditorScenarioGroupContents oColEditorScenarioGroupContent = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupContents>(cmd, reader => {
				return PopulateFromDataReader(reader);
			});

			// return number of items
			oColEditorScenarioGroupContent.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return oColEditorScenarioGroupContent;
		}

		/// <summary>
		/// Gets a new CEEditorScenarioGroupContents by its Foreign Key. And filters by a keyword. The keyword is applicable to all String properties. Offering a search feature. This function is usually associated with a Search screen.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the select.</param>
		/// <param name="Classification_ID">The EditorScenarioGroupContent's Classification_ID.</param>
		/// <param name="ScenarioGroup_ID">The EditorScenarioGroupContent's ScenarioGroup_ID.</param>
		/// <param name="FilterEditorGroupID">The EditorScenarioGroupContent's Filter_EditorGroup ID.</param>
		/// <param name="Keyword">A keyword filter that is applied to all string fields.</param>
		/// <param name="PageSize">The number of records you want to include in the return parameter. The number of items per page.</param>
		/// <param name="PageNum">The page number. There may be more than one page of records that meet the filter requirements.</param>
		/// <param name="SortColumn">The identifier of the column that the collection is sorted by.</param>
		/// <param name="SortAscending">Whether the column is sorted in ascending order, true for ascending, false for descending.</param>
		/// <returns>CEEditorScenarioGroupContents</returns>
		public virtual CEEditorScenarioGroupContents GetSearchByForeignKey(Int32 AuthUserID, Int32 Classification_ID, Int32 ScenarioGroup_ID, Int32 FilterEditorGroupID, String Keyword, Int32 PageSize, Int32 PageNum, enColEditorScenarioGroupContent SortColumn, Boolean SortAscending)
		{
			// The keyword is run through ParseSQLSearchText before it is bound, and only the
			// parsed text is sent.
			string cKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_GetSearchByForeignKey");

			// setup parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", cKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			// For example, with PageSize 10 and 35 matches, each page holds at most 10 items while
			// NumItems still reports 35.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			// execute stored procedure
			CEEditorScenarioGroupContents oColEditorScenarioGroupContent = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupContents>(cmd, reader => {
				return PopulateFromDataReader(reader);
			});

			// return number of items
			oColEditorScenarioGroupContent.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return oColEditorScenarioGroupContent;
		}

		/// <summary>
		/// Gets all EditorScenarioGroupContent objects, Note that this function returns all records, which would be very time consuming.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the select.</param>
		/// <returns>CEEditorScenarioGroupContents</returns>
		public virtual CEEditorScenarioGroupContents GetAll(Int32 AuthUserID)
		{
			// There is no paging or filter here, so every row is loaded into memory.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_GetAll");

			// setup parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

			// execute stored procedure
			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupContents>(cmd, reader => {
				return PopulateFromDataReader(reader);
			});

		}

		/// <summary>
		/// Gets all EditorScenarioGroupContent objects by a search keyword. The keyword is applicable to all String properties. Offering a search feature. This function is usually associated with a Search screen.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the select.</param>
		/// <param name="Keyword">The text which is used to search all string fields.</param>
		/// <param name="PageSize">The number of records you want to include in the return parameter. The number of items per page.</param>
		/// <param name="PageNum">The page number. There may be more than one page of records that meet the filter requirements.</param>
		/// <returns>CEEditorScenarioGroupContents</returns>
		public virtual CEEditorScenarioGroupContents GetSearch(Int32 AuthUserID, String Keyword, Int32 PageSize, Int32 PageNum)
		{
			string cKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_GetSearch");

			// setup parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", cKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			// execute stored procedure
			CEEditorScenarioGroupContents oColEditorScenarioGroupContent = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupContents>(cmd, reader => {
				return PopulateFromDataReader(reader);
			});

			// return number of items
			oColEditorScenarioGroupContent.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return oColEditorScenarioGroupContent;
		}

		/// <summary>
		/// Gets a new CEEditorScenarioGroupContents and returns the top records that meet the keyword search which is applicable to all String fields. This function is usually used in search boxes to return a preview of the top most relevant records.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID of the user performing the select.</param>
		/// <param name="Keyword">The text which is used to search all string fields.</param>
		/// <param name="TopNum">The number of top records you want to retrieve.</param>
		/// <returns>CEEditorScenarioGroupContents</returns>
		public virtual CEEditorScenarioGroupContents GetSearchTop(Int32 AuthUserID, String Keyword, Int32 TopNum)
		{
			string cKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Content_GetSearchTop");

			// setup parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", cKeyword, System.Data.SqlDbType.VarChar));
			// TopNum limits the row count on the server; no total count is returned.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

			// execute stored procedure
			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupContents>(cmd, reader => {
				return PopulateFromDataReader(reader);
			});

		}

		/// <summary>
		/// Performs an atomic action like an insert, an update or a delete on the EditorScenarioGroupContent table in the database. It returns a single object.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID that is performing the action.</param>
		/// <param name="action">An instance of an Action class that has implemented the IServiceAction interface. That represents an action that is going to occur.</param>
		/// <returns>CEEditorScenarioGroupContent</returns>
		public virtual CEEditorScenarioGroupContent PerformActionSingle(Int32 AuthUserID, IServiceAction action)
		{

			// This returns null for every action.
			return null;
		}


		/// <summary>
		/// Performs an atomic action like an insert, an update or a delete on the EditorScenarioGroupContent table in the database. It returns a collection of items. This function is very rarely used.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID that is performing the action.</param>
		/// <param name="action">An instance of an Action class that has implemented the IServiceAction interface. That represents an action that is going to occur.</param>
		/// <returns>CEEditorScenarioGroupContents</returns>
		public virtual CEEditorScenarioGroupContents PerformActionMultiple(Int32 AuthUserID, IServiceAction action)
		{
			// Only query actions are handled; any other action falls through and returns an empty
			// collection rather than null.
			if (action is IQueryAction<CEEditorScenarioGroupContent>)
			{
				IQueryAction<CEEditorScenarioGroupContent> query = (IQueryAction<CEEditorScenarioGroupContent>)action;
				// The FROM clause comes from a fresh entity's DBSelectFrom, so the query always
				// targets this entity's table or view whatever the caller set.
				query.SelectFrom = (new CEEditorScenarioGroupContent()).DBSelectFrom;

				try
				{
					// perform query
					SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
					// The text comes from query.ToSQL rather than a procedure name, so the command
					// type must be Text or SQL Server would treat the statement as a procedure
					// name.
					cmd.CommandType = System.Data.CommandType.Text;
					// When IgnoreUserPermission is set, the admin user ID is sent in place of the
					// caller's ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), System.Data.SqlDbType.Int));

					foreach (CSQLParam param in query.Params)
					{
						// Each query parameter is added after @Auth_User_ID, so the query text can
						// use both.
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}

					CEEditorScenarioGroupContents oColEditorScenarioGroupContent = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroupContents>(cmd, reader => {
						return PopulateFromDataReader(reader);
					});

					// There is no paging here, so the total count is just the number of rows read.
					oColEditorScenarioGroupContent.NumItems = oColEditorScenarioGroupContent.Count;

					return oColEditorScenarioGroupContent;
				}
				catch (Exception exc)
				{
					// send an email with the exception.
					CUtils.SendEmail("sql-alerts@company.example", "sql-alerts@company.example", "", "Dynamic SQL Error", exc.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
					throw;
				}
			}

			// Reached for actions that are not queries; a failed query is reported by email and
			// then rethrown, so callers can tell a failure from no matches.
			return new CEEditorScenarioGroupContents();
		}

		/// <summary>
		/// Performs an atomic action like an insert, an update or a delete on the EditorScenarioGroupContent table in the database. It returns a single object.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID that is performing the action.</param>
		/// <param name="action">An instance of an Action class that has implemented the IServiceAction interface. That represents an action that is going to occur.</param>
		/// <param name="cnnTx">An instance of a CConnectionTx class which maintains a single connection to the database and allows for creating multiple-transactions.</param>
		/// <returns>CEntityBase</returns>
		public virtual CEntityBase PerformActionSingleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			return null;
		}


		/// <summary>
		/// Performs an atomic action like an insert, an update or a delete on the EditorScenarioGroupContent table in the database. It returns a collection of items. This function is very rarely used.
		/// </summary>
		/// <param name="AuthUserID">The Auth_User_ID that is performing the action.</param>
		/// <param name="action">An instance of an Action class that has implemented the IServiceAction interface. That represents an action that is going to occur.</param>
		/// <param name="cnnTx">An instance of a CConnectionTx class which maintains a single connection to the database and allows for creating multiple-transactions.</param>
		/// <returns>CEntityArrayReturn</returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			return null;
		}

		/// <summary>
		/// Reads the next record of a data reader into a single entity object.
		/// </summary>
		/// <param name="reader">A reader which has not called the read method yet.</param>
		/// <returns>CEEditorScenarioGroupContent</returns>
		public virtual CEEditorScenarioGroupContent PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// Reads a data reader into a single entity or an entity extension.
		/// </summary>
		/// <param name="reader">A data reader derived from a SQL Query.</param>
		/// <param name="suppressRead">A boolean parameter which indicates whether the reader has called read already.</param>
		/// <returns>CEEditorScenarioGroupContent</returns>
		public virtual CEEditorScenarioGroupContent PopulateSingleFromDataReader(CSafeDataReader reader, Boolean suppressRead)
		{
			if (!suppressRead)
			{
				// When the result set is empty this returns null, so GetByPrimaryKey hands back
				// null for a missing key instead of throwing.
				if (!reader.Read()) { return null; }
			}

			// The object built is the Ext subtype, so callers that downcast to
			// CEEditorScenarioGroupContentExt depend on this line.
			CEEditorScenarioGroupContentExt oCEEditorScenarioGroupContent = new CEEditorScenarioGroupContentExt();
			oCEEditorScenarioGroupContent.ClassificationID = (Int32)reader["Classification_ID"];
			oCEEditorScenarioGroupContent.ScenarioGroupID = (Int32)reader["ScenarioGroup_ID"];
			// The key columns are read a second time here with the same values, so the assignment
			// leaves the entity unchanged.
			oCEEditorScenarioGroupContent.ClassificationID = (Int32)reader["Classification_ID"];
			oCEEditorScenarioGroupContent.ScenarioGroupID = (Int32)reader["ScenarioGroup_ID"];
			oCEEditorScenarioGroupContent.ContentHTML = (String)reader["Content_HTML"];
			// These casts to nullable types assume the reader returns null rather than DBNull for
			// empty columns; a raw DBNull would fail the cast.
			oCEEditorScenarioGroupContent.TransactionID = (Int32?)reader["Transaction_ID"];
			oCEEditorScenarioGroupContent.DateAdded = (DateTime?)reader["Date_Added"];
			oCEEditorScenarioGroupContent.DateModified = (DateTime?)reader["Date_Modified"];
			oCEEditorScenarioGroupContent.UpdatedBy = (Int32?)reader["Updated_By"];
			// Convert.ChangeType turns a non-string name column, such as a number, into its text,
			// so this cast holds where a direct (String) cast would throw.
			oCEEditorScenarioGroupContent.ClassificationIDName = (String)Convert.ChangeType(reader["Classification_ID_Name"], typeof(String));
			oCEEditorScenarioGroupContent.ScenarioGroupIDName = (String)Convert.ChangeType(reader["ScenarioGroup_ID_Name"], typeof(String));
			return oCEEditorScenarioGroupContent;
		}

		/// <summary>
		/// Reads a data reader into a collection of entity objects.
		/// </summary>
		/// <param name="reader">A data reader derived from a SQL Query.</param>
		/// <returns>CEEditorScenarioGroupContents</returns>
		public virtual CEEditorScenarioGroupContents PopulateFromDataReader(CSafeDataReader reader)
		{
			// if no records were affected then return an empty collection
			if (reader.RecordsAffected == 0) { return new CEEditorScenarioGroupContents(); }

			CEEditorScenarioGroupContents oCEEditorScenarioGroupContents = new CEEditorScenarioGroupContents();

			while (reader.Read())
			{
				// Read has already been called by the loop, so suppressRead is true; passing false
				// would skip every other row.
				oCEEditorScenarioGroupContents.Add(PopulateSingleFromDataReader(reader, true));
			}

			return oCEEditorScenarioGroupContents;
		}

	}
}
