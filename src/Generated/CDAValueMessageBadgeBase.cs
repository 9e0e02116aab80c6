/*
 * Reads and writes ValueMessage–Badge link rows through stored procedures and through SQL text
 * built by a query action, and maps result rows into entity objects. Save and both Delete
 * overloads obtain a connection-transaction from CConnectionTx.GetConnectionTx, commit on success,
 * roll back and rethrow on failure, and close in finally. The read methods take no transaction;
 * they hand PopulateFromDataReader or PopulateSingleFromDataReader to
 * CDataCommon.ExecuteSafeDataReader. The paged reads also read the total match count back from the
 * @NumItems output parameter after the rows have been mapped.
 */
using System;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Data;
using Base.Business.Entities;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Holds no fields, so every call is independent apart from the connection-transaction passed
    /// in; all members are virtual, so a derived class can replace any single procedure call.
    /// </summary>
    public class CDAValueMessageBadgeBase
    {
        
        /// <summary>
        /// Returns the same instance that was passed in, with TransactionID overwritten by the
        /// procedure's output value. The two key ids are input only, so they identify the row and
        /// are not changed here.
        /// </summary>
        public virtual CEValueMessageBadge Save(int AuthUserID, CEValueMessageBadge ValueMessageBadge, CConnectionTx cnnTx)
        {
            // The parameter is reassigned to whatever GetConnectionTx returns, and the Commit,
            // Rollback and Close calls below all act on that returned object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_Save", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessageBadge.ValueMessageID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", ValueMessageBadge.BadgeID, SqlDbType.Int));
                // InputOutput, so the current TransactionID goes in and the procedure's value
                // comes back in the same parameter.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessageBadge.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(cmd);
                // Output values exist only after execution, so this read must follow
                // ExecuteNonQuery; a non-integer result becomes 0 through the ForceInt default.
                ValueMessageBadge.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                // Commit happens before the return, and the finally block closes the connection
                // after the commit either way.
                cnnTx.Commit();
                return ValueMessageBadge;
            }
            catch (Exception ex)
            {
                // Rollback runs before the exception leaves the method, and the finally block
                // still closes the connection afterwards.
                cnnTx.Rollback();
                throw ex;
            }
            finally 
            {
                cnnTx.Close();
            }
        }
        
        
        /// <summary>
        /// Deletes one link identified by ValueMessageID and BadgeID; unlike Save, TransactionID is
        /// sent as input only and nothing is read back into the entity.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEValueMessageBadge ValueMessageBadge, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_Delete", cnnTx);
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessageBadge.TransactionID, SqlDbType.Int));
                
                cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessageBadge.ValueMessageID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", ValueMessageBadge.BadgeID, SqlDbType.Int));
                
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
        /// Runs one delete command per item on the same connection-transaction and commits once
        /// after the loop, so a failure on any item rolls back the deletes already sent in this
        /// call. An empty collection sends no command and goes straight to Commit.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEValueMessageBadges ValueMessageBadges, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEValueMessageBadge ValueMessageBadge in ValueMessageBadges)
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_Delete", cnnTx);
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ValueMessageBadge.TransactionID, SqlDbType.Int));
                    
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessageBadge.ValueMessageID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", ValueMessageBadge.BadgeID, SqlDbType.Int));
                    
                    CDataCommon.ExecuteNonQuery(cmd);
                }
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
        /// Builds the command without a connection-transaction. The delegate returns null when the
        /// reader has no row, so a missing key pair gives null rather than an exception.
        /// </summary>
        public virtual CEValueMessageBadge GetByPrimaryKey(int AuthUserID, int ValueMessage_ID, int Badge_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_GetByPrimaryKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", Badge_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEValueMessageBadge>(cmd, PopulateSingleFromDataReader);
        }
        
        
        
        /// <summary>
        /// Filters on both ids plus the two filter criteria ids, with sorting and paging. The
        /// SortColumn enum value is sent as its integer value.
        /// </summary>
        public virtual CEValueMessageBadges GetByForeignKey(int AuthUserID, int ValueMessage_ID, int Badge_ID, int FilterEditorCriteriaID, int FilterAllCriteriaEditorGroupID, enColValueMessageBadge SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_GetByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", Badge_ID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID", FilterEditorCriteriaID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID", FilterAllCriteriaEditorGroupID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Starts at 0 and is filled by the procedure with the total match count, which can be
            // larger than the rows returned for one page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEValueMessageBadges ValueMessageBadges = CDataCommon.ExecuteSafeDataReader<CEValueMessageBadges>(cmd, PopulateFromDataReader);
            // Output values from a data reader reach the parameter only once the reader is closed,
            // so this read has to come after the rows are mapped; a missing value becomes 0.
            ValueMessageBadges.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return ValueMessageBadges;
        }
        
        /// <summary>
        /// The parameter order differs from GetByForeignKey: Keyword, PageSize and PageNum come
        /// before SortColumn and SortAscending, so positional callers must follow this signature.
        /// </summary>
        public virtual CEValueMessageBadges GetSearchByForeignKey(int AuthUserID, int ValueMessage_ID, int Badge_ID, int FilterEditorCriteriaID, int FilterAllCriteriaEditorGroupID, string Keyword, int PageSize, int PageNum, enColValueMessageBadge SortColumn, bool SortAscending)
        {
            // Only the result of CUtils.ParseSQLSearchText is sent as @Keyword; the raw text never
            // reaches the procedure.
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_GetSearchByForeignKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessage_ID", ValueMessage_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Badge_ID", Badge_ID, SqlDbType.Int));
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterEditorCriteriaID", FilterEditorCriteriaID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterAllCriteriaEditorGroupID", FilterAllCriteriaEditorGroupID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEValueMessageBadges ValueMessageBadges = CDataCommon.ExecuteSafeDataReader<CEValueMessageBadges>(cmd, PopulateFromDataReader);
            ValueMessageBadges.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return ValueMessageBadges;
        }
        
        /// <summary>
        /// Returns every row the procedure yields for this user, with no paging; NumItems is not
        /// set here.
        /// </summary>
        public virtual CEValueMessageBadges GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_GetAll");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEValueMessageBadges>(cmd, PopulateFromDataReader);
        }
        
        /// <summary>
        /// Paged keyword search with no sort parameters; NumItems is read back the same way as in
        /// GetByForeignKey.
        /// </summary>
        public virtual CEValueMessageBadges GetSearch(int AuthUserID, string Keyword, int PageSize,int PageNum)	
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_GetSearch");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEValueMessageBadges ValueMessageBadges = CDataCommon.ExecuteSafeDataReader<CEValueMessageBadges>(cmd, PopulateFromDataReader);
            ValueMessageBadges.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
            return ValueMessageBadges;
        }
        
        /// <summary>
        /// Returns at most what the procedure yields for TopNum rows; no count parameter is sent,
        /// so NumItems is left as the collection sets it.
        /// </summary>
        public virtual CEValueMessageBadges GetSearchTop(int AuthUserID, string Keyword, int TopNum)	
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ValueMessage_Badge_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEValueMessageBadges>(cmd, PopulateFromDataReader);
        }

        public virtual CEValueMessageBadge PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        /// <summary>
        /// Only query actions are run; any other action yields an empty
        /// collection rather than null. A failing query is rethrown after the exception text and the
        /// generated SQL are emailed as HTML.
        /// </summary>
        public virtual CEValueMessageBadges PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Is Query Action?
            if (action is IQueryAction<CEValueMessageBadge>)
            {
                IQueryAction<CEValueMessageBadge> queryAction = (IQueryAction<CEValueMessageBadge>)action;
                // SelectFrom is set from a fresh entity's DBSelectFrom before ToSQL is called
                // below, so the generated statement selects from this entity's source.
                queryAction.SelectFrom = (new CEValueMessageBadge()).DBSelectFrom;
                try
                {
                    // The action's own SQL text is run as a Text command, and every CSQLParam it
                    // carries is bound as a real parameter, so values arrive as parameters and are
                    // not spliced into the text.
                    SqlCommand cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    cmd.CommandType = CommandType.Text;
                    // When the action asks to ignore user permissions, the admin user id from
                    // CDAUser.GetAdminUserID replaces the caller's id in @Auth_User_ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (CSQLParam param in queryAction.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEValueMessageBadges ValueMessageBadges = CDataCommon.ExecuteSafeDataReader<CEValueMessageBadges>(cmd, PopulateFromDataReader);
                    // No count parameter exists on this path, so NumItems equals the number of
                    // rows actually returned, for example 25 rows gives NumItems 25.
                    ValueMessageBadges.NumItems = ValueMessageBadges.Count;
                    return ValueMessageBadges;
                }
                catch (Exception ex)
                {
                    // ToSQL is called again here so the message carries the statement text, joined
                    // to the exception text by an HTML line break.
                    CUtils.SendEmail("dev-alerts@mail.example", "dev-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    // A bare throw rethrows the same exception after the message is sent.
                    throw;
                }
            }
            return new CEValueMessageBadges();
        }

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        
        /// <summary>
        /// Used for single-row reads: passes false so this method advances the reader itself and
        /// returns null when there is no row.
        /// </summary>
        public virtual CEValueMessageBadge PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead true means the caller has already called Read and the reader sits on a row;
        /// false means this method calls Read and returns null if none is left.
        /// </summary>
        public virtual CEValueMessageBadge PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
            {
                return null;
            }
            else
            {
                // The extended entity is created so the two name columns have somewhere to go, and
                // it is returned as the base entity type.
                CEValueMessageBadgeExt ValueMessageBadge = new CEValueMessageBadgeExt();
                // Every result set mapped here, including the SQL from PerformActionMultiple, has
                // to supply these eight columns: the two ids, Transaction_ID, Date_Added,
                // Date_Modified, Updated_By and the two _Name columns.
                ValueMessageBadge.ValueMessageID = (int)reader["ValueMessage_ID"];
                ValueMessageBadge.BadgeID = (int)reader["Badge_ID"];
                ValueMessageBadge.ValueMessageID = (int)reader["ValueMessage_ID"];
                ValueMessageBadge.BadgeID = (int)reader["Badge_ID"];
                ValueMessageBadge.TransactionID = (int?)reader["Transaction_ID"];
                ValueMessageBadge.DateAdded = (DateTime?)reader["Date_Added"];
                ValueMessageBadge.DateModified = (DateTime?)reader["Date_Modified"];
                ValueMessageBadge.UpdatedBy = (int?)reader["Updated_By"];
                
                // The two name columns pass through Convert.ChangeType to string rather than a
                // direct cast.
                ValueMessageBadge.ValueMessageIDName = (string)Convert.ChangeType(reader["ValueMessage_ID_Name"], typeof(string));
                ValueMessageBadge.BadgeIDName = (string)Convert.ChangeType(reader["Badge_ID_Name"], typeof(string));
                
                return ValueMessageBadge;
            }
        }
        
        /// <summary>
        /// When the reader reports zero records affected, an empty collection comes back without
        /// any Read call; otherwise rows are read in a loop.
        /// </summary>
        public virtual CEValueMessageBadges PopulateFromDataReader(CSafeDataReader reader)
        {
            if (reader.RecordsAffected == 0)
            {
                return new CEValueMessageBadges(); // No data
            }
            // Create a collection of results
            CEValueMessageBadges ValueMessageBadges = new CEValueMessageBadges();
            while (reader.Read())
            {
                // Passes true because the while condition has already advanced the reader. With
                // false, rows A, B, C would give B (the inner Read skips A) and then null (the
                // loop reads C, the inner Read finds nothing).
                ValueMessageBadges.Add(PopulateSingleFromDataReader(reader, true));
            }
            return ValueMessageBadges;
        }
    }
}
