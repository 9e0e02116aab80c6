using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Welravia.Library.Utils;

namespace Base.Data.DataAccess.Generated {
  /// <summary>
  /// Data Access base class for the CEEditorGroupForeignPermission Entity.
  /// DO NOT DIRECTLY EDIT THIS CLASS!
  /// </summary>
  public class CDAEditorGroupForeignPermissionBase
  {

    #region Save / Delete
    /// <summary>
    /// Saves the CEEditorGroupForeignPermission to the data source.
    /// </summary>
    /// <param name="AuthUserID">The ID of the authenticated user making the call.</param>
    /// <param name="EditorGroupForeignPermission">CEEditorGroupForeignPermission entity to save.</param>
    /// <param name="cnnTx">Database Connection Transaction</param>
    /// <returns>The saved CEEditorGroupForeignPermission.</returns>
    public virtual CEEditorGroupForeignPermission Save(Int32 AuthUserID, CEEditorGroupForeignPermission EditorGroupForeignPermission, CConnectionTx cnnTx)
    {
      // The connection transaction returned here is always committed or rolled back, and then
      // closed in the finally block, whatever the outcome. A caller that passes its own cnnTx
      // cannot add further steps to the same transaction after this call.
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

      try
      {
        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_Save", cnnTx);
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupForeignPermission.EditorGroupID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorGroupForeignPermission.EditorForeignTypeID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Entity_ID", EditorGroupForeignPermission.EntityID, SqlDbType.Int));
        // @Transaction_ID is InputOutput so the procedure can send back a new value. Delete binds
        // it as input only.
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupForeignPermission.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

        CDataCommon.ExecuteNonQuery(cmd);

        // The command's output value is written back onto the entity the caller passed in, so the
        // caller's object changes as well as being returned. A null or unconvertible output
        // becomes 0.
        EditorGroupForeignPermission.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
        // The output value is read before Commit, while the command and connection are still open.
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

      return EditorGroupForeignPermission;
    }

    /// <summary>
    /// Deletes the CEEditorGroupForeignPermission from the data source.
    /// </summary>
    /// <param name="AuthUserID">The ID of the authenticated user making the call.</param>
    /// <param name="EditorGroupForeignPermission">CEEditorGroupForeignPermission entity to save.</param>
    /// <param name="cnnTx">Database Connection Transaction</param>
    public virtual void Delete(Int32 AuthUserID, CEEditorGroupForeignPermission EditorGroupForeignPermission, CConnectionTx cnnTx)
    {
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

      try
      {
        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_Delete", cnnTx);
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroupForeignPermission.TransactionID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroupForeignPermission.EditorGroupID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorGroupForeignPermission.EditorForeignTypeID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Entity_ID", EditorGroupForeignPermission.EntityID, SqlDbType.Int));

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
    /// Deletes the list of CEEditorGroupForeignPermissions from the data source.
    /// </summary>
    /// <param name="AuthUserID">The ID of the authenticated user making the call.</param>
    /// <param name="EditorGroupForeignPermissions">CEEditorGroupForeignPermissions list to delete.</param>
    /// <param name="cnnTx">Database Connection Transaction</param>
    public virtual void Delete(Int32 AuthUserID, CEEditorGroupForeignPermissions EditorGroupForeignPermissions, CConnectionTx cnnTx)
    {
      // Every delete in the list runs in this one transaction. A failure on any item rolls back
      // the deletes already done for earlier items.
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

      try
      {
        // An empty list sends no command but still commits and closes the connection.
        foreach (CEEditorGroupForeignPermission p in EditorGroupForeignPermissions)
        {
          SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_Delete", cnnTx);
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", p.TransactionID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", p.EditorGroupID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", p.EditorForeignTypeID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Entity_ID", p.EntityID, SqlDbType.Int));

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
    #endregion

    #region Get By Primary Key

    /// <summary>
    /// Get the CEEditorGroupForeignPermission by its primary key fields.
    /// </summary>
    /// <param name="AuthUserID">The ID User ID of the user that is making the call.</param>
    /// <param name="EditorGroup_ID">CEEditorGroupForeignPermission.EditorGroupID.</param>
    /// <param name="EditorForeignType_ID">CEEditorGroupForeignPermission.EditorForeignTypeID.</param>
    /// <param name="Entity_ID">CEEditorGroupForeignPermission.EntityID.</param>
    public virtual CEEditorGroupForeignPermission GetByPrimaryKey(
      Int32 AuthUserID,
      Int32 EditorGroup_ID,
      Int32 EditorForeignType_ID,
      Int32 Entity_ID
    )
    {
      // Build param list
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_GetByPrimaryKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Entity_ID", Entity_ID, SqlDbType.Int));

      // Execute SQL
      CEEditorGroupForeignPermission item = (CEEditorGroupForeignPermission)CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateSingleFromDataReader);

      // This is null when the procedure returns no row, because PopulateSingleFromDataReader
      // returns null when its first Read fails.
      return item;
    }
    #endregion
    #region Get By Foreign Key
    /// <summary>
    /// Get CEEditorGroupForeignPermissions by CEEditorGroupForeignPermission.EntityID.
    /// </summary>
    /// <param name="AuthUserID">The User ID of the user that is making the call.</param>
    /// <param name="EditorGroup_ID">CEEditorGroupForeignPermission.EditorGroupID.</param>
    /// <param name="EditorForeignType_ID">CEEditorGroupForeignPermission.EditorForeignTypeID.</param>
    /// <param name="FilterEntityID">CEEditorGroupForeignPermission.EntityID to filter for</param>
    /// <param name="FilterParentID">CEEditorGroupForeignPermission.EntityID to filter for</param>
    /// <param name="SortColumn">Column to sort on.</param>
    /// <param name="SortAscending">A boolean flag indicating if sort in sone ascending or not.</param>
    /// <param name="PageSize">The number of rows to get.  Use 0 if you with to get the entire set.</param>
    /// <param name="PageNum">The page number to get the data for.</param>
    public virtual CEEditorGroupForeignPermissions GetByForeignKey(
      Int32 AuthUserID,
      Int32 EditorGroup_ID,
      Int32 EditorForeignType_ID,
      Int32 FilterEntityID,
      Int32 FilterParentID,
      enColEditorGroupForeignPermission SortColumn,
      Boolean SortAscending,
      Int32 PageSize,
      Int32 PageNum
    )
    {
      // Build param list
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_GetByForeignKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEntityID", FilterEntityID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterParentID", FilterParentID, SqlDbType.Int));
      // The enum is sent as its integer value, so reordering or renumbering
      // enColEditorGroupForeignPermission members changes which column the procedure sorts on.
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      // This is seeded with 0 and filled by the procedure. If no value comes back, ForceInt below
      // falls back to 0.
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

      // Execute SQL
      CEEditorGroupForeignPermissions items = (CEEditorGroupForeignPermissions)CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
      // Output parameters of a data-reader command are only filled once the reader is closed.
      // NumItems is therefore read after ExecuteSafeDataReader returns, never inside
      // PopulateFromDataReader.
      items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

      return items;
    }


    /// <summary>
    /// Search for CEEditorGroupForeignPermissions by CEEditorGroupForeignPermission.EntityID.
    /// </summary>
    /// <param name="AuthUserID">The User ID of the user that is making the call.</param>
    /// <param name="EditorGroup_ID">CEEditorGroupForeignPermission.EditorGroupID.</param>
    /// <param name="EditorForeignType_ID">CEEditorGroupForeignPermission.EditorForeignTypeID.</param>
    /// <param name="FilterEntityID">CEEditorGroupForeignPermission.EntityID to filter for</param>
    /// <param name="FilterParentID">CEEditorGroupForeignPermission.EntityID to filter for</param>
    /// <param name="Keyword">Keyword to search.</param>
    /// <param name="PageSize">The number of rows to get.  Use 0 if you with to get the entire set.</param>
    /// <param name="PageNum">The page number to get the data for.</param>
    /// <param name="SortColumn">Column to sort on.</param>
    /// <param name="SortAscending">A boolean flag indicating if sort in sone ascending or not.</param>
    public virtual CEEditorGroupForeignPermissions GetSearchByForeignKey(
      Int32 AuthUserID,
      Int32 EditorGroup_ID,
      Int32 EditorForeignType_ID,
      Int32 FilterEntityID,
      Int32 FilterParentID,
      String Keyword, Int32 PageSize,
      Int32 PageNum,
      enColEditorGroupForeignPermission SortColumn,
      Boolean SortAscending
    )
    {
      // The procedure receives only the result of ParseSQLSearchText, never the raw keyword.
      string sqlKeyword = CUtils.ParseSQLSearchText(Keyword);

      // Build param list
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_GetSearchByForeignKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEntityID", FilterEntityID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterParentID", FilterParentID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

      // Execute SQL
      CEEditorGroupForeignPermissions items = (CEEditorGroupForeignPermissions)CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
      // As in GetByForeignKey, the count is taken from the output parameter after the reader has
      // finished.
      items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

      return items;
    }
    #endregion
    #region Get All
    /// <summary>
    /// Get all CEEditorGroupForeignPermissions.
    /// </summary>
    /// <param name="AuthUserID">The User ID of the user that is making the call.</param>
    public virtual CEEditorGroupForeignPermissions GetAll(Int32 AuthUserID)
    {
      // Build param list
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_GetAll");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      // Execute SQL
      CEEditorGroupForeignPermissions items = (CEEditorGroupForeignPermissions)CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);

      // No count parameter is bound here, so NumItems on the returned list is not set by this
      // method.
      return items;
    }
    #endregion

