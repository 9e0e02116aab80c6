using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Base.Business.Entities;
using Welravia.Library.Utils;
using Welravia.Library.Entities;

namespace Base.Data.DataAccess.Generated
{

    /// <summary>
    /// The Data access basic layer for CEExternalSubsectionType
    /// </summary>
    public class CDAExternalSubsectionTypeBase
    {

        /// <summary>
        /// Saves the specified external subsection type.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="ExternalSubsectionType">The external subsection type.</param>
        /// <param name="cnnTx">The connection transaction.</param>
        /// <returns>CEExternalSubsectionType.</returns>
        /// <exception cref="Exception"></exception>
        public virtual CEExternalSubsectionType Save(int AuthUserID, CEExternalSubsectionType ExternalSubsectionType, CConnectionTx cnnTx) {
            // An existing connection and transaction may be passed in; GetConnectionTx supplies
            // one when needed, and Commit, Rollback and Close are always called on whatever it
            // returns.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {

                // Create the command					
                SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_Save", cnnTx);

                myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                myCommand.Parameters.Add(CDataCommon.CreateParameter("@SubsectionType_ID", ExternalSubsectionType.SubsectionTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
                myCommand.Parameters.Add(CDataCommon.CreateParameter("@Name", ExternalSubsectionType.Name, SqlDbType.NVarChar));
                // Transaction_ID is sent and read back, so the stored procedure can return the
                // transaction value it recorded for this save.
                myCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSubsectionType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(myCommand);

                // The key is read back from the parameter after execution, so a new record picks
                // up the ID assigned by the procedure.
                ExternalSubsectionType.SubsectionTypeID = CLibraryUtils.ForceInt(myCommand.Parameters["@SubsectionType_ID"].Value);
                ExternalSubsectionType.TransactionID = CLibraryUtils.ForceInt(myCommand.Parameters["@Transaction_ID"].Value);

                // Commit comes only after both output values are copied back, so the entity is
                // updated only when the save went through.
                cnnTx.Commit();

                return (ExternalSubsectionType);
            } catch (Exception ex) {
                // Any failure rolls back before rethrowing, and Close runs in every case; the
                // rethrow resets the exception's stack trace.
                cnnTx.Rollback();
                throw ex;
            } finally {
                cnnTx.Close();
            }

        }


        /// <summary>
        /// Deletes the specified external subsection type.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="ExternalSubsectionType">The external subsection type.</param>
        /// <param name="cnnTx">The connection transaction.</param>
        /// <exception cref="Exception"></exception>
        public virtual void Delete(int AuthUserID, CEExternalSubsectionType ExternalSubsectionType, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {

                // Create the command
                SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_Delete", cnnTx);

                myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // The entity's current Transaction_ID is sent along with the key for each delete.
                myCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSubsectionType.TransactionID, SqlDbType.Int));
                    myCommand.Parameters.Add(CDataCommon.CreateParameter("@SubsectionType_ID", ExternalSubsectionType.SubsectionTypeID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(myCommand);

                cnnTx.Commit();
            } catch (Exception ex) {
                cnnTx.Rollback();
                throw ex;
            } finally {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Deletes the specified external subsection types.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="ExternalSubsectionTypes">The external subsection types.</param>
        /// <param name="cnnTx">The connection transaction.</param>
        /// <exception cref="Exception"></exception>
        public virtual void Delete(int AuthUserID, CEExternalSubsectionTypes ExternalSubsectionTypes, CConnectionTx cnnTx) {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try {
                // All deletes share one transaction, so a failure on any item rolls back the items
                // deleted before it; an empty collection just commits.
                foreach (var ExternalSubsectionType in ExternalSubsectionTypes) {

                    // Create the command
                    SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_Delete", cnnTx);

                    myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    myCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSubsectionType.TransactionID, SqlDbType.Int));
                    myCommand.Parameters.Add(CDataCommon.CreateParameter("@SubsectionType_ID", ExternalSubsectionType.SubsectionTypeID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(myCommand);
                }

                cnnTx.Commit();
            } catch (Exception ex) {
                cnnTx.Rollback();
                throw ex;
            } finally {
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Gets the by primary key.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="SubsectionType_ID">The subsection type identifier.</param>
        /// <returns>CEExternalSubsectionType.</returns>
        public virtual CEExternalSubsectionType GetByPrimaryKey(int AuthUserID, int SubsectionType_ID) {

            // Create the command					
            SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_GetByPrimaryKey");

            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@SubsectionType_ID", SubsectionType_ID, SqlDbType.Int));

            // Returns null when the procedure yields no row for the given key.
            return (CDataCommon.ExecuteSafeDataReader(myCommand, PopulateSingleFromDataReader));
        }

        /// <summary>
        /// Get all external subsection types by foreign key
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name="SortColumn"></param>
        /// <param name="SortAscending"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNum"></param>
        /// <returns></returns>
        public virtual CEExternalSubsectionTypes GetByForeignKey(int AuthUserID, enColExternalSubsectionType SortColumn, bool SortAscending, int PageSize, int PageNum) {
            SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_GetByForeignKey");
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // NumItems starts at zero and is filled by the procedure with the total matching
            // count, not just the rows on this page.
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var returnObj = CDataCommon.ExecuteSafeDataReader(myCommand, PopulateFromDataReader);
            // The output value is only read after the reader is finished, since output parameters
            // are not available while results are still being read.
            returnObj.NumItems = CLibraryUtils.ForceInt(myCommand.Parameters["@NumItems"].Value);
            return (returnObj);
        }

        /// <summary>
        /// Gets the search by foreign key.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="Keyword">The keyword.</param>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="PageNum">The page number.</param>
        /// <param name="SortColumn">The sort column.</param>
        /// <param name="SortAscending">if set to <c>true</c> [sort ascending].</param>
        /// <returns>CEExternalSubsectionTypes.</returns>
        public virtual CEExternalSubsectionTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColExternalSubsectionType SortColumn, bool SortAscending) {
            // The keyword is run through ParseSQLSearchText before it is passed to the search
            // procedure.
            var inputString     = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_GetSearchByForeignKey");
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", inputString, SqlDbType.NVarChar));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var returnObj = CDataCommon.ExecuteSafeDataReader(myCommand, PopulateFromDataReader);
            returnObj.NumItems = CLibraryUtils.ForceInt(myCommand.Parameters["@NumItems"].Value);
            return (returnObj);
        }

        /// <summary>
        /// Get all external subsection types.
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <returns>List of external subsection types.</returns>
        public virtual CEExternalSubsectionTypes GetAll(int AuthUserID) {
            SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_GetAll");
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return (CDataCommon.ExecuteSafeDataReader(myCommand, PopulateFromDataReader));
        }

        /// <summary>
        /// Gets the search.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="Keyword">The keyword.</param>
        /// <param name="PageSize">Size of the page.</param>
        /// <param name="PageNum">The page number.</param>
        /// <returns>CEExternalSubsectionTypes.</returns>
        public virtual CEExternalSubsectionTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) {
            // The raw keyword is never passed on; only the parsed text reaches the procedure.
            var inputString = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_GetSearch");
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", inputString, SqlDbType.NVarChar));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var returnObj = CDataCommon.ExecuteSafeDataReader(myCommand, PopulateFromDataReader);
            returnObj.NumItems = CLibraryUtils.ForceInt(myCommand.Parameters["@NumItems"].Value);
            return (returnObj);
        }

        /// <summary>
        /// Gets the search top.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="Keyword">The keyword.</param>
        /// <param name="TopNum">The top number.</param>
        /// <returns>CEExternalSubsectionTypes.</returns>
        public virtual CEExternalSubsectionTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum) {
            // TopNum limits the number of matching rows the procedure returns; there is no total
            // count for this call.
            var inputString = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand myCommand = CDataCommon.GetNewCommand("gsp_ExternalSubsectionType_GetSearchTop");
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", inputString, SqlDbType.NVarChar));
            myCommand.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return (CDataCommon.ExecuteSafeDataReader(myCommand, PopulateFromDataReader));
        }

        /// <summary>
        /// Performs the action single.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="action">The action.</param>
        /// <returns>CEExternalSubsectionType.</returns>
        public virtual CEExternalSubsectionType PerformActionSingle(int AuthUserID, IServiceAction action) {
            // Always returns null; subclasses may override it to handle single-entity actions.
            return null;
        }

        /// <summary>
        /// Performs the action multiple.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="action">The action.</param>
        /// <returns>CEExternalSubsectionTypes.</returns>
        public virtual CEExternalSubsectionTypes PerformActionMultiple(int AuthUserID, IServiceAction action) {
            // Only query actions for this entity type are handled; any other action skips straight
            // to the empty result.
            if (action is IQueryAction<CEExternalSubsectionType>) {
                IQueryAction<CEExternalSubsectionType> query = (IQueryAction<CEExternalSubsectionType>) action;

                // The select-from clause is taken from the entity itself before the SQL is built,
                // so the query text always targets this entity's source.
                query.SelectFrom = new CEExternalSubsectionType().DBSelectFrom;

                try {

                    var myCommand = CDataCommon.GetNewCommand(query.ToSQL());

                    // The command text is the generated SQL itself rather than a procedure name,
                    // so it must run as plain text.
                    myCommand.CommandType = CommandType.Text;

                    // When the query ignores user permission, the admin user ID replaces the
                    // caller's ID as the auth parameter, so the query runs with the admin user's
                    // rights.
                    myCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    // Every parameter named in the generated SQL has to be supplied here, or the
                    // query fails when executed.
                    foreach (CSQLParam p in query.Params) {
                        myCommand.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
                    }

                    var returnObj = CDataCommon.ExecuteSafeDataReader(myCommand, PopulateFromDataReader);
                    // The dynamic query has no paging output, so the total item count equals the
                    // number of rows returned.
                    returnObj.NumItems = returnObj.Count;
                    return returnObj;
                } catch (Exception ex) {
                    // A failed dynamic query is rethrown after the error and the SQL text are
                    // e-mailed.
                    CUtils.SendEmail("developer@company.example", "developer@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    throw;
                }
            }
            // Actions that are not queries for this entity get an empty list, never null.
            return new CEExternalSubsectionTypes();
        }

        /// <summary>
        /// Performs the action single custom.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="action">The action.</param>
        /// <param name="cnnTx">The connection transaction.</param>
        /// <returns>CEntityBase.</returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            // Always returns null unless a subclass overrides it.
            return null;
        }

        /// <summary>
        /// Performs the action multiple custom.
        /// </summary>
        /// <param name="AuthUserID">The authentication user identifier.</param>
        /// <param name="action">The action.</param>
        /// <param name="cnnTx">The connection transaction.</param>
        /// <returns>CEntityArrayReturn.</returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
            // Always returns null unless a subclass overrides it.
            return null;
        }

        /// <summary>
        /// Populates the single object from data reader.
        /// </summary>
        /// <param name="reader">The data reader.</param>
        /// <returns>CEExternalSubsectionType.</returns>
        public virtual CEExternalSubsectionType PopulateSingleFromDataReader(CSafeDataReader reader) {
            return this.PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Populates the single object from data reader.
        /// </summary>
        /// <param name="reader">The data reader.</param>
        /// <param name="suppressRead">if set to <c>true</c> [suppress read].</param>
        /// <returns>CEExternalSubsectionType.</returns>
        public virtual CEExternalSubsectionType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
            // With suppressRead set, the caller has already advanced the reader and this row is
            // read as it stands; otherwise one row is read here and null is returned when there is
            // none.
            if (!suppressRead && !reader.Read()) {
                    return null;
                }

                // The extended entity type is created, so callers receive a
                // CEExternalSubsectionTypeExt typed as its base.
                var ExternalSubsectionType = new CEExternalSubsectionTypeExt();

                // Each column is cast directly, so a null in SubsectionType_ID or Name would fail
                // the cast and end the read with an exception rather than a partial entity.
                ExternalSubsectionType.SubsectionTypeID = (int)reader["SubsectionType_ID"];
                                    ExternalSubsectionType.SubsectionTypeID = (int)reader["SubsectionType_ID"];
                ExternalSubsectionType.Name = (string)reader["Name"];
                ExternalSubsectionType.TransactionID = (int?)reader["Transaction_ID"];
                ExternalSubsectionType.DateAdded = (DateTime?)reader["Date_Added"];
                ExternalSubsectionType.DateModified = (DateTime?)reader["Date_Modified"];
                ExternalSubsectionType.UpdatedBy = (int?)reader["Updated_By"];

                return (ExternalSubsectionType);
        }

        /// <summary>
        /// Populates the object list from data reader.
        /// </summary>
        /// <param name="reader">The data reader.</param>
        /// <returns>CEExternalSubsectionTypes.</returns>
        public virtual CEExternalSubsectionTypes PopulateFromDataReader(CSafeDataReader reader) {
            // An empty list is returned without reading when the reader reports zero records
            // affected, so callers never receive null from this method.
            if (reader.RecordsAffected == 0) {
                return new CEExternalSubsectionTypes();
            }

            var ExternalSubsectionTypes = new CEExternalSubsectionTypes();

            while (reader.Read()) {
                ExternalSubsectionTypes.Add(this.PopulateSingleFromDataReader(reader, true));
            }

            return ExternalSubsectionTypes;
        }
    }
}
