/*
 * Wraps the stored procedures and dynamic SQL for editor data type records. It covers save, single
 * and batch delete, primary-key lookup, paged and keyword searches, and query actions. Save and
 * both Delete overloads obtain a CConnectionTx from GetConnectionTx. They commit after their
 * commands run, roll back on any exception before rethrowing, and close the connection in finally.
 * Read methods build a command without a transaction and pass it to
 * CDataCommon.ExecuteSafeDataReader. One of the two Populate methods maps the rows. Paged reads
 * then take the @NumItems output value into the list's NumItems.
 */
namespace Base.Data.DataAccess.Generated
{
    using Base.Business.Entities;
    using Base.Business.Entities.Generated;
    using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Net.Mail;
    
    
    /// <summary>
    /// Every method is virtual, so a derived class can replace any single operation and keep the
    /// rest.
    /// </summary>
    public class CDAEditorDataTypeBase
    {
        /// <summary>
        /// Sends the entity's ID and TransactionID as input-output parameters, copies the values
        /// the procedure returns back onto the same instance, and returns that instance rather than
        /// a new one.
        /// </summary>
        public virtual CEEditorDataType Save(int AuthUserID, CEEditorDataType EditorDataType, CConnectionTx cnnTx)
        {
            // The parameter is replaced by whatever GetConnectionTx returns, and every later
            // Commit, Rollback and Close in this method acts on that object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_Save"), cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", EditorDataType.EditorDataTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorDataType.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorDataType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // Output values are read after the command has run, with 0 passed to ForceInt as
                // the fallback value.
                EditorDataType.EditorDataTypeID = CLibraryUtils.ForceInt(cmd.Parameters["@EditorDataType_ID"].Value, 0);
                EditorDataType.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // Commit happens only after both output values have been copied onto the entity,
                // so an exception while reading them still reaches the rollback path.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Undoes any work done through this transaction before the exception reaches the
                // caller.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }

            return EditorDataType;

        }


        /// <summary>
        /// The row is identified by EditorDataTypeID, and the entity's TransactionID is also passed
        /// to the procedure.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorDataType EditorDataType, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_Delete"), cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorDataType.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", EditorDataType.EditorDataTypeID, SqlDbType.Int));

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
        /// All deletes share one transaction, and Commit is called once after the loop. If any item
        /// fails, the deletes already run in this call are rolled back with it. An empty collection
        /// runs no commands and goes straight to Commit.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorDataTypes EditorDataTypes, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                foreach (CEEditorDataType item in EditorDataTypes)
                {
                    // A fresh command is built for each item, but all of them run on the same
                    // cnnTx.
                    SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_Delete"), cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", item.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", item.EditorDataTypeID, SqlDbType.Int));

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


        /// <summary>
        /// Uses the one-argument PopulateSingleFromDataReader, which advances the reader itself and
        /// yields null when the procedure returns no row.
        /// </summary>
        public virtual CEEditorDataType GetByPrimaryKey(int AuthUserID, int EditorDataType_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_GetByPrimaryKey"));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", EditorDataType_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEEditorDataType>(cmd, PopulateSingleFromDataReader);

        }

        /// <summary>
        /// Despite its name, this takes no key value, only the sort column, sort direction, page
        /// size and page number. The enum SortColumn is bound as an Int.
        /// </summary>
        public virtual CEEditorDataTypes GetByForeignKey(int AuthUserID, enColEditorDataType SortColumn, bool SortAscending, int PageSize, int PageNum)
        {

            SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_GetByForeignKey"));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 as an input-output parameter, and the procedure supplies the
            // total that becomes list.NumItems.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorDataTypes list = CDataCommon.ExecuteSafeDataReader<CEEditorDataTypes>(cmd, PopulateFromDataReader);
            // SqlClient sets output parameter values only once the data reader is closed, so this
            // read must follow the ExecuteSafeDataReader call.
            list.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return list;
        }


        /// <summary>
        /// Takes the same inputs as GetByForeignKey plus a keyword, but its argument order puts
        /// paging before sorting, so check call sites when changing either signature.
        /// </summary>
        public virtual CEEditorDataTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColEditorDataType SortColumn, bool SortAscending)
        {
            // The procedure receives the result of CUtils.ParseSQLSearchText rather than the raw
            // keyword.
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_GetSearchByForeignKey"));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorDataTypes list = CDataCommon.ExecuteSafeDataReader<CEEditorDataTypes>(cmd, PopulateFromDataReader);
            list.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return list;
        }


