/*
 * Reads and writes ExternalSubsection rows through stored procedures, turning each result row into
 * a CEExternalSubsection. Save and both Delete overloads run on a CConnectionTx obtained from
 * GetConnectionTx: they commit after the procedure calls, roll back and rethrow on any exception,
 * and close the connection in a finally block. The read methods build their commands without a
 * connection object and hand PopulateFromDataReader or PopulateSingleFromDataReader to
 * ExecuteSafeDataReader as the row mapper. The paged reads also copy the @NumItems output into the
 * returned collection. PerformActionMultiple runs dynamic SQL produced by an IQueryAction instead
 * of a named procedure.
 */
#pragma warning disable CSE0012 // Constructor must be annotated with obsolete.

using System;
using System.Data.SqlClient;
using System.Data;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Base.Business.Entities;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Table: ExternalSubsection
    /// Primary Key(s): Subsection_ID
    /// Foreign Key(s): Theme_ID
    /// </summary>
	public class CDAExternalSubsectionBase
	{
    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsection Save(int AuthUserID, CEExternalSubsection ExternalSubsection, CConnectionTx cnnTx)
    {
        // The parameter is replaced by the result of GetConnectionTx, and that object is then used
        // for the command, the commit, the rollback and the close.
        cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
        try
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_Save", cnnTx);
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // Subsection_ID is InputOutput so the procedure can send the row key back. It is read
            // back into the entity once the procedure has run.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", ExternalSubsection.SubsectionID, SqlDbType.Int, ParameterDirection.InputOutput));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ExternalSubsection.Name, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", ExternalSubsection.DisplayName, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Content", ExternalSubsection.Content, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Notes", ExternalSubsection.Notes, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Theme_ID", ExternalSubsection.ThemeID, SqlDbType.Int));
            // Transaction_ID is also InputOutput; its returned value is copied onto the entity
            // together with the key.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSubsection.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
            CDataCommon.ExecuteNonQuery(cmd);
            // Both output values are read through ForceInt, with 0 given as its second argument,
            // before the commit, while the command is still usable.
            ExternalSubsection.SubsectionID = CLibraryUtils.ForceInt(cmd.Parameters["@Subsection_ID"].Value, 0);
            ExternalSubsection.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

            // The commit comes only after the procedure has run and both outputs have been copied,
            // so an exception at any earlier step goes to the rollback instead.
            cnnTx.Commit();
        }
        catch (Exception e)
        {
            // Rollback, then rethrow, so the caller still sees the failure; the finally block
            // closes the connection on both the success and the failure paths.
            cnnTx.Rollback();
            throw e;
        }
        finally
        {
            cnnTx.Close();
        }
        // The same instance the caller passed in is returned, now holding the key and transaction
        // values written back by the procedure.
        return ExternalSubsection;
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual void Delete(int AuthUserID, CEExternalSubsection ExternalSubsection, CConnectionTx cnnTx)
    {
        cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
        try
        {
            // The row is deleted by SubsectionID, with TransactionID sent only as an input value.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_Delete", cnnTx);
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSubsection.TransactionID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", ExternalSubsection.SubsectionID, SqlDbType.Int));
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
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual void Delete(int AuthUserID, CEExternalSubsections ExternalSubsections, CConnectionTx cnnTx)
    {
        cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
        try
        {
            // Every entity gets its own delete command on the same cnnTx, and the commit happens
            // once after the loop. An exception on any item rolls back through that one
            // transaction. An empty collection runs no command but still reaches Commit.
            foreach (CEExternalSubsection Entity in ExternalSubsections)
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Entity.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", Entity.SubsectionID, SqlDbType.Int));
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
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsection GetByPrimaryKey(int AuthUserID, int Subsection_ID)
    {
        // No cnnTx is passed, so this read and the other reads below do not run inside a
        // transaction object from this class.
        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_GetByPrimaryKey");
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", Subsection_ID, SqlDbType.Int));
        // With a method group as the mapper, a result with no row comes back as null, because
        // PopulateSingleFromDataReader returns null when the first Read fails.
        return CDataCommon.ExecuteSafeDataReader<CEExternalSubsection>(cmd, PopulateSingleFromDataReader);
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsections GetByForeignKey(int AuthUserID, int SectionID, enColExternalSubsection SortColumn, bool SortAscending, int PageSize, int PageNum)
    {
        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_GetByForeignKey");
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@SectionID", SectionID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        // @NumItems starts at 0 and is InputOutput, so the procedure can report a count next to
        // the page of rows it returns.
        cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
        CEExternalSubsections _ExternalSubsections = CDataCommon.ExecuteSafeDataReader<CEExternalSubsections>(cmd, PopulateFromDataReader);
        // Read after ExecuteSafeDataReader has returned. With SqlClient, output parameters of a
        // reader command are filled only once its reader is closed.
        _ExternalSubsections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
        return _ExternalSubsections;
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsections GetSearchByForeignKey(int AuthUserID, int SectionID, string Keyword, int PageSize, int PageNum, enColExternalSubsection SortColumn, bool SortAscending)
    {
        // The raw keyword is passed through ParseSQLSearchText first, and only the parsed text is
        // bound as @Keyword.
        string strKeyword = CUtils.ParseSQLSearchText(Keyword);

        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_GetSearchByForeignKey");
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@SectionID", SectionID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        // The parameters are added in a different order than in GetByForeignKey. The stored
        // procedure binds them by name, so the order does not matter.
        cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
        CEExternalSubsections _ExternalSubsections = CDataCommon.ExecuteSafeDataReader<CEExternalSubsections>(cmd, PopulateFromDataReader);
        _ExternalSubsections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
        return _ExternalSubsections;
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsections GetAll(int AuthUserID)
    {
        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_GetAll");
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        // This list has no paging and no @NumItems output, so NumItems is not set here.
        return CDataCommon.ExecuteSafeDataReader<CEExternalSubsections>(cmd, PopulateFromDataReader);
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsections GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
    {
        string strKeyword = CUtils.ParseSQLSearchText(Keyword);

        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_GetSearch");
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
        // Same count pattern as the foreign-key reads: the output is seeded with 0 and copied into
        // NumItems after the rows are read.
        cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
        CEExternalSubsections _ExternalSubsections = CDataCommon.ExecuteSafeDataReader<CEExternalSubsections>(cmd, PopulateFromDataReader);
        _ExternalSubsections.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
        return _ExternalSubsections;
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsections GetSearchTop(int AuthUserID, string Keyword, int TopNum)
    {
        string strKeyword = CUtils.ParseSQLSearchText(Keyword);

        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalSubsection_GetSearchTop");
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
        cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.NVarChar));
        // TopNum is passed to the procedure as is. This method does not set NumItems on the
        // result.
        cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
        return CDataCommon.ExecuteSafeDataReader<CEExternalSubsections>(cmd, PopulateFromDataReader);
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsection PerformActionSingle(int AuthUserID, IServiceAction action)
    {
        // No single-entity action is handled, so every call returns null.
        return null;
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsections PerformActionMultiple(int AuthUserID, IServiceAction action)
    {
        // Only query actions typed for CEExternalSubsection are run. Any other action skips the
        // block and gets an empty collection.
        if (action is IQueryAction<CEExternalSubsection>)
        {
            IQueryAction<CEExternalSubsection> qryAction = (IQueryAction<CEExternalSubsection>)action;
            // SelectFrom must be set before ToSQL is called, because ToSQL is what builds the
            // command text from the entity's DBSelectFrom.
            qryAction.SelectFrom = new CEExternalSubsection().DBSelectFrom;

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand(qryAction.ToSQL());
                // The command text is a full SQL statement rather than a procedure name, so
                // CommandType is switched to Text.
                cmd.CommandType = CommandType.Text;
                // If IgnoreUserPermission is set, the ID from CDAUser.GetAdminUserID is bound as
                // @Auth_User_ID in place of the caller's ID.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                foreach (CSQLParam param in qryAction.Params)
                {
                    // Each CSQLParam from the action is bound with its own name, value and DB
                    // type, next to @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                }

                CEExternalSubsections _ExternalSubsections = CDataCommon.ExecuteSafeDataReader<CEExternalSubsections>(cmd, PopulateFromDataReader);
                // The dynamic SQL gives no count output, so NumItems is just the number of rows
                // returned; for example, 7 mapped rows give NumItems 7.
                _ExternalSubsections.NumItems = _ExternalSubsections.Count;


                return _ExternalSubsections;
            }
            catch (Exception qryEx)
            {
                // The error text and the SQL are emailed, and the exception is then rethrown
                // to the caller.
                CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", qryEx.ToString() + "<br/><br/>" + qryAction.ToSQL());
                // A bare throw keeps the original stack trace of the query exception.
                throw;
            }
        }
        return new CEExternalSubsections();
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
    {
        // No custom single action is handled, so every call returns null.
        return null;
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
    {
        // No custom multiple action is handled, so every call returns null.
        return null;
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsection PopulateSingleFromDataReader(CSafeDataReader reader)
    {
        // Passing false makes the overload below call Read itself, which suits a result with at
        // most one row.
        return PopulateSingleFromDataReader(reader, false);
    }

    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsection PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
    {
        // When suppressRead is true, the caller has already moved the reader onto a row, as the
        // loop in PopulateFromDataReader does. Calling Read again here would skip a row.
        if (!suppressRead && !reader.Read())
        {
            return null;
        }

        // The object created is a CEExternalSubsectionExt, held through its CEExternalSubsection
        // type.
        CEExternalSubsection _ExternalSubsection = new CEExternalSubsectionExt();
        _ExternalSubsection.SubsectionID = (int)reader["Subsection_ID"];
        _ExternalSubsection.Name = (string)reader["Name"];
        _ExternalSubsection.DisplayName = (string)reader["Display_Name"];
        _ExternalSubsection.Content = (string)reader["Content"];
        _ExternalSubsection.Notes = (string)reader["Notes"];
        _ExternalSubsection.ThemeID = (int)reader["Theme_ID"];
        // Transaction_ID and the audit columns below are cast to nullable types, while the columns
        // above are cast to non-nullable int and string.
        _ExternalSubsection.TransactionID = (int?)reader["Transaction_ID"];
        _ExternalSubsection.DateAdded = (DateTime?)reader["Date_Added"];
        _ExternalSubsection.DateModified = (DateTime?)reader["Date_Modified"];
        _ExternalSubsection.UpdatedBy = (int?)reader["Updated_By"];
        return _ExternalSubsection;
    }
    
    /// <summary>
    /// Generated Method - Do Not Update.
    /// </summary>
    public virtual CEExternalSubsections PopulateFromDataReader(CSafeDataReader reader)
    {
        // When the reader reports 0 records affected, an empty collection is returned and no row
        // is read.
        if (reader.RecordsAffected == 0)
        {
            return new CEExternalSubsections();
        }

        CEExternalSubsections _ExternalSubsections = new CEExternalSubsections();
        // Each Read moves to the next row, and the mapper is called with suppressRead true, so it
        // reads that row in place. Three rows give three entities, added in reader order.
        while (reader.Read())
        {
            _ExternalSubsections.Add(PopulateSingleFromDataReader(reader, true));
        }
        return _ExternalSubsections;
    }
    
	}
}
