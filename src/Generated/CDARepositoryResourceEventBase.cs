using System;
using System.Net.Mail;
using System.Data;
using System.Data.SqlClient;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
	public class CDARepositoryResourceEventBase
	{
		/// <summary>
		/// Save the RepositoryResourceEvent
		/// </summary>
		/// <param name="AuthUserID">Auth User Perfroming Action</param>
		/// <param name="RepositoryResourceEvent">Object to Save</param>
		/// <param name="cnnTx">connection to use</param>
		/// <returns> saved instance of object</returns>
		public virtual CERepositoryResourceEvent Save(int AuthUserID, CERepositoryResourceEvent RepositoryResourceEvent, CConnectionTx cnnTx)
		{
			// GetConnectionTx gives the connection and transaction to use from the one passed in;
			// the method commits and closes it, so the caller should not expect it to stay open
			// after this returns.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceEvent.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", RepositoryResourceEvent.EventID, SqlDbType.Int));
				// Transaction_ID is sent in and read back, so the stored procedure can set a new
				// value that is copied onto the entity.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceEvent.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// If the procedure leaves Transaction_ID as database null, ForceInt stores 0 on
				// the entity.
				RepositoryResourceEvent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit comes only after the output parameter has been read, so a failure in
				// reading it also rolls the save back.
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				// On any failure the work is rolled back before the exception is passed on, and
				// the finally block closes the connection in both cases.
				cnnTx.Rollback();
				// Throwing the caught variable resets the stack trace to this line.
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}

			return RepositoryResourceEvent;
		}


		/// <summary>
		/// Delete the Record
		/// </summary>
		/// <param name="AuthUserID">Performing user id</param>
		/// <param name="RepositoryResourceEvent">CERepositoryResourceEvent object to delete</param>
		/// <param name="cnnTx">Connection to use</param>
		/// <returns>Nothing</returns>
		public virtual void Delete(int AuthUserID, CERepositoryResourceEvent RepositoryResourceEvent, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_Delete", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceEvent.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceEvent.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", RepositoryResourceEvent.EventID, SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(cmd);

				cnnTx.Commit();
			}
			catch (Exception e)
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
		/// Delete the Records
		/// </summary>
		/// <param name="AuthUserID">Performing user id</param>
		/// <param name="RepositoryResourceEvents">CERepositoryResourceEvent objects to delete</param>
		/// <param name="cnnTx">Connection to use</param>
		/// <returns>Nothing</returns>
		public virtual void Delete(int AuthUserID, CERepositoryResourceEvents RepositoryResourceEvents, CConnectionTx cnnTx)
		{
			// All deletes in the collection share one connection and one transaction: they are
			// committed together after the loop, and a failure on any item rolls back the ones
			// before it. An empty collection just commits with nothing done.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CERepositoryResourceEvent RepositoryResourceEvent in RepositoryResourceEvents)
				{

					// A new command is built for each item so parameters from the previous delete
					// are not carried over.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_Delete", cnnTx);

					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceEvent.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceEvent.ResourceID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", RepositoryResourceEvent.EventID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmd);
				}

				cnnTx.Commit();
			}
			catch (Exception e)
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
		/// Get By Primary Key
		/// </summary>
		public virtual CERepositoryResourceEvent GetByPrimaryKey(int AuthUserID, int Resource_ID, int Event_ID)
		{
			// Reads run outside any transaction; the call takes no connection argument.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));

			// The single populate returns null when no row comes back, so a missing key gives null
			// rather than an exception.
			CERepositoryResourceEvent RepositoryResourceEvent = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceEvent>(cmd, PopulateSingleFromDataReader);

			return RepositoryResourceEvent;
		}


		/// <summary>
		/// Get By Foreign Key
		/// </summary>
		public virtual CERepositoryResourceEvents GetByForeignKey(int AuthUserID, int Resource_ID, int Event_ID, int DocumentType_ID, string Search, int CanAdmin, enColRepositoryResourceEvent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@CanAdmin", CanAdmin, SqlDbType.Int));
			// The sort column enum is sent as its integer value, so the enum order must match the
			// column numbering the procedure uses.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// NumItems starts at 0 and is filled by the procedure with the total number of
			// matches, which can be larger than the page returned.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryResourceEvents rts = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceEvents>(cmd, PopulateFromDataReader);
			// The output value is read only after the reader has run, because SqlClient fills
			// output parameters once the results are consumed; a null becomes 0.
			rts.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return rts;
		}

		/// <summary>
		/// Get the search results by foreign key
		/// </summary>
		/// <param name="AuthUserID">ID of Authenticated User</param>
		/// <param name="Resource_ID">Resource_ID Value</param>
		/// <param name="Event_ID">Event_ID Value</param>
		/// <param name="Keyword">CERepositoryResourceEvent search string</param>
		/// <param name="PageSize">Number of Records to Return</param>
		/// <param name="PageNum">Number of the page being viewed, starting with 1</param>
		/// <param name="SortColumn">enColRepositoryResourceEvent indicating the column to sort by</param>
		/// <param name="SortAscending">boolean indicates sort ascending</param>
		/// <returns>The matching CERepositoryResourceEvents.</returns>
		public virtual CERepositoryResourceEvents GetSearchByForeignKey(int AuthUserID, int Resource_ID, int Event_ID, int DocumentType_ID, string Search, int CanAdmin, string Keyword, int PageSize, int PageNum, enColRepositoryResourceEvent SortColumn, bool SortAscending)
		{
			// The keyword is passed through ParseSQLSearchText before it is sent, and the parsed
			// text, not the raw input, goes to the procedure.
			string KeywordParsed = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_GetSearchByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@CanAdmin", CanAdmin, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", KeywordParsed, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			// PageNum counts from 1 as stated in the summary; for example PageSize 20 with PageNum
			// 3 asks for matches 41 to 60.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryResourceEvents rts = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceEvents>(cmd, PopulateFromDataReader);
			rts.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return rts;
		}


		/// <summary>
		/// Return all entities
		/// </summary>
		/// <param name="AuthUserID">Authenticated User ID</param>
		/// <returns>All CERepositoryResourceEvents.</returns>
		public virtual CERepositoryResourceEvents GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceEvents>(cmd, PopulateFromDataReader);
		}


		/// <summary>
		/// Get the search results
		/// </summary>
		/// <param name="AuthUserID">ID of Authenticated User</param>
		/// <param name="Keyword">CERepositoryResourceEvent search string</param>
		/// <param name="PageSize">Number of Records to Return</param>
		/// <param name="PageNum">Number of the page being viewed, starting with 1</param>
		/// <returns>The matching CERepositoryResourceEvents.</returns>
		public virtual CERepositoryResourceEvents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// The keyword is parsed the same way as in the foreign-key search so both searches
			// treat input alike.
			string KeywordParsed = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", KeywordParsed, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryResourceEvents rts = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceEvents>(cmd, PopulateFromDataReader);
			rts.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return rts;
		}


		/// <summary>
		/// Get the top n search results
		/// </summary>
		/// <param name="AuthUserID">ID of Authenticated User</param>
		/// <param name="Keyword">CERepositoryResourceEvent search string</param>
		/// <param name="TopNum">Number of Records to Return</param>
		/// <returns>The matching CERepositoryResourceEvents.</returns>
		public virtual CERepositoryResourceEvents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string KeywordParsed = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Event_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", KeywordParsed, SqlDbType.VarChar));
			// TopNum limits the rows returned; no NumItems output is requested, so the
			// collection's NumItems is left at whatever the new collection starts with.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceEvents>(cmd, PopulateFromDataReader);
		}


		/// <summary>
		/// Perform a service action and return a single object
		/// </summary>
		/// <param name="AuthUserID">Authenticated User ID</param>
		/// <param name="action">The Service Action</param>
		/// <returns>null in this base class.</returns>
		public virtual CERepositoryResourceEvent PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			// The base class performs no single-object actions; a subclass overrides this to
			// support them.
			return null;
		}


		/// <summary>
		/// Perform a service action and return a multiple objects
		/// </summary>
		/// <param name="AuthUserID">Authenticated User ID</param>
		/// <param name="action">The Service Action</param>
		/// <returns>CERepositoryResourceEvents built from the query.</returns>
		public virtual CERepositoryResourceEvents PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Only query actions typed to this entity are run here; any other action gives an
			// empty collection rather than null, so callers can iterate the result.
			if (action is IQueryAction<CERepositoryResourceEvent>)
			{
				var rb = (IQueryAction<CERepositoryResourceEvent>)action;
				// The select clause is taken from a fresh entity so that the generated SQL reads
				// the columns that PopulateSingleFromDataReader expects by name.
				rb.SelectFrom = new CERepositoryResourceEvent().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(rb.ToSQL());
					// The command text is SQL produced by the action, not a stored procedure name,
					// so the command type must be switched to text before it runs.
					cmd.CommandType = CommandType.Text;
					// When the action asks to ignore user permissions, the admin user's ID is sent
					// in place of the caller's, so the query runs with admin visibility.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", rb.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					foreach (var param in rb.Params) cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

					CERepositoryResourceEvents rts = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceEvents>(cmd, PopulateFromDataReader);
					// NumItems is the count of rows returned, not a total across pages, because a
					// built query has no NumItems output parameter.
					rts.NumItems = rts.Count;
					return rts;
				}
				catch (Exception ex)
				{
					// The exception is rethrown after the mail is sent, so a broken query does not
					// look the same to the caller as one with no matches.
					CUtils.SendEmail("sql-alerts@dev.example", "sql-alerts@dev.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + rb.ToSQL(), true, null, "");
					throw;
				}
			}

			return new CERepositoryResourceEvents();
		}


		/// <summary>
		/// Perform a Service Action that requires coordination with other tables
		/// </summary>
		/// <param name="AuthUserID">Authenticated User ID</param>
		/// <param name="action">The Service Action</param>
		/// <returns>null in this base class.</returns>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}


		/// <summary>
		/// Perform a Service Action that requires coordination with other tables
		/// </summary>
		/// <param name="AuthUserID">Authenticated User ID</param>
		/// <param name="action">The Service Action</param>
		/// <returns>null in this base class.</returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}


		/// <summary>
		/// Populate a CERepositoryResourceEvent from a SafeDataReader
		/// </summary>
		/// <param name="reader">CSafeDataReader to use</param>
		/// <returns>CERepositoryResourceEvent</returns>
		public virtual CERepositoryResourceEvent PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// Populate a CERepositoryResourceEvent from a SafeDataReader
		/// </summary>
		/// <param name="reader">CSafeDataReader to use</param>
		/// <param name="suppressRead">Should we suppress reading? e.g. If already done.</param>
		/// <returns>CERepositoryResourceEvent</returns>
		public virtual CERepositoryResourceEvent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			return PopulateSingleFromDataReader(reader, suppressRead, null);
		}

		/// <summary>
		/// Populate a CERepositoryResourceEvent from a Sql Query
		/// </summary>
		/// <param name="reader">CSafeDataReader to use</param>
		/// <param name="suppressRead">Should we suppress reading? e.g. If already done.</param>
		/// <param name="RepositoryResourceEvent">Calling Object</param>
		/// <returns>The populated CERepositoryResourceEvent, or null if there is no row.</returns>
		public virtual CERepositoryResourceEvent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CERepositoryResourceEvent RepositoryResourceEvent)
		{
			// With suppressRead true the caller has already advanced the reader and this row must
			// be read as it stands; calling Read again here would skip a row.
			if (!suppressRead)
			{
				if (!reader.Read())
					return null;
			}

			// A new instance is created only when the caller passes none; the extended entity type
			// is used so the joined display columns below have somewhere to go.
			if (RepositoryResourceEvent == null)
				RepositoryResourceEvent = new CERepositoryResourceEventExt();


			RepositoryResourceEvent.ResourceID = (System.Int32)reader["Resource_ID"];
			RepositoryResourceEvent.EventID = (System.Int32)reader["Event_ID"];
			RepositoryResourceEvent.ResourceID = (System.Int32)reader["Resource_ID"];
			RepositoryResourceEvent.EventID = (System.Int32)reader["Event_ID"];
			// Nullable casts apply only to the audit columns, so Resource_ID and Event_ID must
			// never be null in the result set.
			RepositoryResourceEvent.TransactionID = (System.Int32?)reader["Transaction_ID"];
			RepositoryResourceEvent.DateAdded = (System.DateTime?)reader["Date_Added"];
			RepositoryResourceEvent.DateModified = (System.DateTime?)reader["Date_Modified"];
			RepositoryResourceEvent.UpdatedBy = (System.Int32?)reader["Updated_By"];
			// The joined columns go through Convert.ChangeType while the table columns are cast
			// directly; a database null in one of these columns makes the conversion throw rather
			// than yield null or zero.
			RepositoryResourceEvent.ResourceDocumentTypeID = (int)Convert.ChangeType(reader["Resource_Document_Type_ID"], typeof(int));
			RepositoryResourceEvent.RepositoryResourceFileID = (int)Convert.ChangeType(reader["RepositoryResource_File_ID"], typeof(int));
			RepositoryResourceEvent.RepositoryResourceFileDisplayName = (string)Convert.ChangeType(reader["RepositoryResource_File_DisplayName"], typeof(string));
			RepositoryResourceEvent.RepositoryResourceFileExtension = (string)Convert.ChangeType(reader["RepositoryResource_File_Extension"], typeof(string));
			RepositoryResourceEvent.ResourceIDName = (string)Convert.ChangeType(reader["Resource_ID_Name"], typeof(string));
			RepositoryResourceEvent.EventIDName = (string)Convert.ChangeType(reader["Event_ID_Name"], typeof(string));
			return RepositoryResourceEvent;
		}


		
		/// <summary>
		/// Populate a CERepositoryResourceEvent collection from a Sql Query
		/// </summary>
		/// <param name="reader">CSafeDataReader to use</param>
		/// <returns>CERepositoryResourceEvents</returns>
		public virtual CERepositoryResourceEvents PopulateFromDataReader(CSafeDataReader reader)
		{
			// A RecordsAffected of 0 returns an empty collection without reading any rows; for
			// plain selects a data reader normally reports -1, so reading only goes ahead when the
			// value differs from 0.
			if (reader.RecordsAffected == 0)
				return new CERepositoryResourceEvents();

			CERepositoryResourceEvents rts = new CERepositoryResourceEvents();
			while (reader.Read())
				rts.Add(PopulateSingleFromDataReader(reader, suppressRead: true));

			return rts;
		}
	}
}
