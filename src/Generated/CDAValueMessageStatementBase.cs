/*
 * Reads and writes link rows that pair a ValueMessage ID with a Statement ID, through stored
 * procedures named gsp_ValueMessage_Statement_* and one dynamic-SQL path. Save and both Delete
 * overloads run their commands in a connection-transaction that is committed on success, rolled
 * back and rethrown on failure, and closed in every case. Reads build a command and pass it to
 * CDataCommon.ExecuteSafeDataReader along with one of the Populate methods as the row mapper.
 * Paged reads then copy the @NumItems output parameter into the result's NumItems.
 */
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System;
using System.Data;
using System.Data.SqlClient;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
  /// <summary>
  /// Every public member is virtual, so a subclass can replace any single step while keeping the
  /// rest.
  /// </summary>
  public class CDAValueMessageStatementBase
  {
    /// <summary>
    /// Sends the entity's key pair, display order and transaction ID to the save procedure. The
    /// returned Transaction_ID is written back onto the same instance, which is also the return
    /// value.
    /// </summary>
    public virtual CEValueMessageStatement Save(int AuthUserID, CEValueMessageStatement ValueMessageStatement, CConnectionTx cnnTx)
    {
      // From here on, the connection-transaction returned by GetConnectionTx is the one used,
      // committed, rolled back and closed. Reassigning the parameter does not change the caller's
      // variable.
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
      try
      {
        var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_Save", cnnTx);
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessageStatement.ValueMessageID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", ValueMessageStatement.StatementID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", ValueMessageStatement.DisplayOrder, SqlDbType.Int));
        // InputOutput: the current TransactionID goes in, and the procedure's value comes back out
        // in the same parameter.
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessageStatement.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
        CDataCommon.ExecuteNonQuery(cmd);
        // Read only after ExecuteNonQuery has run; 0 is passed to ForceInt as the fallback value.
        ValueMessageStatement.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
        // Commit sits inside the try, so a failing commit also reaches the rollback branch.
        cnnTx.Commit();
      }
      catch (Exception ex)
      {
        // The exception is rethrown after the rollback so the caller still sees the failure;
        // finally then closes the connection.
        cnnTx.Rollback();
        throw ex;
      }
      finally
      {
        // Runs after both the commit path and the rollback path.
        cnnTx.Close();
      }

      return ValueMessageStatement;
    }

    /// <summary>
    /// Deletes one link row identified by ValueMessageID and StatementID. TransactionID is sent as
    /// an input-only parameter here, so nothing is written back to the entity.
    /// </summary>
    public virtual void Delete(int AuthUserID, CEValueMessageStatement ValueMessageStatement, CConnectionTx cnnTx)
    {
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
      try
      {
        var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_Delete", cnnTx);
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessageStatement.TransactionID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessageStatement.ValueMessageID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", ValueMessageStatement.StatementID, SqlDbType.Int));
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
    /// Deletes each item of the collection with one procedure call per item, all inside one
    /// connection-transaction. If any call throws, the rollback covers the whole transaction,
    /// including earlier items. An empty collection commits without running any command.
    /// </summary>
    public virtual void Delete(int AuthUserID, CEValueMessageStatements ValueMessageStatements, CConnectionTx cnnTx)
    {
      cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
      try
      {
        foreach (CEValueMessageStatement bt in ValueMessageStatements)
        {
          // A new command is built for each item, so parameters from the previous row are not
          // carried over.
          var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_Delete", cnnTx);
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", bt.TransactionID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", bt.ValueMessageID, SqlDbType.Int));
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", bt.StatementID, SqlDbType.Int));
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
    /// Takes no transaction argument, and the command is built without one. The mapper returns null
    /// when the reader has no row.
    /// </summary>
    public virtual CEValueMessageStatement GetByPrimaryKey(int AuthUserID, int ValueMessage_ID, int Statement_ID)
    {
      var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_GetByPrimaryKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));

      return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
    }

    /// <summary>
    /// Returns a paged list filtered by either key plus two filter criteria IDs. SortColumn is an
    /// enum sent as its integer value. The parameter order is SortColumn, SortAscending, PageSize,
    /// PageNum, which differs from GetSearchByForeignKey.
    /// </summary>
    public virtual CEValueMessageStatements GetByForeignKey(int AuthUserID, int ValueMessage_ID, int Statement_ID, int FilterEditorCriteriaID, int FilterAllCriteriaEditorGroupID, enColValueMessageStatement SortColumn, bool SortAscending, int PageSize, int PageNum)
    {
      var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_GetByForeignKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID", FilterEditorCriteriaID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID", FilterAllCriteriaEditorGroupID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      // @NumItems starts at 0 and is filled by the procedure; its value is read only after
      // ExecuteSafeDataReader returns.
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
      var results = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      // NumItems therefore reflects the procedure's output, not results.Count.
      results.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
      return results;
    }

    /// <summary>
    /// Uses the same filters as GetByForeignKey plus a keyword. Here PageSize and PageNum come
    /// before SortColumn and SortAscending, so positional callers must follow this order.
    /// </summary>
    public virtual CEValueMessageStatements GetSearchByForeignKey(int AuthUserID, int ValueMessage_ID, int Statement_ID, int FilterEditorCriteriaID, int FilterAllCriteriaEditorGroupID, string Keyword, int PageSize, int PageNum, enColValueMessageStatement SortColumn, bool SortAscending)
    {
      // The raw keyword goes through ParseSQLSearchText, and only the parsed text is sent as
      // @Keyword.
      var searchKeyword = CUtils.ParseSQLSearchText(Keyword);
      var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_GetSearchByForeignKey");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID", FilterEditorCriteriaID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID", FilterAllCriteriaEditorGroupID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
      var results = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      results.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
      return results;
    }

    /// <summary>
    /// Unpaged: no count parameter is read, so NumItems is left as the collection sets it.
    /// </summary>
    public virtual CEValueMessageStatements GetAll(int AuthUserID)
    {
      var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_GetAll");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
    }

    public virtual CEValueMessageStatements GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
    {
      var searchKeyword = CUtils.ParseSQLSearchText(Keyword);
      var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_GetSearch");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
      var results = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      results.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
      return results;
    }

    /// <summary>
    /// TopNum is passed to the procedure unchanged, and no count is read back.
    /// </summary>
    public virtual CEValueMessageStatements GetSearchTop(int AuthUserID, string Keyword, int TopNum)
    {
      var searchKeyword = CUtils.ParseSQLSearchText(Keyword);
      var cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Statement_GetSearchTop");
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", searchKeyword, SqlDbType.VarChar));
      cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
      return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
    }

    public virtual CEValueMessageStatement PerformActionSingle(int AuthUserID, IServiceAction action)
    {
      CEValueMessageStatement result = null;
      return result;
    }

    /// <summary>
    /// Only IQueryAction&lt;CEValueMessageStatement&gt; actions run. The action generates SQL text
    /// over this entity's DBSelectFrom, and the rows are mapped with PopulateFromDataReader.
    /// </summary>
    public virtual CEValueMessageStatements PerformActionMultiple(int AuthUserID, IServiceAction action)
    {
      if (action is IQueryAction<CEValueMessageStatement>)
      {
        IQueryAction<CEValueMessageStatement> qa = (IQueryAction<CEValueMessageStatement>)action;
        //Apply the criteria to the select statement of the subclass
        qa.SelectFrom = (new CEValueMessageStatement()).DBSelectFrom;

        //Set Command Data
        try
        {
          // ToSQL is called after SelectFrom is set, so the generated text includes this entity's
          // select source. The catch block calls ToSQL again to report the same text.
          var cmd = CDataCommon.GetNewCommand(qa.ToSQL());
          cmd.CommandType = System.Data.CommandType.Text;
          // When IgnoreUserPermission is set, the admin user ID from CDAUser replaces AuthUserID
          // for @Auth_User_ID.
          cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
          // Each action parameter is added with its own name, value and DB type, so the names must
          // match the placeholders in the generated SQL.
          foreach (CSQLParam param in qa.Params)
          {
            cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
          }
          var results = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
          // No count comes from the database here, so NumItems is just the number of rows
          // returned; for example, 25 rows read gives NumItems 25.
          results.NumItems = results.Count;
          return results;
        }
        catch (Exception ex)
        {
          // A failed dynamic query reaches the caller. An alert is sent with the exception and the
          // generated SQL, and the exception is then rethrown.
          CUtils.SendEmail("sqlerrors@mailhost.example", "sqlerrors@mailhost.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qa.ToSQL(), true, null, "");
          throw;
        }
      }

      // Actions that are not queries give an empty collection rather than null.
      return new CEValueMessageStatements();
    }

    public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
    {
      CEntityBase result = null;
      return result;
    }

    public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
    {
      CEntityArrayReturn result = null;
      return result;
    }

    /// <summary>
    /// Mapper for single-row queries; it advances the reader itself.
    /// </summary>
    public virtual CEValueMessageStatement PopulateSingleFromDataReader(CSafeDataReader reader)
    {
      return PopulateSingleFromDataReader(reader, false);
    }

    /// <summary>
    /// suppressRead true means the caller has already moved the reader onto a row. With false, this
    /// method calls Read itself and returns null when there is no row. For example, GetByPrimaryKey
    /// with no matching pair gets null.
    /// </summary>
    public virtual CEValueMessageStatement PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
    {
      if (!suppressRead && !reader.Read())
      {
        return null;
      }

      // An Ext instance is built and returned typed as CEValueMessageStatement, which lets it
      // carry the two name columns.
      var entity = new CEValueMessageStatementExt();

      entity.ValueMessageID = (int)reader["ValueMessage_ID"];
      entity.StatementID = (int)reader["Statement_ID"];
      entity.ValueMessageID = (int)reader["ValueMessage_ID"];
      entity.StatementID = (int)reader["Statement_ID"];
      entity.DisplayOrder = (int)reader["Display_Order"];
      // Transaction_ID and the audit columns use nullable casts, while the ID and Display_Order
      // columns are cast to plain int.
      entity.TransactionID = (int?)reader["Transaction_ID"];
      entity.DateAdded = (DateTime?)reader["Date_Added"];
      entity.DateModified = (DateTime?)reader["Date_Modified"];
      entity.UpdatedBy = (int?)reader["Updated_By"];
      // The name columns are converted to string with Convert.ChangeType rather than cast
      // directly.
      entity.ValueMessageIDName = (string)Convert.ChangeType(reader["ValueMessage_ID_Name"], typeof(string));
      entity.StatementIDName = (string)Convert.ChangeType(reader["Statement_ID_Name"], typeof(string));

      return entity;
    }

    /// <summary>
    /// Mapper for multi-row queries. The while condition advances the reader, so each row is mapped
    /// by PopulateSingleFromDataReader with suppressRead true.
    /// </summary>
    public virtual CEValueMessageStatements PopulateFromDataReader(CSafeDataReader reader)
    {
      // When the reader reports RecordsAffected of 0, an empty collection is returned without
      // reading.
      if (reader.RecordsAffected == 0)
      {
        return new CEValueMessageStatements();
      }
      var entities = new CEValueMessageStatements();
      while (reader.Read())
      {
        // The collection keeps the order in which rows arrive from the reader.
        entities.Add(PopulateSingleFromDataReader(reader, true));
      }
      return entities;
    }
  }
}
