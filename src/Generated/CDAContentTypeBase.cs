/*
 * Maps content type records between the database and CEContentType entities through stored
 * procedures, and adds one path that runs SQL text built by a query action. Save and both Delete
 * overloads resolve a connection transaction from the caller's argument and run their commands on
 * it. They commit on success, roll back on any exception, and close the transaction in finally.
 * Reads build a command without a transaction and pass it to CDataCommon.ExecuteSafeDataReader
 * with one of the two Populate methods, which turn reader rows into entities. Paged reads also get
 * a row count back through the @NumItems output parameter and store it on the returned list.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using Base.Business.Entities;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
  /// <summary>
  /// Every public method is virtual, so a derived data-access class can replace a single step, such
  /// as one Populate method, and keep the rest.
  /// </summary>
  public class CDAContentTypeBase
  {
    #region Save/Delete/Select methods
    
    /// <summary>
    /// The entity's ID and transaction ID go in as input-output parameters, and the values the
    /// procedure leaves in them are copied back onto the same entity instance, which is then
    /// returned.
    /// </summary>
    public virtual CEContentType Save(int AuthUserID, CEContentType ContentType, CConnectionTx cnnTx)
    {
      // The command is created on the resolved cnnTx rather than the argument, so Commit, Rollback
      // and Close act on the transaction the procedure ran in.
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
      try
      {
        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_Save", cnnTx);
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentType_ID", ContentType.ContentTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ContentType.Name, SqlDbType.NVarChar));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ContentType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
        CDataCommon.ExecuteNonQuery(cmd);
        // Output values are read only after ExecuteNonQuery, once the procedure has set them; 0 is
        // the fallback value given to ForceInt.
        ContentType.ContentTypeID = CLibraryUtils.ForceInt(cmd.Parameters["@ContentType_ID"].Value, 0);
        ContentType.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
        // Commit comes after the IDs are copied back, so an exception while reading them still
        // rolls the save back.
        cnnTx.Commit();
      }
      catch (Exception ex)
      {
        // The save is undone before the exception reaches the caller.
        cnnTx.Rollback();
        throw ex;
      }
      finally
      {
        // Runs after either Commit or Rollback.
        cnnTx.Close();
      }
      return ContentType;
    }

    /// <summary>
    /// The entity's TransactionID is sent with its ID, and nothing on the entity is changed.
    /// </summary>
    public virtual void Delete(int AuthUserID, CEContentType ContentType, CConnectionTx cnnTx)
    {
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
      try
      {
        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_Delete", cnnTx);
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ContentType.TransactionID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentType_ID", ContentType.ContentTypeID, SqlDbType.Int));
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
    /// Every item's delete runs on the same transaction, and the commit happens once after the
    /// loop. A failure on any item therefore rolls back the deletes already run for earlier items.
    /// An empty collection runs no command and only commits.
    /// </summary>
    public virtual void Delete(int AuthUserID, CEContentTypes ContentTypes, CConnectionTx cnnTx) 
    {
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
      try
      {
        foreach (CEContentType ContentType in ContentTypes) 
        {
          // Each item gets a new command, because it carries its own ID and transaction ID
          // parameters.
          SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_Delete", cnnTx);
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ContentType.TransactionID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentType_ID", ContentType.ContentTypeID, SqlDbType.Int));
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

    /// <summary>
    /// PopulateSingleFromDataReader reads at most one row and returns null when Read finds none, so
    /// a missing key yields null.
    /// </summary>
    public virtual CEContentType GetByPrimaryKey(int AuthUserID, int ContentType_ID)
    {
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_GetByPrimaryKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@ContentType_ID", ContentType_ID, SqlDbType.Int));
      return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
    }

    public virtual CEContentTypes GetByForeignKey(int AuthUserID, enColContentType SortColumn, bool SortAscending, int PageSize, int PageNum)
    {
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_GetByForeignKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
      CEContentTypes ContentTypes = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      // Read after the reader call returns, with 0 as the ForceInt fallback.
      ContentTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
      return ContentTypes;
    }

    /// <summary>
    /// The paging and count handling matches GetByForeignKey, but the parameter order differs:
    /// keyword and paging come before sort. The keyword is passed through CUtils.ParseSQLSearchText
    /// before it is bound as NVarChar.
    /// </summary>
    public virtual CEContentTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColContentType SortColumn, bool SortAscending)
    {
      string strKeyword = CUtils.ParseSQLSearchText(Keyword);
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_GetSearchByForeignKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
      CEContentTypes ContentTypes = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      ContentTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
      return ContentTypes;
    }

    /// <summary>
    /// No count parameter is used, so NumItems on the result is not set here.
    /// </summary>
    public virtual CEContentTypes GetAll(int AuthUserID) 
    {
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_GetAll");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
    }

    /// <summary>
    /// A paged keyword search with no sort parameters, so the order comes from the procedure alone.
    /// </summary>
    public virtual CEContentTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) 
    {
      string strKeyword = CUtils.ParseSQLSearchText(Keyword);
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_GetSearch");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
      CEContentTypes ContentTypes = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      ContentTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
      return ContentTypes;
    }

    /// <summary>
    /// TopNum is passed to the procedure, and no count is read, so NumItems is not filled.
    /// </summary>
    public virtual CEContentTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum) 
    {
      string strKeyword = CUtils.ParseSQLSearchText(Keyword);
      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ContentType_GetSearchTop");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
      return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
    }

    #endregion

    #region Manual ServiceAction methods

    public virtual CEContentType PerformActionSingle(int AuthUserID, IServiceAction action)
    {
    
      return null;
    }

    /// <summary>
    /// Only IQueryAction&lt;CEContentType&gt; actions are run. The action's SQL uses this entity's
    /// DBSelectFrom as its source, runs as text with the action's own parameters, and its rows are
    /// mapped by PopulateFromDataReader.
    /// </summary>
    public virtual CEContentTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
    {
      if (action is IQueryAction<CEContentType>)
      {
        IQueryAction<CEContentType> queryAction = (IQueryAction<CEContentType>)action;
        // This must be set before ToSQL is called, so both that call and the one in the error mail
        // see it.
        queryAction.SelectFrom = new CEContentType().DBSelectFrom;
        try
        {
          SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
          // Text, because the command holds SQL rather than a procedure name.
          cmd.CommandType = CommandType.Text;
          // With IgnoreUserPermission set, the admin user ID from CDAUser replaces the caller's
          // ID.
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
          foreach (CSQLParam item in queryAction.Params)
          {
            cmd.Parameters.Add(CDataCommon.CreateParameter(item.Name, item.Value, item.DBType));
          }
          CEContentTypes objs = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
          // Built SQL returns no count parameter, so NumItems is the number of rows read; for
          // example, 12 rows give NumItems 12.
          objs.NumItems = objs.Count;
          return objs;
        }
        catch (Exception ex)
        {
          // A failing built query sends an alert mail with the exception and the SQL text, and
          // the exception is then passed on to the caller.
          CUtils.SendEmail("dev-alerts@mail.example", "dev-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(),true);
          throw;
        }
      }
      
      // Reached when the action is not an IQueryAction of this entity; the result is an empty
      // list, never null.
      return new CEContentTypes();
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

    #region Abstract implementation methods

    /// <summary>
    /// This overload advances the reader itself; GetByPrimaryKey uses it.
    /// </summary>
    public virtual CEContentType PopulateSingleFromDataReader(CSafeDataReader reader)
    {
      return PopulateSingleFromDataReader(reader, false);
    }
    /// <summary>
    /// suppressRead is true when the caller has already advanced the reader, as the loop in
    /// PopulateFromDataReader does. Otherwise one Read is made, and a missing row gives null.
    /// </summary>
    public virtual CEContentType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) 
    {
      if (!suppressRead)
        if (!reader.Read())  return null;
      
      // Each row becomes a CEContentTypeExt instance, handed back through the CEContentType type.
      CEContentType ContentType = new CEContentTypeExt();
      ContentType.ContentTypeID = (int)reader["ContentType_ID"];
      ContentType.ContentTypeID = (int)reader["ContentType_ID"];
      ContentType.Name = (string)reader["Name"];
      // Transaction_ID, Date_Added, Date_Modified and Updated_By are cast to nullable types, while
      // ContentType_ID and Name use plain casts.
      ContentType.TransactionID = (int?)reader["Transaction_ID"];
      ContentType.DateAdded = (DateTime?)reader["Date_Added"];
      ContentType.DateModified = (DateTime?)reader["Date_Modified"];
      ContentType.UpdatedBy = (int?)reader["Updated_By"];

      return ContentType;
    }

    /// <summary>
    /// Returns an empty list, not null, when RecordsAffected is 0. Otherwise each row the loop
    /// reads is mapped with suppressRead true, so no row is skipped or read twice; three rows give
    /// a list of three.
    /// </summary>
    public virtual CEContentTypes PopulateFromDataReader(CSafeDataReader reader) 
    {
      if (reader.RecordsAffected == 0)
        return new CEContentTypes();
      
      CEContentTypes ContentTypes = new CEContentTypes();
      while (reader.Read()) 
      {
        ContentTypes.Add(PopulateSingleFromDataReader(reader, true));
      }
      return ContentTypes;
    }

    #endregion
  }


}
