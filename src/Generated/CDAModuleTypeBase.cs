/*
 * Maps the module-type entity to SQL Server stored procedures and back. Save and both Delete
 * overloads resolve a connection-and-transaction object through CConnectionTx.GetConnectionTx, run
 * their commands, commit on success, roll back and rethrow on failure, and close the connection in
 * the finally block. The read methods build a command from a procedure name with no transaction
 * object and add the caller's user id first. They pass the command and a populate delegate to
 * CDataCommon.ExecuteSafeDataReader, and the paged reads then copy the @NumItems output into the
 * collection. PerformActionMultiple runs text SQL built by a query action instead of a stored
 * procedure. The list populate method reuses the single-row one without advancing the reader
 * twice.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every member is virtual, so a derived data-access class can replace any single step, such as
    /// one query or the row mapping, and keep the rest.
    /// </summary>
    public class CDAModuleTypeBase
    {

        #region Save/Delete
        /// <summary>
        ///  Saves CEModuleType
        /// </summary>
        public virtual CEModuleType Save(int AuthUserID, CEModuleType ModuleType, CConnectionTx cnnTx)
        {
            // Retrieve connection from transaction object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            // Commit sits inside the try, so a failing commit also reaches the rollback, and the
            // finally closes the connection whether or not an exception escapes.
            try
            {
                // Get the default stored procedure to call
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                // The id is sent as InputOutput so the procedure both receives the current id and
                // hands back the stored one, which is read back after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ModuleType_ID", ModuleType.ModuleTypeID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ModuleType.Name, System.Data.SqlDbType.VarChar));
                // Transaction_ID is also InputOutput, and the value written by the procedure
                // replaces the entity's value below.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModuleType.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // The outputs can only be read after ExecuteNonQuery has run, because execution is
                // what fills output parameters; 0 is the fallback passed to ForceInt.
                ModuleType.ModuleTypeID = CLibraryUtils.ForceInt(cmd.Parameters["@ModuleType_ID"].Value, 0);
                ModuleType.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // The commit comes after both ids are copied back onto the entity.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // The rollback happens before the rethrow, so no changes made through this
                // transaction are committed when the caller sees the exception.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }
            // The returned object is the same instance the caller passed in, now carrying the ids
            // the procedure returned.
            return ModuleType;
            }

        /// <summary>
        /// Method that will delete CEModuleType
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModuleType ModuleType, CConnectionTx cnnTx)
        {
            // Retrieve connection from transaction object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Get the default stored procedure to call
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                // For a delete, Transaction_ID is input only, and nothing is read back from the
                // command.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModuleType.TransactionID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ModuleType_ID", ModuleType.ModuleTypeID, System.Data.SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(cmd);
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
        /// Method that will delete collection of CEModuleType's
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModuleTypes ModuleTypes, CConnectionTx cnnTx)
        {
            // Retrieve connection from transaction object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // All rows are deleted inside one transaction with one command per row. If the
                // second of three deletes throws, the first is rolled back and the third never
                // runs. An empty collection runs no commands but still commits.
                foreach (CEModuleType ModuleType in (List<CEModuleType>)ModuleTypes)
                {
                    // Get the default stored procedure to call
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModuleType.TransactionID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@ModuleType_ID", ModuleType.ModuleTypeID, System.Data.SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmd);
                }
                // There is one commit for the whole batch, after every delete has succeeded.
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
        #region Get Methods

        /// <summary>
        /// Will return the CEModuleType depending on the passed in primary key
        /// </summary>
        public virtual CEModuleType GetByPrimaryKey(int AuthUserID, int ModuleType_ID)
        {
            // Reads go through ExecuteSafeDataReader with the single-row mapper, so only the first
            // row is used, and null comes back when the procedure returns no row.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModuleType_ID", ModuleType_ID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// Will return the CEModuleType(s) depending on the passed in foreign key
        /// </summary>
        public virtual CEModuleTypes GetByForeignKey(int AuthUserID, enColModuleType SortColumn, bool SortAscending, int PageSize, int PageNum)
        {

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            // The sort column enum is bound as an Int, so the procedure receives its numeric
            // value.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // @NumItems starts at 0 and is InputOutput so the procedure can report a count
            // alongside the page of rows.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            CEModuleTypes items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // The output is read only after the reader call has returned, because ADO.NET fills
            // output parameters only once the data reader is closed.
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return items;
        }


        /// <summary>
        /// Will return the CEModuleType(s) that match the result of the search
        /// </summary>
        public virtual CEModuleTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColModuleType SortColumn, bool SortAscending)
        {

            // The keyword goes through CUtils.ParseSQLSearchText before it is bound as a
            // parameter, as in every search method here.
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // The parameters are added in a different order than in GetByForeignKey. That is
            // harmless because SqlClient matches stored procedure parameters by name.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            CEModuleTypes items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return items;
        }


        /// <summary>
        /// Method that will return all CEModuleType records.
        /// </summary>
        public virtual CEModuleTypes GetAll(int AuthUserID)
        {

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            // GetAll has no paging parameters and does not set NumItems.
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Method that will return all CEModuleType records that match a search string
        /// </summary>
        public virtual CEModuleTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {

            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
            CEModuleTypes items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return items;

        }

        /// <summary>
        /// Method that will return the top CEModuleType records that match a search string
        /// </summary>
        public virtual CEModuleTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {

            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModuleType_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, System.Data.SqlDbType.VarChar));
            // TopNum takes the place of paging here, and NumItems is left unset.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

        }

        /// <summary>
        /// Returns null for any action.
        /// </summary>
        public virtual CEModuleType PerformActionSingle(int AuthUserID, IServiceAction action)
        {

            return null;

        }


        public virtual CEModuleTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions typed for this entity are handled, and any other action falls
            // through to the empty collection at the end.
            if (action is IQueryAction<CEModuleType>)
            {
                var queryAction = (IQueryAction<CEModuleType>)action;

                // SelectFrom must be set before ToSQL is called, so the generated SQL selects from
                // the source a fresh entity's DBSelectFrom names.
                queryAction.SelectFrom = new CEModuleType().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // Text is needed because the command holds generated SQL, not a procedure
                    // name.
                    cmd.CommandType = System.Data.CommandType.Text;
                    // When the action ignores user permission, the admin user id from CDAUser
                    // replaces the caller's id as @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));

                    // Each action parameter is bound with its own name, value and type, so the
                    // names must match the placeholders ToSQL produced.
                    foreach (CSQLParam param in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEModuleTypes items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // There is no output count for dynamic SQL, so NumItems is simply the number
                    // of rows returned; 25 rows give NumItems 25.
                    items.NumItems = items.Count;
                    return items;
                }
                catch (Exception ex)
                {
                    // A failed dynamic query is rethrown after the exception text and the
                    // generated SQL are e-mailed as HTML (hence the line breaks).
                    CUtils.SendEmail("sql-errors@company.example", "sql-errors@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    // A bare throw rethrows the original exception after the e-mail is sent.
                    throw;
                }
            }

            // Callers get a collection, never null, when the action is unsupported.
            return new CEModuleTypes();

        }

        /// <summary>
        /// Returns null for any action and leaves the transaction object unused.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {

            return null;

        }


        /// <summary>
        /// Returns null for any action and leaves the transaction object unused.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {

            return null;

        }
        #endregion


        #region PopulateFromDataReaders

        public virtual CEModuleType PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Passing false makes the mapper advance the reader itself, which suits single-row
            // lookups.
            return PopulateSingleFromDataReader(reader, false);	
        }

        public virtual CEModuleType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // With suppressRead true, the caller has already positioned the reader on a row, so
            // reading again here would skip it. With false and no rows, null is returned.
            if (!suppressRead && !reader.Read())
            {
                return null;
            }

            // An instance of the extended type is built, and callers see it through the base
            // entity type.
            CEModuleTypeExt CurModuleType = new CEModuleTypeExt(); 
			
            CurModuleType.ModuleTypeID = (Int32)reader["ModuleType_ID"];
            CurModuleType.ModuleTypeID = (Int32)reader["ModuleType_ID"];
            CurModuleType.Name = (string)reader["Name"];
            // The transaction id, dates and updater are mapped to nullable types, unlike the id
            // and name, which are cast to non-nullable types.
            CurModuleType.TransactionID = (int?)reader["Transaction_ID"];
            CurModuleType.DateAdded = (DateTime?)reader["Date_Added"];
            CurModuleType.DateModified = (DateTime?)reader["Date_Modified"];
            CurModuleType.UpdatedBy = (int?)reader["Updated_By"];

            return CurModuleType;
        }


        public virtual CEModuleTypes PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned
            // without reading any rows.
            if(reader.RecordsAffected == 0){
                return new CEModuleTypes();
            }
            
            CEModuleTypes items = new CEModuleTypes();
            // Read advances the reader before each row is mapped with suppressRead true. With rows
            // A and B, Read moves to A and maps it, Read moves to B and maps it, and the third
            // Read returns false and ends the loop.
            while(reader.Read())
            {
                items.Add(PopulateSingleFromDataReader(reader, true));
            }
            return items;
        }

        #endregion
    }
}