    #region Search
    /// <summary>
    /// Search all CEEditorGroupForeignPermissions.
    /// </summary>
    /// <param name="AuthUserID">The User ID of the user that is making the call.</param>
    /// <param name="Keyword">Keyword to search.</param>
    /// <param name="PageSize">The number of rows to get.  Use 0 if you with to get the entire set.</param>
    /// <param name="PageNum">The page number to get the data for.</param>
    public virtual CEEditorGroupForeignPermissions GetSearch(Int32 AuthUserID, String Keyword, Int32 PageSize, Int32 PageNum)
    {
      string sqlKeyword = CUtils.ParseSQLSearchText(Keyword);

      // Build param list
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_GetSearch");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

      // Execute SQL
      CEEditorGroupForeignPermissions items = (CEEditorGroupForeignPermissions)CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
      items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

      return items;
    }

    /// <summary>
    /// Search top CEEditorGroupForeignPermissions.
    /// </summary>
    /// <param name="AuthUserID">The User ID of the user that is making the call.</param>
    /// <param name="Keyword">Keyword to search.</param>
    /// <param name="TopNum">Number of top records to return.</param>
    public virtual CEEditorGroupForeignPermissions GetSearchTop(Int32 AuthUserID, String Keyword, Int32 TopNum)
    {
      string sqlKeyword = CUtils.ParseSQLSearchText(Keyword);

      // Build param list
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_ForeignPermission_GetSearchTop");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", sqlKeyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

      // Execute SQL
      CEEditorGroupForeignPermissions items = (CEEditorGroupForeignPermissions)CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);

