namespace Base.Data.DataAccess.Generated {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Net.Mail;
    using Base.Business.Entities;
    using Welravia.Library.Entities;
    using Welravia.Library.SQL;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;
    
    
    /// <summary>This object represents the data access methods of a CEEditorScenarioCategory.</summary>
    public class CDAEditorScenarioCategoryBase {
        
        /// <summary>Saves a CEEditorScenarioCategory object to the database.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <param name="EditorScenarioCategory">CEEditorScenarioCategory object to save.</param>
        /// <param name="cnnTx">CConnectionTx object.</param>
        /// <returns>CEEditorScenarioCategory object with updated properties.</returns>
        public virtual CEEditorScenarioCategory Save(int AuthUserID, CEEditorScenarioCategory EditorScenarioCategory, CConnectionTx cnnTx) {
			// A null cnnTx is replaced by a connection from GetConnectionTx, and every path below
			// closes that connection in the finally block, so a caller passing its own connection
			// cannot use it again after this call returns.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try {
				// Create and Open the SqlCommand
				SqlCommand cmdSave = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_Save", cnnTx);
		
				// Pass parameters to the stored procedure
                cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Category_ID is input-output; after the procedure runs it is read back from the
				// same parameter to pick up the new key, so the procedure must set it for new rows.
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorScenarioCategory.CategoryID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorScenarioCategory.Name, SqlDbType.VarChar));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorScenarioCategory.DisplayOrder, SqlDbType.Int));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Is_Editable", EditorScenarioCategory.IsEditable, SqlDbType.Bit));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Reference_Component_ID", EditorScenarioCategory.ReferenceComponentID, SqlDbType.Int));
				// Transaction_ID is input-output so that the value the procedure sets is copied
				// back onto the entity after execution.
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioCategory.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				// Execute stored procedure.
				CDataCommon.ExecuteNonQuery(cmdSave);
		
				// Get the new Category_ID
				EditorScenarioCategory.CategoryID = CLibraryUtils.ForceInt(cmdSave.Parameters["@Category_ID"].Value, 0);
				// ForceInt turns a null or non-numeric output into 0, so a missing Transaction_ID
				// comes back as 0 rather than null.
				EditorScenarioCategory.TransactionID = CLibraryUtils.ForceInt(cmdSave.Parameters["@Transaction_ID"].Value, 0);

                // Commit
                cnnTx.Commit();

            }
            catch (Exception ex) {
                // Any failure while saving rolls back the whole transaction before the exception
                // is rethrown.
                cnnTx.Rollback();
                // Rethrowing with "throw ex" resets the stack trace to this line, so the original
                // failure point inside the data layer is lost.
                throw ex;
            }
            finally {
                // Close runs after either Commit or Rollback, so the connection is never left open
                // whether the save succeeds or fails.
                cnnTx.Close();
            }

			// The same object passed in is returned, now carrying the key and transaction ID read
			// back from the procedure.
			return EditorScenarioCategory;
        }
        
        /// <summary>Deletes a CEEditorScenarioCategory object from the database.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <param name="EditorScenarioCategory">CEEditorScenarioCategory object to be deleted.</param>
        /// <param name="cnnTx">CConnectionTx object.</param>
        public virtual void Delete(int AuthUserID, CEEditorScenarioCategory EditorScenarioCategory, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try {
				// Create Command
				SqlCommand cmdDelete = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_Delete", cnnTx);
		
				// Pass parameters to the stored procedure
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// The delete is keyed by Category_ID and also passes the entity's current
				// Transaction_ID to the procedure.
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioCategory.TransactionID, SqlDbType.Int));
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorScenarioCategory.CategoryID, SqlDbType.Int));

				// Execute stored procedure.
				CDataCommon.ExecuteNonQuery(cmdDelete);

				// Commit
				cnnTx.Commit();

			}
			catch (Exception ex) {
                // A failed delete is rolled back before the exception is rethrown.
                cnnTx.Rollback();
				throw ex;
			}
			finally {
                cnnTx.Close();
            }

		}

        /// <summary>Deletes CEEditorScenarioCategory objects from the database.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <param name="EditorScenarioCategorys">CEEditorScenarioCategory objects to be deleted.</param>
        /// <param name="cnnTx">CConnectionTx object.</param>
        public virtual void Delete(int AuthUserID, CEEditorScenarioCategorys EditorScenarioCategorys, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try {
                // All deletes share one transaction, so a failure on any item rolls back the items
                // already deleted in this loop; an empty collection simply commits nothing.
                foreach(CEEditorScenarioCategory EditorScenarioCategory in EditorScenarioCategorys) { 
                    // Create Command
				    SqlCommand cmdDelete = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_Delete", cnnTx);
		
				    // Pass parameters to the stored procedure
				    cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				    cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioCategory.TransactionID, SqlDbType.Int));
				    cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorScenarioCategory.CategoryID, SqlDbType.Int));

				    // Execute stored procedure.
				    CDataCommon.ExecuteNonQuery(cmdDelete);
                }

				// Commit
				cnnTx.Commit();

			}
			catch (Exception ex) {
                cnnTx.Rollback();
				throw ex;
			}
			finally {
                cnnTx.Close();
            }

		}

        /// <summary>Returns a CEEditorScenarioCategory object.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <param name="Category_ID">Primary Key.</param>
        /// <returns>CEEditorScenarioCategory object.</returns>
        public virtual CEEditorScenarioCategory GetByPrimaryKey(int AuthUserID, int Category_ID) {
            // Create Command.
            SqlCommand cmdSelect = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_GetByPrimaryKey");
		
			// Pass parameters to the stored procedure
            cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			// Returns null when no row matches, because the single-row populator returns null when
			// Read finds nothing.
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));

			// Return single.
			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioCategory>(cmdSelect, PopulateSingleFromDataReader);
		}

        /// <summary>Returns a CEEditorScenarioCategorys collection.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
		/// <param name="Reference_Component_ID">Column Value.</param>
		/// <param name="SortColumn">Column to sort by.</param>
		/// <param name="SortAscending">Direction to sort.</param>
		/// <param name="PageSize">Number of rows to return per page.</param>
		/// <param name="PageNum">The page of records to return.</param>
		/// <returns>CEEditorScenarioCategorys collection.</returns>
		public virtual CEEditorScenarioCategorys GetByForeignKey(int AuthUserID, 
                                                                 System.Int32? Reference_Component_ID, 
                                                                 enColEditorScenarioCategory SortColumn, 
                                                                 bool SortAscending,
																 int PageSize,
																 int PageNum) {

			 // Create Command.
			 SqlCommand cmdSelect = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_GetByForeignKey");

			// Pass parameters to the stored procedure.
            cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			// A null Reference_Component_ID is passed through as a nullable value; how null is
			// matched is decided by the procedure.
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Reference_Component_ID", Reference_Component_ID, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// NumItems starts at 0 and is read back after execution to give the total matching
			// rows, which can exceed the page size.
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			// Execute stored procedure.
			CEEditorScenarioCategorys EditorScenarioCategorys = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioCategorys>(cmdSelect, PopulateFromDataReader);

			// Get Total Num Rows.
			EditorScenarioCategorys.NumItems = CLibraryUtils.ForceInt(cmdSelect.Parameters["@NumItems"].Value, 0);

			// Return Records.
			return EditorScenarioCategorys;
		}

        /// <summary>Searches the database for items that contain the full text in an indexed field.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <param name="Keyword">Keyword to use for the search.</param>
		/// <param name="Reference_Component_ID">Reference to search by.</param>
		/// <param name="PageSize">Number of rows to return per page.</param>
		/// <param name="PageNum">The page of records to return.</param>
		/// <param name="SortColumn">Column to sort by.</param>
		/// <param name="SortAscending">Direction to sort.</param>
		/// <returns>CEEditorScenarioCategorys object.</returns> 
		public virtual CEEditorScenarioCategorys GetSearchByForeignKey(int AuthUserID,
                                                                        System.Int32? Reference_Component_ID,
                                                                        String Keyword,
                                                                        int PageSize, 
                                                                        int PageNum, 
                                                                        enColEditorScenarioCategory SortColumn, 
                                                                        bool SortAscending) {
            // Handle Search Text.
            String searchText = CUtils.ParseSQLSearchText(Keyword);

			// Create Command.
			SqlCommand cmdSelect = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_GetSearchByForeignKey");

            // Pass parameters to the stored procedure.
            cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Reference_Component_ID", Reference_Component_ID, SqlDbType.Int));
			// The keyword is passed only after ParseSQLSearchText has reshaped it into the
			// procedure's search syntax.
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			// Execute stored procedure.
			CEEditorScenarioCategorys EditorScenarioCategorys = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioCategorys>(cmdSelect, PopulateFromDataReader);

			// Get Total Num Rows.
			EditorScenarioCategorys.NumItems = CLibraryUtils.ForceInt(cmdSelect.Parameters["@NumItems"].Value, 0);
			
			// Return Records
			return EditorScenarioCategorys;
        }

        /// <summary>Returns all CEEditorScenarioCategory objects.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <returns>CEEditorScenarioCategory objects.</returns>
        public virtual CEEditorScenarioCategorys GetAll(int AuthUserID) {
			// Create Command.
			SqlCommand cmdSelect = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_GetAll");

            // Pass parameters to the stored procedure.
            cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            // Return collection.
			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioCategorys>(cmdSelect, PopulateFromDataReader);
		}


        /// <summary>Searches the database for items that contain the full text in an indexed field.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <param name="Keyword">Keyword to use for the search.</param>
		/// <param name="PageSize">Number of rows to return per page.</param>
		/// <param name="PageNum">The page of records to return.</param>
		/// <returns>CEEditorScenarioCategorys object.</returns> 
		public virtual CEEditorScenarioCategorys GetSearch(int AuthUserID, String Keyword, int PageSize, int PageNum) {
            // Handle Search Text.
            String searchText = CUtils.ParseSQLSearchText(Keyword);

			// Create Command.
			SqlCommand cmdSelect = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_GetSearch");

            // Pass parameters to the stored procedure.
            cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// If the procedure leaves NumItems unset, ForceInt below yields 0.
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			// Execute stored procedure.
			CEEditorScenarioCategorys EditorScenarioCategorys = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioCategorys>(cmdSelect, PopulateFromDataReader);

			// Get Total Num Rows.
			EditorScenarioCategorys.NumItems = CLibraryUtils.ForceInt(cmdSelect.Parameters["@NumItems"].Value, 0);
			
			// Return Records
			return EditorScenarioCategorys;
        }

        /// <summary>Searches the database for items that contain the full text in an indexed field.</summary>
        /// <param name="AuthUserID">Currently logged in users ID.</param>
        /// <param name="Keyword">Keyword to use for the search.</param>
		/// <param name="TopNum">Number of rows to return.</param>
		/// <returns>CEEditorScenarioCategory collection.</returns> 
		public virtual CEEditorScenarioCategorys GetSearchTop(int AuthUserID, String Keyword, int TopNum) {
            // Handle Search Text.
            String searchText = CUtils.ParseSQLSearchText(Keyword);

			// Create Command.
			SqlCommand cmdSelect = CDataCommon.GetNewCommand("gsp_EditorScenarioCategory_GetSearchTop");

            // Pass parameters to the stored procedure.
            cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			// TopNum caps the result rows; no total count is returned, so NumItems on this
			// collection is left untouched.
			cmdSelect.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			
			// Execute stored procedure.
			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioCategorys>(cmdSelect, PopulateFromDataReader);
        }	

		/// <summary>Processes a single service action.</summary>
		/// <param name="AuthUserID">Currently logged in users ID.</param>
		/// <param name="action">The action to process.</param>
		public virtual CEEditorScenarioCategory PerformActionSingle(int AuthUserID, IServiceAction action) {
			// No single-row action is handled here, so this always returns null.
			return null;
		}

		/// <summary>Processes a service action that returns a collection.</summary>
		/// <param name="AuthUserID">Currently logged in users ID.</param>
		/// <param name="action">The action to process.</param>
		public virtual CEEditorScenarioCategorys PerformActionMultiple(int AuthUserID, IServiceAction action) {
            // Check for null . . .
			if (action != null) {
                // Handle Query Action.
                if (action is IQueryAction<CEEditorScenarioCategory>) {
                    // Cast to Query Action.
                    IQueryAction<CEEditorScenarioCategory> qa = (IQueryAction<CEEditorScenarioCategory>)action;

                    // Set Select From.
                    qa.SelectFrom = new CEEditorScenarioCategory().DBSelectFrom;

                    // Execute.
                    try {
                        // Build Command.
				        SqlCommand cmd = CDataCommon.GetNewCommand(qa.ToSQL());
                        // The command text is the SQL built by the query action rather than a
                        // procedure name, so the command type is switched to text before
                        // parameters are added.
                        cmd.CommandType = CommandType.Text;

                        // Add in current user id.
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                        // Set params.
                        foreach(CSQLParam param in qa.Params) {
                            // Each parameter the query action declares is bound by name, so every
                            // placeholder in the generated SQL must have a matching entry in
                            // Params, or execution fails and takes the mail-and-rethrow path.
                            cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                        }

                        // Execute stored procedure.
                        CEEditorScenarioCategorys EditorScenarioCategorys = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioCategorys>(cmd, PopulateFromDataReader);
                        // Dynamic queries have no paging output parameter, so the item count is
                        // just the number of rows read here, not a total across pages.
                        EditorScenarioCategorys.NumItems = EditorScenarioCategorys.Count;
			
			            // Return Records
			            return EditorScenarioCategorys;
                    }
                    catch(Exception ex) {
                        // A failed dynamic query is reported by mail with the exception text and
                        // the generated SQL, then rethrown, so the caller receives an exception
                        // and can tell a failure from a query with no matches.
                        CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qa.ToSQL(), true, null, "");
                        throw;
                    }
                }
            }

			// Reached for a null action and for an action that is not a query over this entity;
			// both yield an empty collection.
			return new CEEditorScenarioCategorys();
		}

		/// <summary>Processes a single custom service action.</summary>
		/// <param name="AuthUserID">Currently logged in users ID.</param>
		/// <param name="action">The action to process.</param>
		/// <param name="cnnTx">The connection.</param>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			// No custom single action is handled here, so this always returns null.
			return null;
		}

		/// <summary>Processes a custom service action that returns multiple entities.</summary>
		/// <param name="AuthUserID">Currently logged in users ID.</param>
		/// <param name="action">The action to process.</param>
		/// <param name="cnnTx">The connection.</param>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
			// No custom multiple action is handled here, so this always returns null.
			return null;
		}

        /// <summary>Populates a single object from the data reader.</summary>
        /// <param name="reader">The CSafeDataReader to use.</param>
        public virtual CEEditorScenarioCategory PopulateSingleFromDataReader(CSafeDataReader reader) {
            // The default overload reads the next row itself; collection loops use the
            // suppressRead overload because they have already advanced the reader.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>Populates a single object from the data reader.</summary>
        /// <param name="reader">The CSafeDataReader to use.</param>
        /// <param name="suppressRead">A bool to determine if the read will be suppressed.</param>
        public virtual CEEditorScenarioCategory PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
			// Check for Read . . .
			if (suppressRead == false) {
				// Read . . .
				if (!reader.Read()) {
					// Returning null here is how a lookup by key reports that no row was found.
					return null;
				}
			}

			// Create Object.
			CEEditorScenarioCategoryExt EditorScenarioCategory = new CEEditorScenarioCategoryExt();
			// The Category_ID column is assigned again under Set Properties, so this first
			// assignment has no lasting effect.
			EditorScenarioCategory.CategoryID = (int)reader["Category_ID"];
			
			// Set Properties.
			EditorScenarioCategory.CategoryID = (int)reader["Category_ID"];
			// Direct casts throw on an unexpected column type; for the non-nullable Name,
			// DisplayOrder and IsEditable this also means the column must not be null unless the
			// reader maps nulls itself.
			EditorScenarioCategory.Name = (string)reader["Name"];
			EditorScenarioCategory.DisplayOrder = (int)reader["Display_Order"];
			EditorScenarioCategory.IsEditable = (bool)reader["Is_Editable"];
			// Nullable casts accept a null column only if the reader returns null instead of
			// DBNull, since DBNull cannot be cast to int? or DateTime?.
			EditorScenarioCategory.ReferenceComponentID = (int?)reader["Reference_Component_ID"];
			EditorScenarioCategory.TransactionID = (int?)reader["Transaction_ID"];
			EditorScenarioCategory.DateAdded = (DateTime?)reader["Date_Added"];
			EditorScenarioCategory.DateModified = (DateTime?)reader["Date_Modified"];
			EditorScenarioCategory.UpdatedBy = (int?)reader["Updated_By"];

			// Set extended properties . . .
				EditorScenarioCategory.ReferenceComponentIDName = (string)Convert.ChangeType(reader["Reference_Component_ID_Name"], typeof(string));

			// Return object.
			return EditorScenarioCategory;
		}
		
		/// <summary>Populates a collection from the data reader.</summary>
		/// <param name="reader">The CSafeDataReader to use.</param>
		public virtual CEEditorScenarioCategorys PopulateFromDataReader(CSafeDataReader reader) {
			// Get Record Count.
			if (reader.RecordsAffected == 0) {
				// A zero RecordsAffected short-circuits to an empty collection without reading any
				// rows, so an empty result is never null for callers.
				return new CEEditorScenarioCategorys();
			}

			// Create Object.
			CEEditorScenarioCategorys EditorScenarioCategorys = new CEEditorScenarioCategorys();

			// Populate Collection.
			while (reader.Read()) {
				// Read has already advanced to this row, so reading is suppressed to avoid
				// skipping every other record.
				EditorScenarioCategorys.Add(PopulateSingleFromDataReader(reader, true));
			}

			// Return EditorScenarioCategorys.
			return EditorScenarioCategorys;
		}

	}
}
