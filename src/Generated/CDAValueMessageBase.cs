using System;
using System.Data.SqlClient;

using Base.Business.Entities;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Data access for ValueMessage rows. Every call goes through a stored procedure, except
	/// PerformActionMultiple, which runs SQL text built by the query action. All members are
	/// virtual so a derived class can replace single steps.
	/// </summary>
	public class CDAValueMessageBase
	{
		/// <summary>
		/// Save
		/// Saves/Updates a ValueMessage
		/// @param int AuthUserID
		/// @param CEValueMessage ValueMessage:  
		/// 		obj.ValueMessageID: int OUT
		/// @param CConnectionTx cnnTx (OPTIONAL)
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="ValueMessage"></param>
		/// <param name="cnnTx"></param>
		/// <returns>CEValueMessage</returns>
		public virtual CEValueMessage Save(int AuthUserID, CEValueMessage ValueMessage, CConnectionTx cnnTx)
		{
			// The rest of the method uses only the object returned here for Commit, Rollback and
			// Close. Anything the caller does with its own reference happens outside this method's
			// control.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{	
				// setup sql command objects
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Save", cnnTx);

				// Setup parameters for SP
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				// This is InputOutput so the procedure receives the current ID and can write back
				// the ID of a newly inserted row. An existing ID is passed in so the procedure can
				// update that row.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage.ValueMessageID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ValueMessage.Name, System.Data.SqlDbType.NVarChar));
				// This is also InputOutput, so the procedure can replace the transaction ID it was
				// given. The value is copied back onto the entity after the call.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessage.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

				// execute command
				CDataCommon.ExecuteNonQuery(cmd);

				// retrieve reference to the OUT paramters that the SP sets if the object is new
				ValueMessage.ValueMessageID = CLibraryUtils.ForceInt(cmd.Parameters["@ValueMessage_ID"].Value, 0);
				// ForceInt turns a null or non-numeric output into 0, so a missing value reads as
				// 0 rather than throwing.
				ValueMessage.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// The output values are copied onto the entity before the commit. If the commit
				// fails, the catch still rolls back, and the caller gets the exception instead of
				// the entity.
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				// This undoes whatever the procedure wrote, then rethrows so the caller sees the
				// failure.
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				// Close runs on both success and failure, after either Commit or Rollback.
				cnnTx.Close();
			}

			// This is the same instance that was passed in, now carrying any IDs the procedure
			// set.
			return ValueMessage;
		}
			

		/// <summary>
		/// Delete
		/// Deletes a ValueMessage object 
		/// </summary>
		/// <param name="authUserID"></param>
		/// <param name="ValueMessage"></param>
		/// <param name="cnnTx"></param>
		public virtual void Delete(int AuthUserID, CEValueMessage ValueMessage, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				// setup sql command objects
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Delete", cnnTx);
				
				// Setup parameters for SP
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				// Delete identifies the row by both the transaction ID and the ValueMessage ID.
				// Both come from the entity as it stands, so the entity must already hold the
				// values that Save returned.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessage.TransactionID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage.ValueMessageID, System.Data.SqlDbType.Int));

				// execute command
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
		/// Deletes multiple ValueMessages
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="ValueMessages"></param>
		/// <param name="cnnTx"></param>
		public virtual void Delete(int AuthUserID, CEValueMessages ValueMessages, CConnectionTx cnnTx)
		{
			// All deletes below share this one transaction. One failing delete rolls back every
			// delete before it.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				// With an empty collection no command runs, but the transaction is still committed
				// and closed.
				foreach (CEValueMessage obj in ValueMessages)
				{
					// setup sql command objects
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Delete", cnnTx);
					
					// Setup parameters for SP
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",  AuthUserID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",  obj.TransactionID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID",  obj.ValueMessageID, System.Data.SqlDbType.Int));

					// execute command
					CDataCommon.ExecuteNonQuery(cmd);
				}

				// The commit happens once, after the whole loop, not per item.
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
		/// GetByPrimaryKey
		/// Gets a ValueMessage object based on the primary key values passed
		/// </summary>
		/// <param name="ValueMessage_ID"></param>
		/// <returns>CEValueMessage</returns>
		public virtual CEValueMessage GetByPrimaryKey(int AuthUserID, int ValueMessage_ID)
		{
			// setup sql command objects
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_GetByPrimaryKey");
			
			// Setup parameters for SP
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",  AuthUserID, System.Data.SqlDbType.Int));
			// No transaction is used here; this is a read-only call.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID",  ValueMessage_ID, System.Data.SqlDbType.Int));

			// execute command and pass the datareader rto our function to create the object
			return CDataCommon.ExecuteSafeDataReader<CEValueMessage>(cmd, PopulateSingleFromDataReader);
		}
	
		/// <summary>
		/// GetByForeignKey
		/// Gets a collection of ValueMessage objects based on the foreign key values passed
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="FilterEditorCriteriaID"></param>
		/// <param name="FilterPermissionEditorGroupID"></param>
		/// <param name="FilterAllCriteriaEditorGroupID"></param>
		/// <param name="SortColumn"></param>
		/// <param name="SortAscending"></param>
		/// <param name="PageSize"></param>
		/// <param name="PageNum"></param>
		/// <returns>CEValueMessages</returns>
		public virtual CEValueMessages GetByForeignKey(
			int AuthUserID,
			int FilterEditorCriteriaID,
			int FilterPermissionEditorGroupID,
			int FilterAllCriteriaEditorGroupID,
			enColValueMessage SortColumn,
			bool SortAscending,
			int PageSize, int PageNum)
		{
			// setup sql command objects
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_GetByForeignKey");

			// setup function parameter to sql parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",  AuthUserID, System.Data.SqlDbType.Int));
			// The three filter IDs are passed as given. How 0 or another value is treated as "no
			// filter" is decided by the procedure.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID",  FilterEditorCriteriaID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPermissionEditorGroupID",  FilterPermissionEditorGroupID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID",  FilterAllCriteriaEditorGroupID, System.Data.SqlDbType.Int));
			// The enum goes to SQL as its integer value. Reordering or renumbering
			// enColValueMessage changes which column the procedure sorts by.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",  SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",  SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// The starting value 0 is only a placeholder. The procedure writes the total number of
			// matching rows here, not just the number in the returned page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			// execute command and pass the datareader rto our function to create the object
			CEValueMessages objCol = CDataCommon.ExecuteSafeDataReader<CEValueMessages>(cmd, PopulateFromDataReader);
			// This is read only after ExecuteSafeDataReader returns, because SqlClient fills
			// output parameters only once the result set has been read and closed.
			objCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return objCol;
		}
	
		/// <summary>
		/// Retrieves matching ValueMessage objects based on search keyword by the foreign key values passed
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="FilterEditorCriteriaID"></param>
		/// <param name="FilterPermissionEditorGroupID"></param>
		/// <param name="FilterAllCriteriaEditorGroupID"></param>
		/// <param name="Keyword"></param>
		/// <param name="PageSize"></param>
		/// <param name="PageNum"></param>
		/// <param name="SortColumn"></param>
		/// <param name="SortAscending"></param>
		/// <returns>CEValueMessages</returns>
		public virtual CEValueMessages GetSearchByForeignKey(
			int AuthUserID,
			int FilterEditorCriteriaID,
			int FilterPermissionEditorGroupID,
			int FilterAllCriteriaEditorGroupID,
			string Keyword,
			int PageSize,
			int PageNum,
			enColValueMessage SortColumn,
			bool SortAscending)
		{
			// munge keyword to proper format
			string keywordSearch = CUtils.ParseSQLSearchText(Keyword);

			// setup sql command objects
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_GetSearchByForeignKey");

			// setup function parameter to sql parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",  AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID",  FilterEditorCriteriaID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterPermissionEditorGroupID",  FilterPermissionEditorGroupID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID",  FilterAllCriteriaEditorGroupID, System.Data.SqlDbType.Int));
			// The keyword is sent as VarChar after ParseSQLSearchText has formatted it for the
			// procedure.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",  keywordSearch, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize",  PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum",  PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",  SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",  SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			// execute command and pass the datareader rto our function to create the object
			CEValueMessages objCol = CDataCommon.ExecuteSafeDataReader<CEValueMessages>(cmd, PopulateFromDataReader);
			// This is the total across all pages, used for paging. For example, PageSize 10 and a
			// total of 35 gives 4 pages.
			objCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return objCol;
		}
	
		/// <summary>
		/// Gets all ValueMessage objects
		/// </summary>
		/// <returns>CEValueMessages</returns>
		public virtual CEValueMessages GetAll(int AuthUserID)
		{
			// setup sql command objects
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_GetAll");
			
			// Setup parameters for SP
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",  AuthUserID, System.Data.SqlDbType.Int));

			// execute command and pass the datareader rto our function to create the object
			return CDataCommon.ExecuteSafeDataReader<CEValueMessages>(cmd, PopulateFromDataReader);
		}
		
		/// <summary>
		/// Retrieves matching ValueMessage objects based on search keyword
		/// </summary>
		/// <param name="Keyword"></param>
		/// <returns>CEValueMessages</returns>
		public virtual CEValueMessages GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// munge keyword to proper format
			string keywordSearch = CUtils.ParseSQLSearchText(Keyword);

			// setup sql command objects
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_GetSearch");

			// setup function parameter to sql parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",  AuthUserID, System.Data.SqlDbType.Int));
			// As in GetSearchByForeignKey, the keyword is sent as VarChar after being reformatted
			// by ParseSQLSearchText.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",  keywordSearch, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));

			// execute command and pass the datareader to our function to create the object
			CEValueMessages objCol = CDataCommon.ExecuteSafeDataReader<CEValueMessages>(cmd, PopulateFromDataReader);
			// As in GetByForeignKey, this holds the total match count, read after the reader has
			// been consumed.
			objCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return objCol;
		}
		
		/// <summary>
		/// Retrieves top matching ValueMessage objects based on search keyword
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="Keyword"></param>
		/// <param name="TopNum"></param>
		/// <returns></returns>
		public virtual CEValueMessages GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			// munge keyword to proper format
			string keywordSearch = CUtils.ParseSQLSearchText(Keyword);

			// setup sql command objects
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_GetSearchTop");

			// setup function parameter to sql parameters
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",  AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword",  keywordSearch, System.Data.SqlDbType.NVarChar));
			// TopNum caps the row count on the procedure side. No page count or total is returned
			// for this call.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));

			// execute command and pass the datareader to our function to create the object
			return CDataCommon.ExecuteSafeDataReader<CEValueMessages>(cmd, PopulateFromDataReader);
		}
	
		/// <summary>
		/// PerformActionSingle
		/// Performs an action that expects a single result (i.e. single select, update)
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		public virtual CEValueMessage PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			// This always returns null, whatever the action.
			return null;
		}


		/// <summary>
		/// PerformActionMultiple
		/// Performs an action that expects an array result (i.e. a select)
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		public virtual CEValueMessages PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// do the appropriate function for type of IServiceAction
			if (action is IQueryAction<CEValueMessage>)
			{
				// Only query actions typed for CEValueMessage get here. Any other action falls
				// through to the empty collection at the end.
				IQueryAction<CEValueMessage> qAction = (IQueryAction<CEValueMessage>)action;
				// SelectFrom must be set before ToSQL is called, so the generated SQL reads from
				// this entity's source.
				qAction.SelectFrom = new CEValueMessage().DBSelectFrom;
				
				try
				{
					// setup sql command objects
					SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
					// The command text is a full SQL statement, not a procedure name, so the type
					// is switched to Text.
					cmd.CommandType = System.Data.CommandType.Text;

					// add permissions
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", 
						(qAction.IgnoreUserPermission == true?CDAUser.GetAdminUserID():AuthUserID), System.Data.SqlDbType.Int));

					// add sql parameters we poopulated before
					foreach (CSQLParam sqlParam in qAction.Params)
					{
						// The parameter names come from the action and must match the placeholders
						// that ToSQL wrote. @Auth_User_ID is already added above, so an action
						// must not add it again.
						cmd.Parameters.Add(CDataCommon.CreateParameter(sqlParam.Name, sqlParam.Value, sqlParam.DBType));
					}

					// execute command
					CEValueMessages objColl = CDataCommon.ExecuteSafeDataReader<CEValueMessages>(cmd, PopulateFromDataReader);
					// There is no paging total here, so NumItems is just the number of rows
					// returned.
					objColl.NumItems = objColl.Count;

					return objColl;
				}
				catch (Exception ex)
				{
					//email out dynamic SQL error
					CUtils.SendEmail("sql.alerts@mail.example", "sql.alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qAction.ToSQL(), true, null, "");
					throw;
				}
			}

			// This is returned when the action is not a CEValueMessage query. A failed query is
			// reported by e-mail and then passed on to the caller as an exception.
			return new CEValueMessages();
		}


		/// <summary>
		/// PerformActionSingleCustom
		/// Performs an action that expects a return value other than a collection of objects
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <param name="cnnTx"></param>
		/// <returns></returns>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// This always returns null, and cnnTx is not touched.
			return null;
		}


		/// <summary>
		/// PerformActionMultipleCustom
		/// Performs an action that expects a single entity, but with multiple types returned
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action"></param>
		/// <param name="cnnTx"></param>
		/// <returns></returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// This always returns null, and cnnTx is not touched.
			return null;
		}
	
		/// <summary>
		/// PopulateSingleFromDataReader
		/// Converts the result of the of the SqlDataReader to a single ValueMessage object.  
		/// If suppressRead is set to true, it will not perform the Read operation on the reader.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="suppressRead"></param>
		/// <returns>CEValueMessage</returns>
		public virtual CEValueMessage PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			// This overload reads the first row itself. It is the one passed to
			// ExecuteSafeDataReader for single-row lookups.
			return PopulateSingleFromDataReader(reader, false);
		}
		
		
		/// <summary>
		/// PopulateSingleFromDataReader
		/// Converts the result of the of the SqlDataReader to a single ValueMessage object.  
		/// If suppressRead is set to true, it will not perform the Read operation on the reader.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="suppressRead"></param>
		/// <returns>CEValueMessage</returns>
		public virtual CEValueMessage PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// check to see if any results were returned, if suppress read is turned on then don't perform the read
			if (suppressRead == false && !reader.Read())
			{
				// With no row, the result is null, so GetByPrimaryKey returns null for an ID that
				// does not exist.
				return null;
			}	
			
			// ValueMessage object
			CEValueMessageExt objValueMessage = new CEValueMessageExt();
			
			objValueMessage.ValueMessageID = (int)reader["ValueMessage_ID"];
			objValueMessage.Name = (string)reader["Name"];
			objValueMessage.TransactionID = (int?)reader["Transaction_ID"];
			objValueMessage.DateAdded = (DateTime?)reader["Date_Added"];
			objValueMessage.DateModified = (DateTime?)reader["Date_Modified"];
			objValueMessage.UpdatedBy = (int?)reader["Updated_By"];
			// This column is run through Convert.ChangeType to string, so it is not cast directly
			// like the columns above.
			objValueMessage.DelimitedBadgeID = (string)Convert.ChangeType(reader["Delimited_BadgeID"], typeof(string));
			return objValueMessage;
		}
		
	
		/// <summary>
		/// PopulateFromDataReader
		/// Converts the result of the of the SqlDataReader to a collection of ValueMessage objects
		/// </summary>
		/// <param name="reader"></param>
		/// <returns>CEValueMessages</returns>
		public virtual CEValueMessages PopulateFromDataReader(CSafeDataReader reader)
		{
			// check for no results and if there are none, just return an empty collection
			if (reader.RecordsAffected == 0)
			{
				// An empty collection is returned, never null, so callers can iterate or set
				// NumItems without a null check.
				return new CEValueMessages();
			}

			CEValueMessages objValueMessageCol = new CEValueMessages();
			
			while (reader.Read())
			{
				// This passes true because the while condition has already advanced the reader.
				// Passing false would read again and skip every other row.
				objValueMessageCol.Add(PopulateSingleFromDataReader(reader, true));
			}
			
			return objValueMessageCol;
		}
	}
}
