/*
 * Maps repository resource records between CERepositoryResource entities and SQL Server stored
 * procedures, plus one path that runs SQL text built by a query action. Writes (Save and both
 * Deletes) resolve a CConnectionTx, run their commands on it, and then commit, or roll back and
 * rethrow, closing it in every case. Reads build a command, let CDataCommon.ExecuteSafeDataReader
 * drive the reader, and hand each result set to PopulateFromDataReader, which calls
 * PopulateSingleFromDataReader once per row. Paged reads also pass a @NumItems output parameter
 * whose value is copied onto the returned list.
 */
namespace Base.Data.DataAccess.Generated
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Net.Mail;
    using Base.Business.Entities;
    using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;

    public class CDARepositoryResourceBase
    {
        /// <summary>
        /// Inserts or updates one resource and returns the same entity with its IDs refreshed from
        /// the procedure's output.
        /// </summary>
        public virtual CERepositoryResource Save(int AuthUserID, CERepositoryResource RepositoryResource, CConnectionTx cnnTx)
        {
            // The command is bound to whatever GetConnectionTx returns, so Commit, Rollback and
            // Close below act on that resolved object rather than on the argument as passed.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                // @Resource_ID and @Transaction_ID are InputOutput, so the procedure receives the
                // current IDs and can write back new ones.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResource.ResourceID, SqlDbType.Int, ParameterDirection.InputOutput));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", RepositoryResource.Name, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", RepositoryResource.DocumentTypeID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", RepositoryResource.FileID,SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", RepositoryResource.UserID,SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResource.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// Output values are read back through ForceInt with 0 as its fallback, and they
				// overwrite the entity's IDs.
				RepositoryResource.ResourceID = CLibraryUtils.ForceInt(cmd.Parameters["@Resource_ID"].Value, 0);
				RepositoryResource.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// Commit comes only after the command and both read-backs have run, so a failure
				// in any of them goes to the catch instead.
				cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // On any failure the work is rolled back and the exception is passed on to the
                // caller, so the entity may already hold partly changed IDs.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs on both the success and the failure path.
                cnnTx.Close();
            }

            return RepositoryResource;
        }

        /// <summary>
        /// Deletes one resource by ID in its own commit/rollback cycle; the entity's TransactionID
        /// is also sent.
        /// </summary>
        public virtual void Delete(int AuthUserID, CERepositoryResource RepositoryResource, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResource.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResource.ResourceID, SqlDbType.Int));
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
		/// Deletes every resource in the collection on a single resolved transaction.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryResources RepositoryResources, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// Each item gets a fresh command on the same cnnTx, so all deletes share one
				// transaction.
				foreach(CERepositoryResource RepositoryResource in RepositoryResources)
				{ 
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResource.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResource.ResourceID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				
				// Commit is reached only after every item's delete has run; an empty collection
				// commits without running any command.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// One Rollback covers the whole batch, so a failure on a later item also undoes
				// the deletes already executed for earlier items.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
		}

        /// <summary>
        /// Returns the single resource for Resource_ID, or null when the reader yields no row,
        /// since PopulateSingleFromDataReader returns null when the first Read fails.
        /// </summary>
        public virtual CERepositoryResource GetByPrimaryKey(int AuthUserID, int Resource_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
        }

		/// <summary>
		/// Filtered, sorted and paged list; null filter IDs are passed through as nullable
		/// parameters, and this signature takes the sort arguments before PageSize and PageNum.
		/// </summary>
		public virtual CERepositoryResources GetByForeignKey(int AuthUserID, int? DocumentType_ID, int? File_ID, int? User_ID, string SearchExternalMD5, int IsExternalLinkSearch, int ExcludeResourceID, string SearchFileName, enColRepositoryResource SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchExternalMD5", SearchExternalMD5, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsExternalLinkSearch", IsExternalLinkSearch, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ExcludeResourceID", ExcludeResourceID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchFileName", SearchFileName, SqlDbType.VarChar));
            // The enum value is bound as an Int, so the procedure receives the column's numeric
            // value.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems starts at 0 and is filled in by the procedure.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryResources RepositoryResources = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			// Read only after ExecuteSafeDataReader returns; with SqlClient, output values become
			// available once the result reader is closed.
			RepositoryResources.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return RepositoryResources;
		}


		/// <summary>
		/// Same filters as GetByForeignKey plus a keyword, but here PageSize and PageNum come
		/// before SortColumn and SortAscending, so positional callers must not assume the two
		/// signatures match.
		/// </summary>
		public virtual CERepositoryResources GetSearchByForeignKey(int AuthUserID, int? DocumentType_ID, int? File_ID, int? User_ID, string SearchExternalMD5, int IsExternalLinkSearch, int ExcludeResourceID, string SearchFileName, string Keyword, int PageSize, int PageNum, enColRepositoryResource SortColumn, bool SortAscending)
		{
			// The raw keyword goes through ParseSQLSearchText first, and only the parsed text is
			// bound as @Keyword.
			string keyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchExternalMD5", SearchExternalMD5, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@IsExternalLinkSearch", IsExternalLinkSearch, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ExcludeResourceID", ExcludeResourceID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchFileName", SearchFileName, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryResources RepositoryResources = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			RepositoryResources.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return RepositoryResources;
		}


		/// <summary>
		/// Returns every row the procedure yields for this user; there is no paging, and NumItems
		/// is not set.
		/// </summary>
		public virtual CERepositoryResources GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}


		public virtual CERepositoryResources GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string keyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CERepositoryResources RepositoryResources = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			RepositoryResources.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return RepositoryResources;
		}


		/// <summary>
		/// Keyword search limited by TopNum, with no paging and no NumItems read-back.
		/// </summary>
		public virtual CERepositoryResources GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string keyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		public virtual CERepositoryResource PerformActionSingle(int AuthUserID, IServiceAction action)
		{ 

			return null;
		}

		public virtual CERepositoryResources PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
            // Only query actions are run here; any other action type gives back an empty list with
            // NumItems left unset.
            if (action is IQueryAction<CERepositoryResource>)
            { 
                IQueryAction<CERepositoryResource> query = (IQueryAction<CERepositoryResource>)action;
                // SelectFrom is taken from a fresh entity's DBSelectFrom before ToSQL is called,
                // so the generated text selects from this entity's source.
                query.SelectFrom = (new CERepositoryResource()).DBSelectFrom;
            
                // pass the sql to the database to execute
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
                        // The text from ToSQL runs as plain SQL, not as a stored procedure name.
                        cmd.CommandType = CommandType.Text;
                        // When the query asks to ignore user permissions, the admin user's ID
                        // replaces the caller's in @Auth_User_ID.
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
				        foreach(CSQLParam parameter in query.Params)
                        {
					        // Every query parameter is added by name with its own DB type, so the
					        // generated SQL must use the same names.
					        cmd.Parameters.Add(CDataCommon.CreateParameter(parameter.Name, parameter.Value, parameter.DBType));
                        }
                    CERepositoryResources RepositoryResources = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // NumItems here is just the number of rows returned, not a total across pages
                    // as in the stored-procedure reads.
                    RepositoryResources.NumItems = RepositoryResources.Count;

                    return RepositoryResources;
                }
                catch (Exception ex)
                {
					// Failures are rethrown after the exception text and the generated SQL are
					// sent by e-mail as HTML.
					CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null);
					// A bare throw keeps the original stack trace of the database failure.
					throw;
                }
            }
			// Reached only when the action is not a query on CERepositoryResource.
			return new CERepositoryResources();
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
        /// Reads the next row and maps it; equivalent to calling with suppressRead false and no
        /// target entity.
        /// </summary>
        public virtual CERepositoryResource PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
		}
		
		/// <summary>
		/// With suppressRead true the caller has already advanced the reader, and the current row
		/// is mapped without another Read.
		/// </summary>
		public virtual CERepositoryResource PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            return PopulateSingleFromDataReader(reader, suppressRead, null);
		}
		
        /// <summary>
        /// Fills the given entity, or a new CERepositoryResourceExt when none is given, from the
        /// current row.
        /// </summary>
        public virtual CERepositoryResource PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CERepositoryResource RepositoryResource)
        {
            // Read is attempted only when not suppressed; an exhausted reader gives null rather
            // than an empty entity.
            if (!suppressRead && !reader.Read())
            {
                return null;
            }
            if (RepositoryResource == null)
            {
                RepositoryResource = new CERepositoryResourceExt();
            }

            // Columns are cast directly, so a value of an unexpected type throws an
            // InvalidCastException while mapping.
            RepositoryResource.ResourceID = (Int32)reader["Resource_ID"];
            RepositoryResource.Name = (string)reader["Name"];
            RepositoryResource.DocumentTypeID = (int?)reader["DocumentType_ID"];
            RepositoryResource.FileID = (int?)reader["File_ID"];
            RepositoryResource.UserID = (int?)reader["User_ID"];
			RepositoryResource.TransactionID = (int?)reader["Transaction_ID"];
			RepositoryResource.DateAdded = (DateTime)reader["Date_Added"];
			RepositoryResource.DateModified = (DateTime)reader["Date_Modified"];
			RepositoryResource.UpdatedBy = (int?)reader["Updated_By"];
            // The display-name columns go through Convert.ChangeType rather than a direct cast, so
            // a non-string value is turned into its string form instead of failing the cast.
            RepositoryResource.FileDisplayName = (string)Convert.ChangeType(reader["File_DisplayName"], typeof(string));
            RepositoryResource.UserDisplayName = (string)Convert.ChangeType(reader["User_DisplayName"], typeof(string));
            RepositoryResource.DocumentTypeIDName = (string)Convert.ChangeType(reader["DocumentType_ID_Name"], typeof(string));
            RepositoryResource.FileIDName = (string)Convert.ChangeType(reader["File_ID_Name"], typeof(string));

            return RepositoryResource;
		}		
		
        /// <summary>
        /// Maps every remaining row of the result set into a new list, which may be empty.
        /// </summary>
        public virtual CERepositoryResources PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports zero affected records, an empty list is returned without
            // reading any row.
            if (reader.RecordsAffected == 0)
            {
                return new CERepositoryResources();
            }

            CERepositoryResources RepositoryResources = new CERepositoryResources();
            
            while (reader.Read())
            {
                // suppressRead is true because the loop's own Read has already moved to the row
                // being mapped; each row gets a new entity.
                RepositoryResources.Add(PopulateSingleFromDataReader(reader, true));
            }

            return RepositoryResources;
        }
    }
}
