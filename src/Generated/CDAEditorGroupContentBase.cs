/*
 * Reads and writes rows that link an editor group to content, keyed by the three IDs
 * EditorGroup_ID, Parent_Content_ID and Content_ID, through stored procedures. Save and both
 * Delete overloads run on a CConnectionTx from GetConnectionTx, commit when the commands finish,
 * roll back and rethrow on an exception, and close the connection in finally. The lookups build a
 * command with no transaction and pass it to ExecuteSafeDataReader with PopulateFromDataReader or
 * PopulateSingleFromDataReader as the row mapper. The paged lookups then copy the @NumItems output
 * into the collection. PerformActionMultiple runs SQL text generated by a query action instead of
 * a stored procedure.
 */
namespace Base.Data.DataAccess.Generated
{
    using Base.Business.Entities;
	using Base.Data.DataAccess;
	using Base.Data.DataAccess.Generated;
    using System;
    using System.Data;
    using System.Data.SqlClient;
	using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;

    /// <summary>
    /// Description: CDAEditorGroupContents - Data Access class for the table 'tblEditorGroup_Content'.
    /// </summary>
    public class CDAEditorGroupContentBase
    {
        #region Transactional Actions
        /// <summary>
        /// Adds or Updates an instance of the <see cref="CEEditorGroupContent"/> class.
        /// </summary>
        public virtual CEEditorGroupContent Save(int AuthUserID, CEEditorGroupContent EditorGroupContent, CConnectionTx cnnTx)
		{
            // Whatever GetConnectionTx returns is the connection the save command runs on and the
            // one this method commits, rolls back and closes below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// No branch here chooses between insert and update: every entity gets the same
				// procedure call with its key, state, display order and transaction ID.
				SqlCommand cmdSave = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_Save", cnnTx);
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupContent.EditorGroupID, System.Data.SqlDbType.Int));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", EditorGroupContent.ParentContentID, System.Data.SqlDbType.Int));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", EditorGroupContent.ContentID, System.Data.SqlDbType.Int));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@ContentState_ID", EditorGroupContent.ContentStateID, System.Data.SqlDbType.Int));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorGroupContent.DisplayOrder, System.Data.SqlDbType.Int));
				// @Transaction_ID is InputOutput, so the entity's current value goes in and the
				// value the procedure leaves in the parameter comes back out.
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupContent.TransactionID, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmdSave);
				// The returned value is converted with ForceInt, with 0 given as the fallback. For
				// example, if the procedure leaves 57 in the parameter, the entity's TransactionID
				// becomes 57.
				EditorGroupContent.TransactionID = CLibraryUtils.ForceInt(cmdSave.Parameters["@Transaction_ID"].Value, 0);

				// Commit is reached only if the command ran and the output was read without
				// throwing.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rolling back before rethrowing keeps a failed save from being committed, and the
				// caller still receives the exception.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				// The close runs on both the success and the failure path.
				cnnTx.Close();
			}

			// The same instance that was passed in is returned, now carrying the TransactionID
			// read back from the procedure.
			return EditorGroupContent;
		}

		/// <summary>
        /// Deletes an instance of the <see cref="CEEditorGroupContent"/> class.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorGroupContent EditorGroupContent, CConnectionTx cnnTx)
		{
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// The row to delete is identified by the three key IDs, and TransactionID goes in
				// as an input only, so nothing on the entity changes.
				SqlCommand cmdDelete = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_Delete", cnnTx);
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupContent.TransactionID, System.Data.SqlDbType.Int));
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupContent.EditorGroupID, System.Data.SqlDbType.Int));
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", EditorGroupContent.ParentContentID, System.Data.SqlDbType.Int));
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", EditorGroupContent.ContentID, System.Data.SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(cmdDelete);
				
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
        /// Deletes an instance of the <see cref="CEEditorGroupContent"/> class.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorGroupContents EditorGroupContents, CConnectionTx cnnTx)
		{
            // All deletes for the collection share this one connection and are committed or rolled
            // back together.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// Each element gets its own command. If any delete throws, the rollback below also
				// undoes the earlier deletes in this loop. An empty collection runs no command and
				// goes straight to Commit.
				foreach (CEEditorGroupContent EditorGroupContent in EditorGroupContents)
				{
					SqlCommand cmdDelete = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_Delete", cnnTx);
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupContent.TransactionID, System.Data.SqlDbType.Int));
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupContent.EditorGroupID, System.Data.SqlDbType.Int));
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", EditorGroupContent.ParentContentID, System.Data.SqlDbType.Int));
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", EditorGroupContent.ContentID, System.Data.SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmdDelete);
				}
				// Commit runs once, after every delete in the collection has succeeded.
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

        #region Population
        /// <summary>
        /// Lookup a single instance of the <see cref="CEEditorGroupContent"/> class using the supplied primary key. 
        /// </summary>
        public virtual CEEditorGroupContent GetByPrimaryKey(int AuthUserID, int EditorGroup_ID, int Parent_Content_ID, int Content_ID)
		{
			// Lookups pass no CConnectionTx, so they do not join a transaction started by Save or
			// Delete.
			SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_GetByPrimaryKey");
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", Parent_Content_ID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, System.Data.SqlDbType.Int));
			
            // The single-row mapper reads the first row itself and yields null when there is none,
            // so callers must handle a null result.
            return CDataCommon.ExecuteSafeDataReader<CEEditorGroupContent>(cmdGet, PopulateSingleFromDataReader);
		}
		/// <summary>
        /// Lookup a collection of instances of the <see cref="CEEditorGroupContents"/> class using the supplied foreign key.
        /// </summary>
        public virtual CEEditorGroupContents GetByForeignKey(int AuthUserID, int EditorGroup_ID, int Parent_Content_ID, int Content_ID, int ContentState_ID, int Filter_Content_Type_ID, enColEditorGroupContent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmdGet = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_GetByForeignKey");
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", Parent_Content_ID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@ContentState_ID", ContentState_ID, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@Filter_Content_Type_ID", Filter_Content_Type_ID, System.Data.SqlDbType.Int));
			// The sort enum is sent as an Int parameter, so the procedure receives its numeric
			// value.
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// @NumItems starts at 0 and is InputOutput, so the procedure can return a count that
			// is separate from the rows in the page.
			cmdGet.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorGroupContents editorGroupContents = CDataCommon.ExecuteSafeDataReader<CEEditorGroupContents>(cmdGet, PopulateFromDataReader);
			// ADO.NET fills a command's output parameters only after its data reader is closed.
			// This read therefore relies on ExecuteSafeDataReader having finished with the reader,
			// and the value can differ from the collection's Count.
			editorGroupContents.NumItems = CLibraryUtils.ForceInt(cmdGet.Parameters["@NumItems"].Value, 0);

            return editorGroupContents;
		}
        /// <summary>
        /// Lookup a collection of instances of the <see cref="CEEditorGroupContents"/> class using the supplied foreign key.
        /// </summary>
        public virtual CEEditorGroupContents GetSearchByForeignKey(int AuthUserID, int EditorGroup_ID, int Parent_Content_ID, int Content_ID, int ContentState_ID, int Filter_Content_Type_ID, string Keyword, int PageSize, int PageNum, enColEditorGroupContent SortColumn, bool SortAscending)
		{
			// The raw keyword is not sent as given: it is first passed through ParseSQLSearchText,
			// and only the result reaches @Keyword.
			string sqlKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmdGetSearch = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_GetSearchByForeignKey");
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Parent_Content_ID", Parent_Content_ID, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@ContentState_ID", ContentState_ID, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Filter_Content_Type_ID", Filter_Content_Type_ID, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, System.Data.SqlDbType.VarChar));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));
			
            // Mapping and the @NumItems read-back work the same way as in GetByForeignKey.
            CEEditorGroupContents editorGroupContents = CDataCommon.ExecuteSafeDataReader<CEEditorGroupContents>(cmdGetSearch, PopulateFromDataReader);
			editorGroupContents.NumItems = CLibraryUtils.ForceInt(cmdGetSearch.Parameters["@NumItems"].Value, 0);
			
            return editorGroupContents;
		}
        /// <summary>
        /// Lookup a collection of instances of the <see cref="CEEditorGroupContents"/> class.
        /// </summary>
        public virtual CEEditorGroupContents GetAll(int AuthUserID)
		{
			// Unlike the paged lookups, no @NumItems parameter is added here, so NumItems on the
			// result is not set by this method.
			SqlCommand cmdGetAll = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_GetAll");
			cmdGetAll.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			
            return CDataCommon.ExecuteSafeDataReader<CEEditorGroupContents>(cmdGetAll, PopulateFromDataReader);
		}
		/// <summary>
        /// Lookup a collection of instances of the <see cref="CEEditorGroupContents"/> class using the supplied search criteria.
        /// </summary>
        public virtual CEEditorGroupContents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// The keyword handling matches GetSearchByForeignKey, but there are no key filters or
			// sort parameters; only paging and the count are added.
			string sqlKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmdGetSearch = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_GetSearch");
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, System.Data.SqlDbType.VarChar));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));

            CEEditorGroupContents editorGroupContents = CDataCommon.ExecuteSafeDataReader<CEEditorGroupContents>(cmdGetSearch, PopulateFromDataReader);
			editorGroupContents.NumItems = CLibraryUtils.ForceInt(cmdGetSearch.Parameters["@NumItems"].Value, 0);

			return editorGroupContents;
		}

        /// <summary>
        /// Lookup a collection of instances of the <see cref="CEEditorGroupContents"/> class using the supplied search criteria.
        /// </summary>
        public virtual CEEditorGroupContents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string sqlKeyword = CUtils.ParseSQLSearchText(Keyword);
            // @TopNum is handed to the procedure as a limit, and, as in GetAll, NumItems is not
            // assigned afterwards.
            SqlCommand cmdGetSearch = CDataCommon.GetNewCommand("gsp_EditorGroup_Content_GetSearchTop");
            cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, System.Data.SqlDbType.VarChar));
            cmdGetSearch.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorGroupContents>(cmdGetSearch, PopulateFromDataReader);
        }
        #endregion

        #region Action Functions
        /// <summary>
        /// This function will run (ServiceAction) query commands from the business layer.
        /// </summary>
        public virtual CEEditorGroupContent PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

        /// <summary>
        /// This function will run (ServiceAction) query commands from the business layer.
        /// </summary>
        public virtual CEEditorGroupContents PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Any other action type falls through to the empty collection at the end of the method
			// without touching the database.
			if (action is IQueryAction<CEEditorGroupContent>)
			{
				IQueryAction<CEEditorGroupContent> queryAction = (IQueryAction<CEEditorGroupContent>)action;
				// SelectFrom is set from a fresh entity before ToSQL is called, so the generated
				// SQL uses this entity's DBSelectFrom as its source.
				queryAction.SelectFrom = new CEEditorGroupContent().DBSelectFrom;

				try
				{
					SqlCommand cmdAction = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// Text is needed because the command string is the generated SQL itself, not a
					// procedure name.
					cmdAction.CommandType = CommandType.Text;
					// When the action has IgnoreUserPermission set, the admin user ID from CDAUser
					// replaces the caller's AuthUserID in @Auth_User_ID.
					cmdAction.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each parameter the query action declares is added with its own name, value
					// and DB type, after @Auth_User_ID.
					foreach (CSQLParam param in queryAction.Params)
					{
						cmdAction.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}

					CEEditorGroupContents editorGroupContents = CDataCommon.ExecuteSafeDataReader<CEEditorGroupContents>(cmdAction, PopulateFromDataReader);
					// There is no count output here, so NumItems is the number of rows mapped; for
					// example, 12 rows give NumItems = 12.
					editorGroupContents.NumItems = editorGroupContents.Count;

					return editorGroupContents;
				}
				catch (Exception ex)
				{
					// Any failure while building or running the dynamic query is reported by
					// e-mail with the exception text and the generated SQL, and is then rethrown
					// so the caller can tell a failed query from one with no matches.
					CUtils.SendEmail("errors@mail.example", "errors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
					throw;
				}
			}
			// This is the result when the action is not an IQueryAction of
			// CEEditorGroupContent. Callers then get a collection, never null.
			return new CEEditorGroupContents();
		}
        
		/// <summary>
        /// This function will run (ServiceAction) query commands from the business layer.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// This function will run (ServiceAction) query commands from the business layer.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

		#endregion

        #region Population Functions
        /// <summary>
        /// Maps an instance of the <see cref="CEEditorGroupContent"/> class to the given <see cref="CSafeDataReader"/>.
        /// </summary>
        public virtual CEEditorGroupContent PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // With suppressRead false, this overload advances the reader itself, which suits
            // single-row lookups such as GetByPrimaryKey.
            return PopulateSingleFromDataReader(reader, false);
        }

		/// <summary>
        /// Maps an instance of the <see cref="CEEditorGroupContent"/> class to the given <see cref="CSafeDataReader"/>.
        /// </summary>
        public virtual CEEditorGroupContent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
            // When suppressRead is true, the caller has already called Read and the current row is
            // mapped as is. When it is false and Read finds no row, the result is null instead of
            // an entity.
            if (!suppressRead && !reader.Read())
            {
                return null;
            }

            // The instance is created as CEEditorGroupContentExt, and callers receive it through
            // its CEEditorGroupContent type.
            CEEditorGroupContent item = new CEEditorGroupContentExt();
			item.EditorGroupID = (int)reader["EditorGroup_ID"];
			item.ParentContentID = (int)reader["Parent_Content_ID"];
			item.ContentID = (int)reader["Content_ID"];
			item.EditorGroupID = (int)reader["EditorGroup_ID"];
			item.ParentContentID = (int)reader["Parent_Content_ID"];
			item.ContentID = (int)reader["Content_ID"];
			item.ContentStateID = (int)reader["ContentState_ID"];
			item.DisplayOrder = (int)reader["Display_Order"];
			// Transaction_ID, Date_Added, Date_Modified and Updated_By are cast to nullable types,
			// while the key, state and order columns above are cast to plain int.
			item.TransactionID = (int?)reader["Transaction_ID"];
			item.DateAdded = (DateTime?)reader["Date_Added"];
			item.DateModified = (DateTime?)reader["Date_Modified"];
			item.UpdatedBy = (int?)reader["Updated_By"];
			// The name columns are run through Convert.ChangeType to string, so whatever value the
			// reader returns for them is converted to a string.
			item.ParentContentIDName = (string)Convert.ChangeType(reader["Parent_Content_ID_Name"], typeof(string));
			item.ContentIDName = (string)Convert.ChangeType(reader["Content_ID_Name"], typeof(string));
			item.ContentStateIDName = (string)Convert.ChangeType(reader["ContentState_ID_Name"], typeof(string));

			return item;
		}


		/// <summary>
        /// Maps a list of instances of the <see cref="CEEditorGroupContent"/> class to the given <see cref="CSafeDataReader"/>.
        /// </summary>
        public virtual CEEditorGroupContents PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero records affected, an empty collection is returned
			// without reading any row.
			if (reader.RecordsAffected == 0)
			{
				return new CEEditorGroupContents();
			}

			CEEditorGroupContents items = new CEEditorGroupContents();
			// Each loop pass has already advanced the reader, so the mapper is told to suppress
			// its own Read. Without it, for rows A, B and C, the mapper would read again and map B
			// after the loop moved to A, so every other row would be skipped.
			while (reader.Read())
			{
				items.Add(PopulateSingleFromDataReader(reader, true));
			}
			// The collection is returned without setting NumItems; the callers that need a count
			// assign it afterwards.
			return items;
		}
		#endregion
	}
}
