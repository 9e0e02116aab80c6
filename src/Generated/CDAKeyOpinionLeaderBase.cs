/*
 * Maps the key opinion leader entity to and from SQL Server stored procedures. Save and both
 * Delete overloads get their connection from CConnectionTx.GetConnectionTx, then commit, roll back
 * and close it themselves. The read methods build commands with no transaction argument and pass
 * them to CDataCommon.ExecuteSafeDataReader. Every read ends in PopulateSingleFromDataReader,
 * either directly or through PopulateFromDataReader, so a column change only needs that one mapper
 * updated. Paged reads return their total row count in the @NumItems output parameter and store it
 * on the returned collection. PerformActionMultiple runs SQL text built by the caller's action
 * instead of a named procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
	#region CDAKeyOpinionLeaderBase Class


	/// <summary>
	/// The base class with the base functions of the CDAKeyOpinionLeader class.
	/// </summary>

	public class CDAKeyOpinionLeaderBase
	{

		#region Save
		/// <summary>
		/// Inserts or updates through gsp_KeyOpinionLeader_Save and writes the procedure's output
		/// IDs back onto the same entity instance it returns, so the caller's object changes too.
		/// </summary>
		public virtual CEKeyOpinionLeader Save(int AuthUserID, CEKeyOpinionLeader KeyOpinionLeader, CConnectionTx cnnTx)
		{
			// The connection passed in is replaced by whatever GetConnectionTx returns, and this
			// method commits and closes that connection itself.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// InputOutput sends the current ID and receives the ID the procedure reports back,
				// which is read into the entity once the command has run.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader.KeyOpinionLeaderID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", KeyOpinionLeader.Name, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", KeyOpinionLeader.Description, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Organization", KeyOpinionLeader.Organization, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Title", KeyOpinionLeader.Title, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Published", KeyOpinionLeader.IsPublished, SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Has_Development_Plan", KeyOpinionLeader.HasDevelopmentPlan, SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Company_User_ID", KeyOpinionLeader.CompanyUserID, SqlDbType.Int));
				// Transaction_ID is also InputOutput, so the procedure's new value replaces the
				// one the entity sent.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeader.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// Output values are read after ExecuteNonQuery and before Commit, so a failure
				// while reading them still ends in the Rollback below.
				KeyOpinionLeader.KeyOpinionLeaderID = CLibraryUtils.ForceInt(cmd.Parameters["@KeyOpinionLeader_ID"].Value, 0);
				KeyOpinionLeader.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				cnnTx.Commit();
			}
			catch (Exception E)
			{
				// On any exception the work is rolled back before the exception is rethrown, and
				// the finally block closes the connection in both outcomes.
				cnnTx.Rollback();
				throw E;
			}
			finally
			{
				cnnTx.Close();
			}

			return KeyOpinionLeader;
		}
		#endregion

		#region Delete
		/// <summary>
		/// Deletes one row by ID through gsp_KeyOpinionLeader_Delete, sending the entity's
		/// TransactionID along with it. Commit, rollback and close follow the same pattern as Save.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEKeyOpinionLeader KeyOpinionLeader, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeader.TransactionID, SqlDbType.Int));
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader.KeyOpinionLeaderID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);

				cnnTx.Commit();
			}
			catch (Exception E)
			{
				cnnTx.Rollback();
				throw E;
			}
			finally
			{
				cnnTx.Close();
			}
		}

		#endregion

		#region Delete Multiple
		/// <summary>
		/// Deletes each entity in the collection with its own command, all on the one connection
		/// obtained below.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEKeyOpinionLeaders KeyOpinionLeaders, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// With an empty collection the loop does nothing and Commit still runs.
				foreach (CEKeyOpinionLeader KeyOpinionLeader in KeyOpinionLeaders)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeader.TransactionID, SqlDbType.Int));
					
					cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader.KeyOpinionLeaderID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}

				// A single Commit after the loop covers every delete, so a failure on, say, the
				// third of five items reaches the Rollback before any Commit has run.
				cnnTx.Commit();
			}
			catch (Exception E)
			{
				cnnTx.Rollback();
				throw E;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		#endregion

		#region Public Get By Primary Key Methods

		/// <summary>
		/// No connection is passed to GetNewCommand here or in the other read methods, so these
		/// reads take no part in a caller's CConnectionTx.
		/// </summary>
		public virtual CEKeyOpinionLeader GetByPrimaryKey(int AuthUserID, int KeyOpinionLeader_ID)
		{
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			// PopulateSingleFromDataReader is the one-argument overload, which advances the reader
			// itself and yields null when the procedure returns no row.
			return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeader>(cmd, PopulateSingleFromDataReader);
		}
		#endregion

		#region Public GetByForeign Key Methods

		/// <summary>
		/// Returns one page of rows filtered by company user, search text and development plan
		/// flag, sorted by SortColumn.
		/// </summary>
		public virtual CEKeyOpinionLeaders GetByForeignKey(int AuthUserID, int? Company_User_ID, string Search, int HasDevelopmentPlan, enColKeyOpinionLeader SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			// Company_User_ID is nullable and is passed through unchanged, null included.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Company_User_ID", Company_User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@HasDevelopmentPlan", HasDevelopmentPlan, SqlDbType.Int));
			// The enum is bound as an Int parameter, so its numeric values must agree with what
			// the procedure expects for each sort column.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems goes in as 0 and comes back holding the total match count across all
			// pages, not just the rows on this page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEKeyOpinionLeaders returnData = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaders>(cmd, PopulateFromDataReader);
			// The output value is read only after the reader call has returned, because ADO.NET
			// fills output parameters of a data reader command only once the reader is closed.
			returnData.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return returnData;
		}

		#endregion

        #region Public Search By Foreign/Search Methods

        /// <summary>
        /// Same filters as GetByForeignKey plus a keyword. Note that its parameters place paging
        /// before sorting, the reverse of GetByForeignKey.
        /// </summary>
        public virtual CEKeyOpinionLeaders GetSearchByForeignKey(int AuthUserID, int? Company_User_ID, string Search, int HasDevelopmentPlan, string Keyword, int PageSize, int PageNum, enColKeyOpinionLeader SortColumn, bool SortAscending)
        {
            // The raw keyword is never bound. Only the text returned by CUtils.ParseSQLSearchText
            // reaches @Keyword.
            string sParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd;
            cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Company_User_ID", Company_User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@HasDevelopmentPlan", HasDevelopmentPlan, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sParsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEKeyOpinionLeaders returnData = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaders>(cmd, PopulateFromDataReader);
            returnData.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return returnData;
        }

        #endregion

        #region Get Methods

		/// <summary>
		/// Returns every row the procedure yields for this user, with no paging and no NumItems
		/// value set.
		/// </summary>
		public virtual CEKeyOpinionLeaders GetAll(int AuthUserID)
		{
			SqlCommand cmd;
			cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaders>(cmd, PopulateFromDataReader);
		}

        #endregion

        #region Search Methods

        public virtual CEKeyOpinionLeaders GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string sParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd;
            cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sParsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            var data = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaders>(cmd, PopulateFromDataReader);
            data.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return data;
        }

        /// <summary>
        /// Returns at most TopNum matches with no count output, so NumItems on the result keeps
        /// whatever value the collection was constructed with.
        /// </summary>
        public virtual CEKeyOpinionLeaders GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string sParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd;
            cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sParsedKeyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            var data = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaders>(cmd, PopulateFromDataReader);
            return data;
        }

        #endregion

        #region Perform Action Methods

        /// <summary>
        /// Perform action single method, this method should not be used, use custom methods if to fill a single entity data.
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual CEKeyOpinionLeader PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // This base implementation returns null. Since the method is virtual, a derived class
            // can replace it.
            return null;
        }

        /// <summary>
        /// Perform action query method, this method does a search based on the query action passed into the method.
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual CEKeyOpinionLeaders PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Any action that is not an IQueryAction for this entity skips the query and falls
            // through to the empty collection at the end.
            if (action is IQueryAction<CEKeyOpinionLeader>)
            {
                var qAction = (IQueryAction<CEKeyOpinionLeader>)action;
                // SelectFrom must be set before ToSQL is called, so the generated SQL reads from
                // the entity's own DBSelectFrom source.
                qAction.SelectFrom = new CEKeyOpinionLeader().DBSelectFrom;
                try
                {
                    var cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
                    // The command text is the generated SQL itself rather than a procedure name,
                    // so the type is switched to Text.
                    cmd.CommandType = CommandType.Text;
                    // Only a value of true for IgnoreUserPermission swaps in the admin user's ID.
                    // Any other value runs the query as AuthUserID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission == true ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in qAction.Params)
                    {
                        // Each parameter the action collected is bound by its own name, value and
                        // database type, so the generated SQL has to reference exactly these
                        // names.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    var data = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaders>(cmd, PopulateFromDataReader);
                    // No count output exists for dynamic SQL, so NumItems is just the number of
                    // rows returned. For example, 7 rows give NumItems = 7.
                    data.NumItems = data.Count;
                    return data;
                }
                catch(Exception e)
                {
                    // After the alert, which includes the generated SQL, the exception is
                    // rethrown, so an error does not look the same as an empty result.
                    CUtils.SendEmail("dev-alerts@company.example", "dev-alerts@company.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + qAction.ToSQL());
                    throw;
                }
            }
            return new CEKeyOpinionLeaders();
        }

        /// <summary>
        /// Perform Action single custom, this method can be used to perform a custom action that returns a single entity based on the action passed in.
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This base implementation returns null and does not use the action or the connection.
            return null;
        }

        /// <summary>
        /// Perform action multiple custom, this method can be used to perform a custom action that returns multiple entities based on the action passed in.
        /// </summary>
        /// <param name="AuthUserID"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // This base implementation returns null and does not use the action or the connection.
            return null;
        }

        #endregion

        #region PopulateFromDataReader Functions
		
        /// <summary>
        /// Used where the reader has not been advanced yet, as in GetByPrimaryKey. It forwards with
        /// suppressRead false, so the next overload calls Read itself.
        /// </summary>
        public virtual CEKeyOpinionLeader PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

        /// <summary>
        /// Populates a single entity from a datareader.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="suppressRead">Specify true for this flag if the parent data reader has already been advanced.</param>
        /// <returns></returns>
        public virtual CEKeyOpinionLeader PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // Passes a null entity so the full overload creates a new one.
            return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

		/// <summary>
		/// Populates a single entity from a datareader.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="suppressRead">Specify true for this flag if the parent data reader has already been advanced.</param>
		/// <returns></returns>
		public virtual CEKeyOpinionLeader PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEKeyOpinionLeader KeyOpinionLeader)
		{
			// When suppressRead is false, this call performs the Read, and an empty result yields
			// null before any column is touched. When it is true, the row the caller already
			// advanced to is used as is.
			if (!suppressRead && !reader.Read()) return null;
			// With no entity supplied, a CEKeyOpinionLeaderExt instance is created. Passing an
			// existing entity fills that object in place.
			if (KeyOpinionLeader == null) KeyOpinionLeader = new CEKeyOpinionLeaderExt();

			KeyOpinionLeader.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];
			KeyOpinionLeader.Name = (string)reader["Name"];
			KeyOpinionLeader.Description = (string)reader["Description"];
			KeyOpinionLeader.Organization = (string)reader["Organization"];
			KeyOpinionLeader.Title = (string)reader["Title"];
			KeyOpinionLeader.IsPublished = (bool)reader["Is_Published"];
			KeyOpinionLeader.HasDevelopmentPlan = (bool)reader["Has_Development_Plan"];
			KeyOpinionLeader.CompanyUserID = (int?)reader["Company_User_ID"];
			KeyOpinionLeader.TransactionID = (int?)reader["Transaction_ID"];
			KeyOpinionLeader.DateAdded = (DateTime)reader["Date_Added"];
			KeyOpinionLeader.DateModified = (DateTime)reader["Date_Modified"];
			KeyOpinionLeader.UpdatedBy = (int?)reader["Updated_By"];
			// These three columns go through Convert.ChangeType instead of a direct cast, so a
			// value of another convertible type is converted rather than rejected.
			KeyOpinionLeader.CompanyUserDisplayName = (string)Convert.ChangeType(reader["Company_User_DisplayName"], typeof(string));
			KeyOpinionLeader.CompanyUserUsername = (string)Convert.ChangeType(reader["Company_User_Username"], typeof(string));
			KeyOpinionLeader.IsCompanyUserDeleted = (bool)Convert.ChangeType(reader["Is_Company_User_Deleted"], typeof(bool));
			return KeyOpinionLeader;
		}

		/// <summary>
		/// Builds the collection used by every multi-row read in this class.
		/// </summary>
		public virtual CEKeyOpinionLeaders PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports RecordsAffected as 0, an empty collection is returned
			// without reading any rows.
			if (reader.RecordsAffected == 0) return new CEKeyOpinionLeaders();
            var KeyOpinionLeaders = new CEKeyOpinionLeaders();
			while (reader.Read())
			{
				// suppressRead is true because the while loop has already advanced the reader. For
				// three rows, Read returns true three times and false on the fourth, giving three
				// entities.
				KeyOpinionLeaders.Add(PopulateSingleFromDataReader(reader, true));
			}
			return KeyOpinionLeaders;
		}

		#endregion

	}
	#endregion
}
