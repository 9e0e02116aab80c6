using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    ///<summary>
    /// DataAccess base class for CERepositoryDocumentTypeComponent entity.
    ///</summary>
    public class CDARepositoryDocumentTypeComponentBase
    {

    #region Save, Delete

        /// <summary>
        /// This method inserts or updates an existing CERepositoryDocumentTypeComponent in the database.
        /// The entity must not be null.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="RepositoryDocumentTypeComponent">The CERepositoryDocumentTypeComponent instance.</param>
        /// <param name="cnnTx">Set to manage transactions.</param>
        /// <returns>CERepositoryDocumentTypeComponent, the instance passed in.</returns>
        public virtual CERepositoryDocumentTypeComponent Save(int AuthUserID, CERepositoryDocumentTypeComponent RepositoryDocumentTypeComponent, CConnectionTx cnnTx)
        {
            // GetConnectionTx supplies a connection and transaction when none is passed in, so
            // this method can run alone or as one step of a caller's transaction.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", RepositoryDocumentTypeComponent.DocumentTypeID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", RepositoryDocumentTypeComponent.ComponentID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Visible", RepositoryDocumentTypeComponent.IsVisible, SqlDbType.Bit));
                // Transaction_ID is sent in and read back, so the stored procedure can return the
                // value it recorded for this change.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryDocumentTypeComponent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);

                // The value written back on the entity is the one from the database, so later
                // saves and deletes of this same instance send the current Transaction_ID.
                RepositoryDocumentTypeComponent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

                // Commit runs only after the procedure and the read-back above have both
                // succeeded; any exception skips it and rolls back instead.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement run on this transaction before the error, then
                // the exception goes on to the caller.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs whether the save succeeded or failed, so the connection is released
                // on every path.
                cnnTx.Close();
            }
            return RepositoryDocumentTypeComponent;
        }

        /// <summary>
        /// This method deletes an CERepositoryDocumentTypeComponent row from the database.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="RepositoryDocumentTypeComponent">CERepositoryDocumentTypeComponent instance of the item deleted.</param>
        /// <param name="cnnTx">Set to manage transactions.</param>
        public virtual void Delete(int AuthUserID, CERepositoryDocumentTypeComponent RepositoryDocumentTypeComponent, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryDocumentTypeComponent.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", RepositoryDocumentTypeComponent.DocumentTypeID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", RepositoryDocumentTypeComponent.ComponentID, SqlDbType.Int));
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
        /// Deletes rows from a collection of RepositoryDocumentTypeComponents.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="RepositoryDocumentTypeComponents">RepositoryDocumentTypeComponents instance to delete.</param>
        /// <param name="cnnTx">Set to manage transactions.</param>
        public virtual void Delete(int AuthUserID, CERepositoryDocumentTypeComponents RepositoryDocumentTypeComponents, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // All rows are deleted inside one transaction: if any single delete fails, the
                // whole batch is rolled back. An empty collection still commits, with nothing
                // deleted.
                foreach (CERepositoryDocumentTypeComponent RepositoryDocumentTypeComponent in RepositoryDocumentTypeComponents)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryDocumentTypeComponent.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", RepositoryDocumentTypeComponent.DocumentTypeID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", RepositoryDocumentTypeComponent.ComponentID, SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmd);
                }

                // Commit happens once, after the whole loop, so no deletion is kept unless every
                // row in the collection was deleted.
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


    #region Getters

        /// <summary>
        /// This method gets a RepositoryDocumentTypeComponent record based on the primary key.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="DocumentType_ID">DocumentType_ID of the record to retrieve.</param>
        /// <param name="Component_ID">Component_ID of the record to retrieve.</param>
        /// <returns>CERepositoryDocumentTypeComponent instance of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponent GetByPrimaryKey(int AuthUserID, int DocumentType_ID, int Component_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));

            // Returns null when the procedure yields no row, because the single-row reader returns
            // null on an empty result.
            return CDataCommon.ExecuteSafeDataReader(cmd, 
                PopulateSingleFromDataReader);
        }

        /// <summary>
        /// This method gets all RepositoryDocumentTypeComponents based on the unique constraints for the object and any postfix condition.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="DocumentType_ID">DocumentType_ID to search.</param>
        /// <param name="Component_ID">Component_ID to search.</param>
        /// <param name="SortColumn">Column to sort.</param>
        /// <param name="SortAscending">Sorting direction of the data.</param>
        /// <param name="PageSize">The size of the data in each page.</param>
        /// <param name="PageNum">Page number to retrieve.</param>
        /// <returns>CERepositoryDocumentTypeComponents instance.</returns>
        public virtual CERepositoryDocumentTypeComponents GetByForeignKey(int AuthUserID, int DocumentType_ID, int Component_ID, enColRepositoryDocumentTypeComponent SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // NumItems starts at 0 and is filled by the procedure with the total number of
            // matching rows across all pages, not just the rows of this page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERepositoryDocumentTypeComponents retVal = CDataCommon.ExecuteSafeDataReader(cmd, 
                PopulateFromDataReader);

            // The output parameter is read only after the reader has been consumed, because
            // ADO.NET fills output values only once the result set is closed.
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return retVal;
        }

        /// <summary>
        /// Gets all RepositoryDocumentTypeComponents based on the unique constraints of the object with a keyword search within the constraint.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="DocumentType_ID">DocumentType_ID to search.</param>
        /// <param name="Component_ID">Component_ID to search.</param>
        /// <param name="Keyword">Keyword to search on.</param>
        /// <param name="PageSize">The size of the data in each page.</param>
        /// <param name="PageNum">Page number to retrieve.</param>
        /// <param name="SortColumn">Column to sort.</param>
        /// <param name="SortAscending">Sorting direction of the data.</param>
        /// <returns>CERepositoryDocumentTypeComponents of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponents GetSearchByForeignKey(int AuthUserID, int DocumentType_ID, int Component_ID, string Keyword, int PageSize, int PageNum, enColRepositoryDocumentTypeComponent SortColumn, bool SortAscending)
        {
            // The raw keyword is never passed on as given; it is first reworked by
            // ParseSQLSearchText into the form the search procedure expects.
            string safeKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", safeKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERepositoryDocumentTypeComponents retVal = CDataCommon.ExecuteSafeDataReader(cmd, 
                PopulateFromDataReader);

            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return retVal;
        }

        /// <summary>
        /// Gets the CERepositoryDocumentTypeComponents collection.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <returns>CERepositoryDocumentTypeComponents of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponents GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, 
                PopulateFromDataReader);
        }

        /// <summary>
        /// Gets the CERepositoryDocumentTypeComponents collection with a keyword search within the constraint.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="Keyword">Keyword to search on.</param>
        /// <param name="PageSize">The size of the data in each page.</param>
        /// <param name="PageNum">Page number to retrieve.</param>
        /// <returns>CERepositoryDocumentTypeComponents of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string safeKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", safeKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERepositoryDocumentTypeComponents retVal = CDataCommon.ExecuteSafeDataReader(cmd, 
                PopulateFromDataReader);

            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return retVal;
        }

        /// <summary>
        /// Gets the Top N of the CERepositoryDocumentTypeComponents collection with a keyword search within the constraint.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="Keyword">Keyword to search on.</param>
        /// <param name="TopNum">the Top N of the database to get</param>
        /// <returns>CERepositoryDocumentTypeComponents of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string safeKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryDocumentType_Component_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", safeKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, 
                PopulateFromDataReader);
        }
    #endregion

    #region PerformAction

        /// <summary>
        /// Performs a predefined action.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="action">Action to perform.</param>
        /// <returns>CERepositoryDocumentTypeComponent of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponent PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // This type defines no single-entity action here; a subclass must override this to
            // support one, otherwise callers always get null.
            return null;
        }

        /// <summary>
        /// Performs a predefined action.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="action">Action to perform.</param>
        /// <returns>CERepositoryDocumentTypeComponents of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponents PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CERepositoryDocumentTypeComponent>)
            {
                IQueryAction<CERepositoryDocumentTypeComponent> entityAction = (IQueryAction<CERepositoryDocumentTypeComponent>)action;
                // SelectFrom must be set before ToSQL is called, because the generated text is
                // built from it; a new entity supplies this type's own source for the select.
                entityAction.SelectFrom = new CERepositoryDocumentTypeComponent().DBSelectFrom;

                try
                {
                    // The SQL text comes from the action itself and is run as plain text, not as a
                    // stored procedure; values must reach it through entityAction.Params so they
                    // are bound as parameters.
                    SqlCommand cmd = CDataCommon.GetNewCommand(entityAction.ToSQL());

                    cmd.CommandType = CommandType.Text;
                    // When the action asks to ignore user permissions, the query runs under the
                    // admin user's ID instead of the caller's, so any permission filtering keyed
                    // on @Auth_User_ID applies to the admin user and not to the caller.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", entityAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    // Every parameter the action declares is added, including any the generated
                    // SQL does not use; a parameter named @Auth_User_ID here would collide with
                    // the one added above.
                    foreach (CSQLParam param in entityAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CERepositoryDocumentTypeComponents retVal = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // Dynamic queries are not paged, so the total count is simply the number of
                    // rows read; with rows 0 to 24 returned, NumItems is 25.
                    retVal.NumItems = retVal.Count;

                    return retVal;
                }
                catch (Exception ex)
                {
                    // A failing query is reported by mail with both the exception and the SQL text
                    // that failed, and is then rethrown, so callers can tell a failure from an
                    // empty result.
                    CUtils.SendEmail("sql-errors@mail.example", "sql-errors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + entityAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            // Reached when the action is not a query action for this entity type; callers then
            // get a collection, never null.
            return new CERepositoryDocumentTypeComponents();
        }

        /// <summary>
        /// Performs a predefined action using raw SQL to give greater flexibility.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="action">Action to perform.</param>
        /// <param name="cnnTx">Connection Tx Object</param>
        /// <returns></returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Performs a predefined action using raw SQL to give greater flexibility.
        /// </summary>
        /// <param name="AuthUserID">The User ID.</param>
        /// <param name="action">Action to perform.</param>
        /// <param name="cnnTx">Connection Tx Object</param>
        /// <returns></returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

    #endregion

        /// <summary>
        /// Populate entity from reader.
        /// </summary>
        /// <param name="reader">CSafeDataReader to retrieve data from.</param>
        /// <returns>CERepositoryDocumentTypeComponent instance of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponent PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Reads the next row itself; returns null if the reader has no more rows.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Populate entity from reader.
        /// </summary>
        /// <param name="reader">CSafeDataReader to retrieve data from.</param>
        /// <param name="suppressRead">Do not perform a Read() operation.</param>
        /// <returns>CERepositoryDocumentTypeComponent instance of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // Collection readers have already advanced to the row, so they pass suppressRead true;
            // a second Read here would skip every other row.
            if (!suppressRead)
                if (!reader.Read()) return null;

            // The extended entity type is created so the two name columns below can be stored
            // alongside the key fields.
            var entity = new CERepositoryDocumentTypeComponentExt();

            entity.DocumentTypeID = (int)reader["DocumentType_ID"];
            entity.ComponentID = (int)reader["Component_ID"];
            entity.DocumentTypeID = (int)reader["DocumentType_ID"];
            entity.ComponentID = (int)reader["Component_ID"];
            entity.IsVisible = (bool)reader["Is_Visible"];
            // These columns may hold database nulls, so they are cast to nullable types; the
            // non-nullable casts above require their columns to always have a value.
            entity.TransactionID = (int?)reader["Transaction_ID"];
            entity.DateAdded = (DateTime?)reader["Date_Added"];
            entity.DateModified = (DateTime?)reader["Date_Modified"];
            entity.UpdatedBy = (int?)reader["Updated_By"];
            // The name columns go through Convert.ChangeType, so a non-string value in them is
            // turned into its string form instead of failing the cast.
            entity.DocumentTypeIDName = (string)Convert.ChangeType(reader["DocumentType_ID_Name"], typeof(string));
            entity.ComponentIDName = (string)Convert.ChangeType(reader["Component_ID_Name"], typeof(string));

            return entity;
        }

        /// <summary>
        /// Populates collection from reader.
        /// </summary>
        /// <param name="reader">CSafeDataReader to retrieve data from.</param>
        /// <returns>List of CERepositoryDocumentTypeComponent instance of the data selected.</returns>
        public virtual CERepositoryDocumentTypeComponents PopulateFromDataReader(CSafeDataReader reader)
        {
            if (reader.RecordsAffected == 0) return new CERepositoryDocumentTypeComponents();
            var entityList = new CERepositoryDocumentTypeComponents();

            // Each loop pass reads one row; the populate call below must not read again, hence the
            // suppressRead flag.
            while (reader.Read())
            {
                // Rows are added in the order the procedure returns them, so the sort and paging
                // chosen in the procedure are kept.
                entityList.Add(PopulateSingleFromDataReader(reader, true));
            }

            return entityList;
        }
    }
}
