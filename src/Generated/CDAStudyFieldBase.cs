/*
 * Maps study field records between CEStudyField entities and SQL Server stored procedures. Each
 * call builds its own SqlCommand through CDataCommon. Save and both Delete overloads run inside
 * the connection-transaction returned by CConnectionTx.GetConnectionTx, and commit, roll back and
 * close it themselves. The read methods take no transaction and send their rows through
 * PopulateFromDataReader or PopulateSingleFromDataReader, which turn each row into a
 * CEStudyFieldExt. The paged reads then copy a row count from an output parameter onto the
 * returned list.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    public class CDAStudyFieldBase
    {
        #region Data Action Methods
        /// <summary>
        /// Writes one field through gsp_StudyField_Save and returns the same StudyField instance it
        /// was given, with FieldID and TransactionID replaced by the values the procedure hands
        /// back.
        /// </summary>
        public virtual CEStudyField Save(int AuthUserID, CEStudyField StudyField, CConnectionTx cnnTx)
        {
            // Commit, Rollback and Close below all act on the object returned here, so the
            // transaction is ended by this method and not by the caller.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // InputOutput so the procedure can send a key back on this same parameter; it is
                // read again after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", StudyField.FieldID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", StudyField.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", StudyField.EditorDataTypeID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Required", StudyField.IsRequired, SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Formatted", StudyField.IsFormatted, SqlDbType.Bit));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", StudyField.DisplayOrder, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyField.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Output values exist only once ExecuteNonQuery has run, so these reads must stay
                // after it and before Commit; ForceInt is given 0 as its fallback value.
                StudyField.FieldID = CLibraryUtils.ForceInt(cmd.Parameters["@Field_ID"].Value, 0);
                StudyField.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                // The exception is rethrown after Rollback, so the caller still sees the failure
                // and the finally block still closes the connection.
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }

            return StudyField;
        }

        /// <summary>
        /// Deletes one field by FieldID through gsp_StudyField_Delete and passes along its
        /// TransactionID; the connection-transaction is handled the same way as in Save.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEStudyField StudyField, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyField.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", StudyField.FieldID, SqlDbType.Int));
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
        /// Deletes every field in the collection in one transaction; Commit is called once, after
        /// the loop.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEStudyFields StudyFields, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // A new command is built for each item, and each one is bound to the same cnnTx.
                // If the third of five deletes throws, the loop stops and Rollback runs for the
                // whole transaction. An empty collection sends no commands but still reaches
                // Commit.
                foreach (CEStudyField StudyField in StudyFields)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyField.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", StudyField.FieldID, SqlDbType.Int));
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
        /// Reads one field without a transaction; PopulateSingleFromDataReader reads the first row
        /// and returns null when there is none.
        /// </summary>
        public virtual CEStudyField GetByPrimaryKey(int AuthUserID, int Field_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEStudyField>(cmd, new Func<CSafeDataReader, CEStudyField>(PopulateSingleFromDataReader));
        }

        /// <summary>
        /// Returns one page of fields filtered by EditorDataType_ID and Name and sorted by
        /// SortColumn, which is sent as its integer enum value.
        /// </summary>
        public virtual CEStudyFields GetByForeignKey(int AuthUserID, int EditorDataType_ID, string Name, enColStudyField SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", EditorDataType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Starts at 0 and is filled in by the procedure; the value returned is stored on the
            // list as NumItems.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEStudyFields retList = CDataCommon.ExecuteSafeDataReader<CEStudyFields>(cmd, new Func<CSafeDataReader, CEStudyFields>(PopulateFromDataReader));

            // NumItems is taken from the procedure's output and not from retList.Count, so it may
            // differ from the number of rows on this page.
            retList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return retList;
        }

        public virtual CEStudyFields GetSearchByForeignKey(int AuthUserID, int EditorDataType_ID, string Name, string Keyword, int PageSize, int PageNum, enColStudyField SortColumn, bool SortAscending)
        {
            // Only the result of ParseSQLSearchText reaches the procedure, never the raw Keyword.
            String sqlKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorDataType_ID", EditorDataType_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEStudyFields retList = CDataCommon.ExecuteSafeDataReader<CEStudyFields>(cmd, new Func<CSafeDataReader, CEStudyFields>(PopulateFromDataReader));

            retList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return retList;
        }

        /// <summary>
        /// Sends only the user id, and NumItems is not set on the returned list.
        /// </summary>
        public virtual CEStudyFields GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEStudyFields>(cmd, new Func<CSafeDataReader, CEStudyFields>(PopulateFromDataReader));
        }

        public virtual CEStudyFields GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            String sqlKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEStudyFields retList = CDataCommon.ExecuteSafeDataReader<CEStudyFields>(cmd, new Func<CSafeDataReader, CEStudyFields>(PopulateFromDataReader));

            retList.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return retList;
        }

        /// <summary>
        /// TopNum is sent as the limit, and there is no paging or count output.
        /// </summary>
        public virtual CEStudyFields GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            String sqlKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEStudyFields>(cmd, new Func<CSafeDataReader, CEStudyFields>(PopulateFromDataReader));
        }

        public virtual Base.Business.Entities.CEStudyField PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Runs a query action as ad-hoc SQL. Any action that is not an IQueryAction of
        /// CEStudyField gets an empty list without touching the database.
        /// </summary>
        public virtual Base.Business.Entities.CEStudyFields PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<Base.Business.Entities.CEStudyField>)
            {
                IQueryAction<Base.Business.Entities.CEStudyField> qAction = (IQueryAction<Base.Business.Entities.CEStudyField>)action;
                // SelectFrom is set from a new entity's DBSelectFrom before ToSQL is called, so
                // the generated SQL is built with that clause.
                qAction.SelectFrom = new Base.Business.Entities.CEStudyField().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
                    // The command holds SQL text from ToSQL rather than a procedure name, so its
                    // type is set to Text.
                    cmd.CommandType = CommandType.Text;

                    // When IgnoreUserPermission is set, the admin user id from CDAUser is bound in
                    // place of the caller's id.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in qAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    CEStudyFields returnFields = CDataCommon.ExecuteSafeDataReader<CEStudyFields>(cmd, new Func<CSafeDataReader, CEStudyFields>(PopulateFromDataReader));
                    // No count output exists here, so NumItems equals the number of rows returned.
                    // For example, 12 rows give NumItems 12.
                    returnFields.NumItems = returnFields.Count;

                    return returnFields;
                }
                catch (Exception e)
                {
                    // Any failure is reported by e-mail with the exception and the generated SQL,
                    // then rethrown. The caller receives the exception and can tell an error
                    // from "no rows".
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + qAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            return new CEStudyFields();
        }

        public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        #endregion

        #region Use in subclasses
        public virtual Base.Business.Entities.CEStudyField PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Reads the next row itself, so it suits callers that expect at most one row.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// When suppressRead is true, the reader must already sit on a row. When it is false, one
        /// Read is done here, and a false result returns null.
        /// </summary>
        public virtual Base.Business.Entities.CEStudyField PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
            {
                if (!reader.Read())
                {
                    return null;
                }
            }

            // A CEStudyFieldExt is built and returned as CEStudyField, so it can also carry
            // EditorDataTypeIDName.
            Base.Business.Entities.CEStudyFieldExt retEntity = new Base.Business.Entities.CEStudyFieldExt();

            // Columns are cast straight to their CLR types, so a column whose value does not match
            // the cast type throws here.
            retEntity.FieldID = (Int32)reader["Field_ID"];
            retEntity.FieldID = (Int32)reader["Field_ID"];
            retEntity.Name = (String)reader["Name"];
            retEntity.EditorDataTypeID = (Int32)reader["EditorDataType_ID"];
            retEntity.IsRequired = (Boolean)reader["Is_Required"];
            retEntity.IsFormatted = (Boolean)reader["Is_Formatted"];
            // Display_Order, Transaction_ID, the two dates and Updated_By are cast to nullable
            // types, unlike Field_ID, Name, EditorDataType_ID and the two flags.
            retEntity.DisplayOrder = (Nullable<Int32>)reader["Display_Order"];
            retEntity.TransactionID = (Nullable<Int32>)reader["Transaction_ID"];
            retEntity.DateAdded = (Nullable<DateTime>)reader["Date_Added"];
            retEntity.DateModified = (Nullable<DateTime>)reader["Date_Modified"];
            retEntity.UpdatedBy = (Nullable<Int32>)reader["Updated_By"];
            // EditorDataType_ID_Name goes through Convert.ChangeType to String instead of a direct
            // cast.
            retEntity.EditorDataTypeIDName = (String)Convert.ChangeType(reader["EditorDataType_ID_Name"], typeof(String));

            return retEntity;
        }

        public virtual CEStudyFields PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty list is returned and no row
            // is read.
            if (reader.RecordsAffected == 0)
            {
                return new CEStudyFields();
            }

            CEStudyFields retList = new CEStudyFields();

            // The loop advances the reader and passes true, so each row is read once. With three
            // rows and false passed, the inner Read would move again, and only rows two and none
            // would be seen.
            while (reader.Read())
            {
                retList.Add(PopulateSingleFromDataReader(reader, true));
            }

            return retList;
        }
        #endregion
    }
}
