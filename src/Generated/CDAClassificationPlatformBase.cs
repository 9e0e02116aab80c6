/*
 * Reads and writes links between a classification and a platform through stored procedures, and
 * maps each result row onto a CEClassificationPlatform. Save and both Delete overloads take a
 * connection from CConnectionTx.GetConnectionTx, run their procedure, commit on success, roll back
 * and rethrow on failure, and close it in a finally block. The read methods build commands without
 * a transaction and pass a lambda to CDataCommon.ExecuteSafeDataReader, which maps rows through
 * PopulateFromDataReader or PopulateSingleFromDataReader. Paged and searched reads take the total
 * row count from an @NumItems output parameter once the reader call has returned.
 * PerformActionMultiple runs SQL text built by an IQueryAction instead of a named procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Each member is public virtual, so a subclass can replace any single procedure call or the
    /// row mapping. The mapping builds CEClassificationPlatformExt objects unless the caller
    /// supplies an instance.
    /// </summary>
    public class CDAClassificationPlatformBase
    {
        public virtual CEClassificationPlatform Save(int AuthUserID, CEClassificationPlatform ClassificationPlatform, CConnectionTx cnnTx)
        {
            // cnnTx is replaced by whatever GetConnectionTx returns for the caller's value, and
            // that object is the one committed, rolled back and closed below.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_Save", cnnTx);
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // @ID is InputOutput so the procedure can write the record's ID back; it is copied
                // onto the entity after execution.
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@ID", ClassificationPlatform.ID, SqlDbType.Int, ParameterDirection.InputOutput));
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@Classification_ID", ClassificationPlatform.ClassificationID, SqlDbType.Int));
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@Platform_ID", ClassificationPlatform.PlatformID, SqlDbType.Int));
                // @Transaction_ID is also InputOutput, and the value the procedure returns
                // replaces the entity's TransactionID.
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@Transaction_ID", ClassificationPlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cm);

                // Output values are read only after ExecuteNonQuery, because ADO.NET fills output
                // parameters only once the command has run.
                ClassificationPlatform.ID = Welravia.Library.Utils.CLibraryUtils.ForceInt(cm.Parameters["@ID"].Value, 0);
                ClassificationPlatform.TransactionID = Welravia.Library.Utils.CLibraryUtils.ForceInt(cm.Parameters["@Transaction_ID"].Value, 0);

                // Commit comes after both output values are copied, so the returned object, which
                // is the caller's own instance, already holds the saved ID.
                cnnTx.Commit();
                return ClassificationPlatform;
            }
            catch(Exception ex)
            {
                // Any failure in building, running or reading the command lands here, so nothing
                // is committed before the exception reaches the caller.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs on both the success and the failure path.
                cnnTx.Close();
            }
        }

        /// <summary>
        /// Deletes one record, identified by its ID and sent with its TransactionID, in its own
        /// commit-or-rollback unit.
        /// </summary>
        public virtual void Delete (int AuthUserID, CEClassificationPlatform ClassificationPlatform, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_Delete", cnnTx);
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@Transaction_ID", ClassificationPlatform.TransactionID, SqlDbType.Int));
                cm.Parameters.Add(CDataCommon.CreateParameter(
                    "@ID", ClassificationPlatform.ID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(cm);
                cnnTx.Commit();
            }
            catch(Exception ex)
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
        /// Deletes every item in the collection through one connection object. With an empty
        /// collection no command runs, and the method only commits and closes.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEClassificationPlatforms ClassificationPlatforms, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach(CEClassificationPlatform ClassificationPlatform in ClassificationPlatforms)
                {
                    // A fresh command and parameter set is built for each item, so no parameter
                    // values carry over between rows.
                    SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_Delete", cnnTx);
                    cm.Parameters.Add(CDataCommon.CreateParameter(
                        "@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cm.Parameters.Add(CDataCommon.CreateParameter(
                        "@Transaction_ID", ClassificationPlatform.TransactionID, SqlDbType.Int));
                    cm.Parameters.Add(CDataCommon.CreateParameter(
                        "@ID", ClassificationPlatform.ID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cm);
                }

                // Commit runs once after the loop. If the second of three deletes throws, control
                // skips this line and goes to Rollback, with the third item never sent.
                cnnTx.Commit();
            }
            catch(Exception ex)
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
        /// Runs without a transaction. It returns null when the procedure yields no row, because
        /// PopulateSingleFromDataReader gives null when the first Read fails.
        /// </summary>
        public virtual CEClassificationPlatform GetByPrimaryKey (int AuthUserID, int ID)
        {
            SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_GetByPrimaryKey");
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@ID", ID, SqlDbType.Int));

            // ExecuteSafeDataReader returns whatever the lambda returns, here a single mapped row
            // or null.
            return CDataCommon.ExecuteSafeDataReader(cm, (reader) =>
                {
                    return PopulateSingleFromDataReader(reader);
                });
        }

        /// <summary>
        /// Pages the rows that match the two foreign keys. The SortColumn enum is sent as its
        /// integer value, and SortAscending is sent as a bit.
        /// </summary>
        public virtual CEClassificationPlatforms GetByForeignKey(int AuthUserID, int Classification_ID, int Platform_ID, enColClassificationPlatform SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_GetByForeignKey");
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Classification_ID", Classification_ID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Platform_ID", Platform_ID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@SortColumn", SortColumn, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@SortAscending", SortAscending, SqlDbType.Bit));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@PageSize", PageSize, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is overwritten by the procedure with the total match
            // count.
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEClassificationPlatforms ClassificationPlatforms = CDataCommon.ExecuteSafeDataReader(cm, (reader) =>
            {
                return PopulateFromDataReader(reader);
            });

            // Read after ExecuteSafeDataReader returns, since ADO.NET makes output parameters
            // available only once the data reader is closed. NumItems can therefore exceed the
            // number of items on the returned page.
            ClassificationPlatforms.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cm.Parameters["@NumItems"].Value, 0);

            return ClassificationPlatforms;
        }

        /// <summary>
        /// The same as GetByForeignKey, with a keyword filter added. Here the paging arguments come
        /// before the sort arguments in the signature.
        /// </summary>
        public virtual CEClassificationPlatforms GetSearchByForeignKey(int AuthUserID, int Classification_ID, int Platform_ID, string Keyword, int PageSize, int PageNum, enColClassificationPlatform SortColumn, bool SortAscending)
        {
            // The raw keyword goes through CUtils.ParseSQLSearchText before it is bound, so the
            // procedure receives the parsed text and not the caller's string.
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_GetSearchByForeignKey");
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Classification_ID", Classification_ID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Platform_ID", Platform_ID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Keyword", parsedKeyword, SqlDbType.VarChar));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@PageSize", PageSize, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@PageNum", PageNum, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@SortColumn", SortColumn, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@SortAscending", SortAscending, SqlDbType.Bit));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEClassificationPlatforms ClassificationPlatforms = CDataCommon.ExecuteSafeDataReader(cm, (reader) =>
            {
                return PopulateFromDataReader(reader);
            });

            ClassificationPlatforms.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cm.Parameters["@NumItems"].Value, 0);

            return ClassificationPlatforms;
        }

        /// <summary>
        /// No paging or count parameter is sent, so NumItems on the returned collection is left as
        /// the collection sets it.
        /// </summary>
        public virtual CEClassificationPlatforms GetAll(int AuthUserID)
        {
            SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_GetAll");
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cm, (reader) =>
            {
                return PopulateFromDataReader(reader);
            });
        }

        public virtual CEClassificationPlatforms GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_GetSearch");
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Keyword", parsedKeyword, SqlDbType.VarChar));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@PageSize", PageSize, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@PageNum", PageNum, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEClassificationPlatforms ClassificationPlatforms = CDataCommon.ExecuteSafeDataReader(cm, (reader) =>
            {
                return PopulateFromDataReader(reader);
            });

            ClassificationPlatforms.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cm.Parameters["@NumItems"].Value, 0);

            return ClassificationPlatforms;

        }

        public virtual CEClassificationPlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cm = CDataCommon.GetNewCommand("gsp_Classification_Platform_GetSearchTop");
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@Keyword", parsedKeyword, SqlDbType.VarChar));
            cm.Parameters.Add(CDataCommon.CreateParameter(
                "@TopNum", TopNum, SqlDbType.Int));

            CEClassificationPlatforms ClassificationPlatforms = CDataCommon.ExecuteSafeDataReader(cm, (reader) =>
            {
                return PopulateFromDataReader(reader);
            });

            return ClassificationPlatforms;

        }

        /// <summary>
        /// Returns null for every action.
        /// </summary>
        public virtual CEClassificationPlatform PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Runs a caller-built query that returns many rows. Any action that is not an IQueryAction
        /// of this entity gives an empty collection. A failure while running it is mailed and then
        /// rethrown to the caller.
        /// </summary>
        public virtual CEClassificationPlatforms PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Any other action, including null, skips to the empty collection at the end.
            if (action is IQueryAction<CEClassificationPlatform>)
            {
                IQueryAction<CEClassificationPlatform> qa = (IQueryAction<CEClassificationPlatform>)action;
                // SelectFrom must be set before ToSQL is called, so that the generated text
                // selects from this entity's DBSelectFrom source.
                qa.SelectFrom = (new CEClassificationPlatform()).DBSelectFrom;

                try
                {
                    SqlCommand cm = CDataCommon.GetNewCommand(qa.ToSQL());
                    // The command text is the generated SQL itself, so CommandType is switched to
                    // Text rather than a stored procedure.
                    cm.CommandType = System.Data.CommandType.Text;
                    // When the action asks to ignore user permission, the admin user ID from
                    // CDAUser replaces the caller's ID.
                    cm.Parameters.Add(CDataCommon.CreateParameter(
                        "@Auth_User_ID", qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    // The action's own parameters are appended after @Auth_User_ID, using each
                    // one's name, value and DB type as given.
                    foreach(var param in qa.Params){
                        cm.Parameters.Add(CDataCommon.CreateParameter(
                            param.Name, param.Value, param.DBType));
                    }

                    CEClassificationPlatforms ClassificationPlatforms = CDataCommon.ExecuteSafeDataReader(cm, (reader) =>
                    {
                        return PopulateFromDataReader(reader);
                    });
                    // Without an output count, NumItems is set to the number of rows actually
                    // returned. Forty rows read gives NumItems 40.
                    ClassificationPlatforms.NumItems = ClassificationPlatforms.Count;

                    return ClassificationPlatforms;
                }catch(System.Exception ex){
                    // The message body joins the exception text and the SQL from a second ToSQL
                    // call, so the statement that failed can be seen next to the error.
                    CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qa.ToSQL());
                    // A bare throw passes the original exception on with its stack trace
                    // unchanged.
                    throw;
                }
            }
            return new CEClassificationPlatforms();
        }

        /// <summary>
        /// Returns null for every action and never uses the connection.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every action and never uses the connection.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Reads the next row itself, which is what a single-row lookup needs.
        /// </summary>
        public virtual CEClassificationPlatform PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// Passes null as the instance, so the three-argument overload creates a new entity.
        /// </summary>
        public virtual CEClassificationPlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        public virtual CEClassificationPlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEClassificationPlatform ClassificationPlatform)
        {
            // suppressRead is true when the caller has already advanced the reader, as
            // PopulateFromDataReader's loop does. Calling Read again there would skip every other
            // row.
            if (!suppressRead && !reader.Read())
                return null;

            // The caller may pass an instance to fill. When none is given, the Ext subclass is
            // created, which is what callers receive from every read in this class.
            if (ClassificationPlatform == null)
                ClassificationPlatform = new CEClassificationPlatformExt();
                      

			// The key and foreign-key columns are cast straight to int. Every result set mapped
			// here must include these columns under these exact names.
			ClassificationPlatform.ID = (int)reader["ID"];
            ClassificationPlatform.ClassificationID = (int)reader["Classification_ID"];
            ClassificationPlatform.PlatformID = (int)reader["Platform_ID"];
            ClassificationPlatform.TransactionID = (int?)reader["Transaction_ID"];
            ClassificationPlatform.DateAdded = (DateTime?)reader["Date_Added"];
            ClassificationPlatform.DateModified = (DateTime?)reader["Date_Modified"];
            ClassificationPlatform.UpdatedBy = (int?)reader["Updated_By"];
            // The display and name columns are converted with Convert.ChangeType instead of a
            // direct cast, so a value of another underlying type is converted to int or string
            // rather than failing the cast.
            ClassificationPlatform.PlatformDisplayOrder = (int)Convert.ChangeType(reader["Platform_Display_Order"], typeof(int));
            ClassificationPlatform.PlatformDisplayName = (string)Convert.ChangeType(reader["Platform_Display_Name"], typeof(string));
            ClassificationPlatform.PlatformLabelName = (string)Convert.ChangeType(reader["Platform_Label_Name"], typeof(string));
            ClassificationPlatform.ClassificationIDName = (string)Convert.ChangeType(reader["Classification_ID_Name"], typeof(string));
            ClassificationPlatform.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));
            
			return ClassificationPlatform;
        }

        public virtual CEClassificationPlatforms PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports 0 records affected, an empty collection is returned without
            // any Read call.
            if (reader.RecordsAffected == 0)
                return new CEClassificationPlatforms();

            CEClassificationPlatforms ClassificationPlatforms = new CEClassificationPlatforms();

            while (reader.Read())
            {
                // true is passed because the while condition has already moved the reader onto
                // this row.
                ClassificationPlatforms.Add(PopulateSingleFromDataReader(reader,true));
            }

            return ClassificationPlatforms;
        }
    }
}
