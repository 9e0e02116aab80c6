/*
 * Moves model-scenario records between CEModelScenario entities and SQL Server stored procedures,
 * and also runs SQL text built by a query action. Save and both Delete overloads get a
 * connection-transaction from CConnectionTx.GetConnectionTx and run their commands on it. They
 * commit on success, roll back and rethrow on any exception, and close it in finally. Reads build
 * a command without a transaction and pass it to CDataCommon.ExecuteSafeDataReader with one of the
 * Populate methods, which turn rows into entities. Paged and filtered reads also copy a total
 * count from an output parameter into the collection's NumItems.
 */
using System;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Base.Business.Entities;
using Welravia.Library.Utils;

namespace Base.Data.DataAccess.Generated {
    /// <summary>
    /// Every member is public virtual, so a derived class can replace any single query, write or
    /// row mapping without touching the rest.
    /// </summary>
    public class CDAModelScenarioBase {
        /// <summary>
        /// Writes one scenario through gsp_ModelScenario_Save and returns the same entity instance
        /// it was given, updated with the values the procedure hands back.
        /// </summary>
        public virtual CEModelScenario Save(int AuthUserID, CEModelScenario ModelScenario, CConnectionTx cnnTx) {
            // The parameter is overwritten with what GetConnectionTx returns, and that object is
            // the one committed, rolled back and closed below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                // Scenario_ID and Transaction_ID are InputOutput: the entity's current values go
                // in, and whatever the procedure leaves in them comes back out.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", ModelScenario.ScenarioID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ModelScenario.Name, System.Data.SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Default", ModelScenario.IsDefault, System.Data.SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_JSON", ModelScenario.ScenarioJSON, System.Data.SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_XML", ModelScenario.ScenarioXML, System.Data.SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Model_ID", ModelScenario.ModelID, System.Data.SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", ModelScenario.UserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Share_Type_ID", ModelScenario.ShareTypeID, System.Data.SqlDbType.SmallInt));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelScenario.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // The output values are copied onto the entity only after ExecuteNonQuery has
                // returned, because they are not filled before the command runs.
                ModelScenario.ScenarioID = CLibraryUtils.ForceInt(cmd.Parameters["@Scenario_ID"].Value);
                ModelScenario.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

                // Commit comes after the output values are read, so the entity already holds them
                // even if Commit itself throws and the catch rolls back.
                cnnTx.Commit();
            } catch (Exception ex) {
                cnnTx.Rollback();

                throw ex;
            } finally {
                cnnTx.Close();
            }

            return ModelScenario;
        }

        /// <summary>
        /// Deletes one scenario, identified to the procedure by its ScenarioID together with its
        /// TransactionID and the acting user.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModelScenario ModelScenario, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelScenario.TransactionID, System.Data.SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", ModelScenario.ScenarioID, System.Data.SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(cmd);

