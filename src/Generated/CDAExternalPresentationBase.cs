/*
 * Maps CEExternalPresentation entities to SQL Server stored procedures and back. The write
 * methods, Save and both Delete overloads, run through a CConnectionTx obtained from
 * GetConnectionTx. They commit on success, roll back and rethrow on any exception, and close the
 * connection in every case. The read methods build a command without a transaction, fill its
 * parameters, and pass PopulateFromDataReader or PopulateSingleFromDataReader to
 * CDataCommon.ExecuteSafeDataReader, which uses it to turn rows into entities. The paged reads
 * pick up a count from an output parameter after the reader has run, while PerformActionMultiple
 * runs SQL text generated by a query action instead of a named procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Base.Business.Entities;
using Welravia.Library.Utils;
using System.Linq;

namespace Base.Data.DataAccess.Generated
{

    /// <summary>
    /// All members are virtual, so a derived data-access class can override a single step, such as
    /// row mapping, and keep the rest of the behaviour unchanged.
    /// </summary>
    public class CDAExternalPresentationBase
    {

        /// <summary>
        /// Saves a CEExternalPresentation to the database. Uses an Upsert.
        /// </summary>
        /// <returns>databae saved CEExternalPresentation</returns>
        public virtual CEExternalPresentation Save(int AuthUserID, CEExternalPresentation ExternalPresentation, CConnectionTx cnnTx)
        {
            // The passed cnnTx is replaced by whatever GetConnectionTx returns, and every later
            // command, commit, rollback and close acts on that returned object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {

                // Save Data
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // @Presentation_ID is InputOutput: the entity's current ID goes in, and whatever
                // value the procedure leaves in it is read back after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_ID", ExternalPresentation.PresentationID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ExternalPresentation.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Num_Versions", ExternalPresentation.NumVersions, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Last_Version_ID", ExternalPresentation.LastVersionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Active", ExternalPresentation.IsActive, SqlDbType.Bit));
                // @Transaction_ID is also InputOutput, so Save can both send the entity's
                // transaction ID and receive one back.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalPresentation.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);

                // Retrieve Saved data
                ExternalPresentation.PresentationID = CLibraryUtils.ForceInt(cmd.Parameters["@Presentation_ID"].Value, 0);
                // Both output values go through ForceInt with 0 as the fallback value, and they
                // are written onto the same object that was passed in, which is then returned.
                ExternalPresentation.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // Commit happens only after both outputs have been copied back; if any earlier
                // step throws, control goes to the catch and the transaction is rolled back
                // instead.
                cnnTx.Commit();
                return ExternalPresentation;
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs after either the commit or the rollback, on success and failure
                // alike.
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Deletes a CEExternalPresentation from the database .
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalPresentation ExternalPresentation, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Unlike in Save, @Transaction_ID is a plain input here, so nothing is read back
                // onto the entity after the delete.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalPresentation.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_ID", ExternalPresentation.PresentationID, SqlDbType.Int));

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
        /// Deletes a set of CEExternalPresentations from the database .
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalPresentations ExternalPresentations, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // Every deletion uses the same cnnTx, and the commit happens once after the loop.
                // A failure on the third item of five therefore rolls back the first two as well,
                // while an empty collection runs no command but still commits.
                foreach (CEExternalPresentation ExternalPresentation in ExternalPresentations)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalPresentation.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_ID", ExternalPresentation.PresentationID, SqlDbType.Int));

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
        /// Gets instance of CEExternalPresentation from the database table via its primary key.
        /// </summary>
        public virtual CEExternalPresentation GetByPrimaryKey(int AuthUserID, int Presentation_ID)
        {
            // No CConnectionTx is passed to GetNewCommand here, unlike in the write methods.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_ID", Presentation_ID, SqlDbType.Int));
            // PopulateSingleFromDataReader maps only the first row: if the procedure returns no
            // rows the result is null, and any further rows are ignored.
            return CDataCommon.ExecuteSafeDataReader<CEExternalPresentation>(cmd, new Func<CSafeDataReader, CEExternalPresentation>(PopulateSingleFromDataReader));
        }

        public virtual CEExternalPresentations GetByForeignKey(int AuthUserID, int FilterHasVersions, int IsActive, enColExternalPresentation SortColumn, bool SortAscending, Int32 PageSize, Int32 PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterHasVersions", FilterHasVersions, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsActive", IsActive, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is InputOutput, so the procedure can report a count
            // alongside the rows it returns.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalPresentations items = CDataCommon.ExecuteSafeDataReader<CEExternalPresentations>(cmd, new Func<CSafeDataReader, CEExternalPresentations>(PopulateFromDataReader));
            // This read must come after ExecuteSafeDataReader returns, because a SqlCommand's
            // output parameters are only filled once its data reader has been closed.
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return items;

        }

        /// <summary>
        /// Works like GetByForeignKey with an added keyword filter; the parameter order differs,
        /// though, with paging arguments coming before the sort arguments.
        /// </summary>
        public virtual CEExternalPresentations GetSearchByForeignKey(int AuthUserID, int FilterHasVersions, int IsActive, string Keyword, int PageSize, int PageNum, enColExternalPresentation SortColumn, bool SortAscending)
        {
            // The raw keyword goes through CUtils.ParseSQLSearchText, and only that result is sent
            // as @Keyword; GetSearch and GetSearchTop repeat the same step.
            string SqlKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterHasVersions", FilterHasVersions, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsActive", IsActive, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SqlKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalPresentations items = CDataCommon.ExecuteSafeDataReader<CEExternalPresentations>(cmd, new Func<CSafeDataReader, CEExternalPresentations>(PopulateFromDataReader));
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return items;
        }

        /// <summary>
        /// Gets a list of all CEExternalPresentations by AuthUserID.
        /// </summary>
        /// <returns>List of CEExternalPresentations</returns>
        public virtual CEExternalPresentations GetAll(int AuthUserID)
        {
            // GetAll has no paging and no count parameter, so NumItems is never assigned on the
            // collection it returns.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEExternalPresentations>(cmd, new Func<CSafeDataReader, CEExternalPresentations>(PopulateFromDataReader));
        }


        /// <summary>
        /// Gets a list of CEExternalPresentation by AuthUserID and a keyword.
        /// </summary>
        /// <returns>List of CEExternalPresentations</returns>
        public virtual CEExternalPresentations GetSearch(int AuthUserID, string Keyword, Int32 PageSize, Int32 PageNum)
        {
            string SqlKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SqlKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalPresentations Items = CDataCommon.ExecuteSafeDataReader<CEExternalPresentations>(cmd, new Func<CSafeDataReader, CEExternalPresentations>(PopulateFromDataReader));
            // As in the other paged reads, the count is taken from the output parameter only after
            // the reader has finished.
            Items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return Items;
        }

        /// <summary>
        /// Gets a list of top CEExternalPresentations by AuthUserID and a keyword.
        /// </summary>
        public virtual CEExternalPresentations GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string SqlKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SqlKeyword, SqlDbType.NVarChar));
            // @TopNum limits how many matching rows the procedure returns; NumItems is not
            // assigned for this result.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEExternalPresentations>(cmd, new Func<CSafeDataReader, CEExternalPresentations>(PopulateFromDataReader));
        }

        public virtual CEExternalPresentation PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        public virtual CEExternalPresentations PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions typed for CEExternalPresentation are run; any other action falls
            // through to the empty collection at the end of the method.
            if (action is IQueryAction<CEExternalPresentation>)
            {
                IQueryAction<CEExternalPresentation> query = (IQueryAction<CEExternalPresentation>)action;
                // SelectFrom is assigned from a fresh entity's DBSelectFrom before ToSQL is called
                // below, so the select source is in place when the SQL text is generated.
                query.SelectFrom = new CEExternalPresentation().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
                    // The command holds generated SQL text rather than a procedure name, so its
                    // CommandType is switched to Text.
                    cmd.CommandType = CommandType.Text;

                    // When the query sets IgnoreUserPermission, @Auth_User_ID carries the admin
                    // user ID from CDAUser; otherwise it carries the caller's AuthUserID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));

                    // Each CSQLParam collected by the query becomes a command parameter with its
                    // own name, value and DB type, so the generated text can refer to them by
                    // name.
                    foreach (CSQLParam Param in query.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(Param.Name, Param.Value, Param.DBType));

                    CEExternalPresentations Items = CDataCommon.ExecuteSafeDataReader<CEExternalPresentations>(cmd, new Func<CSafeDataReader, CEExternalPresentations>(PopulateFromDataReader));
                    // Generated SQL returns no separate count, so NumItems is simply the number of
                    // rows read: 7 rows give NumItems 7, whereas the paged reads report the
                    // procedure's count.
                    Items.NumItems = Items.Count;
                    return Items;
                }
                catch (Exception ex)
                {
                    // On failure the exception and the SQL text are e-mailed and the exception is
                    // then rethrown to the caller.
                    CUtils.SendEmail(
                        "developer@company.example", "developer@company.example", "",  
                        "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    throw;
                }
            }

            // This is the result when the action is not an IQueryAction of this entity type.
            return new CEExternalPresentations();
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
        /// Populates an instance of the CEExternalPresentation class from the current row in the CSafeDataReader. Returns null if none.
        /// </summary>
        /// <returns>A populated instance of CEExternalPresentation</returns>
        public virtual CEExternalPresentation PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Delegates with suppressRead set to false, so the reader is advanced first; this is
            // the overload that GetByPrimaryKey passes to ExecuteSafeDataReader.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Populates an instance of the CEExternalPresentation class from the current row in the CSafeDataReader. Returns null if none.
        /// </summary>
        /// <returns>A populated instance of CEExternalPresentation</returns>
        public virtual CEExternalPresentation PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
                    // With suppressRead false, the method calls Read itself and returns null when
                    // no row is left. PopulateFromDataReader passes true because its own loop has
                    // already moved the reader onto the row.
                    if (!suppressRead)
                        if (!reader.Read())
                                return null;

            // A CEExternalPresentationExt is created, filled and handed back through the
            // CEExternalPresentation return type.
            CEExternalPresentationExt ExternalPresentation = new CEExternalPresentationExt();

                    // Each column is read by name and cast directly, so the result set must
                    // contain all nine columns used below, with types matching these casts.
                    ExternalPresentation.PresentationID = (int)reader["Presentation_ID"];
                    ExternalPresentation.Name = (string)reader["Name"];
                    ExternalPresentation.NumVersions = (int)reader["Num_Versions"];
                    ExternalPresentation.LastVersionID = (int?)reader["Last_Version_ID"];
                    ExternalPresentation.IsActive = (bool)reader["Is_Active"];
                    ExternalPresentation.TransactionID = (int?)reader["Transaction_ID"];
                    // Date_Added, Date_Modified and Updated_By are read here but never sent by
                    // Save, so their values come only from the database.
                    ExternalPresentation.DateAdded = (DateTime?)reader["Date_Added"];
                    ExternalPresentation.DateModified = (DateTime?)reader["Date_Modified"];
                    ExternalPresentation.UpdatedBy = (int?)reader["Updated_By"];
        
            return ExternalPresentation;
        }

        /// <summary>
        /// Populates a list of CEExternalPresentations from an CSafeDataReader.
        /// </summary>
        /// <returns>a list of CEExternalPresentations</returns>
        public virtual CEExternalPresentations PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero records affected, an empty collection is returned and
            // Read is never called.
            if (reader.RecordsAffected == 0)
                return new CEExternalPresentations();

            CEExternalPresentations ExternalPresentations = new CEExternalPresentations();


            // Each Read moves to the next row before the single-row mapper runs with suppressRead
            // true, so every row is mapped exactly once.
            while (reader.Read())
                ExternalPresentations.Add(PopulateSingleFromDataReader(reader, true));

            return ExternalPresentations;
        }

    }

}
