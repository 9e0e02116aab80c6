/*
 * Reads and writes external section records by calling stored procedures through CDataCommon and
 * turning the result rows into CEExternalSection entities. Save and both Delete overloads run
 * inside a CConnectionTx. Each of them commits, rolls back and closes that transaction itself. The
 * read methods build commands without a transaction and hand the reader to PopulateFromDataReader
 * or PopulateSingleFromDataReader. Paged reads get their total row count from an @NumItems output
 * parameter, while PerformActionMultiple runs SQL text built by an IQueryAction and counts the
 * returned rows itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Base.Business.Entities;
using Welravia.Web.Utils;
using System.Net.Mail;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Holds no fields, so every call builds its own SqlCommand and, for writes, resolves its own
    /// CConnectionTx. All methods are virtual so a derived class can replace any single step.
    /// </summary>
    public class CDAExternalSectionBase
    {
        #region abstract methods

        /// <summary>
        /// The passed entity is updated in place and also returned, so callers can use either
        /// reference. Commit and Close happen here, which ends the transaction for whoever passed
        /// cnnTx in.
        /// </summary>
        public virtual CEExternalSection Save(int AuthUserID, CEExternalSection ExternalSection, CConnectionTx cnnTx)
        {
            // database will determine if this is a new record
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Sent as InputOutput so the stored procedure can write back the key it settled
                // on. That is how a new record gets its SectionID.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", ExternalSection.SectionID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ExternalSection.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", ExternalSection.DisplayName, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Order_No", ExternalSection.OrderNo, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_Version_ID", ExternalSection.PresentationVersionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Parent_Section_ID", ExternalSection.ParentSectionID, SqlDbType.Int));
                // Also InputOutput, so the entity picks up whatever transaction value the
                // procedure returns.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSection.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // The output values are only meaningful after ExecuteNonQuery has run, so these
                // reads must stay after it. ForceInt converts the returned object to an int.
                ExternalSection.SectionID = CLibraryUtils.ForceInt(cmd.Parameters["@Section_ID"].Value);
                ExternalSection.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

                // The commit comes only after both output values have been copied onto the entity.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Runs whether the save succeeded or threw, so the connection is closed on both
                // paths.
                cnnTx.Close();
            }


            return ExternalSection;
        }

        /// <summary>
        /// Sends only the key, the transaction value and the user ID. The other fields of the
        /// entity are not passed to the procedure.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalSection ExternalSection, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSection.TransactionID, SqlDbType.Int));

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", ExternalSection.SectionID, SqlDbType.Int));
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
        /// Every item is deleted through the same cnnTx, and Commit runs once after the loop. An
        /// exception on any item goes straight to Rollback and never reaches that Commit. An empty
        /// collection runs no commands and just commits.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalSections ExternalSections, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEExternalSection entity in ExternalSections)
                {
                    // A new command is built per item, so parameters from one entity never carry
                    // over to the next.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", entity.TransactionID, SqlDbType.Int));

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", entity.SectionID, SqlDbType.Int));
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
        /// Returns null when the procedure yields no row, because PopulateSingleFromDataReader
        /// returns null when its first Read fails.
        /// </summary>
        public virtual CEExternalSection GetByPrimaryKey(int AuthUserID, int Section_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", Section_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);

        }

        /// <summary>
        /// PageSize and PageNum are passed through unchanged, so any paging rules live in the
        /// stored procedure.
        /// </summary>
        public virtual CEExternalSections GetByForeignKey(int AuthUserID, int Presentation_Version_ID, enColExternalSection SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_Version_ID", Presentation_Version_ID, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            // Seeded with 0 only to fix its type. The procedure supplies the real total across all
            // pages.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalSections _CEExternalSections = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            // In ADO.NET, output parameters are filled only once the data reader is closed, so
            // this read must follow ExecuteSafeDataReader. For example, a page of 10 rows out of
            // 37 matches gives Count 10 and NumItems 37.
            _CEExternalSections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return _CEExternalSections;
        }
            
        public virtual CEExternalSections GetSearchByForeignKey(int AuthUserID, int Presentation_Version_ID, string Keyword, int PageSize, int PageNum, enColExternalSection SortColumn, bool SortAscending)
        {
            // The keyword goes through CUtils.ParseSQLSearchText before it becomes a parameter,
            // and the procedure receives only that parsed form.
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_Version_ID", Presentation_Version_ID, SqlDbType.Int));

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalSections _CEExternalSections = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            _CEExternalSections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return _CEExternalSections;
        }
        /// <summary>
        /// Not paged, so NumItems is left as the collection sets it by default rather than read
        /// from the database.
        /// </summary>
        public virtual CEExternalSections GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CEExternalSections GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalSections _CEExternalSections = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            _CEExternalSections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
            return _CEExternalSections;

        }

        /// <summary>
        /// TopNum caps the rows in the stored procedure. No total count is asked for, so NumItems
        /// is not set.
        /// </summary>
        public virtual CEExternalSections GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSection_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

        public virtual CEExternalSection PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Only IQueryAction&lt;CEExternalSection&gt; is handled. Its SQL text is run directly,
        /// with its own parameter list added after the user ID.
        /// </summary>
        public virtual CEExternalSections PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEExternalSection>)
            {
                IQueryAction<CEExternalSection> querySection = (IQueryAction<CEExternalSection>)action;
                // Must be set before ToSQL is called, so the generated statement selects from the
                // source this entity type declares.
                querySection.SelectFrom = new CEExternalSection().DBSelectFrom;
                try {
                    SqlCommand cmd = CDataCommon.GetNewCommand(querySection.ToSQL());
                    // ToSQL returns a full statement rather than a procedure name, so the command
                    // type is switched from the default used for procedures.
                    cmd.CommandType = CommandType.Text;
                    // When the query asks to ignore user permissions, the admin user ID from
                    // CDAUser replaces the caller's ID in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", querySection.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in querySection.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEExternalSections section = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // The dynamic query returns no total count, so NumItems is just the number of
                    // rows read. For example, 4 rows give NumItems 4.
                    section.NumItems = section.Count;
                    return section;
                }
                catch (Exception exc)
                {
                    // The error and the generated SQL are e-mailed, then the exception is rethrown
                    // to the caller.
                    CUtils.SendEmail("sql-errors@mail.example", "sql-errors@mail.example", "", 
                                        "Dynamic SQL Error", 
                                        exc.ToString() + "<br/><br/>" + 
                                        querySection.ToSQL(), 
                                        true, 
                                        null, 
                                        "");
                    // The bare throw keeps the original stack trace for the caller.
                    throw;
                }
            }
            // Actions that are not IQueryAction<CEExternalSection> end here, so callers
            // cannot tell "no rows" from "not handled".
            return new CEExternalSections();
        }
        
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        #region prep data

        public virtual CEExternalSection PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Pass suppressRead as true when the caller has already moved the reader onto the row.
        /// Otherwise this method calls Read itself and returns null when there is no row. Columns
        /// are read by name, so their order in the result set does not matter.
        /// </summary>
        public virtual CEExternalSection PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
            {
                if (!reader.Read())
                {
                    return null;
                }
            }
            CEExternalSectionExt entity = new CEExternalSectionExt();
            entity.SectionID = (int)reader["Section_ID"];
            entity.Name = (string)reader["Name"];
            entity.DisplayName = (string)reader["Display_Name"];
            entity.OrderNo = (int)reader["Order_No"];
            entity.PresentationVersionID = (int)reader["Presentation_Version_ID"];
            entity.ParentSectionID = (int?)reader["Parent_Section_ID"];
            entity.TransactionID = (int?)reader["Transaction_ID"];
            entity.DateAdded = (DateTime?)reader["Date_Added"];
            entity.DateModified = (DateTime?)reader["Date_Modified"];
            entity.UpdatedBy = (int?)reader["Updated_By"];
            // Convert.ChangeType is used here instead of a direct cast, so a non-string value in
            // this column is converted to text rather than failing the cast.
            entity.PresentationVersionIDName = (string)Convert.ChangeType(reader["Presentation_Version_ID_Name"], typeof(string));
            return entity;
        }

        /// <summary>
        /// Builds one entity per row and reuses the single-row mapper for each one.
        /// </summary>
        public virtual CEExternalSections PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned
            // without reading any rows.
            if (reader.RecordsAffected == 0)
            {
                return new CEExternalSections();
            }
            CEExternalSections externalSections = new CEExternalSections();
            while (reader.Read())
            {
                // True is required here because the loop's Read has already moved to the row. With
                // false, each call would read again. From 6 rows, the loop would take row 1 but
                // build row 2, then take row 3 but build row 4, and so on, keeping only 3
                // entities.
                externalSections.Add(PopulateSingleFromDataReader(reader, true));
            }
            return externalSections;
        }
        #endregion
    }
}