        /// <summary>
        /// Returns the mapped rows with no paging, and NumItems is not set here.
        /// </summary>
        public virtual CEEditorDataTypes GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_GetAll"));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorDataTypes>(cmd, PopulateFromDataReader);

        }

        /// <summary>
        /// A keyword search with paging but no sort arguments, filling NumItems from the output
        /// parameter like the other paged reads.
        /// </summary>
        public virtual CEEditorDataTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_GetSearch"));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEEditorDataTypes list = CDataCommon.ExecuteSafeDataReader<CEEditorDataTypes>(cmd, PopulateFromDataReader);
            list.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return list;
        }

        /// <summary>
        /// Passes TopNum to the procedure and reads no count output, so NumItems is not set.
        /// </summary>
        public virtual CEEditorDataTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand(("gsp_EditorDataType_GetSearchTop"));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEEditorDataTypes>(cmd, PopulateFromDataReader);
        }

        #region Service Actions

        /// <summary>
        /// Returns null for every action.
        /// </summary>
        public virtual CEEditorDataType PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Handles only IQueryAction&lt;CEEditorDataType&gt;, and any other action type gets an
        /// empty list from the final return.
        /// </summary>
        public virtual CEEditorDataTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEEditorDataType>)
            {
                IQueryAction<CEEditorDataType> qAction = (IQueryAction<CEEditorDataType>)action;

                // SelectFrom must be set before ToSQL is called, so the generated SQL selects from
                // this entity's DBSelectFrom.
                qAction.SelectFrom = new CEEditorDataType().DBSelectFrom;
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
                    // The command text is generated SQL rather than a procedure name, so the
                    // command type is switched to Text.
                    cmd.CommandType = CommandType.Text;

                    // When the action sets IgnoreUserPermission, the ID from
                    // CDAUser.GetAdminUserID is bound in place of the caller's ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    // Each CSQLParam the action carries is bound with its own name, value and
                    // database type.
                    foreach (CSQLParam prm in qAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(prm.Name, prm.Value, prm.DBType));
                    }

                    CEEditorDataTypes list = CDataCommon.ExecuteSafeDataReader<CEEditorDataTypes>(cmd, PopulateFromDataReader);
                    // The dynamic query returns no separate total, so NumItems is the number of
                    // rows actually read.
                    list.NumItems = list.Count;
                    return list;
                }
                catch (Exception ex)
                {
                    // On failure an alert is e-mailed with the exception and the generated SQL,
                    // and the exception is then rethrown to the caller.
                    CUtils.SendEmail("sqlalerts@mail.example", "sqlalerts@mail.example", "", "Dynamic SQL Error", ex.ToString() 
                        + "<br/><br/>" + qAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            return new CEEditorDataTypes();
        }

        /// <summary>
        /// Returns null for every action; the connection argument is not used.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every action; the connection argument is not used.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Passes false, so the row is read here, and the result is null when the reader has no
        /// row.
        /// </summary>
        public virtual CEEditorDataType PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Callers that have already advanced the reader, such as the loop in
        /// PopulateFromDataReader, pass true so no row is skipped.
        /// </summary>
        public virtual CEEditorDataType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
            {
                return null;
            }

            // The object is created as CEEditorDataTypeExt but returned through the
            // CEEditorDataType type.
            CEEditorDataType member = new CEEditorDataTypeExt();

            // Columns are read by name, so every procedure using this mapper must return all six
            // columns. The last four are cast to nullable types.
            member.EditorDataTypeID = (int)reader["EditorDataType_ID"];
            member.Name = (string)reader["Name"];
            member.TransactionID = (Nullable<int>)reader["Transaction_ID"];
            member.DateAdded = (Nullable<DateTime>)reader["Date_Added"];
            member.DateModified = (Nullable<DateTime>)reader["Date_Modified"];
            member.UpdatedBy = (Nullable<int>)reader["Updated_By"];
            return member;
        }

        public virtual CEEditorDataTypes PopulateFromDataReader(CSafeDataReader reader)
        {
            // A reader reporting zero records affected produces an empty list without any row
            // being read.
            if (reader.RecordsAffected == 0)
            {
                return new CEEditorDataTypes();
            }

            CEEditorDataTypes members = new CEEditorDataTypes();
            while (reader.Read())
            {
                // Passes true because the while condition has already moved the reader onto this
                // row.
                members.Add(PopulateSingleFromDataReader(reader, true));
            }
            return members;
        }
    }
}
