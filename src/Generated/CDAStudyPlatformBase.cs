/*
 * Maps study-platform entities to SQL Server stored procedures and back. Saves and deletes run on
 * a connection-transaction object that is committed on success, rolled back on an exception and
 * closed in a finally block. Reads build a command without a transaction and pass the reader to
 * the populate methods. Paged and search reads take the row total from an @NumItems output
 * parameter after the reader call returns. PerformActionMultiple runs SQL text built by a query
 * action, and the collection populate method calls the single-row one with its own read
 * suppressed.
 */
#pragma warning disable CS1591

namespace Base.Data.DataAccess.Generated
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using Base.Business.Entities;
	using Base.Business.Entities.Generated;
	using Welravia.Library;
	using Welravia.Library.Entities;
	using Welravia.Library.Utils;
	using Welravia.Web.Utils;

	/// <summary>
	/// Every member is public and virtual, so a derived class can replace any of them and keep the
	/// rest.
	/// </summary>
	public class CDAStudyPlatformBase
	{
		#region Methods :

		/// <summary>
		/// Returns the same instance it was given, with TransactionID replaced by the value the
		/// procedure hands back. Commit and Close are called here on whatever object
		/// GetConnectionTx returns, so the transaction ends inside this call.
		/// </summary>
		public virtual CEStudyPlatform Save(int AuthUserID, CEStudyPlatform StudyPlatform, CConnectionTx cnnTx)
		{
			// Checks if a CCConnectionTx object exists, if not, then creates it and the associated connection and transaction objects.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_Save", cnnTx);

				// Input Params
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyPlatform.StudyID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", StudyPlatform.PlatformID, SqlDbType.Int));
                // InputOutput lets the procedure both read the current transaction id and
                // overwrite it.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyPlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				// Execute Command
                CDataCommon.ExecuteNonQuery(cmd);
                // ForceInt turns the output value into an int before it is stored back on the
                // entity.
                StudyPlatform.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

				// Commit the transaction
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				// Catch any errors and rollback
				cnnTx.Rollback();
				// The rollback has already run at this point, so the caller gets the exception
				// with no partial write left in the transaction.
				throw e;
			}
			finally
			{
				// Close the connection / transaction.
				cnnTx.Close();
			}

			// Reached only when the try block finished, so the returned entity always carries the
			// id read back from the procedure.
			return StudyPlatform;
		}

		/// <summary>
		/// Single-row delete keyed by Study_ID and Platform_ID. Unlike Save, the transaction id is
		/// sent as plain input and nothing is read back.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEStudyPlatform StudyPlatform, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_Delete", cnnTx);

				// Input Params
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyPlatform.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyPlatform.StudyID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", StudyPlatform.PlatformID, SqlDbType.Int));

				// Execute the command.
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
		/// All deletes share one transaction, and Commit runs only after the loop. If three items
		/// are passed and the second delete throws, the first is rolled back and the third is never
		/// sent. An empty collection sends no command but still commits and closes.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEStudyPlatforms StudyPlatforms, CConnectionTx cnnTx)
		{
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
                foreach (CEStudyPlatform l_CEStudyPlatform in StudyPlatforms)
				{
					// A new command is built for each item, so parameters never carry over between
					// rows.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_Delete", cnnTx);

					// Input Params
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", l_CEStudyPlatform.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", l_CEStudyPlatform.StudyID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", l_CEStudyPlatform.PlatformID, SqlDbType.Int));

					// Execute the command.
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
		/// Runs outside any transaction. The one-argument populate method advances the reader once
		/// and returns null when the procedure yields no row.
		/// </summary>
		public virtual CEStudyPlatform GetByPrimaryKey(int AuthUserID, int Study_ID, int Platform_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEStudyPlatform>(cmd, PopulateSingleFromDataReader);
		}

		/// <summary>
		/// Parameter order is sort, then page size and number. GetSearchByForeignKey takes the same
		/// values with paging before sorting, so positional callers must match each signature.
		/// </summary>
		public virtual CEStudyPlatforms GetByForeignKey(int AuthUserID, int Study_ID, int Platform_ID, String FilterID, enColStudyPlatform SortColumn, Boolean SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Seeded with 0 as InputOutput so the procedure can write the total row count back
			// into it.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStudyPlatforms StudyPlatforms = CDataCommon.ExecuteSafeDataReader<CEStudyPlatforms>(cmd, PopulateFromDataReader);
			// Read only after ExecuteSafeDataReader returns. NumItems is what the procedure
			// reports, not the number of items in the returned collection.
			StudyPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return StudyPlatforms;
		}

		public virtual CEStudyPlatforms GetSearchByForeignKey(int AuthUserID, int Study_ID, int Platform_ID, String FilterID, String Keyword, int PageSize, int PageNum, enColStudyPlatform SortColumn, Boolean SortAscending)
		{
			// The raw keyword passes through ParseSQLSearchText, and only the result is sent to
			// the procedure.
			string searchStr = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchStr, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStudyPlatforms StudyPlatforms = CDataCommon.ExecuteSafeDataReader<CEStudyPlatforms>(cmd, PopulateFromDataReader);
			StudyPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return StudyPlatforms;
		}

		public virtual CEStudyPlatforms GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEStudyPlatforms>(cmd, PopulateFromDataReader);
		}

		public virtual CEStudyPlatforms GetSearch(int AuthUserID, String Keyword, int PageSize, int PageNum)
		{
			string searchStr = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchStr, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStudyPlatforms StudyPlatforms = CDataCommon.ExecuteSafeDataReader<CEStudyPlatforms>(cmd, PopulateFromDataReader);
			StudyPlatforms.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return StudyPlatforms;
		}

		/// <summary>
		/// TopNum goes to the procedure. Like GetAll, this method reads no row total back.
		/// </summary>
		public virtual CEStudyPlatforms GetSearchTop(int AuthUserID, String Keyword, int TopNum)
		{
			string searchStr = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Study_Platform_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchStr, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEStudyPlatforms>(cmd, PopulateFromDataReader);
		}
		#endregion

		#region Service Action Methods : 

		public virtual CEStudyPlatform PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			
			return null;
		}

		/// <summary>
		/// Only actions implementing IQueryAction of this entity type run SQL. Any other action
		/// gets an empty collection.
		/// </summary>
		public virtual CEStudyPlatforms PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEStudyPlatform>)
			{
				IQueryAction<CEStudyPlatform> queryAction = (IQueryAction<CEStudyPlatform>)action;
				// SelectFrom is set before ToSQL is called, so the generated text selects from
				// this entity's source.
				queryAction.SelectFrom = new CEStudyPlatform().DBSelectFrom;
				
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// Text, because the command holds the SQL produced by ToSQL rather than a
					// procedure name.
					cmd.CommandType = System.Data.CommandType.Text;

					// When the action ignores user permission, the admin user id from CDAUser is
					// sent in place of the caller's id.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
					foreach (var param in queryAction.Params)
					{
						// Each query parameter is added with its own name, value and database
						// type, in the order the action lists them.
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}

					CEStudyPlatforms StudyPlatforms = CDataCommon.ExecuteSafeDataReader<CEStudyPlatforms>(cmd, PopulateFromDataReader);
					// Here NumItems is simply the count of rows read, since no output parameter
					// reports a total.
					StudyPlatforms.NumItems = StudyPlatforms.Count;

					return StudyPlatforms;
				}
				catch (Exception e)
				{
					// A failed query is reported by e-mail with the exception and the generated
					// SQL, and is then rethrown to the caller.
					CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + queryAction.ToSQL(), true);
					throw;
				}
			}

			// Actions that are not query actions of this entity type fall through to an empty
			// collection.
			return new CEStudyPlatforms();
		}

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			return null;
		}
		#endregion

		#region Populate Methods : 

		/// <summary>
		/// Passes false so the method performs the Read itself. This is the form handed to
		/// ExecuteSafeDataReader for single-row lookups.
		/// </summary>
		public virtual CEStudyPlatform PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEStudyPlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// With suppressRead false, an empty reader yields null. With true, the caller has
			// already positioned the reader on a row.
			if (!suppressRead && !reader.Read())
				return null;

            // The object built is a CEStudyPlatformExt, returned through the base entity type.
            CEStudyPlatform l_CEStudyPlatform = new CEStudyPlatformExt();
			l_CEStudyPlatform.StudyID = (int)reader["Study_ID"];
            l_CEStudyPlatform.PlatformID = (int)reader["Platform_ID"];
			l_CEStudyPlatform.StudyID = (int)reader["Study_ID"];
            l_CEStudyPlatform.PlatformID = (int)reader["Platform_ID"];
			// Transaction_ID, the dates and Updated_By are cast to nullable types, while the key
			// columns are cast to plain int.
			l_CEStudyPlatform.TransactionID = (int?)reader["Transaction_ID"];
			l_CEStudyPlatform.DateAdded = (DateTime?)reader["Date_Added"];
			l_CEStudyPlatform.DateModified = (DateTime?)reader["Date_Modified"];
			l_CEStudyPlatform.UpdatedBy = (int?)reader["Updated_By"];
            // Convert.ChangeType converts the display columns from whatever type the reader
            // returns into int or string.
            l_CEStudyPlatform.PlatformDisplayOrder = (int)Convert.ChangeType(reader["Platform_Display_Order"], typeof(int));
			l_CEStudyPlatform.PlatformLabelName = (string)Convert.ChangeType(reader["Platform_Label_Name"], typeof(string));
			l_CEStudyPlatform.StudyIDName = (string)Convert.ChangeType(reader["Study_ID_Name"], typeof(string));
			l_CEStudyPlatform.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));

			return l_CEStudyPlatform;
		}

		/// <summary>
		/// A reader that reports zero records affected gives an empty collection without reading.
		/// Otherwise every row is read in turn.
		/// </summary>
		public virtual CEStudyPlatforms PopulateFromDataReader(CSafeDataReader reader)
		{
			if (reader.RecordsAffected == 0)
				return new CEStudyPlatforms();

			CEStudyPlatforms l_CEStudyPlatforms = new CEStudyPlatforms();

			while (reader.Read())
			{
                // Passes true because the while condition has already advanced the reader to this
                // row.
                l_CEStudyPlatforms.Add(PopulateSingleFromDataReader(reader, true));
			}
			return l_CEStudyPlatforms;
		}
		#endregion
	}
}
#pragma warning restore CS1591
