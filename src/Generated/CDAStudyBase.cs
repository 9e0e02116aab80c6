/*
 * Reads and writes study records through stored procedures and a dynamic query path, and maps each
 * result row onto a study entity. Every command is built with CDataCommon and bound with
 * parameters in the order the procedure expects. Saves and deletes run as non-queries inside a
 * CConnectionTx, while lookups and searches run through ExecuteSafeDataReader with a Populate
 * method as the row mapper. The write methods get the connection, commit on success, roll back on
 * an exception and close the connection in finally, so each call ends its own unit of work. Paged
 * reads get a count back through the @NumItems output parameter and copy it onto the returned
 * collection.
 */
namespace Base.Data.DataAccess.Generated
{

    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;
    using Base.Business.Entities;

    /// <summary>
    /// Every method is virtual, so an extending class can replace any step. The Populate methods
    /// are also passed as delegates to the reader calls, so overriding them changes what every read
    /// method returns.
    /// </summary>
    public class CDAStudyBase
    {
        /// <summary>
        /// Sends every field of the study to the save procedure and returns the same instance after
        /// copying the output ID and transaction values back onto it.
        /// </summary>
        public virtual CEStudy Save(int AuthUserID, Base.Business.Entities.CEStudy Study, CConnectionTx cnnTx)
        {
            // The connection passed in is replaced by whatever GetConnectionTx returns, and that
            // object is the one committed, rolled back and closed below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {

                SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_Save", cnnTx);

                // Positional Parameters - Form Is Important - Do Not Change Order
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Study_ID is InputOutput: the current value goes in, and the procedure's value is
                // read back after execution.
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study.StudyID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Name", Study.Name, SqlDbType.NVarChar));
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Source", Study.Source, SqlDbType.NVarChar));
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Start_Date", Study.StartDate, SqlDbType.DateTime));
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@End_Date", Study.EndDate, SqlDbType.DateTime));
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Is_Full_Start_Date", Study.IsFullStartDate, SqlDbType.Bit));
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Is_Full_End_Date", Study.IsFullEndDate, SqlDbType.Bit));
                // Transaction_ID is also InputOutput and is bound last, at the position this
                // procedure declares it.
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Study.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmdToExec);

                // Output values can only be read after ExecuteNonQuery returns, which is why these
                // assignments follow it and come before the commit.
                Study.StudyID = CLibraryUtils.ForceInt(cmdToExec.Parameters["@Study_ID"].Value);
                Study.TransactionID = CLibraryUtils.ForceInt(cmdToExec.Parameters["@Transaction_ID"].Value);

                // Commit runs only when the command and both read-backs have succeeded; any
                // exception skips it and goes to the rollback.
                cnnTx.Commit();

            }
            catch (Exception ex)
            {
                // The rollback runs before the exception is passed on to the caller.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs on both paths, so the connection is released whether the save
                // committed or failed.
                cnnTx.Close();
            }

