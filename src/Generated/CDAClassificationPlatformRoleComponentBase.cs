/*
 * Moves role-component records between entity objects and stored procedures, plus one path that
 * runs generated SQL. Save and both Delete overloads share one pattern: get a
 * connection-transaction from CConnectionTx.GetConnectionTx, run their commands on it, commit on
 * success, roll back and rethrow on any exception, and close it in finally. Read methods build
 * commands with no transaction and pass the reader to PopulateFromDataReader or
 * PopulateSingleFromDataReader through CDataCommon.ExecuteSafeDataReader. Paged reads then copy an
 * @NumItems output value onto the returned collection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Base data access class for classification platform role components.
	/// </summary>
	public class CDAClassificationPlatformRoleComponentBase
	{
		/// <summary>
		/// The entity passed in is changed in place and the same object is returned. Its
		/// RoleComponentID and TransactionID are replaced by whatever the procedure leaves in the
		/// two InputOutput parameters.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponent Save(int AuthUserID, CEClassificationPlatformRoleComponent ClassificationPlatformRoleComponent, CConnectionTx cnnTx)
		{
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);
	
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// InputOutput sends the current key in and lets the procedure write a key back.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@RoleComponent_ID", ClassificationPlatformRoleComponent.RoleComponentID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", ClassificationPlatformRoleComponent.RoleID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", ClassificationPlatformRoleComponent.ComponentID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_Role_ID", ClassificationPlatformRoleComponent.UserRoleID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Active", ClassificationPlatformRoleComponent.IsActive, SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationPlatformRoleComponent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// Output values are read only after ExecuteNonQuery returns, because SqlCommand
				// fills output parameters once execution completes.
				ClassificationPlatformRoleComponent.RoleComponentID = CLibraryUtils.ForceInt(cmd.Parameters["@RoleComponent_ID"].Value);
				ClassificationPlatformRoleComponent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);
				// Commit sits inside the try, so a failure while reading the outputs still leads
				// to Rollback.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				// Close runs after both commit and rollback, so no path leaves the connection
				// open.
				cnnTx.Close();
			}

			return ClassificationPlatformRoleComponent;
		}
		
		/// <summary>
		/// Unlike Save, TransactionID is sent here as input only, alongside the key of the row to
		/// delete.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEClassificationPlatformRoleComponent ClassificationPlatformRoleComponent, CConnectionTx cnnTx)
		{
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClassificationPlatformRoleComponent.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@RoleComponent_ID", ClassificationPlatformRoleComponent.RoleComponentID, SqlDbType.Int));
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
		/// Runs one delete command per element, all on the same connection-transaction, and commits
		/// once after the loop. The first failing delete stops the loop and sends control to
		/// Rollback for the whole batch. An empty collection runs no command and just commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEClassificationPlatformRoleComponents ClassificationPlatformRoleComponents, CConnectionTx cnnTx)
		{
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				foreach (CEClassificationPlatformRoleComponent e in ClassificationPlatformRoleComponents)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", e.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@RoleComponent_ID", e.RoleComponentID, SqlDbType.Int));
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
		/// Returns null when no row matches, because PopulateSingleFromDataReader returns null when
		/// the first Read finds nothing.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponent GetByPrimaryKey(int AuthUserID, int RoleComponent_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@RoleComponent_ID", RoleComponent_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		public virtual CEClassificationPlatformRoleComponents GetByForeignKey(int AuthUserID, int Role_ID, int Component_ID, int? User_Role_ID, int IsActive, enColClassificationPlatformRoleComponent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_Role_ID", User_Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsActive", IsActive, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			// The output value is read only after ExecuteSafeDataReader returns, because SQL
			// Server sends output parameters only after the result set has been consumed and the
			// reader closed.
			CEClassificationPlatformRoleComponents items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return items;
		}

		/// <summary>
		/// Takes the same filters as GetByForeignKey plus a keyword. Note that PageSize and PageNum
		/// come before the sort arguments in this signature, the reverse of GetByForeignKey, so
		/// positional callers must match that order.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponents GetSearchByForeignKey(int AuthUserID, int Role_ID, int Component_ID, int? User_Role_ID, int IsActive, string Keyword, int PageSize, int PageNum, enColClassificationPlatformRoleComponent SortColumn, bool SortAscending)
		{
			// The raw keyword goes through CUtils.ParseSQLSearchText before it is bound as the
			// VarChar @Keyword.
			string sSQLSearch = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_Role_ID", User_Role_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsActive", IsActive, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sSQLSearch, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEClassificationPlatformRoleComponents items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return items;
		}

		/// <summary>
		/// Not paged, and NumItems is left unset on the result.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponents GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		public virtual CEClassificationPlatformRoleComponents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string sSQLSearch = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sSQLSearch, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEClassificationPlatformRoleComponents items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return items;
		}

		/// <summary>
		/// TopNum is passed to the procedure to cap the result; no count is read back, so NumItems
		/// is left unset.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string sSQLSearch = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClassificationPlatformRole_Component_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sSQLSearch, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Returns null for every action.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponent PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only actions that implement IQueryAction for this entity type are executed; any other
		/// action falls through to the empty collection at the end.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponents PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEClassificationPlatformRoleComponent>)
			{
				var qa = action as IQueryAction<CEClassificationPlatformRoleComponent>;
				// SelectFrom must be set before ToSQL is called so the generated text selects from
				// this entity's DBSelectFrom.
				qa.SelectFrom = new CEClassificationPlatformRoleComponent().DBSelectFrom;
				try
				{				
					SqlCommand cmd = CDataCommon.GetNewCommand(qa.ToSQL());
					// Text rather than a procedure, because the command holds the SQL generated by
					// ToSQL.
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the ID from CDAUser.GetAdminUserID
					// replaces the caller's ID as @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
					// Each parameter keeps its own DBType, and its name must match a placeholder
					// in the ToSQL output.
					foreach (CSQLParam param in qa.Params)
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

					var items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// Here NumItems is simply the number of rows returned, so 7 rows gives 7,
					// unlike the paged reads that take a count from the database.
					items.NumItems = items.Count;
					return items;
				}
				catch (Exception ex)
				{
					// On failure the error and the generated SQL are mailed, and the exception is
					// then rethrown to the caller.
					CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qa.ToSQL(), true, null, "");
					throw;
				}
			}

			// Actions that are not queries over this entity get an empty collection, never
			// null.
			return new CEClassificationPlatformRoleComponents();
		}

		/// <summary>
		/// Returns null for every action, and the cnnTx argument is not used.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Returns null for every action, and the cnnTx argument is not used.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		
		/// <summary>
		/// Single-parameter form used as the callback by GetByPrimaryKey; it advances the reader
		/// itself.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponent PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
				
		/// <summary>
		/// With suppressRead false it reads one row and returns null if none remains. With
		/// suppressRead true the caller has already called Read, as the PopulateFromDataReader loop
		/// does. The object built is the Ext subtype, returned as the base type.
		/// </summary>
		public virtual CEClassificationPlatformRoleComponent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
				return null;

			CEClassificationPlatformRoleComponentExt item = new CEClassificationPlatformRoleComponentExt();
			// Key columns are cast to plain int; the remaining columns use nullable casts.
			item.RoleComponentID = (int)reader["RoleComponent_ID"];
			item.RoleID = (int)reader["Role_ID"];
			item.ComponentID = (int)reader["Component_ID"];
			item.UserRoleID = (int?)reader["User_Role_ID"];
			item.IsActive = (bool?)reader["Is_Active"];
			item.TransactionID = (int?)reader["Transaction_ID"];
			item.DateAdded = (DateTime?)reader["Date_Added"];
			item.DateModified = (DateTime?)reader["Date_Modified"];
			item.UpdatedBy = (int?)reader["Updated_By"];
			// The three name columns are converted with Convert.ChangeType instead of a direct
			// cast.
			item.RoleIDName = (string)Convert.ChangeType(reader["Role_ID_Name"], typeof(string));
			item.ComponentIDName = (string)Convert.ChangeType(reader["Component_ID_Name"], typeof(string));
			item.UserRoleIDName = (string)Convert.ChangeType(reader["User_Role_ID_Name"], typeof(string));
			return item;
		}
		
		public virtual CEClassificationPlatformRoleComponents PopulateFromDataReader(CSafeDataReader reader)
		{
			// When RecordsAffected is zero, an empty collection is returned before any row is
			// read, so the result is never null.
			if (reader.RecordsAffected == 0)
				return new CEClassificationPlatformRoleComponents();
			CEClassificationPlatformRoleComponents items = new CEClassificationPlatformRoleComponents();
			// Read advances the reader first, so the row is populated with suppressRead true;
			// otherwise a second Read would skip every other row.
			while (reader.Read())
				items.Add(PopulateSingleFromDataReader(reader, true));

			return items;
		}
	}
}
