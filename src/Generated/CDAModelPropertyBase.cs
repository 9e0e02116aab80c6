/*
 * Wraps the gsp_ModelProperty_* stored procedures for saving, deleting and reading model property
 * rows, plus a path that runs dynamic SQL for service query actions. Save and both Delete
 * overloads take a CConnectionTx from GetConnectionTx, then commit it, roll it back and close it
 * themselves. Reads put the auth user ID first, pass the command to
 * CDataCommon.ExecuteSafeDataReader with a Populate method as the row mapper, and for paged calls
 * read the @NumItems total back afterward. PopulateFromDataReader loops over the rows and hands
 * each one to PopulateSingleFromDataReader with suppressRead set, so no row is skipped.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every member is virtual, so a derived data-access class can replace any single operation and
    /// keep the rest.
    /// </summary>
    public class CDAModelPropertyBase
    {
        /// <summary>
        /// Inserts or updates one record and returns the same instance, with its ID and transaction
        /// ID overwritten by the values the procedure returns.
        /// </summary>
        public virtual CEModelProperty Save(int AuthUserID, CEModelProperty ModelProperty, CConnectionTx cnnTx)
        {
            // The object returned here, not the argument, is the one committed, rolled back and
            // closed below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                // Sent as InputOutput so the procedure receives the current ID and can hand back
                // the key it assigned.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelProperty_ID", ModelProperty.ModelPropertyID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Model_ID", ModelProperty.ModelID, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ModelProperty.Name, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Reference_Name", ModelProperty.ReferenceName, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Reference_Range_Start", ModelProperty.ReferenceRangeStart, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Reference_Range_End", ModelProperty.ReferenceRangeEnd, System.Data.SqlDbType.Int));
                // Also InputOutput; the procedure's transaction ID replaces the one the entity
                // carried in.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelProperty.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // Output values are read only after ExecuteNonQuery has run; 0 is passed to
                // ForceInt as its fallback.
                ModelProperty.ModelPropertyID = CLibraryUtils.ForceInt(cmd.Parameters["@ModelProperty_ID"].Value, 0);
                ModelProperty.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // Commit runs only after both output values have been copied onto the entity.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Any failure in building, executing or reading back rolls back before the
                // exception is rethrown.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs on success and on failure alike, after Commit or Rollback.
                cnnTx.Close();
            }
            return ModelProperty;
        }

        /// <summary>
        /// Deletes one record by its ID, sending the entity's transaction ID along with it.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModelProperty ModelProperty, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelProperty.TransactionID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelProperty_ID", ModelProperty.ModelPropertyID, System.Data.SqlDbType.Int));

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
        /// Deletes every item in the collection inside one shared transaction rather than one per
        /// item.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModelPropertys ModelPropertys, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Each item gets a new command on the same cnnTx, so the deletes either all commit
                // together or are rolled back together.
                foreach (CEModelProperty ModelProperty in ModelPropertys)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelProperty.TransactionID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelProperty_ID", ModelProperty.ModelPropertyID, System.Data.SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }
                // Reached only once the loop has finished; with an empty collection no command
                // runs and Commit is still called.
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
        /// Fetches one record by ID, outside any transaction; PopulateSingleFromDataReader returns
        /// null when the result has no row.
        /// </summary>
        public virtual CEModelProperty GetByPrimaryKey(int AuthUserID, int ModelProperty_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelProperty_ID", ModelProperty_ID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEModelProperty>(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// Returns one page of records for a model ID, sorted by the given column and direction.
        /// </summary>
        public virtual CEModelPropertys GetByForeignKey(int AuthUserID, string ModelID, enColModelProperty SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // Seeded with 0 and marked InputOutput so the procedure can return the total match
            // count, not just the size of this page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEModelPropertys tList = CDataCommon.ExecuteSafeDataReader<CEModelPropertys>(cmd, PopulateFromDataReader);
            // Read only after ExecuteSafeDataReader returns; with SqlClient, output values from a
            // reader command are set only once the reader has closed.
            tList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return tList;
        }

        /// <summary>
        /// Same as GetByForeignKey, plus a keyword filter; the parameters are bound by name, so
        /// their order differs from that method without effect.
        /// </summary>
        public virtual CEModelPropertys GetSearchByForeignKey(int AuthUserID, string ModelID, string Keyword, int PageSize, int PageNum, enColModelProperty SortColumn, bool SortAscending)
        {
            // The raw keyword goes through CUtils.ParseSQLSearchText first, and only the parsed
            // text is sent as @Keyword.
            string searchKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEModelPropertys tList = CDataCommon.ExecuteSafeDataReader<CEModelPropertys>(cmd, PopulateFromDataReader);
            tList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return tList;
        }

        public virtual CEModelPropertys GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEModelPropertys>(cmd, PopulateFromDataReader);
        }

        public virtual CEModelPropertys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string searchKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEModelPropertys tList = CDataCommon.ExecuteSafeDataReader<CEModelPropertys>(cmd, PopulateFromDataReader);
            tList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return tList;
        }

        public virtual CEModelPropertys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string searchKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelProperty_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEModelPropertys>(cmd, PopulateFromDataReader);
        }


        //------------------------------------------------------------------
        // Service layer methods
        //------------------------------------------------------------------
        public virtual CEModelProperty PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // Returns null for every action; this class has no handling for single-result service
            // actions.
            return null;
        }

        public virtual CEModelPropertys PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions typed for CEModelProperty are run; every other action skips to
            // the empty return at the end.
            if (action is IQueryAction<CEModelProperty>)
            {
                IQueryAction<CEModelProperty> queryAction = (IQueryAction<CEModelProperty>)action;
                // SelectFrom must be set before ToSQL is called, because the generated SQL is
                // built from it.
                queryAction.SelectFrom = new CEModelProperty().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The action's SQL text runs directly rather than as a stored procedure, so
                    // the command type is switched to Text.
                    cmd.CommandType = System.Data.CommandType.Text;

                    // When the action ignores user permission, the admin user's ID replaces the
                    // caller's, and the query runs with admin rights.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
                    // Each parameter the action declares is bound by its own name, value and type,
                    // to match placeholders in its SQL.
                    foreach (CSQLParam param in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEModelPropertys tList = CDataCommon.ExecuteSafeDataReader<CEModelPropertys>(cmd, PopulateFromDataReader);
                    // NumItems is the count of rows returned, not a total across pages, because
                    // the dynamic query reports none.
                    tList.NumItems = tList.Count;

                    return tList;
                }
                catch (Exception ex)
                {
                    // A failed dynamic query is rethrown after the exception text and the
                    // generated SQL are emailed as HTML, so the caller can tell a failure from a
                    // query that matched nothing.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            // Actions that are not queries on this entity end here, with an empty collection
            // rather than null.
            return new CEModelPropertys();
        }


        //------------------------------------------------------------------
        // Service layer methods extended with primary context
        //------------------------------------------------------------------
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Both custom hooks return null for every action and leave cnnTx unused.
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        //------------------------------------------------------------------
        // Populate Object from DataReader
        //------------------------------------------------------------------
        public virtual CEModelProperty PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // The one-argument form advances the reader itself, so it reads the first row and
            // ignores any after it.
            return PopulateSingleFromDataReader(reader, false);
        }

        public virtual CEModelProperty PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // With suppressRead false, one Read call is made and null comes back when no row
            // remains; with true, the caller has already positioned the reader.
            if (!suppressRead && !reader.Read())
                return null;

            // A CEModelPropertyExt is created, so callers receive that derived type even though
            // the declared return type is CEModelProperty.
            CEModelProperty ModelProperty = new CEModelPropertyExt();

            // Columns are mapped by name; the int?, DateTime? and string casts on the indexer's
            // value decide how each column is read.
            ModelProperty.ModelPropertyID = (int)reader["ModelProperty_ID"];
            ModelProperty.ModelPropertyID = (int)reader["ModelProperty_ID"];
            ModelProperty.ModelID = (string)reader["Model_ID"];
            ModelProperty.Name = (string)reader["Name"];
            ModelProperty.ReferenceName = (string)reader["Reference_Name"];
            ModelProperty.ReferenceRangeStart = (int?)reader["Reference_Range_Start"];
            ModelProperty.ReferenceRangeEnd = (int?)reader["Reference_Range_End"];
            ModelProperty.TransactionID = (int?)reader["Transaction_ID"];
            ModelProperty.DateAdded = (DateTime?)reader["Date_Added"];
            ModelProperty.DateModified = (DateTime?)reader["Date_Modified"];
            ModelProperty.UpdatedBy = (int?)reader["Updated_By"];
            return ModelProperty;
        }

        /// <summary>
        /// Maps every row of the result into a new collection and always returns a collection,
        /// never null.
        /// </summary>
        public virtual CEModelPropertys PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports RecordsAffected of 0, an empty collection comes back without
            // any Read call.
            if (reader.RecordsAffected == 0) 
                return new CEModelPropertys();

            CEModelPropertys ModelPropertys = new CEModelPropertys();
            // The loop calls Read before each row; for three rows, Read returns true three times
            // and false on the fourth call, giving three entries.
            while (reader.Read())
            {
                // suppressRead is true here because the while condition has already advanced the
                // reader; a second Read would skip every other row.
                ModelPropertys.Add(PopulateSingleFromDataReader(reader, true));
            }
            return ModelPropertys;
        }
    }
}