      // As with GetAll, NumItems is not set from the database here.
      return items;
    }
    #endregion

    #region Perform Action

    /// <summary>
    /// Used to perform Actionscript calls, this function usually only returns one item.
    /// </summary>    
    public virtual CEEditorGroupForeignPermission PerformActionSingle(Int32 AuthUserID, IServiceAction action)
    {
      // This always returns null, whatever the action.
      return null;
    }

    /// <summary>
    /// Used to perform Actionscript calls, this function usually only returns a set or list.
    /// </summary>
    public virtual CEEditorGroupForeignPermissions PerformActionMultiple(Int32 AuthUserID, IServiceAction action)
    {
      // Actions that are not IQueryAction of this entity get an empty list, never null.
      if (action is IQueryAction<CEEditorGroupForeignPermission>)
      {
        IQueryAction<CEEditorGroupForeignPermission> QAction = (IQueryAction<CEEditorGroupForeignPermission>)action;

        // Automatically set the query to select from the correct table/joins
        QAction.SelectFrom = new CEEditorGroupForeignPermission().DBSelectFrom;

        try
        {
          SqlCommand cmd = CDataCommon.GetNewCommand(QAction.ToSQL());
          // The command is plain text built by the action, not a stored procedure. Values reach it
          // only through the bound parameters below.
          cmd.CommandType = CommandType.Text;

          // When the action asks to ignore user permissions, the admin user's ID is bound in place
          // of the caller's.
          int? authID = (QAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID);

          // @Auth_User_ID is always bound first, so the action's own Params should not use that
          // name as well.
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", authID, SqlDbType.Int));

          foreach (var param in QAction.Params)
          {
            cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
          }

          CEEditorGroupForeignPermissions retList = (CEEditorGroupForeignPermissions)CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
          // The dynamic query has no total-count output, so NumItems is just the number of rows
          // returned.
          retList.NumItems = retList.Count;
          return retList;
        }
        catch (Exception ex)
        {
          // The report holds the exception and the SQL text, which ToSQL rebuilds here. If sending
          // the report throws, that exception propagates instead of the original one.
          CUtils.SendEmail("error.reports@mail.example",
              "error.reports@mail.example",
              "",
              "Dynamic SQL Error",
              ex.ToString() + "<br/><br/>" + QAction.ToSQL(),
              true, null, "");
          // A bare throw keeps the original stack trace.
          throw;
        }
      }

      return new CEEditorGroupForeignPermissions();
    }

