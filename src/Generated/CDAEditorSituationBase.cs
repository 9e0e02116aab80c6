using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Base.Business.Entities;
using Welravia;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    public class CDAEditorSituationBase
    {
        #region Manipulation

        /// <summary>
        /// This method will save an EditorSituation.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        /// <param name="EditorSituation">CEEditorSituation object to use during the save.</param>
        public virtual CEEditorSituation Save(int AuthUserID, CEEditorSituation EditorSituation, CConnectionTx cnnTx)
        {
            // Either reuses the caller's connection/transaction or creates one. Commit, Rollback
            // and Close below are then called on whichever one this returns.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Create the command to execute the stored procedure
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Save", cnnTx);

                // Add the parameters for the stored procedures
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Situation_ID is InputOutput, so a new record gets its key written back after the
                // procedure runs.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID", EditorSituation.SituationID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorSituation.Name, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorSituation.ClassificationID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", EditorSituation.ScenarioGroupID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_HTML", EditorSituation.ContentHTML, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorSituation.DisplayOrder, SqlDbType.Int));
                // Transaction_ID is also InputOutput. The value the procedure returns replaces the
                // one on the entity.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorSituation.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                // Execute the SQL
                CDataCommon.ExecuteNonQuery(cmd);

                // Get the output values
                EditorSituation.SituationID = CLibraryUtils.ForceInt(cmd.Parameters["@Situation_ID"].Value, 0);
                // ForceInt falls back to 0 when the output value cannot be read as an int.
                EditorSituation.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // The commit happens only after the output values have been copied back. Any
                // failure before this point rolls everything back.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                // Rethrowing with "throw ex" resets the stack trace to this method.
                throw ex;
            }
            finally
            {
                // Close runs on both success and failure, after the commit or rollback.
                cnnTx.Close();
            }

            // Return the updated record
            return EditorSituation;
        }

        /// <summary>
        /// This method will delete a EditorSituation.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        /// <param name="EditorSituation">CEEditorSituation object to delete.</param>
        public virtual void Delete(int AuthUserID, CEEditorSituation EditorSituation, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Create the command to execute the stored procedure
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Delete", cnnTx);

                // Add the parameters for the stored procedures
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The entity's TransactionID is passed as input only here. Unlike Save, nothing is
                // written back to the entity.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorSituation.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID", EditorSituation.SituationID, SqlDbType.Int));

                // Execute the SQL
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
        /// This method will delete multiple CEEditorSituation records.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        /// <param name="EditorSituations">CEEditorSituations object to delete.</param>
        public virtual void Delete(int AuthUserID, CEEditorSituations EditorSituations, CConnectionTx cnnTx)
        {
            // All deletes share one transaction. If any row fails, every delete in the batch is
            // rolled back.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // An empty collection sends no commands and just commits.
                foreach (CEEditorSituation EditorSituation in EditorSituations)
                {
                    // Create the command to execute the stored procedure
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_Delete", cnnTx);

                    // Add the parameters for the stored procedures
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorSituation.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID", EditorSituation.SituationID, SqlDbType.Int));

                    // Execute the SQL
                    CDataCommon.ExecuteNonQuery(cmd);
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

        #endregion Manipulation

        #region Get Methods

        /// <summary>
        /// This method will retrieve a single EditorSituation along with its details (if applicable).
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        /// <param name="Situation_ID">The requested ID.</param>
        /// <returns>Returns a CEEditorSituation object.</returns>
        public virtual CEEditorSituation GetByPrimaryKey(int AuthUserID, int Situation_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_GetByPrimaryKey");

            // Add the arguments
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Situation_ID", Situation_ID, SqlDbType.Int));

            // Returns null when the procedure yields no row.
            return CDataCommon.ExecuteSafeDataReader<CEEditorSituation>(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// This method will retrieve multiple  Editor Situation.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        public virtual CEEditorSituations GetByForeignKey(int AuthUserID, int Classification_ID, int ScenarioGroup_ID, enColEditorSituation SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_GetByForeignKey");

            // Add the arguments
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // NumItems starts at 0 and is filled in by the procedure with the total matching rows
            // across all pages, not just this page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // Get the results
            CEEditorSituations EditorSituations = CDataCommon.ExecuteSafeDataReader<CEEditorSituations>(cmd, PopulateFromDataReader);
            // The output parameter is read after the reader has finished, because SQL Server only
            // delivers output values once the result set has been consumed.
            EditorSituations.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return EditorSituations;
        }

        /// <summary>
        /// This method will retrieve a single page full for EditorSituation to be displayed on a search page.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        /// <param name="Keyword">Keyword to search on.</param>
        /// <param name="PageSize">The size of the page.</param>
        /// <param name="PageNum">The current page number.</param>
        /// <param name="SortColumn">The enColEditorSituation order.</param>
        /// <param name="SortAscending">true to sort ascending.</param>
        /// <returns>CEEditorSituations is returned.</returns>
        public virtual CEEditorSituations GetSearchByForeignKey(int AuthUserID, int Classification_ID, int ScenarioGroup_ID, string Keyword, int PageSize, int PageNum, enColEditorSituation SortColumn, bool SortAscending)
        {
            // The raw keyword is normalized by ParseSQLSearchText before it is passed to the
            // search procedure.
            string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_GetSearchByForeignKey");

            // Add the arguments
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroup_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // Get the results
            CEEditorSituations EditorSituations = CDataCommon.ExecuteSafeDataReader<CEEditorSituations>(cmd, PopulateFromDataReader);
            // This is the total match count across all pages, not the size of this page.
            EditorSituations.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return EditorSituations;
        }

        /// <summary>
        /// This method gets all EditorSituation.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        public virtual CEEditorSituations GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_GetAll");

            // Add the arguments
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            // Get the results
            return CDataCommon.ExecuteSafeDataReader<CEEditorSituations>(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// This method will retrieve a single page full for EditorSituation to be displayed on a search page.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        /// <param name="Keyword">Keyword to search on.</param>
        /// <param name="PageSize">The size of the page.</param>
        /// <param name="PageNum">The current page number.</param>
        /// <returns>CEEditorSituations is returned.</returns>
        public virtual CEEditorSituations GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_GetSearch");

            // Add the arguments
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // Get the results
            CEEditorSituations EditorSituations = CDataCommon.ExecuteSafeDataReader<CEEditorSituations>(cmd, PopulateFromDataReader);
            // This is the total match count across all pages, not the size of this page.
            EditorSituations.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return EditorSituations;
        }

        /// <summary>
        /// This method gets the top X of the search results.
        /// </summary>
        /// <param name="AuthUserID">The authorized user ID.</param>
        /// <param name="Keyword">The keyword to search on.</param>
        /// <param name="TopNum">The number of records to return.</param>
        public virtual CEEditorSituations GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorSituation_GetSearchTop");

            // Add the arguments
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.NVarChar));
            // TopNum caps how many rows are returned. There is no paging and no total count for
            // this search.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            // Get the results
            return CDataCommon.ExecuteSafeDataReader<CEEditorSituations>(cmd, PopulateFromDataReader);
        }


        #endregion Get Methods

        #region PerformAction

        /// <summary>
        /// Always returns null. No single-item action is handled for this entity.
        /// </summary>
        public virtual CEEditorSituation PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        public virtual CEEditorSituations PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions are handled here. Any other action type yields an empty
            // collection, never null.
            if (action is IQueryAction<CEEditorSituation>)
            {
                var qry = (IQueryAction<CEEditorSituation>)action;
                // The query's select source is taken from the entity's own DBSelectFrom. This must
                // be set before ToSQL is called below.
                qry.SelectFrom = new CEEditorSituation().DBSelectFrom;
                try
                {
                    // Get the connection
                    SqlCommand cmd = CDataCommon.GetNewCommand(qry.ToSQL());
                    // Dynamic SQL is sent as text rather than as a stored procedure name. Any
                    // values it uses must arrive through qry.Params to stay parameterized.
                    cmd.CommandType = CommandType.Text;

                    // Add the arguments
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qry.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    foreach (var param in qry.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    // Get the results
                    CEEditorSituations EditorSituations = CDataCommon.ExecuteSafeDataReader<CEEditorSituations>(cmd, PopulateFromDataReader);
                    // Dynamic queries are not paged on the server, so the total count is simply
                    // the number of rows returned.
                    EditorSituations.NumItems = EditorSituations.Count;

                    return EditorSituations;
                }
                catch (Exception ex)
                {
                    // A failed dynamic query is rethrown after the exception and the generated
                    // SQL are mailed, so callers can tell a failure from an empty result.
                    CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qry.ToSQL(), true, null, "");
                    throw;
                }
            }

            return new CEEditorSituations();
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion PerformAction

        #region PopulateFromDataReader

        /// <summary>
        /// Given a safe data reader this method will populate a CEEditorSituation from the reader.
        /// </summary>
        /// <param name="reader">CSafeDataReader to use.</param>
        public virtual CEEditorSituation PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Given a safe data reader this method will populate a CEEditorSituation from the reader.
        /// </summary>
        /// <param name="reader">CSafeDataReader to use.</param>
        /// <returns>CEEditorSituation item is returned.</returns>
        public virtual CEEditorSituation PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
                if (!reader.Read())
                    return null;

			// Populating the Ext subtype lets this reader fill the Classification_ID_Name and
			// ScenarioGroup_ID_Name lookup columns as well as the base fields.
			CEEditorSituationExt EditorSituation = new CEEditorSituationExt();

			EditorSituation.SituationID = (int)reader["Situation_ID"];
			EditorSituation.Name = (string)reader["Name"];
			EditorSituation.ClassificationID = (int)reader["Classification_ID"];
			EditorSituation.ScenarioGroupID = (int)reader["ScenarioGroup_ID"];
			EditorSituation.ContentHTML = (string)reader["Content_HTML"];
			EditorSituation.DisplayOrder = (int)reader["Display_Order"];
			// The nullable casts only work when the reader hands back null rather than DBNull for
			// an empty column, so these columns rely on CSafeDataReader doing that conversion. The
			// non-nullable casts above need a value in every row.
			EditorSituation.TransactionID = (int?)reader["Transaction_ID"];
			EditorSituation.DateAdded = (DateTime?)reader["Date_Added"];
			EditorSituation.DateModified = (DateTime?)reader["Date_Modified"];
			EditorSituation.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType turns whatever type the lookup name column holds into a string.
			// Unlike a direct cast, it does not throw when that column is not a string.
			EditorSituation.ClassificationIDName = (string)Convert.ChangeType(reader["Classification_ID_Name"], typeof(string));
			EditorSituation.ScenarioGroupIDName = (string)Convert.ChangeType(reader["ScenarioGroup_ID_Name"], typeof(string));

            return EditorSituation;
        }

        /// <summary>
        /// Given a safe data reader this method will populate a CEEditorSituations from the reader.
        /// </summary>
        /// <param name="reader">CSafeDataReader to use.</param>
        public virtual CEEditorSituations PopulateFromDataReader(CSafeDataReader reader)
        {
            // A result with RecordsAffected of zero short-circuits to an empty collection without
            // reading any rows.
            if (reader.RecordsAffected == 0)
                return new CEEditorSituations();

            CEEditorSituations EditorSituations = new CEEditorSituations();
            while (reader.Read())
            {
                // Passing true stops the single-row populator from calling Read again. Without it,
                // every other row would be skipped.
                EditorSituations.Add(PopulateSingleFromDataReader(reader, true));
            }

            return EditorSituations;
        }

        #endregion PopulateFromDataReader
    }
}
