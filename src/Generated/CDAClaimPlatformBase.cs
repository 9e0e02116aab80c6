/*
 * Reads and writes claim-to-platform link records, keyed by a claim ID and a platform ID, through
 * stored procedures, and runs dynamic query actions against the same data. The write methods (Save
 * and the two Delete overloads) run their commands on a connection/transaction resolved by
 * CConnectionTx.GetConnectionTx. They commit on success, call Rollback and rethrow on error, and
 * always Close in finally. The read methods build commands without a connection/transaction
 * argument and hand the reader to PopulateFromDataReader or PopulateSingleFromDataReader. Those
 * two map rows to CEClaimPlatformExt instances. Paged reads get their total count back from the
 * @NumItems output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Base.Business.Entities;
using Welravia.Library.Utils;
using Base.Data.DataAccess;

namespace Base.Data.DataAccess.Generated
{
    public class CDAClaimPlatformBase
    {
        /// <summary>
        /// Returns the same instance it was given, with TransactionID overwritten by whatever the
        /// procedure writes back.
        /// </summary>
        public virtual CEClaimPlatform Save(int AuthUserID, CEClaimPlatform ClaimPlatform, CConnectionTx cnnTx)
        {
            // The method commits and closes whatever this call returns, so passing a caller's
            // transaction here ends it inside Save.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Claim_ID", ClaimPlatform.ClaimID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", ClaimPlatform.PlatformID, SqlDbType.Int));
                // Sent as InputOutput so the procedure can both receive the current TransactionID
                // and replace it.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClaimPlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // ForceInt is given 0 as its fallback argument for the value read back from the
                // procedure.
                ClaimPlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                // The catch only calls Rollback and passes the exception on; Close still runs in
                // finally.
                throw ex;
            }
            finally
            {
                cnnTx.Close();
            }

            return ClaimPlatform;
        }

        public virtual void Delete(int AuthUserID, CEClaimPlatform ClaimPlatform, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // Unlike Save, TransactionID is input-only here, and nothing is written back to
                // the entity.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClaimPlatform.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Claim_ID", ClaimPlatform.ClaimID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", ClaimPlatform.PlatformID, SqlDbType.Int));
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
        /// Deletes every item in the collection inside one try block, with a single Commit after
        /// the loop. If any delete throws, later items are not attempted and Rollback is called.
        /// For an empty collection, no command runs, but Commit and Close are still called.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEClaimPlatforms ClaimPlatforms, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                foreach (CEClaimPlatform ClaimPlatform in ClaimPlatforms)
                {
                    // Each item gets a fresh command on the same cnnTx, so every delete shares one
                    // connection/transaction.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClaimPlatform.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Claim_ID", ClaimPlatform.ClaimID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", ClaimPlatform.PlatformID, SqlDbType.Int));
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
        /// Runs as a standalone read with no cnnTx, so it does not take part in any transaction a
        /// caller holds open. It yields null when the procedure returns no row, because the
        /// single-row mapper reads once and returns null on an empty reader.
        /// </summary>
        public virtual CEClaimPlatform GetByPrimaryKey(int AuthUserID, int Claim_ID, int Platform_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Claim_ID", Claim_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEClaimPlatform>(cmd, PopulateSingleFromDataReader);
        }

        /// <summary>
        /// Returns one page of rows filtered by the two key values, plus the total match count in
        /// NumItems. Sorting is by the enColClaimPlatform value, sent as an Int parameter.
        /// </summary>
        public virtual CEClaimPlatforms GetByForeignKey(int AuthUserID, int Claim_ID, int Platform_ID, enColClaimPlatform SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_GetByForeignKey");
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Claim_ID", Claim_ID, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        	// Seeded with 0 and marked InputOutput so the procedure can return the total row count
        	// across all pages.
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEClaimPlatforms retVal = CDataCommon.ExecuteSafeDataReader<CEClaimPlatforms>(cmd, PopulateFromDataReader);
            // Read after ExecuteSafeDataReader returns; in ADO.NET, output parameter values are
            // filled in only once the data reader has been closed.
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return retVal;
        }

        public virtual CEClaimPlatforms GetSearchByForeignKey(int AuthUserID, int Claim_ID, int Platform_ID, string Keyword, int PageSize, int PageNum, enColClaimPlatform SortColumn, bool SortAscending)
        {
            // The keyword goes through ParseSQLSearchText before being bound, so the procedure
            // receives the processed text, not the raw input.
            string escapedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_GetSearchByForeignKey");
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Claim_ID", Claim_ID, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
        	// Parameters are added in a different order than in GetByForeignKey; each value is
        	// attached under its own parameter name.
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", escapedKeyword, SqlDbType.VarChar));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
        	cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEClaimPlatforms retVal = CDataCommon.ExecuteSafeDataReader<CEClaimPlatforms>(cmd, PopulateFromDataReader);
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return retVal;
        }

        public virtual CEClaimPlatforms GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_GetAll");
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            CEClaimPlatforms retVal = CDataCommon.ExecuteSafeDataReader<CEClaimPlatforms>(cmd, PopulateFromDataReader);
            return retVal;
        }
        
        public virtual CEClaimPlatforms GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string escapedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_GetSearch");
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", escapedKeyword, SqlDbType.VarChar));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEClaimPlatforms retVal = CDataCommon.ExecuteSafeDataReader<CEClaimPlatforms>(cmd, PopulateFromDataReader);
            retVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return retVal;
        }

        /// <summary>
        /// Limits the result by TopNum instead of paging, and sets no NumItems count.
        /// </summary>
        public virtual CEClaimPlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string escapedKeyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Claim_Platform_GetSearchTop");
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", escapedKeyword, SqlDbType.VarChar));
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            CEClaimPlatforms retVal = CDataCommon.ExecuteSafeDataReader<CEClaimPlatforms>(cmd, PopulateFromDataReader);
            return retVal;
        }

        public virtual CEClaimPlatform PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Handles only IQueryAction of CEClaimPlatform. It runs the SQL text the query builds,
        /// with the query's own parameters, and maps every returned row.
        /// </summary>
        public virtual CEClaimPlatforms PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEClaimPlatform>)
            {
                IQueryAction<CEClaimPlatform> query = (IQueryAction<CEClaimPlatform>)action;
                // Set before ToSQL is called, so the generated statement selects from this
                // entity's DBSelectFrom source.
                query.SelectFrom = new CEClaimPlatform().DBSelectFrom;
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
                    // The command text is a full SQL statement from the query, not a procedure
                    // name, so the command type is switched to Text.
                    cmd.CommandType = CommandType.Text;
                    // When the query asks to ignore user permissions, the admin user ID from
                    // CDAUser replaces the caller's ID in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in query.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEClaimPlatforms retVal = CDataCommon.ExecuteSafeDataReader<CEClaimPlatforms>(cmd, PopulateFromDataReader);
                    // No total-count output exists for dynamic queries, so NumItems is just the
                    // number of rows returned.
                    retVal.NumItems = retVal.Count;
                    return retVal;
                }
                catch (Exception ex)
                {
                    // On any failure the exception text and the generated SQL are e-mailed, and
                    // the exception is then rethrown to the caller.
                    CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    // Plain throw keeps the original stack trace after the alert has been sent.
                    throw;
                }
            }
            // Reached when the action is not an IQueryAction of CEClaimPlatform; callers then
            // get a non-null collection.
            return new CEClaimPlatforms();
        }

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEClaimPlatform PopulateSingleFromDataReader(CSafeDataReader reader)
        {

            // Passes false so that this overload advances the reader itself; it is used as the
            // single-row callback in GetByPrimaryKey.
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// With suppressRead false, it calls Read once and returns null if there is no row. With
        /// true, it maps the row the caller has already moved to; PopulateFromDataReader relies on
        /// this inside its own Read loop.
        /// </summary>
        public virtual CEClaimPlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
            {
                if (!reader.Read())
                {
                    return null;
                }
            }
            // The instance is created as the CEClaimPlatformExt subtype, although the return type
            // is CEClaimPlatform.
            CEClaimPlatform entity = new CEClaimPlatformExt();
            entity.ClaimID = (int)(reader["Claim_ID"]);
            entity.PlatformID = (int)(reader["Platform_ID"]);
            entity.ClaimID = (int)(reader["Claim_ID"]);
            entity.PlatformID = (int)(reader["Platform_ID"]);
            // The audit columns are cast to nullable types, while the two key columns are cast to
            // plain int.
            entity.TransactionID = (int?)(reader["Transaction_ID"]);
            entity.DateAdded = (DateTime?)(reader["Date_Added"]);
            entity.DateModified = (DateTime?)(reader["Date_Modified"]);
            entity.UpdatedBy = (int?)(reader["Updated_By"]);
            
            // The display-name columns are converted to string with Convert.ChangeType instead of
            // a direct cast.
            entity.ClaimIDName = (string)Convert.ChangeType(reader["Claim_ID_Name"], typeof(string));
        	entity.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));

            return entity;
        }

	    public virtual CEClaimPlatforms PopulateFromDataReader(CSafeDataReader reader)
        {
            // When RecordsAffected is exactly 0, an empty collection is returned without reading
            // any row. Any other value, including a negative one, goes to the read loop. For
            // example, -1 still reads every row.
            if (reader.RecordsAffected == 0)
            {
                CEClaimPlatforms retVal = new CEClaimPlatforms();
                return retVal;
            }
            else
            {
                CEClaimPlatforms retVal = new CEClaimPlatforms();
                while (reader.Read())
                {
                    // Passes true because the while condition has already advanced the reader to
                    // this row; reading again would skip every other row.
                    retVal.Add(PopulateSingleFromDataReader(reader, true));
                }
                return retVal;
            }
        }

    }
}
