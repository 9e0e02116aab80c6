using System;
using System.Data.SqlClient;
using System.Data;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
    // Auto-generated Class
    public class CDAOfflineSyncTokenBase
    {

		/// <summary>
		/// Save the Offline Sync Token.
		/// </summary>
		/// <param name="OfflineSyncToken">The Offline Sync Token object to save.</param>
		/// <param name="cnnTx">CConnectionTx transaction object</param>
		/// <returns>The CEOfflineSyncToken object</returns>
        public virtual CEOfflineSyncToken Save(int AuthUserID, CEOfflineSyncToken OfflineSyncToken, CConnectionTx cnnTx)
        {		
			// Commit, Rollback and Close below all act on the object returned here, so the
			// caller's argument is replaced before any command is built.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// InputOutput, so the procedure can write back the key it assigns; a new token
				// goes in with whatever TokenID it holds and comes back with the stored one.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", OfflineSyncToken.TokenID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", OfflineSyncToken.UserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Num_Selection", OfflineSyncToken.NumSelection, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Num_Available", OfflineSyncToken.NumAvailable, SqlDbType.Int));
				// Also InputOutput, so the transaction id the procedure settles on is copied back
				// onto the entity below.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", OfflineSyncToken.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// Output values are read only after ExecuteNonQuery has run, because the procedure
				// sets them while executing; ForceInt turns the returned value into an int.
				OfflineSyncToken.TokenID = CLibraryUtils.ForceInt(cmd.Parameters["@Token_ID"].Value);
				OfflineSyncToken.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value);

				// Commit comes after both output values are read, so a failure while reading them
				// still rolls the save back.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Any failure in the try block, including the parameter reads, undoes the save
				// before the exception is thrown on to the caller.
				cnnTx.Rollback();
				throw ex;
			}
			finally 
			{
				// Runs on both the commit and the rollback path, so the connection is closed
				// however the method leaves.
				cnnTx.Close();
			}
			// Returns the same instance that was passed in, now holding the key and transaction id
			// written back by the procedure.
			return OfflineSyncToken;
		}

		/// <summary>
		/// Deletes a Offline Sync Token.
		/// </summary>
		/// <param name="OfflineSyncToken">The Offline Sync Token object to delete.</param>
		/// <param name="cnnTx">CConnectionTx transaction object</param>
		/// <returns>N/A</returns>
        public virtual void Delete(int AuthUserID, CEOfflineSyncToken OfflineSyncToken, CConnectionTx cnnTx)
        {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", OfflineSyncToken.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", OfflineSyncToken.TokenID, SqlDbType.Int));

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
		/// Deletes a collection of Offline Sync Token.
		/// </summary>
		/// <param name="OfflineSyncTokens">The Offline Sync Token collection/list object to delete.</param>
		/// <param name="cnnTx">CConnectionTx transaction object</param>
		/// <returns>N/A</returns>
        public virtual void Delete(int AuthUserID, CEOfflineSyncTokens OfflineSyncTokens, CConnectionTx cnnTx)
        {
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				// Every delete runs inside the one transaction, so a failure on any token rolls
				// back the tokens already deleted in this call. An empty collection sends no
				// commands and simply commits.
				foreach (var OfflineSyncToken in OfflineSyncTokens)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", OfflineSyncToken.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", OfflineSyncToken.TokenID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(cmd);
				}

				// Commit comes only after the whole loop, so partial deletes are never kept.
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
		/// Gets a specific Offline Sync Token by the primary key.  There should not be any ForeignKey objects returned.
		/// </summary>
		/// <param name="Token_ID">The number/id of the Offline Sync Token object to retrieve.</param>
		/// <param name="auth_User_ID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <returns>An Offline Sync Token object with the attributes populated from the database.</returns>
        public virtual CEOfflineSyncToken GetByPrimaryKey(int AuthUserID, int Token_ID)
        {				
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", Token_ID, SqlDbType.Int));
			// Returns null when the procedure yields no row, because the single-row populator
			// returns null on an empty reader.
			return CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateSingleFromDataReader);
		}

		/// <summary>
		/// Gets a list of Offline Sync Token objects from the database by ForeignKey Attribute.
		/// </summary>
		/// <param name="auth_User_ID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <param name="User_ID">The User_ID to get a list of DAOfflineSyncToken objects for.</param>
		/// <param name="SortColumn">The enum column to sort the order the objects are populated in.</param>
		/// <param name="SortAscending">Determines if the order of the objects being populated should be sorted Ascending or NOT.</param>
		/// <param name="PageSize">The amount of objects returned in the collection. Defaults to wsConfig.DefaultPagingSize.</param>
		/// <param name="PageNum">A paging number value using PageNum * PageSize.  Defaults to First Page (1).</param>
		/// <returns>DAOfflineSyncToken object containing a collection of Offline Sync Token objects</returns>
        public virtual CEOfflineSyncTokens GetByForeignKey(int AuthUserID, int User_ID, enColOfflineSyncToken SortColumn, bool SortAscending, int PageSize, int PageNum)
        {		
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Starts at 0 and is overwritten by the procedure with the item count it reports. That
			// count can differ from the number of rows on the returned page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			var returnValue = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
			// The output value is read only after the reader has been consumed, since ADO.NET
			// fills output parameters once the reader's results are finished.
			returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return returnValue;
        }

		/// <summary>
		/// Gets a list of Offline Sync Token objects from the database by ForeignKey Attribute.
		/// </summary>
		/// <param name="auth_User_ID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <param name="User_ID">The User_ID to get a list of DAOfflineSyncToken objects for.</param>
		/// <param name="Keyword">The string to search for.  This parameter is required.</param>
		/// <param name="PageSize">The amount of objects returned in the collection. Defaults to wsConfig.DefaultPagingSize.</param>
		/// <param name="PageNum">A paging number value using PageNum * PageSize.  Defaults to First Page (1).</param>
		/// <param name="SortColumn">The enum column to sort the order the objects are populated in.</param>
		/// <param name="SortAscending">Determines if the order of the objects being populated should be sorted Ascending or NOT.</param>
		/// <returns>DAOfflineSyncToken object containing a collection of Offline Sync Token objects</returns>
        public virtual CEOfflineSyncTokens GetSearchByForeignKey(int AuthUserID, int User_ID, string Keyword, int PageSize, int PageNum, enColOfflineSyncToken SortColumn, bool SortAscending)
        {		
			// The keyword passes through ParseSQLSearchText before it is bound. The procedure
			// therefore receives the parsed text, not the caller's raw string.
			string searchText = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			// Same paging contract as GetByForeignKey: the rows hold one page and NumItems holds
			// the count the procedure reports.
			var returnValue = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
			returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			
			return returnValue;
        }

		/// <summary>
		/// Gets a list of ALL Offline Sync Token objects from the database.
		/// </summary>
		/// <param name="auth_User_ID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <returns>DAOfflineSyncToken object containing a collection of Offline Sync Token objects</returns>
        public virtual CEOfflineSyncTokens GetAll(int AuthUserID)
        {						
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));			
			
			return CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
        }

		/// <summary>
		/// Searches the database for a matching search term that was passed in to the service. It is advisable to ensure that the 
		/// procedure that is called by the Data Access Object searches on the most important fields by either concatenation
		/// or by searching
		/// on specific fields.
		/// </summary>
		/// <param name="auth_User_ID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <param name="Keyword">The string to search for.  This parameter is required.</param>
		/// <param name="PageSize">The amount of objects returned in the collection. Defaults to wsConfig.DefaultPagingSize.</param>
		/// <param name="PageNum">The page number value using PageNum * PageSize.  Defaults to First Page (1).</param>
		/// <returns>DAOfflineSyncToken object containing a collection of Offline Sync Token objects</returns>
        public virtual CEOfflineSyncTokens GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {					
			// Parsed the same way as in GetSearchByForeignKey, so all keyword searches send the
			// procedure text in the same form.
			string searchText = CUtils.ParseSQLSearchText(Keyword);			
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));	

			var returnValue = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
			returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			
			return returnValue;
        }

		/// <summary>
		/// Searches the database for a matching search term that was passed in to the service, and returns TopNum amounts of results. 
		/// It is advisable to ensure that the procedure that is called by the Data Access Object searches on the most important 
		/// fields by either concatenation or by searching on specific fields.
		/// </summary>
		/// <param name="auth_User_ID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <param name="Keyword">The string to search for.  This parameter is required.</param>
		/// <param name="TopNum">The number of results to return e.g Select top 20 (sql)</param>
		/// <returns>DAOfflineSyncToken object containing a collection of Offline Sync Token objects</returns>
        public virtual CEOfflineSyncTokens GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {					
			string searchText = CUtils.ParseSQLSearchText(Keyword);			
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_OfflineSyncToken_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchText, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			// No NumItems output here, so the returned collection's NumItems keeps its default
			// value.
			return CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
		}

		/// <summary>
		/// Performs a single selection of the supplied action object.
		/// </summary>
		/// <param name="AuthUserID"></param>
		/// <param name="action">The IServiceAction object containing the search parameters to apply</param>
		/// <returns>CEOfflineSyncToken object</returns>
		public virtual CEOfflineSyncToken PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			// Returns null in this base class; as a virtual method it is where a subclass supplies
			// a single-row action.
			return null;
		}

		/// <summary>
		/// Performs the actions requested using the search parameters set by the IServiceAction action object.
		/// </summary>
		/// <param name="AuthUserID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <param name="action">The IServiceAction object containing the search parameters to apply</param>
		/// <returns>CEOfflineSyncTokens object</returns>
		public virtual CEOfflineSyncTokens PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Any action that is not a query for this entity type skips the database and gets an
			// empty collection.
			if (action is IQueryAction<CEOfflineSyncToken>)
			{
				IQueryAction<CEOfflineSyncToken> queryAction = ((IQueryAction<CEOfflineSyncToken>)action);
				// SelectFrom must be set before ToSQL is called, so the generated SQL selects from
				// this entity's source.
				queryAction.SelectFrom = new CEOfflineSyncToken().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// Text, because the command text is the generated SQL itself, not a stored
					// procedure name.
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is true, the admin user id is sent in place of the
					// caller's id.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (queryAction.IgnoreUserPermission == true ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int)); // Some stored procedures require this parameter,
					foreach (var param in queryAction.Params)	// Add the parameters for the method call. If the method calls require more parameters--you will need to add them from the service call.
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

					// The rows are read with the same populator as the procedure-based methods.
					// The generated SELECT must therefore return every column that
					// PopulateSingleFromDataReader reads.
					var returnVal = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
					// There is no output count on this path, so NumItems is just the number of
					// rows returned.
					returnVal.NumItems = returnVal.Count;
					return returnVal;
				}
				catch (Exception ex)
				{
					// If the query fails--send an email so that an admin will be aware that the filter query has failed
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL());
					throw;
				}
			}
			
				// Reached only for non-query actions; a failed query is reported by email and
				// then thrown on to the caller.
				return (new CEOfflineSyncTokens());
		}

		/// <summary>
		/// For custom methods that are not executed by the PerformAction* methods.
		/// </summary>
		/// <param name="AuthUserID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <param name="action">A IServiceAction object containing the method name and method parameters.</param>
		/// <param name="cnnTx">A CConnectionTx object used to Conduct a database transaction</param>
		/// <returns>Returns a Business Xtensible Entity subclass object, otherwise returns Null.</returns>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// Returns null in this base class; subclasses override it to handle custom
			// single-entity actions.
			return null;
        }
		
		/// <summary>
		/// For custom methods that are not executed by the PerformAction* methods.
		/// </summary>
		/// <param name="AuthUserID">An int containing the UserID of the authenticated user retrieving the entity.</param>
		/// <param name="action">A IServiceAction object containing the method name and method parameters.</param>
		/// <param name="cnnTx">A CConnectionTx object used to Conduct a database transaction</param>
		/// <returns>Returns a Business Xtensible Entity subclass object, otherwise returns Null.</returns>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			// Returns null in this base class; subclasses override it to handle custom
			// multi-entity actions.
			return null;
        }
		
		/// <summary>
		/// This method is used to populate a single object from the passed in SafeDataReader object.
		/// </summary>
		/// <param name="reader">The CSafeDataReader object is an extended SqlDataReader that has a list of columns to detect whether
		/// the value from the field name is DBNull or not, so that we can populate the attribute with a default value.</param>
		/// <returns>Returns a CEOfflineSyncToken object.</returns>
        public virtual CEOfflineSyncToken PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            // Calls the two-argument overload with false, so this overload always advances the
            // reader itself.
            return this.PopulateSingleFromDataReader(reader, false);
        }

		/// <summary>
		/// This method is used to populate a single object from the passed in SafeDataReader object.
		/// </summary>
		/// <param name="reader">The CSafeDataReader object is an extended SqlDataReader that has a list of columns to detect whether
		/// the value from the field name is DBNull or not, so that we can populate the attribute with a default value.</param>
		/// <param name="suppressRead">Boolean value, if true, then we don't read the initial record from the data reader so that we can support stored procedures with intermittent SELECT calls.</param>
		/// <returns>Returns a CEOfflineSyncToken object.</returns>
        public virtual CEOfflineSyncToken PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // With suppressRead false, the reader is advanced here and null means there was no
            // row. With true, the caller has already positioned the reader on a row.
            if (!suppressRead && !reader.Read()) return null;

            // Built as the Ext subclass, so callers get the extended type through the base return
            // type.
            var mOfflineSyncToken = new CEOfflineSyncTokenExt();

			// Columns are looked up by these exact names, so any procedure or generated query
			// feeding this method must return them under the same names.
			mOfflineSyncToken.TokenID = (int)(reader["Token_ID"]);
			mOfflineSyncToken.UserID = (int)(reader["User_ID"]);
			mOfflineSyncToken.NumSelection = (int)(reader["Num_Selection"]);
			mOfflineSyncToken.NumAvailable = (int)(reader["Num_Available"]);
			// The last four fields are cast to nullable types, unlike the four before them, which
			// are cast to plain int.
			mOfflineSyncToken.TransactionID = (int?)(reader["Transaction_ID"]);
			mOfflineSyncToken.DateAdded = (DateTime?)(reader["Date_Added"]);
			mOfflineSyncToken.DateModified = (DateTime?)(reader["Date_Modified"]);
			mOfflineSyncToken.UpdatedBy = (int?)(reader["Updated_By"]);

			return mOfflineSyncToken;
		}

		/// <summary>
		/// This method is used to populate a collection of CEOfflineSyncToken objects from the passed in SafeDataReader object.
		/// </summary>
		/// <param name="reader">The CSafeDataReader object is an extended SqlDataReader that has a list of columns to detect whether
		/// the value from the field name is DBNull or not, so that we can populate the attribute with a default value.</param>
		/// <returns>Returns a CEOfflineSyncTokens object.</returns>
        public virtual CEOfflineSyncTokens PopulateFromDataReader(CSafeDataReader reader)
        {
			// For a plain SELECT, SqlDataReader reports RecordsAffected as -1. This early return
			// therefore applies only when the batch reported exactly zero modified rows.
			if (reader.RecordsAffected == 0)
				return new CEOfflineSyncTokens();

            var mOfflineSyncTokenList = new CEOfflineSyncTokens();

            while (reader.Read())
            {
				// Passes true because the while condition has already advanced the reader onto
				// this row. Reading again would skip every other record.
				mOfflineSyncTokenList.Add(this.PopulateSingleFromDataReader(reader, true));
            }

			return mOfflineSyncTokenList;
		}
	}
}
