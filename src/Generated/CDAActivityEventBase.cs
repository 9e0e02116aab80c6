/*
 * Moves CEActivityEvent entities, keyed by an activity ID and an event ID, to and from SQL Server
 * through named stored procedures. Save and both Delete overloads take a CConnectionTx, resolve it
 * through GetConnectionTx, run their commands, then commit, or roll back and rethrow on failure,
 * and close it in a finally block. Read methods send the caller's ID as @Auth_User_ID and pass the
 * command and a populate method to ExecuteSafeDataReader, which returns the built entity or
 * collection. Paged and search reads copy the output @NumItems into the collection after
 * ExecuteSafeDataReader returns. PerformActionMultiple instead runs SQL text produced by a query
 * action.
 */
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Base.Data.DataAccess.Generated
{
	///<summary>
	///Class to handle all low level database access for CEActivityEvent entities.
	///</summary>
	public class CDAActivityEventBase
	{

		///<summary>
		///Saves a CEActivityEvent.
		///</summary>
		public virtual CEActivityEvent Save(int AuthUserID, CEActivityEvent ActivityEvent, CConnectionTx cnnTx)
		{
			// The passed connection is replaced by whatever GetConnectionTx returns, so the
			// Commit, Rollback and Close below act on that returned object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", ActivityEvent.ActivityID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", ActivityEvent.EventID, System.Data.SqlDbType.Int));
				// InputOutput lets the entity's current TransactionID go in and the procedure's
				// value come back in the same parameter.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ActivityEvent.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// The output value is read back onto the entity, with 0 given to ForceInt as the
				// default.
				ActivityEvent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit comes only after the output parameter has been read, so a failure in
				// either step still reaches the rollback below.
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				// The rollback runs before the exception is rethrown, and the finally block closes
				// the connection on both paths.
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
			// The same instance that was passed in is returned, now carrying the TransactionID
			// from the procedure.
			return ActivityEvent;
		}

		///<summary>
		///Deletes a CEActivityEvent.
		///</summary>
		public virtual void Delete(int AuthUserID, CEActivityEvent ActivityEvent, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_Delete", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				// Delete sends the entity's TransactionID along with the activity and event key
				// pair.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ActivityEvent.TransactionID, System.Data.SqlDbType.Int));

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", ActivityEvent.ActivityID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", ActivityEvent.EventID, System.Data.SqlDbType.Int));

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

		///<summary>
		///Deletes a CEActivityEvent collection.
		///</summary>
		public virtual void Delete(int AuthUserID, CEActivityEvents ActivityEvents, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				// One command runs per item on the same connection, and Commit follows only after
				// the loop, so a failure on any item rolls back through the catch. An empty
				// collection runs no command but still commits.
				foreach (CEActivityEvent activityEvent in ActivityEvents)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_Delete", cnnTx);

					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", activityEvent.TransactionID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", activityEvent.ActivityID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", activityEvent.EventID, System.Data.SqlDbType.Int));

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

		///<summary>
		///Gets a single CEActivityEvent based on its primary key.
		///</summary>
		public virtual CEActivityEvent GetByPrimaryKey(int AuthUserID, int Activity_ID, int Event_ID)
		{
			// No connection is passed, so this read does not join any caller's transaction.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, System.Data.SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEActivityEvent>(cmd, this.PopulateSingleFromDataReader);
		}

		///<summary>
		///Gets CEActivityEvent collection based on its foreign key.
		///</summary>
		public virtual CEActivityEvents GetByForeignKey(int AuthUserID, int Activity_ID, int Event_ID, enColActivityEvent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, System.Data.SqlDbType.Int));


			// The sort column enum is sent as its integer value.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// @NumItems starts at 0 and holds whatever count the procedure writes back, which is
			// copied to the collection after the read.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));

			CEActivityEvents ActivityEvents = CDataCommon.ExecuteSafeDataReader<CEActivityEvents>(cmd, this.PopulateFromDataReader);

			ActivityEvents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return ActivityEvents;
		}

		///<summary>
		///Gets CEActivityEvent collection by a seach query based on its foreign key.
		///</summary>
		public virtual CEActivityEvents GetSearchByForeignKey(int AuthUserID, int Activity_ID, int Event_ID, string Keyword, int PageSize, int PageNum, enColActivityEvent SortColumn, bool SortAscending)
		{
			// The keyword goes through ParseSQLSearchText before being sent. This method takes
			// Keyword, PageSize and PageNum before SortColumn, unlike GetByForeignKey, so
			// positional callers must follow this order.
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_GetSearchByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Event_ID", Event_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));

			CEActivityEvents ActivityEvents = CDataCommon.ExecuteSafeDataReader<CEActivityEvents>(cmd, this.PopulateFromDataReader);

			ActivityEvents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return ActivityEvents;
		}

		///<summary>
		///Gets all CEActivityEvent entities that the user has permissions towards.
		///</summary>
		public virtual CEActivityEvents GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_GetAll");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));

			// Unlike the paged reads, GetAll leaves NumItems unset.
			return CDataCommon.ExecuteSafeDataReader<CEActivityEvents>(cmd, this.PopulateFromDataReader);
		}

		///<summary>
		///Gets a collection of CEActivityEvent based on a keyword search query.
		///</summary>
		public virtual CEActivityEvents GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_GetSearch");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, ParameterDirection.InputOutput));

			CEActivityEvents ActivityEvents = CDataCommon.ExecuteSafeDataReader<CEActivityEvents>(cmd, this.PopulateFromDataReader);

			ActivityEvents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return ActivityEvents;
		}

		///<summary>
		///Gets the top number of CEActivityEvent collection based on a keyword seach query.
		///</summary>
		public virtual CEActivityEvents GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Activity_Event_GetSearchTop");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

			// No @NumItems parameter is sent here, so the returned collection's NumItems is not
			// set from the database.
			return CDataCommon.ExecuteSafeDataReader<CEActivityEvents>(cmd, this.PopulateFromDataReader);
		}

		public virtual CEActivityEvent PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only an IQueryAction&lt;CEActivityEvent&gt; is run; any other action gets an empty
		/// collection rather than null.
		/// </summary>
		public virtual CEActivityEvents PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEActivityEvent>)
			{
				IQueryAction<CEActivityEvent> qa = ((IQueryAction<CEActivityEvent>)action);
				// SelectFrom is set from a new entity's DBSelectFrom before ToSQL is called, so
				// the generated text selects from this entity's source.
				qa.SelectFrom = new CEActivityEvent().DBSelectFrom;

				try
				{
					//execute query
					SqlCommand cmd = CDataCommon.GetNewCommand(qa.ToSQL());
					// The action's SQL runs as text, not as a procedure. If IgnoreUserPermission
					// is set, @Auth_User_ID gets the admin user ID from CDAUser instead of the
					// caller's.
					cmd.CommandType = System.Data.CommandType.Text;

					//add in parameters
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
					// Each CSQLParam is added with its own name, value and type, so the names must
					// match the placeholders in the text ToSQL produced.
					foreach (CSQLParam p in qa.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
					}

					CEActivityEvents ActivityEvents = CDataCommon.ExecuteSafeDataReader<CEActivityEvents>(cmd, this.PopulateFromDataReader);
					// NumItems is just the row count returned, since no paging count comes back
					// from dynamic SQL.
					ActivityEvents.NumItems = ActivityEvents.Count;
					return ActivityEvents;
				}
				catch (Exception e)
				{
					// A failed query is reported by email with the exception and the SQL text, and
					// is then thrown again to the caller.
					CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + qa.ToSQL(), true, null, "");
					throw;
				}
			}

			return new CEActivityEvents();
		}

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		///<summary>
		///Populates a single CEActivityEvent entity from a safe data reader
		///</summary>
		public virtual CEActivityEvent PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			// Passing false makes the overload call Read itself, so this form returns null when
			// the reader has no row.
			return PopulateSingleFromDataReader(reader, false);
		}
		/// <summary>
		/// With suppressRead true the caller has already advanced the reader, as
		/// PopulateFromDataReader does in its loop.
		/// </summary>
		public virtual CEActivityEvent PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// For example, a single-row lookup with suppressRead false and an empty result gets
			// false from Read and returns null; with suppressRead true the current row is used
			// without calling Read.
			if (!suppressRead && !reader.Read())
			{
				return null;
			}

			// A CEActivityEventExt is built and returned through the CEActivityEvent return type.
			CEActivityEventExt activityEvent = new CEActivityEventExt();

			// Key columns are cast to plain int, so a null in Activity_ID or Event_ID makes the
			// cast throw; the other columns are cast to nullable types.
			activityEvent.ActivityID = (int)reader["Activity_ID"];
			activityEvent.EventID = (int)reader["Event_ID"];
			activityEvent.ActivityID = (int)reader["Activity_ID"];
			activityEvent.EventID = (int)reader["Event_ID"];
			activityEvent.TransactionID = (int?)reader["Transaction_ID"];
			activityEvent.DateAdded = (DateTime?)reader["Date_Added"];
			activityEvent.DateModified = (DateTime?)reader["Date_Modified"];
			activityEvent.UpdatedBy = (int?)reader["Updated_By"];
			// The two name columns go through Convert.ChangeType to string rather than a direct
			// cast.
			activityEvent.ActivityIDName = (string)Convert.ChangeType(reader["Activity_ID_Name"], typeof(System.String));
			activityEvent.EventIDName = (string)Convert.ChangeType(reader["Event_ID_Name"], typeof(System.String));


			return activityEvent;
		}

		///<summary>
		///Populates a CEActivityEvent collection from a safe data reader
		///</summary>	
		public virtual CEActivityEvents PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero affected records, an empty collection is returned
			// without calling Read.
			if (reader.RecordsAffected == 0)
			{
				return new CEActivityEvents();
			}
			CEActivityEvents activityEvents = new CEActivityEvents();
	
			// Each loop pass advances the reader once and then populates with suppressRead true,
			// so no row is skipped or read twice.
			while (reader.Read())
			{
				activityEvents.Add(this.PopulateSingleFromDataReader(reader, true));
			}
			return activityEvents;
		}

	}
}
