using System;
using System.Data;
using System.Data.SqlClient;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
	public class CDARepositoryUserViewFieldBase
	{
		#region Public Instance Methods
		// INSERT/UPDATE
		public virtual CERepositoryUserViewField Save(int AuthUserID, CERepositoryUserViewField RepositoryUserViewField, CConnectionTx cnnTx)
		{
			// If a connection hasnt been passed in, then create a transaction to wrap the operations
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			// Commit, Rollback and Close all act on the connection from GetConnectionTx, so the
			// work is committed or rolled back and then closed here, even when the caller passed
			// its own connection in.
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", RepositoryUserViewField.ViewID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryUserViewField.FieldID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", RepositoryUserViewField.DisplayOrder, SqlDbType.Int));
				// Sent as InputOutput so the entity's current TransactionID goes in and the
				// procedure's value comes back out.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryUserViewField.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// The procedure writes the transaction ID back through the InputOutput parameter;
				// a null or non-numeric value becomes 0.
				RepositoryUserViewField.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// IF WE'VE MADE IT THIS FAR THEN COMMIT THE TRANSACTION...
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rollback all of our ugly doings!!
				cnnTx.Rollback();

				// Rethrow the error
				throw ex;
			}
			finally
			{
				// DESTROY THE CONNECTION OBJECT TO ENSURE NO STRAY TRANSACTIONS ARE ALIVE!!
				cnnTx.Close();
			}

			return RepositoryUserViewField;
		}

		// DELETE
		public virtual void Delete(int AuthUserID, CERepositoryUserViewField RepositoryUserViewField, CConnectionTx cnnTx)
		{
			// If a connection hasnt been passed in, then create a transaction to wrap the operations
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			// Same commit-or-rollback-then-close pattern as Save, applied to a single delete.
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryUserViewField.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", RepositoryUserViewField.ViewID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryUserViewField.FieldID, SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(cmd);

				// IF WE'VE MADE IT THIS FAR THEN COMMIT THE TRANSACTION...
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rollback all of our ugly doings!!
				cnnTx.Rollback();

				// Rethrow the error
				throw ex;
			}
			finally
			{
				// DESTROY THE CONNECTION OBJECT TO ENSURE NO STRAY TRANSACTIONS ARE ALIVE!!
				cnnTx.Close();
			}
		}

		// BULK DELETE
		public virtual void Delete(int AuthUserID, CERepositoryUserViewFields RepositoryUserViewFields, CConnectionTx cnnTx)
		{
			// If a connection hasnt been passed in, then create a transaction to wrap the operations
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				// Every row is deleted on the same connection and transaction, so one failing
				// delete rolls back all earlier ones in the loop; an empty collection just commits
				// with nothing done.
				foreach (CERepositoryUserViewField RepositoryUserViewField in RepositoryUserViewFields)
				{ 
					// Initialise the command object for the particular database and command text
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryUserViewField.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", RepositoryUserViewField.ViewID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryUserViewField.FieldID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmd);
			   }
			   // IF WE'VE MADE IT THIS FAR THEN COMMIT THE TRANSACTION...
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rollback all of our ugly doings!!
				cnnTx.Rollback();

				// Rethrow the error
				throw ex;
			}
			finally
			{
				// DESTROY THE CONNECTION OBJECT TO ENSURE NO STRAY TRANSACTIONS ARE ALIVE!!
				cnnTx.Close();
			}
		}

		// SINGLE OBJECT - PRIMARY KEY FIELDS
		public virtual CERepositoryUserViewField GetByPrimaryKey(int AuthUserID, int View_ID, int Field_ID)
		{
			// No transaction is passed, so reads run outside any caller transaction.
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", View_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));

			// Returns null when the procedure yields no row, because PopulateSingleFromDataReader
			// returns null when the first Read fails.
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		// COLLECTION - FOREIGN KEY FIELDS
		public virtual CERepositoryUserViewFields GetByForeignKey(int AuthUserID, int View_ID, int Field_ID, enColRepositoryUserViewField SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", View_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Starts at 0 and receives the total matching row count from the procedure, which can
			// be larger than the page returned.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryUserViewFields RepositoryUserViewFields = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			// Get the total number of records from the parameter variable
			RepositoryUserViewFields.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return RepositoryUserViewFields;
		}

		// COLLECTION - SEARCH - FOREIGN KEY FIELDS
		public virtual CERepositoryUserViewFields GetSearchByForeignKey(int AuthUserID, int View_ID, int Field_ID, string Keyword, int PageSize, int PageNum, enColRepositoryUserViewField SortColumn, bool SortAscending)
		{
			// Parse the Keyword input to process the text into valid Full-text search strings
			string validKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@View_ID", View_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", validKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			// Receives the total match count across all pages, read back once the reader has been
			// consumed.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryUserViewFields RepositoryUserViewFields = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			// Get the total number of records from the parameter variable
			RepositoryUserViewFields.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return RepositoryUserViewFields;
		}
		
		// COLLECTION - ALL
		public virtual CERepositoryUserViewFields GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
		
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
		
		// COLLECTION - SEARCH
		public virtual CERepositoryUserViewFields GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			// Parse the Keyword input to process the text into valid Full-text search strings
			string validKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", validKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryUserViewFields RepositoryUserViewFields = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			// Get the total number of records from the parameter variable
			RepositoryUserViewFields.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return RepositoryUserViewFields;
		}
		
		// COLLECTION - SEARCH TOP N NUM ROWS
		public virtual CERepositoryUserViewFields GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			// Parse the Keyword input to process the text into valid Full-text search strings
			string validKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryUserView_Field_GetSearchTop");
			 
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", validKeyword, SqlDbType.VarChar));
			// TopNum caps the number of rows the procedure returns; there is no paging or total
			// count for this call.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
		#endregion

		#region Generic Action Processing Methods
		/// <summary>
		/// Always returns null; subclasses override this to handle single-entity actions.
		/// </summary>
		public virtual CERepositoryUserViewField PerformActionSingle(int AuthUserID, IServiceAction action)
		{	
			return null;
		}

		public virtual CERepositoryUserViewFields PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CERepositoryUserViewField>)
			{
				IQueryAction<CERepositoryUserViewField> queryAction = (IQueryAction<CERepositoryUserViewField>)action;

				// ASP.NET HACK TO ENSURE THAT THE RIGHT TEMPLATE IS ALWAYS USED FOR THE RELEVANT DATA ENTITIES
				queryAction.SelectFrom = new Business.Entities.CERepositoryUserViewField().DBSelectFrom;

				// Try to populate the collection from the dynamic sql call
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					cmd.CommandType = CommandType.Text;

					// When the action asks to ignore user permission, the admin user's ID is sent
					// in place of the acting user, so the query runs with admin rights rather than
					// the caller's.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					foreach (CSQLParam paramValue in queryAction.Params)
						cmd.Parameters.Add(CDataCommon.CreateParameter(paramValue.Name, paramValue.Value, paramValue.DBType));

					// NumItems here is the count of rows actually returned, not a total across
					// pages, because a dynamic query has no @NumItems output parameter.
					CERepositoryUserViewFields RepositoryUserViewFields = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

					// Set the total row number
					RepositoryUserViewFields.NumItems = RepositoryUserViewFields.Count;

					return RepositoryUserViewFields;
				}
				catch (Exception ex)
				{
					// A failing dynamic query has its error text and the generated SQL mailed
					// out, and the error is then rethrown to the caller.
					CUtils.SendEmail("sql.alerts@mail.example", "sql.alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");

					throw;
				}
			}

			// Actions that are not queries over this entity type fall through to an empty
			// collection rather than an error.
			return new CERepositoryUserViewFields();
		}
		#endregion

		#region Generic Custom Action Processing Methods
		/// <summary>
		/// Always returns null here; custom single actions must be supplied by a subclass override.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Always returns null here; custom multiple actions must be supplied by a subclass
		/// override.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion

		#region Protected Instance Methods
		/// <summary>
		/// This method returns an instance of the CERepositoryUserViewField class from the datareader object instance (OVERLOADED VERSION)
		/// </summary>
		/// <param name="reader">CSafeDataReader object instance</param>
		public virtual CERepositoryUserViewField PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CERepositoryUserViewField PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// With suppressRead true the caller has already advanced the reader, so reading again
			// here would skip a row; PopulateFromDataReader relies on this after its own Read().
			if (!suppressRead)
				if (!reader.Read())
					return null; // Check we are not overreading the datareader

			CERepositoryUserViewFieldExt RepositoryUserViewField = new CERepositoryUserViewFieldExt();

			// View_ID and Field_ID are assigned twice below with the same values; only the second
			// assignment matters.
			RepositoryUserViewField.ViewID = (int)reader["View_ID"]; 
			RepositoryUserViewField.FieldID = (int)reader["Field_ID"];
			
			RepositoryUserViewField.ViewID = (int)reader["View_ID"]; 
			RepositoryUserViewField.FieldID = (int)reader["Field_ID"]; 
			RepositoryUserViewField.DisplayOrder = (int)reader["Display_Order"]; 
			// The nullable casts accept only a value of the exact type or null, so the procedure
			// must return these columns with matching SQL types.
			RepositoryUserViewField.TransactionID = (int?)reader["Transaction_ID"]; 
			RepositoryUserViewField.DateAdded = (DateTime?)reader["Date_Added"]; 
			RepositoryUserViewField.DateModified = (DateTime?)reader["Date_Modified"];
			RepositoryUserViewField.UpdatedBy = (int?)reader["Updated_By"];			
			// Convert.ChangeType turns any column type into a string, so these name columns need
			// not be typed as strings.
			RepositoryUserViewField.ViewIDName = (string)Convert.ChangeType(reader["View_ID_Name"], typeof(string));
			RepositoryUserViewField.FieldIDName = (string)Convert.ChangeType(reader["Field_ID_Name"], typeof(string));

			return RepositoryUserViewField;
		}
		
		/// <summary>
		/// This method returns an instance of the CERepositoryUserViewFields class from a datareader containing a collection of rows
		/// </summary>
		/// <param name="reader">CSafeDataReader object instance</param>
		public virtual CERepositoryUserViewFields PopulateFromDataReader(CSafeDataReader reader)
		{
			// CHECK THE NUMBER OF RECORDS RETURNED FROM THE DATASET
			if (reader.RecordsAffected == 0)
				return new CERepositoryUserViewFields(); // Just return a blank object if there are no records


			// POPULATE THE DATA COLLECTIONS
			CERepositoryUserViewFields RepositoryUserViewFields = new CERepositoryUserViewFields();

			// Each row becomes one entity; an empty result set leaves the collection empty rather
			// than null.
			while (reader.Read())
			{
				// Passes suppressRead true because the while condition has already moved the
				// reader onto this row.
				RepositoryUserViewFields.Add(PopulateSingleFromDataReader(reader, true));
			}

			return RepositoryUserViewFields;
		}
		#endregion
	}
}
