using System;
using System.Data;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;
using System.Data.SqlClient;
using Welravia.Library.Entities;


namespace Base.Data.DataAccess.Generated
{
    //Disable some warning messages
    #pragma warning disable 1591
	public class CDAModuleBase
    {
        #region Save

        //Save
        public virtual CEModule Save(int AuthUserID, CEModule Module, CConnectionTx cnnTx)
        {
            // The helper receives the caller's transaction or obtains one when none is given.
            // Every path below commits or rolls back, then closes it, so a caller-supplied
            // transaction is finished by this method too.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                //Create command
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_Save", cnnTx);
                //Add the parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                // Module_ID is read back after execution, so the procedure can assign the key for
                // a new module. The entity then carries that key into later calls.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Module_ID", Module.ModuleID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Module.Name, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ModuleType_ID", Module.ModuleTypeID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Role_Assignable", Module.IsRoleAssignable, System.Data.SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", Module.DisplayName, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Arguments", Module.Arguments, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Arguments_JSON", Module.ArgumentsJSON, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Module_Settings_Class", Module.ModuleSettingsClass, System.Data.SqlDbType.VarChar));
                // Transaction_ID is sent in and read back. The procedure may replace it, and the
                // new value is copied to the entity after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Module.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                //Execute the command
                CDataCommon.ExecuteNonQuery(cmd);
                //Return the parameters to the object
                Module.ModuleID = CLibraryUtils.ForceInt(cmd.Parameters["@Module_ID"].Value, 0);
                // A null output becomes 0 through ForceInt, so a missing Transaction_ID reads as
                // 0, not null.
                Module.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                //Commit the transaction
                cnnTx.Commit();
            }
            catch(Exception ex)
            {
                // Rollback
                cnnTx.Rollback();
                // The rollback must run before the rethrow, so a failed save leaves no partial
                // change behind.
                throw ex;
            }
            finally
            {
                // This close runs after both the commit and the rollback, so the connection is
                // released on either outcome.
                cnnTx.Close();
            }

            // The same instance that was passed in is returned, now holding the IDs written back
            // by the procedure.
            return Module;
        }


		
        #endregion

        #region Delete