    /// <summary>
    /// Used to perform Actionscript calls, this function usually returns one item.
    /// </summary>
    public virtual CEntityBase PerformActionSingleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
    {
      // This always returns null.
      return null;
    }



    /// <summary>
    /// Used to perform Actionscript calls, this function usually returns a set or list.
    /// </summary>
    public virtual CEntityArrayReturn PerformActionMultipleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
    {

      // This always returns null.
      return null;
    }
    #endregion

    #region Populate Entity From DataReader
    /// <summary>
    /// Get a single row of data from SqlDateReader.
    /// </summary>
    /// <param name="reader">Data reader to pull data from.</param>
    public virtual CEEditorGroupForeignPermission PopulateSingleFromDataReader(CSafeDataReader reader)
    {
      // This overload reads the next row itself. It is the one used for single-row lookups.
      return PopulateSingleFromDataReader(reader, false);
    }
    /// <summary>
    /// With suppressRead true, the caller has already advanced the reader and the current row is
    /// used as it is. With false, one row is read here and null is returned if there is none.
    /// </summary>
    public virtual CEEditorGroupForeignPermission PopulateSingleFromDataReader(CSafeDataReader reader, Boolean suppressRead)
    {
      if (!suppressRead)
      {
        if (!reader.Read()) { return null; }
      }

      // The object is created as the Ext type but returned as CEEditorGroupForeignPermission, so
      // callers may downcast it.
      CEEditorGroupForeignPermissionExt item = new CEEditorGroupForeignPermissionExt();
      item.EditorGroupID = (Int32)reader["EditorGroup_ID"];
      item.EditorForeignTypeID = (Int32)reader["EditorForeignType_ID"];
      item.EntityID = (Int32)reader["Entity_ID"];
      item.EditorGroupID = (Int32)reader["EditorGroup_ID"];
      item.EditorForeignTypeID = (Int32)reader["EditorForeignType_ID"];
      item.EntityID = (Int32)reader["Entity_ID"];
      item.TransactionID = (Int32?)reader["Transaction_ID"];
      item.DateAdded = (DateTime?)reader["Date_Added"];
      item.DateModified = (DateTime?)reader["Date_Modified"];
      item.UpdatedBy = (Int32?)reader["Updated_By"];
      // Convert.ChangeType is used for the joined name columns instead of a direct cast, unlike
      // the typed columns above.
      item.EditorGroupIDName = (String)Convert.ChangeType(reader["EditorGroup_ID_Name"], typeof(String));
      item.EditorForeignTypeIDName = (String)Convert.ChangeType(reader["EditorForeignType_ID_Name"], typeof(String));

      return item;
    }

    public virtual CEEditorGroupForeignPermissions PopulateFromDataReader(CSafeDataReader reader)
    {
      // When the reader reports zero affected records, an empty list is returned without reading.
      if (reader.RecordsAffected == 0)
      {
        return new CEEditorGroupForeignPermissions();
      }

      CEEditorGroupForeignPermissions items = new CEEditorGroupForeignPermissions();

      // Each row is passed with suppressRead true because this loop has already called Read.
      // Without it, PopulateSingleFromDataReader would read again and skip every other row. For
      // example, rows 1 to 4 would yield only rows 2 and 4.
      while (reader.Read())
      {
        //Use SuppressRead because we're already in a Safe Reader
        items.Add(this.PopulateSingleFromDataReader(reader, true));
      }

      return items;
    }
    #endregion
  }
}
