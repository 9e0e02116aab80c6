/*
 * Maps CEModelScenarioTemp entities to SQL Server stored procedures. Each public method builds a
 * SqlCommand through CDataCommon, binds key and data fields as typed parameters, and then either
 * executes it or reads rows back. Save and both Delete overloads run on a CConnectionTx, which is
 * committed on success, rolled back on any exception and closed in every case. Reads go through
 * ExecuteSafeDataReader, with PopulateFromDataReader or PopulateSingleFromDataReader mapping the
 * rows, and the paged queries read a total count back from an @NumItems output parameter.
 * PerformActionMultiple runs caller-built SQL text instead of a named procedure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Base.Business.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every method is virtual, so a derived class can replace any single operation and keep the
    /// rest. The class holds no fields, so state lives only in arguments and in the connection
    /// passed in.
    /// </summary>
    public class CDAModelScenarioTempBase
    {
        public virtual CEModelScenarioTemp Save(int AuthUserID, CEModelScenarioTemp ModelScenarioTemp, CConnectionTx cnnTx) 
        {
            // The connection used is whatever GetConnectionTx returns for the argument, and that
            // reassigned object is the one committed, rolled back and closed below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_Save", cnnTx);
                {
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Model_ID", ModelScenarioTemp.ModelID, System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Tag", ModelScenarioTemp.Tag, System.Data.SqlDbType.NVarChar));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", ModelScenarioTemp.UserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", ModelScenarioTemp.ScenarioID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_Text", ModelScenarioTemp.ScenarioText, System.Data.SqlDbType.NVarChar));
                    // InputOutput sends the current TransactionID in and lets the procedure return
                    // a value, which is read after ExecuteNonQuery in the next step.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelScenarioTemp.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

                    CDataCommon.ExecuteNonQuery(cmd);
                    
                    // The returned value is converted by ForceInt with 0 as its second argument,
                    // and it replaces whatever TransactionID the caller passed.
                    ModelScenarioTemp.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                }

                // Commit comes only after both the command and the read-back succeed, so a failure
                // in either one reaches the catch and is rolled back.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw (ex);
            }
            finally
            {
                cnnTx.Close();
            }

            return ModelScenarioTemp;
        }

        /// <summary>
        /// Deletes the row identified by Model_ID, Tag and User_ID, the same three keys
        /// GetByPrimaryKey takes, plus Transaction_ID. ScenarioID and ScenarioText are not sent.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModelScenarioTemp ModelScenarioTemp, CConnectionTx cnnTx) 
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_Delete", cnnTx);
                {
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Model_ID", ModelScenarioTemp.ModelID, System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Tag", ModelScenarioTemp.Tag, System.Data.SqlDbType.NVarChar));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", ModelScenarioTemp.UserID, System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelScenarioTemp.TransactionID, System.Data.SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }

                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw (ex);
            }
            finally
            {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Deletes every entity of the collection inside a single transaction, making one procedure
        /// call per item in enumeration order.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEModelScenarioTemps ModelScenarioTemps, CConnectionTx cnnTx) 
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // A new command is built for each item on the shared cnnTx. If the third of five
                // deletes throws, the catch rolls back the first two as well, and the last two
                // never run. An empty collection runs no command and just commits.
                foreach (CEModelScenarioTemp ModelScenarioTemp in ModelScenarioTemps)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_Delete", cnnTx);
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Model_ID", ModelScenarioTemp.ModelID, System.Data.SqlDbType.VarChar));
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Tag", ModelScenarioTemp.Tag, System.Data.SqlDbType.NVarChar));
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", ModelScenarioTemp.UserID, System.Data.SqlDbType.Int));
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelScenarioTemp.TransactionID, System.Data.SqlDbType.Int));

                        CDataCommon.ExecuteNonQuery(cmd);
                    }
                }

                cnnTx.Commit();

            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw (ex);
            }
            finally
            {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Reads at most one entity by its three-part key, with no transaction argument. The result
        /// is null when the procedure returns no row, because the single-row mapper returns null
        /// then.
        /// </summary>
        public virtual CEModelScenarioTemp GetByPrimaryKey(int AuthUserID, string Model_ID, string Tag, int User_ID) 
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Model_ID", Model_ID, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Tag", Tag, System.Data.SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEModelScenarioTemp>(cmd, PopulateSingleFromDataReader);
        }
        
        /// <summary>
        /// Returns one page of rows for a user, optionally narrowed by the nullable Scenario_ID and
        /// by ModelID, sorted on the given column, with the total match count in NumItems.
        /// </summary>
        public virtual CEModelScenarioTemps GetByForeignKey(int AuthUserID, int User_ID, int? Scenario_ID, string ModelID, enColModelScenarioTemp SortColumn, bool SortAscending, int PageSize, int PageNum) 
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", Scenario_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
            // The enum goes over as its integer value, so renumbering enColModelScenarioTemp
            // members changes which column the procedure sorts on.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // @NumItems starts at 0 and is filled by the procedure. Names such as @ModelID must
            // match this procedure's own, which differ from the @Model_ID used by the write
            // procedures.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CEModelScenarioTemps ModelScenarioTemps = CDataCommon.ExecuteSafeDataReader<CEModelScenarioTemps>(cmd, PopulateFromDataReader);

            // The count is read only after ExecuteSafeDataReader has run, since SQL Server sends
            // output parameter values after the result rows.
            ModelScenarioTemps.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return ModelScenarioTemps;
        }

        /// <summary>
        /// Same paging, sorting and count as GetByForeignKey, plus a keyword filter. The argument
        /// order differs, but parameters are bound by name, so the procedure sees the same set.
        /// </summary>
        public virtual CEModelScenarioTemps GetSearchByForeignKey(int AuthUserID, int User_ID, int? Scenario_ID, string ModelID, string Keyword, int PageSize, int PageNum, enColModelScenarioTemp SortColumn, bool SortAscending) 
        {
            // The procedure receives the text returned by ParseSQLSearchText, not the raw Keyword.
            string safeKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", Scenario_ID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", safeKeyword, System.Data.SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CEModelScenarioTemps ModelScenarioTemps = CDataCommon.ExecuteSafeDataReader<CEModelScenarioTemps>(cmd, PopulateFromDataReader);

            ModelScenarioTemps.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return ModelScenarioTemps;
        }

        /// <summary>
        /// Unpaged read with only the authenticating user as input. NumItems is not set here,
        /// unlike in the paged queries.
        /// </summary>
        public virtual CEModelScenarioTemps GetAll(int AuthUserID) 
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEModelScenarioTemps>(cmd, PopulateFromDataReader);
        }

        public virtual CEModelScenarioTemps GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) 
        {
            string safeKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", safeKeyword, System.Data.SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

            CEModelScenarioTemps ModelScenarioTemps = CDataCommon.ExecuteSafeDataReader<CEModelScenarioTemps>(cmd, PopulateFromDataReader);

            ModelScenarioTemps.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return ModelScenarioTemps;
        }

        public virtual CEModelScenarioTemps GetSearchTop(int AuthUserID, string Keyword, int TopNum) 
        {
            string safeKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenarioTemp_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", safeKeyword, System.Data.SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEModelScenarioTemps>(cmd, PopulateFromDataReader);
        }

        /// <summary>
        /// Returns null for every action, so callers must handle a null result.
        /// </summary>
        public virtual CEModelScenarioTemp PerformActionSingle(int AuthUserID, Welravia.Library.Entities.IServiceAction action) 
        {
            return null;
        }

        /// <summary>
        /// Runs an IQueryAction of CEModelScenarioTemp as plain SQL text and maps the rows with the
        /// usual collection mapper.
        /// </summary>
        public virtual CEModelScenarioTemps PerformActionMultiple(int AuthUserID, Welravia.Library.Entities.IServiceAction action) 
        {
            if(action is Welravia.Library.Entities.IQueryAction<CEModelScenarioTemp>)
            {
                Welravia.Library.Entities.IQueryAction<CEModelScenarioTemp> sqlAction = (Welravia.Library.Entities.IQueryAction<CEModelScenarioTemp>)action;

                // SelectFrom must be set before ToSQL is called, because the generated SQL takes
                // its source from the entity's DBSelectFrom.
                sqlAction.SelectFrom = (new CEModelScenarioTemp()).DBSelectFrom;
                
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(sqlAction.ToSQL());

                    // Text type is needed because the command holds generated SQL, not a stored
                    // procedure name.
                    cmd.CommandType = System.Data.CommandType.Text;

                    // When IgnoreUserPermission is set, the admin user's ID from CDAUser replaces
                    // the caller's ID in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", sqlAction.IgnoreUserPermission? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));

                    // Each action parameter is bound with its own name, value and DB type after
                    // @Auth_User_ID, so the generated SQL can refer to it by name.
                    foreach(Welravia.Library.Entities.CSQLParam param in sqlAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEModelScenarioTemps ModelScenarioTemps = CDataCommon.ExecuteSafeDataReader<CEModelScenarioTemps>(cmd, PopulateFromDataReader);
                    // There is no server-side count here, so NumItems is the number of rows
                    // returned. For example, 7 rows give NumItems 7.
                    ModelScenarioTemps.NumItems = ModelScenarioTemps.Count;
                    return ModelScenarioTemps;
                }
                catch (System.Exception e)
                {
                    Stack<System.Net.Mail.Attachment> att = null;
                    // On failure the exception text and the generated SQL are mailed as HTML, and
                    // the exception is then rethrown to the caller.
                    CUtils.SendEmail("sql-errors@mail.example", "sql-errors@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + sqlAction.ToSQL(), true, att, "");
                    // The bare throw keeps the original stack trace of the caught exception.
                    throw;
                }
            }
            // This is the result for any action that is not an IQueryAction of
            // CEModelScenarioTemp.
            return new CEModelScenarioTemps();
        }

        /// <summary>
        /// Returns null for every action and does not use cnnTx.
        /// </summary>
        public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx) 
        {
            return null;
        }

        /// <summary>
        /// Returns null for every action and does not use cnnTx.
        /// </summary>
        public virtual Welravia.Library.Entities.CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx) 
        {
            return null;
        }

        public virtual CEModelScenarioTemp PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        public virtual CEModelScenarioTemp PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // With suppressRead false, the method calls Read itself and returns null when no row
            // remains. With suppressRead true, the caller has already placed the reader on a row.
            if (!suppressRead && !reader.Read()) return null;

            // A CEModelScenarioTempExt is created and stored through the base type, so callers
            // receive the derived type.
            CEModelScenarioTemp ModelScenarioTemp = new CEModelScenarioTempExt();

            ModelScenarioTemp.ModelID = (string)reader["Model_ID"];
            ModelScenarioTemp.Tag = (string)reader["Tag"];
            ModelScenarioTemp.UserID = (int)reader["User_ID"];
            ModelScenarioTemp.ModelID = (string)reader["Model_ID"];
            ModelScenarioTemp.Tag = (string)reader["Tag"];
            ModelScenarioTemp.UserID = (int)reader["User_ID"];
            // ScenarioID, TransactionID, DateAdded, DateModified and UpdatedBy are unboxed as
            // nullable types, whereas UserID is unboxed as a plain int.
            ModelScenarioTemp.ScenarioID = (int?)reader["Scenario_ID"];
            ModelScenarioTemp.ScenarioText = (string)reader["Scenario_Text"];
            ModelScenarioTemp.TransactionID = (int?)reader["Transaction_ID"];
            ModelScenarioTemp.DateAdded = (DateTime?)reader["Date_Added"];
            ModelScenarioTemp.DateModified = (DateTime?)reader["Date_Modified"];
            ModelScenarioTemp.UpdatedBy = (int?)reader["Updated_By"];
            // Convert.ChangeType is used here instead of a direct cast, so a column value that is
            // not already a string is converted rather than cast.
            ModelScenarioTemp.ScenarioIDName = (string)Convert.ChangeType(reader["Scenario_ID_Name"], typeof(string));

            return ModelScenarioTemp;
        }

        public virtual CEModelScenarioTemps PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned
            // without reading any row.
            if (reader.RecordsAffected == 0) return new CEModelScenarioTemps();

            CEModelScenarioTemps ModelScenarioTemps = new CEModelScenarioTemps();

            // The loop's own Read moves to each row, so the single-row mapper is called with
            // suppressRead true to avoid skipping rows. For three rows, Read returns true three
            // times and false on the fourth call.
            while (reader.Read())
            {
                ModelScenarioTemps.Add(PopulateSingleFromDataReader(reader, true));
            }
            return ModelScenarioTemps;
        }

    }
}