                cnnTx.Commit();
            } catch (Exception ex) {
                cnnTx.Rollback();

                throw ex;
            } finally {
                cnnTx.Close();
            }
        }


        /// <summary>
        /// Deletes a whole collection in one transaction: each item gets its own command, but all
        /// commands share the same cnnTx.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModelScenarios ModelScenarios, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                // If any delete throws, the loop stops and the catch rolls back the whole
                // transaction, so earlier deletes in the same call are undone too. An empty
                // collection runs no command and just commits.
                foreach (CEModelScenario modelscenario in ModelScenarios) {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", modelscenario.TransactionID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", modelscenario.ScenarioID, System.Data.SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }

                // Committed once, after every item has been deleted.
                cnnTx.Commit();
            } catch (Exception ex) {
                cnnTx.Rollback();

                throw ex;
            } finally {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Fetches one scenario by id, with no transaction.
        /// </summary>
        public virtual CEModelScenario GetByPrimaryKey(int AuthUserID, int Scenario_ID) {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", Scenario_ID, System.Data.SqlDbType.Int));

            // The method group binds to the one-argument PopulateSingleFromDataReader, which reads
            // one row and returns null when there is none. So a missing id gives null, not an
            // exception.
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }


        /// <summary>
        /// Returns one page of scenarios filtered by share type, user, default flag and model,
        /// sorted by the enum column and direction, with the total count in NumItems.
        /// </summary>
        public virtual CEModelScenarios GetByForeignKey(int AuthUserID, Int16 Share_Type_ID, Int32 UserID, Int32 IsDefault, string ModelID, enColModelScenario SortColumn, bool SortAscending, int PageSize, int PageNum) {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Share_Type_ID", Share_Type_ID, System.Data.SqlDbType.SmallInt));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@UserID", UserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsDefault", IsDefault, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));

            // The sort column enum is sent as its integer value.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // Seeded with 0 and filled by the procedure with the total row count across all pages,
            // not just the size of this page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CEModelScenarios returnColl = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            // A SqlCommand's output parameters are filled only once its reader is closed, so this
            // read has to come after ExecuteSafeDataReader has returned.
            returnColl.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return returnColl;
        }

        /// <summary>
        /// Takes the same filters and paging as GetByForeignKey, plus a keyword. Parameters are
        /// added in a different order here, but each one is added by name.
        /// </summary>
        public virtual CEModelScenarios GetSearchByForeignKey(int AuthUserID, Int16 Share_Type_ID, Int32 UserID, Int32 IsDefault, string ModelID, string Keyword, int PageSize, int PageNum, enColModelScenario SortColumn, bool SortAscending) {
            // The text sent as @Keyword is what ParseSQLSearchText returns, not the raw Keyword.
            string strKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Share_Type_ID", Share_Type_ID, System.Data.SqlDbType.SmallInt));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@UserID", UserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsDefault", IsDefault, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CEModelScenarios returnColl = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            returnColl.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return returnColl;
        }


        /// <summary>
        /// Returns every scenario the procedure yields for this user. It has no paging or count
        /// parameter, so NumItems is not set here.
        /// </summary>
        public virtual CEModelScenarios GetAll(int AuthUserID) {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns a keyword-filtered page with its total count. It works like
        /// GetSearchByForeignKey, but without the foreign-key filters or sorting.
        /// </summary>
        public virtual CEModelScenarios GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
            string strKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CEModelScenarios returnColl = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            returnColl.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);

            return returnColl;
        }

        /// <summary>
        /// Returns at most TopNum keyword matches, as the procedure applies it. NumItems is not set
        /// because there is no count parameter.
        /// </summary>
        public virtual CEModelScenarios GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
            string strKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, System.Data.SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

            CEModelScenarios returnColl = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            return returnColl;
        }
        /// <summary>
        /// Returns null in this class; a derived class can override it to handle single-entity
        /// actions.
        /// </summary>
        public virtual CEModelScenario PerformActionSingle(int AuthUserID, IServiceAction action) {
            return null;
        }

        /// <summary>
        /// Runs SQL text generated by the action instead of a stored procedure. Only
        /// IQueryAction&lt;CEModelScenario&gt; is handled; any other action falls through to an
        /// empty collection.
        /// </summary>
        public virtual CEModelScenarios PerformActionMultiple(int AuthUserID, IServiceAction action) {
            if (action is IQueryAction<CEModelScenario>) {
                IQueryAction<CEModelScenario> searchAction = (IQueryAction<CEModelScenario>)action;

                // SelectFrom must be set before ToSQL is called, so that the generated text
                // selects from this entity's source. A throwaway entity is created just to read
                // DBSelectFrom.
                searchAction.SelectFrom = new CEModelScenario().DBSelectFrom;
                try {
                    SqlCommand cmd = CDataCommon.GetNewCommand(searchAction.ToSQL());
                    // Set to Text because the command text is a full SQL statement and not a
                    // procedure name.
                    cmd.CommandType = System.Data.CommandType.Text;
                    // When the action asks to ignore user permission, the admin user's id is sent
                    // in place of the caller's id.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", searchAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));

                    // Each parameter the action declares is bound by its own name, value and type,
                    // so the names in the generated SQL must match them.
                    foreach (CSQLParam param in searchAction.Params) {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEModelScenarios retEnt = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

                    // No server-side total is returned here, so NumItems is simply the number of
                    // rows read. For example, 12 rows gives NumItems 12.
                    retEnt.NumItems = retEnt.Count;
                    return retEnt;
                } catch (Exception err) {
                    // On failure the error and the generated SQL text are e-mailed, and the
                    // exception is then rethrown, so callers can tell a failed query from one with
                    // no rows.
                    CUtils.SendEmail("sql-alerts@support.example",
                         "sql-alerts@support.example",
                         "",
                         "Dynamic SQL Error",
                         err.ToString() + "<br/><br/>" + searchAction.ToSQL(),
                         true);
                    throw;
                }
            }
            // Reached for non-query actions only; a failing query never gets here, because the
            // catch rethrows.
            return new CEModelScenarios();
        }

        /// <summary>
        /// Returns null in this class; a derived class can override it.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            return null;
        }

        /// <summary>
        /// Returns null in this class; a derived class can override it.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            return null;
        }

        /// <summary>
        /// Reads the next row itself. This one-argument form is the one ExecuteSafeDataReader
        /// receives in GetByPrimaryKey.
        /// </summary>
        public virtual CEModelScenario PopulateSingleFromDataReader(CSafeDataReader reader) {
            return PopulateSingleFromDataReader(reader, false);
        }
        /// <summary>
        /// suppressRead true means the caller has already positioned the reader on a row, as
        /// PopulateFromDataReader does inside its loop.
        /// </summary>
        public virtual CEModelScenario PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }
        /// <summary>
        /// Fills an entity from the current row. If suppressRead is false and there is no further
        /// row, it returns null without touching the entity.
        /// </summary>
        public virtual CEModelScenario PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEModelScenario ModelScenario) {
            if (!suppressRead && !reader.Read())
                return null;

            // With no entity passed in, a CEModelScenarioExt is created, so results built here are
            // that derived type.
            if (ModelScenario == null)
                ModelScenario = new CEModelScenarioExt();

            // These direct casts need each column to hold a value of exactly the cast type; a
            // value of any other type throws InvalidCastException.
            ModelScenario.ScenarioID = (int)reader["Scenario_ID"];
            ModelScenario.Name = (string)reader["Name"];
            ModelScenario.IsDefault = (bool)reader["Is_Default"];
            ModelScenario.ScenarioJSON = (string)reader["Scenario_JSON"];
            ModelScenario.ScenarioXML = (string)reader["Scenario_XML"];
            ModelScenario.ModelID = (string)reader["Model_ID"];
            ModelScenario.UserID = (int)reader["User_ID"];
            ModelScenario.ShareTypeID = (Int16)reader["Share_Type_ID"];
            ModelScenario.TransactionID = (Int32?)reader["Transaction_ID"];
            ModelScenario.DateAdded = (DateTime?)reader["Date_Added"];
            ModelScenario.DateModified = (DateTime?)reader["Date_Modified"];
            ModelScenario.UpdatedBy = (Int32?)reader["Updated_By"];
            // These two columns are read only when the static flags on CEModelScenario are true,
            // so the result set needs them only in that case.
            if (CEModelScenario.ConditionalProperty_UserDisplayName)
                ModelScenario.UserDisplayName = (String)Convert.ChangeType(reader["User_DisplayName"], typeof(String));

            if (CEModelScenario.ConditionalProperty_Username)
                ModelScenario.Username = (String)Convert.ChangeType(reader["Username"], typeof(String));

            // Share_Type_ID_Name is read on every row, so every result set mapped here must
            // include it.
            ModelScenario.ShareTypeIDName = (String)Convert.ChangeType(reader["Share_Type_ID_Name"], typeof(String));

            return ModelScenario;
        }

        /// <summary>
        /// Builds a collection from all remaining rows. It returns an empty collection, never null,
        /// so callers can set NumItems on the result.
        /// </summary>
        public virtual CEModelScenarios PopulateFromDataReader(CSafeDataReader reader) {
            // When the reader reports zero records affected, no row is read at all.
            if (reader.RecordsAffected == 0)
                return new CEModelScenarios();

            CEModelScenarios returnColl = new CEModelScenarios();

            // Read() here already advances the reader, so each row is mapped with suppressRead
            // true to avoid skipping every other row.
            while (reader.Read())
                returnColl.Add(PopulateSingleFromDataReader(reader, true));

            return returnColl;
        }
    }
}