		//Delete
		public virtual void Delete(int AuthUserID, CEModule Module, CConnectionTx cnnTx)
        {
            // This uses the same transaction ownership as Save. The transaction is committed or
            // rolled back here and always closed.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                //Create command and set type to a stored procedure
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_Delete", cnnTx);
                //Add the parameters
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                // The entity's Transaction_ID is passed to the procedure alongside the key of the
                // row to delete.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Module.TransactionID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Module_ID", Module.ModuleID, System.Data.SqlDbType.Int));
                //Execute the command
                CDataCommon.ExecuteNonQuery(cmd);
                //Commit the transaction
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }
        }

		
		//Delete (All)
		public virtual void Delete(int AuthUserID, CEModules Modules, CConnectionTx cnnTx)
        {
            // One transaction covers every row. If any deletion fails, the earlier deletions in
            // the batch are rolled back as well.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // An empty collection runs no command and still commits the transaction.
                foreach (CEModule Module in Modules)
                {
                    //Create command and set type to a stored procedure
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_Delete", cnnTx);
                    //Add the parameters
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Module.TransactionID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Module_ID", Module.ModuleID, System.Data.SqlDbType.Int));
                    //Execute the command
                    CDataCommon.ExecuteNonQuery(cmd);
                }
                //Commit the transaction
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // The connection closes once, after the whole batch, not once per module.
                cnnTx.Close();
            }

        }


		
        #endregion        

        #region Selects

		
		//Get By Primary Key
		public virtual CEModule GetByPrimaryKey(int AuthUserID, int Module_ID)
        {
            //Create command and set type to a stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_GetByPrimaryKey");
            //Add the parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            // When no row matches, the single-row populator returns null, so callers must handle a
            // null module.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Module_ID", Module_ID, System.Data.SqlDbType.Int));
            //Execute the command returning
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }


				
		
		//Get By Foreign Key
		public virtual CEModules GetByForeignKey(int AuthUserID, int ModuleType_ID, enColModule SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            //Create command and set type to a stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_GetByForeignKey");
            //Add the parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModuleType_ID", ModuleType_ID, System.Data.SqlDbType.Int));
            // The enum is sent as its integer value. Reordering enColModule members changes which
            // column the procedure sorts by.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // NumItems starts at 0 and comes back as the total match count, which can exceed the
            // rows in the current page. A null result becomes 0.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));
            //Execute the command returning a collection
            CEModules retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // Return the parameters to the object
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            // Count holds the rows in this page. NumItems holds the full total for the pager.
            return retVal;

        }

		
		
		
		//Get Search By Foreign Key
		public virtual CEModules GetSearchByForeignKey(int AuthUserID, int ModuleType_ID, string Keyword, int PageSize, int PageNum, enColModule SortColumn, bool SortAscending)
        {   
            // Parse search text
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            //Create command and set type to a stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_GetSearchByForeignKey");
            //Add the parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModuleType_ID", ModuleType_ID, System.Data.SqlDbType.Int));
            // The keyword passed here is the text already rewritten by ParseSQLSearchText, not the
            // raw user input.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            // The count is returned the same way as in GetByForeignKey, so paging math stays
            // consistent across both methods.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));
            
            //Execute the command returning a collection
            CEModules retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // Return the parameters to the object
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return retVal;

        }


				
		
		//Get All
		public virtual CEModules GetAll(int AuthUserID)
        {
            //Create command and set type to a stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_GetAll");
            //Add the parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            //Execute the command returning a collection
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader); ;
        }

		
		
		
		//Get Search
		public virtual CEModules GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {     
            // Parse search text
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            
            //Create command and set type to a stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_GetSearch");
            //Add the parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));
            //Execute the command returning a collection
            CEModules retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // Return the parameters to the object
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            // NumItems is the total number of search hits, not the page size.
            return retVal;

        }

		
		
		
		//Get Search Top
		public virtual CEModules GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {     
            // Parse search text
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            
            //Create command and set type to a stored procedure
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Module_GetSearchTop");
            //Add the parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            // TopNum limits the rows the procedure returns. No count is requested, so NumItems is
            // left unset.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
            //Execute the command returning a collection
            CEModules retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            return retVal;

        }

        
        
        #endregion

        #region "PerformAction"

                
        
        //PerformActionSingle
        public virtual CEModule PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // This always returns null, whatever action is passed.
            return null;           
        }
		        

        //PerformActionMultiple
        public virtual CEModules PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions typed for CEModule produce rows. Any other action falls through
            // to an empty collection.
            if (action is IQueryAction<CEModule>)
            {
                IQueryAction<CEModule> qAction = (IQueryAction<CEModule>)action;
                // The FROM clause comes from the entity, so the generated SQL reads the same
                // columns the populator below expects.
                qAction.SelectFrom = new CEModule().DBSelectFrom;
                
                try
                {
                    // This is text SQL built by the action, not a stored procedure. Values must
                    // arrive through Params, not by being placed in the text.
                    SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
                    cmd.CommandType = System.Data.CommandType.Text;
                    //Add the parameters
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", ((qAction.IgnoreUserPermission == true ? CDAUser.GetAdminUserID() : AuthUserID)), System.Data.SqlDbType.Int));
                    
                    foreach (CSQLParam param in qAction.Params)
                    {
                        // Each parameter name must match a placeholder in the text produced by
                        // ToSQL. A duplicate name would make the command fail when it executes.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    //Execute the command returning a collection
                    CEModules retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // Return the parameters to the object
                    retVal.NumItems = retVal.Count;
                    // NumItems equals the number of rows returned, because this query has no
                    // separate total count.
                    return retVal;
                }
                catch (Exception e)
                {
                    // The failing SQL text is included in the mail. The exception is then
                    // rethrown to the caller.
                    CUtils.SendEmail("dev-errors@mail.example","dev-errors@mail.example","", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + qAction.ToSQL());
                    throw;
                }

                
            }
            // An empty collection is returned for unsupported actions.
            return new CEModules();
        }
		

        //PerformActionSingleCustom
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This always returns null.
            return null;
        }

        //PerformActionMultipleCustom
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This always returns null.
            return null;
        }
		
        #endregion

        #region Populations

		/// <summary>
		///  Populates a single item from a Safe Data Reader
		/// </summary>
		public virtual CEModule PopulateSingleFromDataReader(CSafeDataReader reader)
        {
			// This overload advances the reader itself, which suits single-row results.
			return PopulateSingleFromDataReader(reader, false);
        }

		/// <summary>
		///  Populates a single item from a Safe Data Reader
		/// </summary>
		public virtual CEModule PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
			// Read from the data reader
			if (!suppressRead && !reader.Read())
			{
				// There were no records affected, so return a null object
				return null;
			}

			//Instantiate an entity
            CEModuleExt item = new CEModuleExt();
            // Populate its properties
            item.ModuleID = (int)reader["Module_ID"];
            // The direct casts throw if a column holds DBNull. Only the nullable casts below
            // accept database nulls.
            item.ModuleID = (int)reader["Module_ID"];
            item.Name = (string)reader["Name"];
            item.ModuleTypeID = (int)reader["ModuleType_ID"];
            item.IsRoleAssignable = (bool)reader["Is_Role_Assignable"];
            item.DisplayName = (string)reader["Display_Name"];
            item.Arguments = (string)reader["Arguments"];
            item.ArgumentsJSON = (string)reader["Arguments_JSON"];
            item.ModuleSettingsClass = (string)reader["Module_Settings_Class"];
            // These columns may be null in the result, which is why they are cast to nullable
            // types.
            item.TransactionID = (int?)reader["Transaction_ID"];
            item.DateAdded = (DateTime?)reader["Date_Added"];
            item.DateModified = (DateTime?)reader["Date_Modified"];
            item.UpdatedBy = (int?)reader["Updated_By"];
            // The joined type name goes through ChangeType rather than a direct cast, so a
            // non-string column value is converted instead of failing the cast.
            item.ModuleTypeIDName = (string) Convert.ChangeType(reader["ModuleType_ID_Name"], typeof(string));
			return item;        
        }

		/// <summary>
		///  Populates a collection of items from a Safe Data Reader
		/// </summary>
		public virtual CEModules PopulateFromDataReader(CSafeDataReader reader)
        {
			// Read from the data reader
			if (reader.RecordsAffected == 0)
			{
                // A reader reporting zero affected records returns an empty collection without
                // being read.
                return new CEModules();
			}

            //Instanitate a new collection
            CEModules items = new CEModules();
            // Loop through the dataset 
            while (reader.Read())
            {
                //Popluate an item
                items.Add(PopulateSingleFromDataReader(reader, true));
            }
			// The loop has already advanced the reader, so each row is populated with suppressRead
			// set to true to avoid skipping rows.
			return items;
        }


		
		#endregion

	}//End of class
    
    //Enable the disabled warning messages
    #pragma warning restore 1591
}
