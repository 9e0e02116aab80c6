/*
 * Maps editor criteria records to and from SQL Server through stored procedures named
 * gsp_EditorCriteria_*, plus one path that runs SQL text built by a query action. The write
 * methods Save and the two Delete overloads wrap their work in a CConnectionTx: they commit on
 * success, roll back and rethrow on any exception, and close it in finally. The read methods build
 * a command without a transaction and hand it to CDataCommon.ExecuteSafeDataReader. The reader is
 * then turned into entities by PopulateFromDataReader, which calls PopulateSingleFromDataReader
 * once per row. The paged reads also copy a total row count from an @NumItems output parameter
 * onto the returned collection.
 */
using System;
using Welravia.Web.Utils;
using Welravia.Library.Utils;
using Base.Business.Entities;
using System.Data.SqlClient;
using System.Data;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// All members are virtual, so a derived data-access class can replace any single procedure
	/// call or row mapping and keep the rest.
	/// </summary>
	public class CDAEditorCriteriaBase
	{
	     #region Methods (GetByPrimaryKey, GetByForeignKey, GetAll, Insert, Update, Delete, Populate Single, Populate Collection)
		/// <summary>
		/// Sends the entity's fields to gsp_EditorCriteria_Save and copies the procedure's
		/// EditorCriteria_ID and Transaction_ID back onto the same entity, which is then returned.
		/// The passed cnnTx is first run through CConnectionTx.GetConnectionTx, and the object that
		/// call returns is the one committed, rolled back and closed here.
		/// </summary>
		public virtual CEEditorCriteria Save(int AuthUserID, CEEditorCriteria EditorCriteria, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// InputOutput lets the procedure send back the row's ID. The value is read back
				// through ForceInt with 0 as its fallback argument, so a value that ForceInt
				// cannot turn into an int leaves the entity's ID at 0.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria.EditorCriteriaID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorCriteria.Name, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", EditorCriteria.Description, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorCriteria.EditorForeignTypeID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Editable", EditorCriteria.IsEditable, SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Can_Delete", EditorCriteria.CanDelete, SqlDbType.Bit));
				// Transaction_ID goes both ways, so the caller's entity carries the value the
				// procedure hands back after the save.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteria.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);
				EditorCriteria.EditorCriteriaID = CLibraryUtils.ForceInt(cmd.Parameters["@EditorCriteria_ID"].Value, 0);
				EditorCriteria.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// Commit comes only after both output values are copied, so an exception while
				// reading them still reaches the rollback in the catch.
				cnnTx.Commit();
				return EditorCriteria;
			}
			catch(Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
			
		}
		/// <summary>
		/// Removes one row through gsp_EditorCriteria_Delete, using the same commit, rollback and
		/// close pattern as Save.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorCriteria EditorCriteria, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Transaction_ID is input only here, unlike in Save, so nothing is written back to
				// the entity.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteria.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria.EditorCriteriaID, SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			}
			catch(Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		/// <summary>
		/// Deletes every item in the collection under a single connection-transaction and commits
		/// once after the loop. A failure on any item therefore rolls back the deletes already run
		/// in this call. An empty collection runs no command but still reaches Commit.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorCriterias EditorCriterias, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CEEditorCriteria EditorCriteria in EditorCriterias)
				{
					// Each item gets a fresh command, and all of them share the one cnnTx.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorCriteria.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria.EditorCriteriaID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			}
			catch(Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		/// <summary>
		/// Reads without a transaction. PopulateSingleFromDataReader reads the first row, so the
		/// result is null when the procedure returns no row.
		/// </summary>
		public virtual CEEditorCriteria GetByPrimaryKey(int AuthUserID, int EditorCriteria_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorCriteria_ID", EditorCriteria_ID, SqlDbType.Int));

			 return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}
		
		/// <summary>
		/// The int flags Is_Editable and Can_Delete are sent as SqlDbType.Int rather than Bit,
		/// leaving the procedure to interpret their values. SortColumn is an enum sent as its
		/// integer value.
		/// </summary>
		public virtual CEEditorCriterias GetByForeignKey(int AuthUserID, int EditorForeignType_ID, int Is_Editable, int Can_Delete, int FilterEditorGroupID, int FilterPermissionEditorGroupID, enColEditorCriteria SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Editable", Is_Editable, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Can_Delete", Can_Delete, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPermissionEditorGroupID", FilterPermissionEditorGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// SqlClient fills output parameters only after the data reader is closed, so @NumItems
			// is read after ExecuteSafeDataReader returns. For example, with PageSize 10 the
			// collection may hold 10 items while NumItems holds the full match count.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorCriterias EditorCriterias = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			EditorCriterias.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return EditorCriterias;
		}
		public virtual CEEditorCriterias GetSearchByForeignKey(int AuthUserID, int EditorForeignType_ID, int Is_Editable, int Can_Delete, int FilterEditorGroupID, int FilterPermissionEditorGroupID, string Keyword, int PageSize, int PageNum, enColEditorCriteria SortColumn, bool SortAscending)
		{
			string SearchText = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Editable", Is_Editable, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Can_Delete", Can_Delete, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorGroupID", FilterEditorGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPermissionEditorGroupID", FilterPermissionEditorGroupID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchText, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorCriterias EditorCriterias = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			EditorCriterias.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return EditorCriterias;
		}
		/// <summary>
		/// Unpaged read; NumItems is not set on the returned collection.
		/// </summary>
		public virtual CEEditorCriterias GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
		public virtual CEEditorCriterias GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string SearchText = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchText, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorCriterias EditorCriterias = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			EditorCriterias.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return EditorCriterias;
		}
		public virtual CEEditorCriterias GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string SearchText = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorCriteria_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchText, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		//Queries
		public virtual CEEditorCriteria PerformActionSingle(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			return null;
		}
		public virtual CEEditorCriterias PerformActionMultiple(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			if (action is Welravia.Library.Entities.IQueryAction<CEEditorCriteria>)
			{
				Welravia.Library.Entities.IQueryAction<CEEditorCriteria> q = (Welravia.Library.Entities.IQueryAction<CEEditorCriteria>)action;
				// SelectFrom must be set before ToSQL is called, and the catch calls ToSQL again
				// with the same setting.
				q.SelectFrom = new CEEditorCriteria().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(q.ToSQL());
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the admin user ID from CDAUser replaces
					// the caller's ID for this query.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", q.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					foreach(Welravia.Library.Entities.CSQLParam p in q.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
					}
					CEEditorCriterias entities = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// No count comes from the database here, so NumItems equals the rows returned;
					// for example, 7 rows give NumItems 7.
					entities.NumItems = entities.Count;
					return entities;
				}
				catch(Exception e)
				{
					// The error and the SQL text are mailed, and the exception is then rethrown
					// to the caller.
					Welravia.Web.Utils.CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + q.ToSQL(), true, null, "");
					throw;
				}
			}
			// Returned for any action that is not an IQueryAction of CEEditorCriteria.
			return new CEEditorCriterias();
		}
		// For actions that can not be performed by the middle tier or actions that need to modify multiple entities
		public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		public virtual Welravia.Library.Entities.CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		
		/// <summary>
		/// Used as the row mapper by GetByPrimaryKey; passing false makes the mapper call Read
		/// itself.
		/// </summary>
		public virtual CEEditorCriteria PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
		/// <summary>
		/// suppressRead is true when the caller has already advanced the reader, as the loop in
		/// PopulateFromDataReader does. Otherwise Read is called here, and null is returned when
		/// there is no row.
		/// </summary>
		public virtual CEEditorCriteria PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
				return null;

			// A CEEditorCriteriaExt is built so the EditorForeignTypeIDName column can be set, yet
			// it is returned through the CEEditorCriteria type.
			CEEditorCriteriaExt EditorCriteria = new CEEditorCriteriaExt();
			EditorCriteria.EditorCriteriaID = (int) reader["EditorCriteria_ID"];
			EditorCriteria.Name = (string) reader["Name"];
			EditorCriteria.Description = (string) reader["Description"];
			EditorCriteria.EditorForeignTypeID = (int) reader["EditorForeignType_ID"];
			EditorCriteria.IsEditable = (bool) reader["Is_Editable"];
			EditorCriteria.CanDelete = (bool) reader["Can_Delete"];
			EditorCriteria.TransactionID = (int?) reader["Transaction_ID"];
			EditorCriteria.DateAdded = (DateTime?) reader["Date_Added"];
			EditorCriteria.DateModified = (DateTime?) reader["Date_Modified"];
			EditorCriteria.UpdatedBy = (int?) reader["Updated_By"];
			// This column goes through Convert.ChangeType to string, unlike the direct casts used
			// for the other columns.
			EditorCriteria.EditorForeignTypeIDName = (string) Convert.ChangeType(reader["EditorForeignType_ID_Name"], typeof(string));

		  	return EditorCriteria;
		}
		/// <summary>
		/// When the reader reports RecordsAffected of 0, an empty collection is returned without
		/// reading. Otherwise every row is read and mapped in order.
		/// </summary>
		public virtual CEEditorCriterias PopulateFromDataReader(CSafeDataReader reader)
		{ 
			if (reader.RecordsAffected == 0)
				return new CEEditorCriterias();

			CEEditorCriterias EditorCriterias = new CEEditorCriterias();
			while (reader.Read())
			{
				// Passing true keeps the mapper from calling Read again, which would skip every
				// other row.
				EditorCriterias.Add(PopulateSingleFromDataReader(reader, true));
			}
			return EditorCriterias;
		}
		
		 #endregion Methods (GetByPrimaryKey, GetByForeignKey, GetAll, Insert, Update, Delete, Populate Single, Populate Collection)
	}
}
