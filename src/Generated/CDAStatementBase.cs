using System;
using System.Security.Principal;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Collections.Generic;
using Base.Business.Entities;
using Base.Data.DataAccess;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
	// ********************************************************************************
	/// <summary>
	/// This class is the base class for CDAStatement.
	/// </summary>
	// ********************************************************************************
	
	public class CDAStatementBase
	{

		#region Save
		
		/// <summary>
		/// This method saves a record into the database.
		/// </summary>
		/// <param name="AuthUserID">User Id of the user who is making the request</param>
		/// <param name="cnnTx">Reference to an existing connection (can be passed in null if saving independently of another connection)</param>
		/// <param name="Statement">CEStatement Object</param>
		/// <returns>CEStatement</returns>
		public virtual CEStatement Save(int AuthUserID, CEStatement Statement, CConnectionTx cnnTx)
		{
			// Whether cnnTx is supplied or obtained here, this method commits it on success, rolls
			// it back on failure and closes it in every case. A caller's transaction therefore
			// ends at this call.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_Save", cnnTx);

				Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// InputOutput so the procedure can send back the ID it assigned. For a new record,
				// the ID passed in is whatever StatementID holds.
				Command.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement.StatementID, SqlDbType.Int, ParameterDirection.InputOutput));
				Command.Parameters.Add(CDataCommon.CreateParameter("@Name", Statement.Name, SqlDbType.NVarChar));
				Command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Statement.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(Command);
				// ForceInt turns a null or unparseable output into 0, so a missing ID reads as 0
				// rather than throwing.
				Statement.StatementID = CLibraryUtils.ForceInt(Command.Parameters["@Statement_ID"].Value, 0);
				// TransactionID is written back as 0, not null, when the procedure returns no
				// value.
				Statement.TransactionID = CLibraryUtils.ForceInt(Command.Parameters["@Transaction_ID"].Value, 0);
				cnnTx.Commit();
			}
			catch(Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}

			return Statement;
		}

		#endregion

		#region Delete

		/// <summary>
		/// This method deletes a CEStatement object to the datasource.
		/// </summary>
		/// <param name="AuthUserID">User Id of the user who is making the request</param>
		/// <param name="Statement">CEStatement object to deleted to the datasource</param>
		/// <param name="cnnTx">Open database connection</param>
		public virtual void Delete(int AuthUserID, CEStatement Statement, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_Delete", cnnTx);

				Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				Command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Statement.TransactionID, SqlDbType.Int));
				Command.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement.StatementID, SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(Command);
				cnnTx.Commit();
			}
			catch(Exception ex)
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
		/// This method deletes a list of CEStatement objects to the datasource.
		/// </summary>
		/// <param name="AuthUserID">User Id of the user who is making the request</param>
		/// <param name="Statements">List of CEStatement objects to deleted to the datasource</param>
		/// <param name="cnnTx">Open database connection</param>
		public virtual void Delete(int AuthUserID, CEStatements Statements, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// All deletes share one transaction. One failure rolls back every earlier delete
				// in the list, and an empty list commits without running any command.
				foreach (CEStatement item in Statements)
				{
					SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_Delete", cnnTx);

					Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					Command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", item.TransactionID, SqlDbType.Int));
					Command.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", item.StatementID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(Command);
				}
				cnnTx.Commit();
			}
			catch(Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		#endregion

		#region GetByPrimaryKey

		/// <summary>
		/// This method returns a CEStatement object details.
		/// </summary>
		/// <param name="Statement_ID">integer containing the Statement ID</param>
		/// <returns>Returns a CEStatement object.</returns>
		public virtual CEStatement GetByPrimaryKey(int AuthUserID, int Statement_ID)
		{ 
 			// No connection is passed in, so this read is not part of any caller's transaction.
 			SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_GetByPrimaryKey");

			Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEStatement>(Command, PopulateSingleFromDataReader); 
		}
		#endregion
		
	#region GetByForeignKey
		/// <summary>
		/// This method returns all CEStatement objects for ValueMessageID from the datasource.
		/// </summary>
		/// <param name="ValueMessageID">Value of ValueMessageID for the stored proc to search on</param>
		/// <returns>Returns a CEStatements collection</returns>
		public virtual CEStatements GetByForeignKey(int AuthUserID, int ValueMessageID, enColStatement SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_GetByForeignKey");

			Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				Command.Parameters.Add(CDataCommon.CreateParameter("@ValueMessageID", ValueMessageID, SqlDbType.Int));
			// The enum is sent as its integer value, so the procedure's sort cases must follow the
			// enColStatement numbering.
			Command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			Command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

			// Seeded with 0 and filled by the procedure with the total match count. It is read
			// only after ExecuteSafeDataReader returns, because output values are not available
			// while a reader is still open.
			Command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStatements retVal = CDataCommon.ExecuteSafeDataReader<CEStatements>(Command, PopulateFromDataReader);

			// A null total becomes 0 through ForceInt.
			retVal.NumItems = CLibraryUtils.ForceInt(Command.Parameters["@NumItems"].Value, 0);
			return retVal;
		}

		/// <summary>
		/// This method returns all CEStatement objects for ValueMessageID from the datasource, who match a given search criteria.
		/// </summary>
		/// <param name="ValueMessageID">Value of ValueMessageID for the stored proc to search on</param>
		/// <param name="Keyword">String to use in search</param>
		/// <param name="PageSize">Number of records to return per page</param>
		/// <param name="PageNum">Number of the page being returned</param>
		/// <param name="SortColumn">Column to use when sorting the return data</param>
		/// <param name="SortAscending">True if data is to be returned in an ascending sort orther</param>
		/// <returns>Returns a CEStatements collection</returns>
		public virtual CEStatements GetSearchByForeignKey(int AuthUserID, int ValueMessageID, string Keyword, int PageSize, int PageNum, enColStatement SortColumn, bool SortAscending)
		{
			// The keyword is passed through ParseSQLSearchText before binding, and the procedure
			// receives only the parsed form.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
 
 			SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_GetSearchByForeignKey");

			Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@ValueMessageID", ValueMessageID, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			Command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));

			// Same total-count pattern as GetByForeignKey: seeded with 0 and read after the reader
			// has finished.
			Command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStatements retVal = CDataCommon.ExecuteSafeDataReader<CEStatements>(Command, PopulateFromDataReader);

			retVal.NumItems = CLibraryUtils.ForceInt(Command.Parameters["@NumItems"].Value, 0);
			return retVal;
		}
		#endregion
		
		#region GetAll
		/// <summary>
		/// This method returns all CEStatement objects from the datasource.
		/// </summary>
		/// <param name="AuthUserID">User ID of the user making the request for this data for stat logging</param>
		/// <returns>Returns a CEStatements collection.</returns>
		public virtual CEStatements GetAll(int AuthUserID)
		{
			SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_GetAll");
			Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEStatements>(Command, PopulateFromDataReader);
		}
		#endregion
	
		#region GetSearch
		
		/// <summary>
		/// This method returns a CEStatements collection details, who match a given search criteria.
		/// </summary>
		/// <param name="Keyword">String to use in search</param>
		/// <param name="PageSize">Number of records to return per page</param>
		/// <param name="PageNum">Number of the page being returned</param>
		/// <returns>Returns a CEStatements collection</returns>		
		public virtual CEStatements GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_GetSearch");

			Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			Command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

			Command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStatements retVal = CDataCommon.ExecuteSafeDataReader<CEStatements>(Command, PopulateFromDataReader);

			retVal.NumItems = CLibraryUtils.ForceInt(Command.Parameters["@NumItems"].Value, 0);
			return retVal;
		}

		/// <summary>
		/// This method returns a CEStatements collection details, who match a given search criteria.
		/// </summary>
		/// <param name="Keyword">String to use in search</param>
		/// <param name="TopNum">Number of records to return</param>
		/// <returns>Returns a CEStatements collection</returns>		
		public virtual CEStatements GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
 
 			SqlCommand Command = CDataCommon.GetNewCommand("gsp_Statement_GetSearchTop");

			Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			Command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			Command.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEStatements>(Command, PopulateFromDataReader);
		}

		#endregion
		
		#region PerformActionSingle
		/// <summary>
		/// This method performs an action and returns a single object.
		/// </summary>
		/// <param name="AuthUserID">User Id of the user who is making the request</param>
		/// <param name="action">Action to perform on the server</param>
		/// <returns>Returns a single object.</returns>
		public virtual CEStatement PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			#region MergeCustomActions
			#endregion

			// Always returns null here. Callers must handle null unless a derived class overrides
			// this.
			return null;
		}
		#endregion

		#region PerformActionMultiple
		/// <summary>
		/// This method performs an action and returns a multiple objects.
		/// </summary>
		/// <param name="AuthUserID">User Id of the user who is making the request</param>
		/// <param name="action">Action to perform on the server</param>
		/// <returns>Returns multiple objects.</returns>
		public virtual CEStatements PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			#region EntityAccessGenericQueries

			if (action is IQueryAction<CEStatement>)
			{
				IQueryAction<CEStatement> queryAction = (IQueryAction<CEStatement>) action;
				// Assigned before the ToSQL() calls below, so the generated query text is built
				// with the CEStatement select source rather than whatever the caller set.
				queryAction.SelectFrom = (new CEStatement()).DBSelectFrom;

				try
				{
					// Setup SQL statement
					SqlCommand Command = CDataCommon.GetNewCommand(queryAction.ToSQL());
					Command.CommandType = CommandType.Text;
					// When IgnoreUserPermission is true, the admin user ID replaces the caller's
					// ID, so the query runs without the caller's own permissions. This parameter
					// is added first, ahead of the action's own parameters.
					Command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",
						queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID,
						SqlDbType.Int));

					// Parameter names and types come from the action as given. Each must match a
					// placeholder in the generated text, and none may repeat @Auth_User_ID.
					foreach (var item in queryAction.Params)
					{
						Command.Parameters.Add(CDataCommon.CreateParameter(item.Name, item.Value, item.DBType));
					}

					var retVal = CDataCommon.ExecuteSafeDataReader<CEStatements>(Command, PopulateFromDataReader);
					// NumItems here is the count of rows actually returned, not a total across
					// pages as in the paged methods.
					retVal.NumItems = retVal.Count;
					return retVal;
				}
				catch (Exception ex)
				{
					// The body holds the exception text plus the SQL, rebuilt by a second ToSQL()
					// call.
					CUtils.SendEmail("developer@mail.example",  // To
											 "developer@mail.example", // From
											 "", // CC
											 "Dynamic SQL Error", // Subject
											 ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), // Body
											 true, // IsBodyHtml
											 null,
											 ""
						);
					// A bare throw keeps the original stack trace after the notification mail is
					// sent.
					throw;
				}
			}
			#endregion

			#region MergeCustomActions
			#endregion
			
			// Actions that are not IQueryAction<CEStatement> get an empty collection, never null.
			return new CEStatements();
		}
		#endregion

		#region PerformActionSingleCustom
		/// <summary>
		/// This method performs an action and returns a single object.
		/// </summary>
		/// <param name="AuthUserID">User Id of the user who is making the request</param>
		/// <param name="action">Action to perform on the server</param>
		/// <param name="cnnTx">Database connection</param>
		/// <returns>Returns a single object.</returns>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion

		#region PerformActionMultipleCustom
		/// <summary>
		/// This method performs an action and returns multiple objects.
		/// </summary>
		/// <param name="AuthUserID">User Id of the user who is making the request</param>
		/// <param name="action">Action to perform on the server</param>
		/// <param name="cnnTx">Database connection</param>
		/// <returns>Returns multiple objects.</returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action,
			CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion

		#region PopulateSingleFromDataReader

		/// <summary>
		/// This method gets a single CEStatement from the datareader.
		/// </summary>
		/// <param name="reader">Reference to an existing safe open data reader.</param>
		/// <returns>In case of success a CEStatement object.</returns>
		public virtual CEStatement PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// This method gets a single CEStatement from the datareader.
		/// </summary>
		/// <param name="reader">Reference to an existing safe open data reader.</param>
		/// <param name="suppressRead">True - don't call the read() method of the reader (useful if you
		/// are performing a read inside a while loop to return multiple records).  False - read the
		/// next line in the reader.</param>
		/// <returns>In case of success a CEStatement object.</returns>		
		public virtual CEStatement PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// With suppressRead false, this method advances the reader itself and returns null
			// when no row is left.
			if (!suppressRead)
			{
				if (!reader.Read())
				{
					return null;
				}
			}

			// The derived CEStatementExt is created, so callers receive that type behind the
			// CEStatement reference.
			CEStatement Statement = new CEStatementExt();

			// Column names must match the procedures' result sets exactly. Statement_ID and Name
			// are cast to non-nullable types, while the remaining columns are cast to nullable
			// ones.
			Statement.StatementID = (int)reader["Statement_ID"];
			Statement.Name = (string)reader["Name"];
			Statement.TransactionID = (int?)reader["Transaction_ID"];
			Statement.DateAdded = (DateTime?)reader["Date_Added"];
			Statement.DateModified = (DateTime?)reader["Date_Modified"];
			Statement.UpdatedBy = (int?)reader["Updated_By"];

			return Statement;
		}

		/// <summary>
		/// This method gets a collection of CEStatements from the datareader.
		/// </summary>
		/// <param name="reader">Reference to an existing safe open data reader.</param>
		/// <returns>In case of success a list of CEStatement objects.</returns>
		public virtual CEStatements PopulateFromDataReader(CSafeDataReader reader)
		{
			// A reader that reports zero affected records yields an empty collection, never null.
			if (reader.RecordsAffected == 0)
			{
				return new CEStatements();
			}
			
			CEStatements Statements = new CEStatements();

			while (reader.Read())
			{
				// suppressRead is true because the while condition has already advanced to this
				// row. Reading again here would skip every other record.
				Statements.Add(PopulateSingleFromDataReader(reader, true));
			}

			return Statements;
		}
		#endregion
	}
}