            return Study;
        }
        /// <summary>
        /// Deletes one study. Transaction_ID is sent as plain input and nothing is read back.
        /// </summary>
        public virtual void Delete(int AuthUserID, Base.Business.Entities.CEStudy Study, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {

                SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_Delete", cnnTx);

                // Positional Parameters - Form Is Important - Do Not Change Order
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Here Transaction_ID comes before Study_ID, the reverse of the save procedure's
                // order, so the two parameter lists cannot be shared.
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Study.TransactionID, SqlDbType.Int));
                cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study.StudyID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(cmdToExec);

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
        /// Deletes every study in the collection over one connection and commits once, after the
        /// last delete.
        /// </summary>
        public virtual void Delete(int AuthUserID, Base.Business.Entities.CEStudys Studys, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {

                // A new command is built for each item against the same cnnTx, so if any delete
                // throws, the rollback also covers the deletes already run. An empty collection
                // runs no command and just commits.
                foreach(CEStudy Study in Studys)
                {
                        SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_Delete", cnnTx);

                        // Positional Parameters - Form Is Important - Do Not Change Order
                        cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                        cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Study.TransactionID, SqlDbType.Int));
                        cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study.StudyID, SqlDbType.Int));

                        CDataCommon.ExecuteNonQuery(cmdToExec);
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
        /// Unlike the write methods, no CConnectionTx is taken or passed here. The single-row
        /// mapper reads at most one row and gives null when the procedure returns none.
        /// </summary>
        public virtual Base.Business.Entities.CEStudy GetByPrimaryKey(int AuthUserID, int Study_ID)
        {
            SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_GetByPrimaryKey");
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmdToExec, PopulateSingleFromDataReader);
        }
        public virtual Base.Business.Entities.CEStudys GetByForeignKey(int AuthUserID, int FilterPlatformID, int IsCompleted, DateTime FilterDate, string FilterID, int ClassificationID, int ComponentID, Base.Business.Entities.enColStudy SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_GetByForeignKey");
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID", FilterPlatformID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@IsCompleted", IsCompleted, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@FilterDate", FilterDate, SqlDbType.DateTime));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@ClassificationID", ClassificationID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@ComponentID", ComponentID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is overwritten by the procedure; if the procedure assigns
            // nothing, ForceInt receives the 0 that was sent in.
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEStudys coll = CDataCommon.ExecuteSafeDataReader(cmdToExec, PopulateFromDataReader);
            // The count is read only after ExecuteSafeDataReader has returned, because SQL Server
            // output values arrive after the result rows have been consumed.
            coll.NumItems = CLibraryUtils.ForceInt(cmdToExec.Parameters["@NumItems"].Value);

            return coll;
        }
        /// <summary>
        /// Takes the same filters as GetByForeignKey plus a keyword, but here the paging parameters
        /// come before the sort parameters, matching this procedure's own order.
        /// </summary>
        public virtual Base.Business.Entities.CEStudys GetSearchByForeignKey(int AuthUserID, int FilterPlatformID, int IsCompleted, DateTime FilterDate, string FilterID, int ClassificationID, int ComponentID, string Keyword, int PageSize, int PageNum, Base.Business.Entities.enColStudy SortColumn, bool SortAscending)
        {
            // The raw keyword goes through ParseSQLSearchText and only the result is bound, as in
            // the other keyword searches.
            string _Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_GetSearchByForeignKey");
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@FilterPlatformID", FilterPlatformID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@IsCompleted", IsCompleted, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@FilterDate", FilterDate, SqlDbType.DateTime));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@ClassificationID", ClassificationID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@ComponentID", ComponentID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword, SqlDbType.NVarChar));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEStudys coll = CDataCommon.ExecuteSafeDataReader(cmdToExec, PopulateFromDataReader);
            coll.NumItems = CLibraryUtils.ForceInt(cmdToExec.Parameters["@NumItems"].Value);

            return coll;
        }
        /// <summary>
        /// Returns all rows the procedure yields for this user, with no paging; NumItems is not set
        /// here.
        /// </summary>
        public virtual Base.Business.Entities.CEStudys GetAll(int AuthUserID)
        {
            SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_GetAll");
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmdToExec, PopulateFromDataReader);
        }
        public virtual Base.Business.Entities.CEStudys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string _Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_GetSearch");
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword, SqlDbType.NVarChar));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEStudys coll = CDataCommon.ExecuteSafeDataReader(cmdToExec, PopulateFromDataReader);
            coll.NumItems = CLibraryUtils.ForceInt(cmdToExec.Parameters["@NumItems"].Value);

            return coll;
        }
        /// <summary>
        /// Passes TopNum to the procedure in place of page settings and reads no count back.
        /// </summary>
        public virtual Base.Business.Entities.CEStudys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string _Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmdToExec = CDataCommon.GetNewCommand("gsp_Study_GetSearchTop");
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Keyword", _Keyword, SqlDbType.NVarChar));
            cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmdToExec, PopulateFromDataReader);
        }
        /// <summary>
        /// The base class supports no single-item action and returns null.
        /// </summary>
        public virtual Base.Business.Entities.CEStudy PerformActionSingle(int AuthUserID, IServiceAction action)
        {

            // Default : NOT SUPPORTED ACTION - DO NOTHING

            // Enter your custom logic in extended class, instead of here

            return null;
        }
        /// <summary>
        /// Runs an IQueryAction as dynamic SQL text and returns its rows; any other action type
        /// yields an empty collection.
        /// </summary>
        public virtual Base.Business.Entities.CEStudys PerformActionMultiple(int AuthUserID, IServiceAction action)
        {

            // Default : NOT SUPPORTED ACTION - DO NOTHING

            IQueryAction<Base.Business.Entities.CEStudy> IQAction = action as IQueryAction<Base.Business.Entities.CEStudy>;

            if (IQAction == null)
            {
                // action is not an IQueryAction type or child of

                // Enter your custom logic in extended class, instead of here

            }
            else
            {
                // SelectFrom is set from a new study entity before ToSQL is called, both for the
                // command text and for the error alert.
                IQAction.SelectFrom = new Base.Business.Entities.CEStudy().DBSelectFrom;

                try
                {
                    // The SQL comes from the action, so the command type is switched to Text
                    // instead of a stored procedure.
                    SqlCommand cmdToExec = CDataCommon.GetNewCommand(IQAction.ToSQL());
                    cmdToExec.CommandType = CommandType.Text;

                    // When the action ignores user permission, the admin user's ID is bound in
                    // place of the caller's ID; otherwise the caller's ID is used.
                    cmdToExec.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",                
                                                                         (IQAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID),
                                                                         SqlDbType.Int));
                    // Each parameter the action declares is added after @Auth_User_ID, with its
                    // own name, value and type.
                    foreach (CSQLParam P in IQAction.Params)
                    {
                        cmdToExec.Parameters.Add(CDataCommon.CreateParameter(P.Name, P.Value, P.DBType));
                    }

                    Base.Business.Entities.CEStudys coll = CDataCommon.ExecuteSafeDataReader(cmdToExec, PopulateFromDataReader);
                    // Dynamic queries return no count parameter, so NumItems is just the number of
                    // rows read; for example, 12 rows gives a NumItems of 12.
                    coll.NumItems = coll.Count;
                    return coll;
                }
                catch (Exception ex)
                {
                    // The error is passed on to the caller after the alert is sent.
                    CUtils.SendEmail("dev-alerts@company.example", "dev-alerts@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + IQAction.ToSQL(), true);
                    // An alert email carrying the exception and the generated SQL is sent first,
                    // then throw passes the original exception on unchanged.
                    throw;
                }

            }

            // Returned when the action is not an IQueryAction.
            return new Base.Business.Entities.CEStudys();
        }
        /// <summary>
        /// Both custom hooks return null in the base class.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        /// <summary>
        /// Reads one row and maps it; GetByPrimaryKey passes this overload as its mapper.
        /// </summary>
        public virtual Base.Business.Entities.CEStudy PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }
        public virtual Base.Business.Entities.CEStudy PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            return this.PopulateSingleFromDataReader(reader, suppressRead, null);
        }
        /// <summary>
        /// With suppressRead false the method advances the reader itself and returns null when
        /// there is no row; with true it maps the current row as is. A Study passed in is filled in
        /// place; otherwise a new CEStudyExt is created.
        /// </summary>
        public virtual Base.Business.Entities.CEStudy PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEStudy Study)
        {

            // Read first result from reader
            if (!suppressRead && !reader.Read())
                return null;

            if(Study == null)
                Study = new CEStudyExt();

            // Columns are read by name, so their order in the result set does not matter, but each
            // named column must exist and each cast needs a matching column type.
            Study.StudyID = (int)reader["Study_ID"];
            Study.Name = (string)reader["Name"];
            Study.Source = (string)reader["Source"];
            Study.StartDate = (DateTime?)reader["Start_Date"];
            Study.EndDate = (DateTime?)reader["End_Date"];
            Study.IsFullStartDate = (bool?)reader["Is_Full_Start_Date"];
            Study.IsFullEndDate = (bool?)reader["Is_Full_End_Date"];
            Study.TransactionID = (int?)reader["Transaction_ID"];
            Study.DateAdded = (DateTime?)reader["Date_Added"];
            Study.DateModified = (DateTime?)reader["Date_Modified"];
            Study.UpdatedBy = (int?)reader["Updated_By"];

            // Return first result from reader
            return Study;
        }
        public virtual Base.Business.Entities.CEStudys PopulateFromDataReader(CSafeDataReader reader)
        {

            // When the reader reports zero affected records, an empty collection is returned
            // without reading any row.
            if(reader.RecordsAffected == 0)
                return new Base.Business.Entities.CEStudys();

            Base.Business.Entities.CEStudys coll = new Base.Business.Entities.CEStudys();

            // Each Read advances to the next row, and the mapper is called with suppressRead true
            // so that it does not read again and skip a row.
            while (reader.Read())
            {
                coll.Add(PopulateSingleFromDataReader(reader, true));
            }

            return coll;
        }
    }
}
