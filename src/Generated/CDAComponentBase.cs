/*
 * Maps the Component table to CEComponent objects through stored procedures and dynamic SQL. Save
 * and both Delete overloads run inside a CConnectionTx: they commit on success, roll back and
 * rethrow on any exception, and close the connection in finally. The read methods create a plain
 * command with no transaction and hand the reader to PopulateFromDataReader or
 * PopulateSingleFromDataReader, which turn rows into entities. Paged queries also return a total
 * row count through the @NumItems output parameter.
 */
using System;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Data;
using System.Web;
using Welravia;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every public member is virtual, so a subclass can replace a single query or mapping and keep
    /// the rest.
    /// </summary>
    public class CDAComponentBase
    {
        /// <summary>
        /// Returns the same Component instance it was given, after writing the server-assigned
        /// ComponentID and TransactionID back into it. A caller can pass a CConnectionTx to take
        /// part in its own unit of work, or leave it null and let GetConnectionTx supply one.
        /// </summary>
        public virtual CEComponent Save(int AuthUserID, CEComponent Component, CConnectionTx cnnTx = null)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // InputOutput lets the procedure both receive the current ID and hand back the ID
                // it stores, which is how a new record gets its key.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component.ComponentID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Component.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", Component.DisplayName, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Image_Logo_Name", Component.ImageLogoName, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", Component.DisplayOrder, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Option_JSON", Component.OptionJSON, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@LinkEditorForeignType_ID", Component.LinkEditorForeignTypeID, SqlDbType.Int));
                // TransactionID is also InputOutput, so the value the procedure returns replaces
                // the one the entity held. The ID-based Delete then sends that value back.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Component.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Both output values go through ForceInt with a fallback of 0, so a null output
                // still leaves a plain int on the entity.
                Component.ComponentID = CLibraryUtils.ForceInt(cmd.Parameters["@Component_ID"].Value, 0);
                Component.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // Commit comes only after both output values are copied, so a failure in the
                // procedure never reaches the entity's fields.
                cnnTx.Commit();
            }
            catch (System.Exception e)
            {
                cnnTx.Rollback();
                // Rollback happens before the exception leaves, and finally still closes cnnTx on
                // both paths.
                throw e;
            }
            finally
            {
                cnnTx.Close();
            }

            return Component;
        }
        /// <summary>
        /// Deletes one record by ComponentID and sends its TransactionID along with it. It follows
        /// the same commit, rollback and close sequence as Save.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEComponent Component, CConnectionTx cnnTx = null)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Component.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component.ComponentID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(cmd);

                cnnTx.Commit();
                return;
            }
            catch (System.Exception e)
            {
                cnnTx.Rollback();
                throw e;
            }
            finally
            {
                cnnTx.Close();
            }
        }
        /// <summary>
        /// Resolves the connection once and reuses it for every item, so all deletes share a single
        /// cnnTx. An exception on any item rolls back through that shared cnnTx. An empty
        /// collection runs no commands but still calls Commit and Close.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEComponents Components, CConnectionTx cnnTx = null)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEComponent Component in Components)
                {
                    // A new command is built for each item, so parameters never carry over from
                    // one component to the next.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Component.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component.ComponentID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }
                cnnTx.Commit();
                return;
            }
            catch (System.Exception e)
            {
                cnnTx.Rollback();
                throw e;
            }
            finally
            {
                cnnTx.Close();
            }
        }
        /// <summary>
        /// Runs without a transaction. PopulateSingleFromDataReader reads only the first row and
        /// returns null if there are no rows.
        /// </summary>
        public virtual CEComponent GetByPrimaryKey(int AuthUserID, int Component_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }
        public virtual CEComponents GetByForeignKey(int AuthUserID, int? LinkEditorForeignType_ID, enColComponent SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@LinkEditorForeignType_ID", LinkEditorForeignType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEComponents ReturnArray = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // SqlClient fills output parameters only after the result rows have been consumed.
            // That is why the total is read after ExecuteSafeDataReader returns, not before.
            ReturnArray.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return ReturnArray;
        }

        /// <summary>
        /// Parameters are bound by name, so adding them in a different order than GetByForeignKey
        /// does not affect the stored procedure call.
        /// </summary>
        public virtual CEComponents GetSearchByForeignKey(int AuthUserID, int? LinkEditorForeignType_ID, string Keyword, int PageSize, int PageNum, enColComponent SortColumn, bool SortAscending)
        {
            // The raw keyword is passed through ParseSQLSearchText before binding. All search
            // methods here send only this processed text as @Keyword.
            string tmpKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@LinkEditorForeignType_ID", LinkEditorForeignType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", tmpKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEComponents ReturnArray = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            ReturnArray.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return ReturnArray;
        }

        /// <summary>
        /// Returns every row visible to AuthUserID. There is no paging, and NumItems is not set.
        /// </summary>
        public virtual CEComponents GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }
        /// <summary>
        /// Same search as GetSearchByForeignKey, with no foreign-key filter and the procedure's own
        /// default sort.
        /// </summary>
        public virtual CEComponents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string tmpKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", tmpKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEComponents ReturnArray = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            ReturnArray.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return ReturnArray;
        }
        /// <summary>
        /// Limits the result to TopNum rows and has no count output, so NumItems on the result is
        /// left unset.
        /// </summary>
        public virtual CEComponents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string tmpKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Component_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", tmpKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            CEComponents ReturnArray = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            return ReturnArray;
        }

        public virtual CEComponent PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Only handles actions that implement IQueryAction&lt;CEComponent&gt;. Any other action
        /// gets an empty collection back, and no database call is made.
        /// </summary>
        public virtual CEComponents PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEComponent>)
            {
                IQueryAction<CEComponent> qAction = (IQueryAction<CEComponent>)action;
                // SelectFrom must be assigned before ToSQL is called, because the generated text
                // is built from it.
                qAction.SelectFrom = new CEComponent().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
                    // CommandType.Text is required here because the command holds generated SQL,
                    // not a procedure name.
                    cmd.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is set, the query runs as the ID returned by
                    // CDAUser.GetAdminUserID() instead of the caller. The action's own parameters
                    // are added after @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam p in qAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
                    }

                    CEComponents RetArray = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // Dynamic queries return no separate total, so NumItems is simply the number
                    // of rows read. For example, 12 rows read gives NumItems 12.
                    RetArray.NumItems = RetArray.Count;
                    return RetArray;
                }
                catch(Exception exc)
                {
                    // A failed query is rethrown after the exception text and the generated SQL
                    // are mailed as HTML, so failure and "no matches" can be told apart.
                    CUtils.SendEmail("sql.alerts@mail.example", "sql.alerts@mail.example", "", "Dynamic SQL Error", exc.ToString() + "<br/><br/>" + qAction.ToSQL(), true);
                    throw;
                }
            }

            return new CEComponents();
        }

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// The overloads chain down to the three-argument form, passing suppressRead=false and a
        /// null target by default.
        /// </summary>
        public virtual CEComponent PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }
        public virtual CEComponent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        /// <summary>
        /// With suppressRead false, the method advances the reader itself and returns null at the
        /// end of the rows. PopulateFromDataReader passes true because its loop has already called
        /// Read. When Component is null, a CEComponentExt is created, so callers may get that
        /// subclass. Passing an existing instance fills it in place instead.
        /// </summary>
        public virtual CEComponent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEComponent Component)
        {
            if (suppressRead == false && !reader.Read())
                return null;

            if (Component == null)
                Component = new CEComponentExt();

            Component.ComponentID = (int)reader["Component_ID"];
            Component.ComponentID = (int)reader["Component_ID"];
            Component.Name = (string)reader["Name"];
            Component.DisplayName = (string)reader["Display_Name"];
            Component.ImageLogoName = (string)reader["Image_Logo_Name"];
            Component.DisplayOrder = (int)reader["Display_Order"];
            Component.OptionJSON = (string)reader["Option_JSON"];
            // Nullable columns are cast to nullable types, while ID, name and order columns are
            // cast directly to non-nullable types.
            Component.LinkEditorForeignTypeID = (int?)reader["LinkEditorForeignType_ID"];
            Component.TransactionID = (int?)reader["Transaction_ID"];
            Component.DateAdded = (DateTime?)reader["Date_Added"];
            Component.DateModified = (DateTime?)reader["Date_Modified"];
            Component.UpdatedBy = (int?)reader["Updated_By"];
            // The joined display name is converted with Convert.ChangeType, not a direct cast like
            // the other string columns.
            Component.LinkEditorForeignTypeIDName = (string)Convert.ChangeType(reader["LinkEditorForeignType_ID_Name"], typeof(string));

            return Component;
        }
        /// <summary>
        /// Returns an empty collection when the reader reports zero RecordsAffected. Otherwise it
        /// maps each row in order into a new CEComponents.
        /// </summary>
        public virtual CEComponents PopulateFromDataReader(CSafeDataReader reader)
        {
            if (reader.RecordsAffected == 0)
                return new CEComponents();

            CEComponents ReturnArray = new CEComponents();

            while (reader.Read())
            {
                // Passing true here stops the single-row mapper from calling Read again, which
                // would otherwise skip every other row.
                ReturnArray.Add(PopulateSingleFromDataReader(reader, true));
            }

            return ReturnArray;
        }
    }
}
