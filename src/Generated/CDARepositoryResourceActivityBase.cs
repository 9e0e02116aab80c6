using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Base.Data.DataAccess.Generated
{
  /// <summary>
  /// Base class for data access to the RepositoryResource_Activity table
  /// DO NOT modify this class. Instead, put all your modification
  /// in the derived class CDARepositoryResourceActivity.
  /// </summary>
  public class CDARepositoryResourceActivityBase
  {
		#region Basic CRUD
    /// <summary>
    /// Save an instance of CERepositoryResourceActivity to the database and return it with its transaction ID
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to save this object</param>
    /// <param name="RepositoryResourceActivity">The object to save into the database</param>
    /// <param name="cnnTx">The database transaction to save</param>
    /// <returns>The saved object, with the ID of the transaction in which it was saved/updated</returns>
    public virtual CERepositoryResourceActivity Save(int AuthUserID, CERepositoryResourceActivity RepositoryResourceActivity, CConnectionTx cnnTx)
    {
      // GetConnectionTx supplies the connection and transaction used below. Commit, Rollback and
      // Close are all called on whatever it returns, so this method always ends that connection's
      // work, whether it succeeds or fails.
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceActivity.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", RepositoryResourceActivity.ActivityID, SqlDbType.Int));
				// @Transaction_ID is InputOutput, so the entity's current transaction ID goes in
				// and the procedure's value comes out on the same parameter.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceActivity.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput) );

				CDataCommon.ExecuteNonQuery(cmd);

				// The procedure writes the transaction it used back into @Transaction_ID, and it
				// is copied onto the entity so callers can see which transaction saved or updated
				// it. A null or non-numeric value comes back as 0 through ForceInt.
				RepositoryResourceActivity.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit comes only after the procedure and the read-back of @Transaction_ID have
				// both finished, so a failure in either one reaches the rollback instead.
				cnnTx.Commit();
			}

			catch(Exception e)
			{
				// Any failure rolls back the save, and the exception is then passed on to the
				// caller.
				cnnTx.Rollback();
				throw e;
			}

			finally
			{
				// Close runs on success and on failure alike, so the connection is never left open
				// by this method.
				cnnTx.Close();
			}

      return RepositoryResourceActivity;
    }

    /// <summary>
    /// Delete the corresponding row in the database given the parameters of this object
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to delete this object</param>
    /// <param name="RepositoryResourceActivity">The object to use for deleting the row</param>
    /// <param name="cnnTx">The database transaction to use to do this delete</param>
    public virtual void Delete(int AuthUserID, CERepositoryResourceActivity RepositoryResourceActivity, CConnectionTx cnnTx)
    {
			// As in Save, this method commits, rolls back and closes the connection it gets here.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				// The row is picked out by Resource_ID and Activity_ID, and the entity's
				// TransactionID is passed along with them.
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceActivity.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceActivity.ResourceID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", RepositoryResourceActivity.ActivityID, SqlDbType.Int));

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
    /// Delete the corresponding rows in the database given the parameters in the given collection
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to delete this object</param>
    /// <param name="RepositoryResourceActivitys">The collection containing objects to use for deleting the rows</param>
    /// <param name="cnnTx">The database transaction to use to do the deletion</param>
		public virtual void Delete(int AuthUserID, CERepositoryResourceActivitys RepositoryResourceActivitys, CConnectionTx cnnTx)
    {
			// One transaction covers the whole collection. If any single delete fails, every
			// delete before it in the loop is rolled back too.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
        // A new command is built for each item, and all of them share the one transaction. An
        // empty collection runs no command and only commits.
        foreach (CERepositoryResourceActivity RepositoryResourceActivity in RepositoryResourceActivitys)
        {
				  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_Delete", cnnTx);
				  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				  cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceActivity.TransactionID, SqlDbType.Int));
				  cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceActivity.ResourceID, SqlDbType.Int));
				  cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", RepositoryResourceActivity.ActivityID, SqlDbType.Int));

				  CDataCommon.ExecuteNonQuery(cmd);
        }
				// Commit happens once, after every item has been deleted.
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
    #endregion

    #region Custom get methods

		#region GetByPrimaryKey

    /// <summary>
    /// Return an instance of CERepositoryResourceActivity given the following parameters. This instance is the full row 
    /// of Respository Resource Activity.
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to get this object</param>
    /// <returns>Instance of CERepositoryResourceActivity</returns>
    public virtual CERepositoryResourceActivity GetByPrimaryKey(int AuthUserID, 
      int Resource_ID, int Activity_ID)
    {
      // No transaction is passed here, so this read runs outside any caller's transaction.
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, SqlDbType.Int));

			// PopulateSingleFromDataReader gives null when the procedure returns no row, so
			// callers must handle a null result for a missing key.
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
    }
		#endregion

		#region GetByForeignKey

		/// <summary>
    /// Return a collection of CRepositoryResourceActivity. This instance is extracted 
    /// from Repository Resource Activity table, Data is filtered by a foreignkey id provided.
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to get this object</param>
    /// <param name="SortColumn">The enum type - column to be sorted on</param>
    /// <param name="PageNum">The page number of results that is needed</param>
    /// <param name="SortAscending">Whether to sort ascending or descending</param>
    /// <param name="PageSize">Number of rows in each page</param>
    /// <returns>Collection of CERepositoryResourceActivity</returns>
    public virtual CERepositoryResourceActivitys GetByForeignKey(int AuthUserID, 
      int Resource_ID, int Activity_ID, int DocumentType_ID, 
      string Search, int CanAdmin, 
      enColRepositoryResourceActivity SortColumn, 
      bool SortAscending, int PageSize, int PageNum)
    {
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@CanAdmin", CanAdmin, SqlDbType.Int));
      // The enum is passed as its integer value, so the procedure depends on the order of the
      // enColRepositoryResourceActivity members.
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      // @NumItems is sent as 0 and comes back holding the total number of matches across all
      // pages, not just the rows on this page.
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryResourceActivitys RepositoryResourceActivitys = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      // NumItems is read only after ExecuteSafeDataReader returns, because output parameter values
      // are not available until the reader has been read through. A null value becomes 0.
      RepositoryResourceActivitys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

      return RepositoryResourceActivitys;
    }
    /// <summary>
    /// Return a collection of CRepositoryResourceActivity. This instance is extracted 
    /// from Repository Resource Activity table, Data is filtered by a foreignkey id provided,
    /// and a search keyword
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to get this object</param>
    /// <param name="PageNum">The page number of results that is needed</param>
    /// <param name="Keyword">Search Keyword</param>
    /// <param name="PageSize">Number of rows in each page</param>
    /// <param name="SortColumn">The enum type - column to be sorted on</param>
    /// <param name="SortAscending">Whether to sort ascending or descending</param>
    /// <returns>Collection of CERepositoryResourceActivity</returns>
    public virtual CERepositoryResourceActivitys GetSearchByForeignKey(int AuthUserID, 
      int Resource_ID, int Activity_ID, int DocumentType_ID, string Search, 
      int CanAdmin, string Keyword, int PageSize, int PageNum, enColRepositoryResourceActivity SortColumn, bool SortAscending)
    {
      // The keyword goes through ParseSQLSearchText before it is bound, so the procedure receives
      // it in the form that helper produces.
      Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Activity_ID", Activity_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@DocumentType_ID", DocumentType_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@CanAdmin", CanAdmin, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      // The parameters here are added in a different order from GetByForeignKey. They are matched
      // by name, so the order makes no difference.
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryResourceActivitys RepositoryResourceActivitys = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      // As in GetByForeignKey, this is the total number of matches, read after the reader is
      // finished.
      RepositoryResourceActivitys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

      return RepositoryResourceActivitys;
    }
		#endregion

		/// <summary>
    /// Return a list of all CRepositoryResourceActivity
    /// Data is retrieved from Repository Resource Activity table.
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to get this object</param>
    /// <returns>Collection of CERepositoryResourceActivity</returns>
		public virtual CERepositoryResourceActivitys GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

    /// <summary>
    /// Return a collection of CRepositoryResourceActivity
    /// Data is retrieved from Repository Resource Activity table, Data is filtered by a search keyword
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to get this object</param>
    /// <param name="Keyword">Search Keyword</param>
    /// <param name="PageSize">Number of rows in each page</param>
    /// <param name="PageNum">The page number of results that is needed</param>
    /// <returns>Collection of CERepositoryResourceActivity</returns>
    public virtual CERepositoryResourceActivitys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
    {
      // The keyword is prepared the same way as in GetSearchByForeignKey.
      Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CERepositoryResourceActivitys RepositoryResourceActivitys = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      // This is the total count across all pages, not the size of this page.
      RepositoryResourceActivitys.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

      return RepositoryResourceActivitys;
    }

    /// <summary>
    /// Return a collection of CRepositoryResourceActivity
    /// Data is retrieved from Repository Resource Activity table, Data is filtered by a search keyword
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to get this object</param>
    /// <param name="Keyword">Search Keyword</param>
    /// <param name="TopNum">The maximum number of rows to return</param>
    /// <returns>Collection of CERepositoryResourceActivity</returns>
    public virtual CERepositoryResourceActivitys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
    {
      // There is no @NumItems here, so NumItems on the result is left as the collection sets it by
      // default.
      Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Activity_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

      return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
    }
    #endregion

		#region PerformAction

    /// <summary>
    /// Perform an action in which a single RepositoryResourceActivity is the output
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to perform this action</param>
    /// <param name="action">The QueryAction object - containing information about the query requested</param>
    /// <returns>An RepositoryResourceActivity object that matches the query</returns>
		public virtual CERepositoryResourceActivity PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

    /// <summary>
    /// Perform an action in which multiple RepositoryResourceActivity records are the output
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to perform this action</param>
    /// <param name="action">The QueryAction object - containing information about the query requested</param>
    /// <returns>Multiple RepositoryResourceActivity records in a collection - that matches the query</returns>
		public virtual CERepositoryResourceActivitys PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Only query actions typed for this entity are run. Any other action gets an empty
			// collection.
			if (action is IQueryAction<CERepositoryResourceActivity>)
			{
				IQueryAction<CERepositoryResourceActivity> queryAction = (IQueryAction<CERepositoryResourceActivity>) action;
				// SelectFrom is set from the entity before ToSQL is called, so the generated SQL
				// reads from this entity's own source.
				queryAction.SelectFrom = new CERepositoryResourceActivity().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
					// The command text is the SQL built by the action, not the name of a stored
					// procedure, so CommandType is switched to Text.
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the admin user's ID is bound in place of
					// the caller's, so the query runs with admin rights.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each parameter from the action is bound by its own name and type, and these
					// names must match the placeholders in ToSQL.
					foreach (CSQLParam param in queryAction.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CERepositoryResourceActivitys results = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// Dynamic queries have no count output, so NumItems is the number of rows
					// returned. For example, 7 rows gives NumItems = 7.
					results.NumItems = results.Count;
					return results;
				}
				catch (Exception e)
				{
          // A failure is reported by mail with the exception and the SQL text, and is then
          // rethrown so the caller can tell it apart from a query that matched nothing.
          CUtils.SendEmail("sqlerrors@company.example", "sqlerrors@company.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + queryAction.ToSQL());
          throw;
				}
			}
			return new CERepositoryResourceActivitys();
		}

    /// <summary>
    /// Perform an action in which a single RepositoryResourceActivity is the output, in a custom connection and transaction
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to perform this action</param>
    /// <param name="action">The QueryAction object - containing information about the query requested</param>
    /// <param name="cnnTx">The database connection and/or transaction</param>
    /// <returns>An RepositoryResourceActivity object that matches the query</returns>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

    /// <summary>
    /// Perform an action in which multiple RepositoryResourceActivity records are the output , in a custom connection and transaction
    /// </summary>
    /// <param name="AuthUserID">The ID of the user trying to perform this action</param>
    /// <param name="action">The QueryAction object - containing information about the query requested</param>
    /// <param name="cnnTx">The database connection and/or transaction</param>
    /// <returns>Multiple RepositoryResourceActivity records in a collection - that matches the query</returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion

		#region Populate Methods
		#region PopulateSingleFromDataReader

    /// <summary>
    /// This method is used to populate a single instance of CRepositoryResourceActivity from the
    /// given IDataReader. The reader should have been called with Read() and checked for EOF
    /// beforehand
    /// </summary>
    /// <param name="reader">The IDataReader that is used for population of an instance</param>
    /// <returns>An instance of CRepositoryResourceActivity populated with the data in the reader</returns>
		public virtual CERepositoryResourceActivity PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

    /// <summary>
    /// This method is used to populate a single instance of CRepositoryResourceActivity from the
    /// given IDataReader.
    /// The reader should have been called with Read() and checked for EOF
    /// beforehand
    /// </summary>
    /// <param name="reader">The IDataReader that is used for population of an instance</param>
    /// <param name="suppressRead">Suppress Read() of reader if true</param>
    /// <returns>An instance of CRepositoryResourceActivity populated with the data in the reader</returns>
    public virtual CERepositoryResourceActivity PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
    {
      return PopulateSingleFromDataReader(reader, suppressRead, null);
    }

	  public virtual CERepositoryResourceActivity PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CERepositoryResourceActivity RepositoryResourceActivity)
    {
			// When suppressRead is true, the caller has already moved the reader onto a row, as
			// the loop in PopulateFromDataReader does. When it is false, one Read is done here and
			// null marks the end of the data.
			if (!suppressRead && !reader.Read())
        return null; // no records returned, EOF reached

			// When no instance is passed in, the extended type CERepositoryResourceActivityExt is
			// created, so callers may receive that type.
			if (RepositoryResourceActivity==null)
        RepositoryResourceActivity = new CERepositoryResourceActivityExt();

			RepositoryResourceActivity.ResourceID = (int) reader["Resource_ID"];
			RepositoryResourceActivity.ActivityID = (int) reader["Activity_ID"];
			RepositoryResourceActivity.ResourceID = (int) reader["Resource_ID"];
			RepositoryResourceActivity.ActivityID = (int) reader["Activity_ID"];
			// The nullable columns are cast to nullable types, while Resource_ID and Activity_ID
			// are cast straight to int.
			RepositoryResourceActivity.TransactionID = (int?) reader["Transaction_ID"];
			RepositoryResourceActivity.DateAdded = (DateTime?) reader["Date_Added"];
			RepositoryResourceActivity.DateModified = (DateTime?) reader["Date_Modified"];
			RepositoryResourceActivity.UpdatedBy = (int?) reader["Updated_By"];
			// The joined lookup columns are converted with Convert.ChangeType, so every procedure
			// that uses these populate methods must return these columns under exactly these
			// names.
			RepositoryResourceActivity.ResourceDocumentTypeID = (int)Convert.ChangeType(reader["Resource_Document_Type_ID"], typeof(int)); ;
			RepositoryResourceActivity.RepositoryResourceFileID = (int)Convert.ChangeType(reader["RepositoryResource_File_ID"], typeof(int)); ;
			RepositoryResourceActivity.RepositoryResourceFileDisplayName = (string)Convert.ChangeType(reader["RepositoryResource_File_DisplayName"], typeof(string)); ;
			RepositoryResourceActivity.RepositoryResourceFileExtension = (string)Convert.ChangeType(reader["RepositoryResource_File_Extension"], typeof(string)); ;
			RepositoryResourceActivity.ResourceIDName = (string)Convert.ChangeType(reader["Resource_ID_Name"], typeof(string)); ;
			RepositoryResourceActivity.ActivityIDName = (string)Convert.ChangeType(reader["Activity_ID_Name"], typeof(string)); ;

	    return RepositoryResourceActivity;
		}
		#endregion
		#region PopulateFromDataReader

    /// <summary>
    /// This method is used to populate a collection of CRepositoryResourceActivity from the
    /// given IDataReader.
    /// </summary>
    /// <param name="reader">The IDataReader that is used for population of the collection</param>
    /// <returns>A collection of CRepositoryResourceActivity populated with the data in the reader</returns>
		public virtual CERepositoryResourceActivitys PopulateFromDataReader(CSafeDataReader reader)
    {
			// When RecordsAffected is 0, an empty collection is returned without reading any rows.
			if (reader.RecordsAffected == 0)
				return new CERepositoryResourceActivitys(); // no records returned
				
			CERepositoryResourceActivitys RepositoryResourceActivitys = new CERepositoryResourceActivitys();

			while (reader.Read())
			{
				// suppressRead is true here because the while loop has already called Read for
				// this row.
				RepositoryResourceActivitys.Add(PopulateSingleFromDataReader(reader, true));
			}
			return RepositoryResourceActivitys;
		}
		#endregion
		#endregion
  }
}
