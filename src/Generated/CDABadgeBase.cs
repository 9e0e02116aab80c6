/*
 * Reads and writes badge records through stored procedures and maps each result row into a badge
 * entity. Save and both Delete overloads run on the connection returned by GetConnectionTx. They
 * commit on success, roll back on any exception and close the connection in every case. Reads
 * build a command and pass it, with a row-mapping delegate, to ExecuteSafeDataReader. Paged reads
 * then copy the @NumItems output total onto the returned collection. PerformActionMultiple runs
 * SQL text built by the caller instead of a stored procedure, using the same mapping methods.
 */
namespace Base.Data.DataAccess.Generated
{
	using System;
	using System.Data;
	using System.Data.SqlClient;

	using Welravia.Library.Utils;
	using Welravia.Web.Utils;
	using Welravia.Library.Entities;

	using Base.Business.Entities;

	public class CDABadgeBase
	{
		/// <summary>
		/// Inserts or updates one badge and returns the same instance with its ID and transaction
		/// ID overwritten from the procedure's output values. The caller's entity is therefore
		/// changed even if it is not reassigned from the return value.
		/// </summary>
		public virtual CEBadge Save(int AuthUserID, CEBadge Badge, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", Badge.BadgeID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Badge.Name, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Level", Badge.Level, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", Badge.DisplayOrder, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Placeholder", Badge.IsPlaceholder, SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Claim_Group", Badge.IsClaimGroup, SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Badge.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);
				Badge.BadgeID = CLibraryUtils.ForceInt(cmd.Parameters["@Badge_ID"].Value, 0);
				Badge.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// Commit only runs after both output values have been copied. A failure in the
				// procedure or in reading the outputs goes to Rollback instead.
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
			return Badge;
		}

		/// <summary>
		/// Removes one badge, identified by its ID and passed its transaction ID. The commit,
		/// rollback and close handling is the same as in Save.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEBadge Badge, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_Delete", cnnTx);

					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Badge.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", Badge.BadgeID, SqlDbType.Int));
					
					CDataCommon.ExecuteNonQuery(cmd);
					cnnTx.Commit();
					return;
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
		/// Deletes every badge in the collection inside one transaction, with a single commit after
		/// the loop. If the second of three deletes throws, Rollback runs and the first delete is
		/// undone with it. An empty collection runs no command and only commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEBadges Badges, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				foreach(CEBadge Badge in Badges)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_Delete", cnnTx);

					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Badge.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", Badge.BadgeID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
				return;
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
		/// returns null if the first Read fails.
		/// </summary>
		public virtual CEBadge GetByPrimaryKey(int AuthUserID, int Badge_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", Badge_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		/// <summary>
		/// Returns one page of badges filtered by the claim-group flag. The flag is sent as an int,
		/// and the sort column enum is sent as its int value. The total row count is reported
		/// separately in NumItems.
		/// </summary>
		public virtual CEBadges GetByForeignKey(int AuthUserID, Int32 IsClaimGroup, enColBadge SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsClaimGroup", IsClaimGroup, SqlDbType.Int));			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems goes in as 0 and is read back after the reader call. SqlClient fills
			// output parameters only once the result rows have been consumed.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEBadges Badges = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Badges.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Badges;
		}

		
		/// <summary>
		/// Same paging and total-count flow as GetByForeignKey, with a keyword filter added. The
		/// keyword is first passed through ParseSQLSearchText, and its result is what gets sent.
		/// </summary>
		public virtual CEBadges GetSearchByForeignKey(int AuthUserID, Int32 IsClaimGroup, string Keyword, int PageSize, int PageNum, enColBadge SortColumn, bool SortAscending)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsClaimGroup", IsClaimGroup, SqlDbType.Int));			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEBadges Badges = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Badges.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Badges;
		}		public virtual CEBadges GetAll(int AuthUserID)
		{
			// Returns every badge visible to the user, without paging. NumItems is not set here.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		public virtual CEBadges GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// The keyword is parsed the same way as in GetSearchByForeignKey. The page of results
			// and its total count come back the same way as in the other paged reads.
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_GetSearch");cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEBadges Badges = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Badges.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Badges;
		}		public virtual CEBadges GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			// Caps the match count with @TopNum instead of paging, so no NumItems total is read
			// back.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Badge_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
			
		/// <summary>
		/// Always returns null; no single-item action is handled here.
		/// </summary>
		public virtual CEBadge PerformActionSingle(int AuthUserID, IServiceAction action)
		{

			return null;
		}

		public virtual CEBadges PerformActionMultiple(int AuthUserID, IServiceAction action)
		{

			// Only query actions typed for badges are run; any other action falls through to an
			// empty collection.
			if (action is IQueryAction<CEBadge>)
			{
				IQueryAction<CEBadge> queryAction = ((IQueryAction<CEBadge>)action);
				// The FROM clause comes from the badge entity, so the mapper always sees the badge
				// columns it expects.
				queryAction.SelectFrom = new CEBadge().DBSelectFrom;
				try{
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					cmd.CommandType = CommandType.Text;

					// When the action asks to ignore user permissions, the admin user's ID is sent
					// in place of the caller's.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					
					foreach ( CSQLParam param in queryAction.Params )
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					
					CEBadges _items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// No total is returned by text queries, so NumItems is just the number of rows
					// read. Unlike the paged reads, it holds no count of rows beyond this page.
					_items.NumItems = _items.Count;
					return _items;
				}
				catch(Exception ex){
					// The exception and the generated SQL are mailed before the exception is
					// rethrown. The bare throw keeps the original stack trace.
					CUtils.SendEmail("admin@mail.example", "admin@mail.example", "", "Dynamic SQL Error", ex + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
					throw;
				}
			}

			// Reached when the action is not a badge query.
			return new CEBadges();
		}
		
		/// <summary>
		/// Both custom action hooks always return null.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		

		public virtual CEBadge PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// suppressRead is true when the caller has already advanced the reader, as in
		/// PopulateFromDataReader's loop. Calling Read again here would skip a row.
		/// </summary>
		public virtual CEBadge PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
				return null;

			CEBadgeExt obj = new CEBadgeExt();obj.BadgeID = (int)reader["Badge_ID"];
			obj.BadgeID = (int)reader["Badge_ID"];
			obj.Name = (String)reader["Name"];
			// Nullable casts are used for the columns the entity holds as nullable. Name and the
			// two flags are cast to non-nullable types.
			obj.Level = (Int32?)reader["Level"];
			obj.DisplayOrder = (Int32?)reader["Display_Order"];
			obj.IsPlaceholder = (Boolean)reader["Is_Placeholder"];
			obj.IsClaimGroup = (Boolean)reader["Is_Claim_Group"];
			obj.TransactionID = (Int32?)reader["Transaction_ID"];
			obj.DateAdded = (DateTime?)reader["Date_Added"];
			obj.DateModified = (DateTime?)reader["Date_Modified"];
			obj.UpdatedBy = (Int32?)reader["Updated_By"];

			return obj;
		}

		public virtual CEBadges PopulateFromDataReader(CSafeDataReader reader)
		{
			// When RecordsAffected is 0, an empty collection is returned without calling Read.
			if (reader.RecordsAffected == 0)
				return new CEBadges();

			CEBadges results = new CEBadges();

			while (reader.Read())
			{
				// Passes true because the while condition has already moved the reader to this
				// row.
				results.Add(PopulateSingleFromDataReader(reader, true));
			}
			return results;
		}
	}
}
