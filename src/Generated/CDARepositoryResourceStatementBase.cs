/*
 * Maps one repository-resource/statement link record to a set of stored procedures and turns their
 * result rows into entity objects. Save and the two Delete overloads commit or roll back on the
 * connection object that CConnectionTx.GetConnectionTx returns, then close it. The read methods
 * build a command with no connection argument and hand PopulateFromDataReader or
 * PopulateSingleFromDataReader to CDataCommon.ExecuteSafeDataReader to turn rows into entities.
 * PerformActionMultiple instead runs SQL text that comes from a query action. The virtual members
 * let a derived class replace any single step.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;

using Base.Business.Entities;
using Base.Data.DataAccess.Generated;
using Base.Business.Entities.Generated;
using System.Data.SqlTypes;

namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Members are virtual with no shared fields, so a subclass can override one stored-procedure
    /// call or the row mapping without touching the others.
    /// </summary>
    public class CDARepositoryResourceStatementBase
    {
        #region Methods

        /// <summary>
        /// Sends the entity's key, name and display order to the save procedure and writes the
        /// procedure's Transaction_ID back onto the same instance, which is also the return value.
        /// </summary>
        public virtual CERepositoryResourceStatement Save(int AuthUserID, CERepositoryResourceStatement RepositoryResourceStatement, CConnectionTx cnnTx)
        {
            // Whatever object GetConnectionTx returns for the passed value is the one committed,
            // rolled back and closed below, so the caller's cnnTx variable itself is not
            // reassigned.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceStatement.ResourceID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", RepositoryResourceStatement.StatementID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", RepositoryResourceStatement.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", RepositoryResourceStatement.DisplayOrder, SqlDbType.Int));
                // InputOutput lets the procedure both read the entity's current Transaction_ID and
                // replace it.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceStatement.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				
                CDataCommon.ExecuteNonQuery(cmd);

                // If the procedure leaves the output null or non-numeric, ForceInt stores 0
                // instead, so a caller can see 0 after a successful save.
                RepositoryResourceStatement.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // Commit runs only when ExecuteNonQuery returned without throwing; any exception
                // skips it and goes to Rollback.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Close runs after either Commit or Rollback, and also when Rollback itself
                // throws.
                cnnTx.Close();
            }

            return RepositoryResourceStatement;
        }

        /// <summary>
        /// Deletes the link row identified by ResourceID and StatementID; the entity's
        /// TransactionID is sent along with the key.
        /// </summary>
        public virtual void Delete(int AuthUserID, CERepositoryResourceStatement RepositoryResourceStatement, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceStatement.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceStatement.ResourceID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", RepositoryResourceStatement.StatementID, SqlDbType.Int));
				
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
        /// Deletes every item in the collection, each with its own command on the same cnnTx.
        /// Commit runs once after the loop, so an exception on any item skips it and calls Rollback
        /// instead. An empty collection sends no command and only commits and closes.
        /// </summary>
        public virtual void Delete(int AuthUserID, CERepositoryResourceStatements RepositoryResourceStatements, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                foreach (CERepositoryResourceStatement RepositoryResourceStatement in RepositoryResourceStatements)
                {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceStatement.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceStatement.ResourceID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", RepositoryResourceStatement.StatementID, SqlDbType.Int));
                    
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
        /// Returns null when the procedure yields no row, because PopulateSingleFromDataReader
        /// returns null when its first Read fails. If there are several rows, only the first is
        /// mapped.
        /// </summary>
        public virtual CERepositoryResourceStatement GetByPrimaryKey(int AuthUserID, int Resource_ID, int Statement_ID)
        {
            // No connection object is passed here, unlike Save and Delete, so this read does not
            // run inside a caller's transaction.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_GetByPrimaryKey");
            
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
            
            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}
		
        /// <summary>
        /// Reads one page of rows filtered by the two key values. NumItems on the returned
        /// collection holds the procedure's total count for paging, not the page's row count.
        /// </summary>
        public virtual CERepositoryResourceStatements GetByForeignKey(int AuthUserID, int Resource_ID, int Statement_ID, enColRepositoryResourceStatement SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            //Get a SqlCommand object with the sproc name.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_GetByForeignKey");
            
            //Add the input parameteres
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
            // The enum is sent as its integer value, so the procedure must map each number to a
            // column.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

            //Add the OUT parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            // SqlClient sets output parameters only after the reader is closed, so @NumItems is
            // read after this call returns and not inside the mapping delegate.
            CERepositoryResourceStatements EntityCol = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            // A null or unreadable count becomes 0, which a pager then treats as no results.
            EntityCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return EntityCol;

        }
        
        /// <summary>
        /// Same paging and count as GetByForeignKey plus a keyword filter. PageSize and PageNum
        /// come before the sort arguments here, the reverse of GetByForeignKey, so positional
        /// callers must follow each signature.
        /// </summary>
        public virtual CERepositoryResourceStatements GetSearchByForeignKey(int AuthUserID, int Resource_ID, int Statement_ID, string Keyword, int PageSize, int PageNum, enColRepositoryResourceStatement SortColumn, bool SortAscending)
        {
            // The raw keyword is run through ParseSQLSearchText first, and only the result goes to
            // @Keyword.
            System.String SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

            //Get a SqlCommand object with the sproc name.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_GetSearchByForeignKey");

            //Add the input parameteres
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));

            //Add the OUT parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CERepositoryResourceStatements EntityCol = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            EntityCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return EntityCol;

        }

        /// <summary>
        /// Returns every row the procedure yields for the user. NumItems is not set here, so it
        /// keeps the collection's default.
        /// </summary>
        public virtual CERepositoryResourceStatements GetAll(int AuthUserID)
        {
            //Get a SqlCommand object with the sproc name.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_GetAll");
            
            //Add the input parameteres
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            
            //Get the SqlDataReader
            CERepositoryResourceStatements EntityCol = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            return EntityCol;
        }

        /// <summary>
        /// Keyword search across all keys, one page at a time, with the total match count placed in
        /// NumItems as in the foreign-key variants.
        /// </summary>
        public virtual CERepositoryResourceStatements GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            System.String SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

            //Get a SqlCommand object with the sproc name.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_GetSearch");
            
            //Add the input parameteres
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            // Sent as NVarChar so non-ASCII search text reaches the procedure unchanged.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

            //Add the OUT parameters
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            //Get the SqlDataReader
            CERepositoryResourceStatements EntityCol = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

            // Read after ExecuteSafeDataReader for the same output-parameter reason as in
            // GetByForeignKey.
            EntityCol.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return EntityCol;
        }

        // GetSearchTop only returns the Top "n" records.
        public virtual CERepositoryResourceStatements GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            // The keyword is parsed the same way as in GetSearch; TopNum caps the row count and
            // there is no paging or total count.
            System.String SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

            //Get a SqlCommand object with the sproc name.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Statement_GetSearchTop");
            
            //Add the input parameteres
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            //Get the SqlDataReader
            CERepositoryResourceStatements EntityCol = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            return EntityCol;
        }
        /// <summary>
        /// Always returns null whatever the action; only PerformActionMultiple handles actions for
        /// this entity.
        /// </summary>
        public virtual CERepositoryResourceStatement PerformActionSingle(int AuthUserID, IServiceAction action)
        {
			return null;
        }

        /// <summary>
        /// Handles only actions that are IQueryAction of this entity type; the query produces its
        /// own SQL text, and this method supplies the user ID plus the query's parameters.
        /// </summary>
        public virtual CERepositoryResourceStatements PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CERepositoryResourceStatement>)
            {
                IQueryAction<CERepositoryResourceStatement> query = (IQueryAction<CERepositoryResourceStatement>)action;
                // SelectFrom must be set before ToSQL is called, so the generated SQL draws on
                // this entity's DBSelectFrom.
                query.SelectFrom = new CERepositoryResourceStatement().DBSelectFrom;
                
                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());

                    // Text because ToSQL returns a full SQL statement, not a procedure name.
                    cmd.CommandType = CommandType.Text;

                    // When IgnoreUserPermission is set, the admin user ID from CDAUser replaces
                    // the caller's ID, so the query runs under the admin user's permissions.
                    cmd.Parameters.Add(
                        CDataCommon.CreateParameter("@Auth_User_ID", (query.IgnoreUserPermission ? 
                        CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));

                    // Each parameter keeps the name, value and DbType the query declared; the
                    // names must match placeholders in the ToSQL text.
                    foreach (CSQLParam p in query.Params)
                    {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
                    }

                    CERepositoryResourceStatements itemCol = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // No paging total comes back from dynamic SQL, so NumItems is just the number
                    // of rows read.
                    itemCol.NumItems = itemCol.Count;

                    return itemCol;
                }
                catch (Exception ex)
                {
                    // The mail holds both the exception text and the generated SQL, joined by an
                    // HTML line break and sent as HTML. After mailing, the exception is rethrown
                    // to the caller.
                    CUtils.SendEmail("sqlerrors@company.example", "sqlerrors@company.example", "", "Dynamic SQL Error", ex.ToString() +
                        "<br/><br/>" + query.ToSQL(), true);
                    // Bare throw keeps the original stack trace; ToSQL is called a second time
                    // above when the mail is built.
                    throw;
                }
            }

            // Reached when the action is not a query for this entity.
            // Callers get an empty collection, never null.
            return new CERepositoryResourceStatements();
        }
        /// <summary>
        /// Always returns null; the action and cnnTx arguments are not read.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        /// <summary>
        /// Always returns null, the same as PerformActionSingleCustom.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        #region Shared Private Methods

        /// <summary>
        /// Used as the delegate for single-row reads: it advances the reader itself before mapping.
        /// </summary>
        public virtual CERepositoryResourceStatement PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead is true when the caller has already moved the reader onto a row, as
        /// PopulateFromDataReader does; a second Read there would skip that row. With suppressRead
        /// false and no row, the result is null.
        /// </summary>
        public virtual CERepositoryResourceStatement PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead)
            {
                if (!reader.Read()) 
                    return null;
            }

            // The Ext subclass is created so the joined display columns below have properties to
            // land in; callers receive it typed as the base entity.
            CERepositoryResourceStatementExt entity = new CERepositoryResourceStatementExt();
                   entity.ResourceID = (int)reader["Resource_ID"];
                   entity.StatementID = (int)reader["Statement_ID"];
                   entity.ResourceID = (int)reader["Resource_ID"];
                   entity.StatementID = (int)reader["Statement_ID"];
                   entity.Name = (string)reader["Name"];
                   entity.DisplayOrder = (int)reader["Display_Order"];
                   // Nullable casts match columns the schema may leave empty, while the casts
                   // above require a value of exactly that type.
                   entity.TransactionID = (int?)reader["Transaction_ID"];
                   entity.DateAdded = (DateTime?)reader["Date_Added"];
                   entity.DateModified = (DateTime?)reader["Date_Modified"];
                   entity.UpdatedBy = (int?)reader["Updated_By"];
                   // These three display columns are converted to string through
                   // Convert.ChangeType rather than a direct cast.
                   entity.ResourceDisplayTitle = Convert.ChangeType(reader["Resource_Display_Title"], typeof(string)) as string;
                   entity.ResourceIDName = Convert.ChangeType(reader["Resource_ID_Name"], typeof(string)) as string;
                   entity.StatementIDName = Convert.ChangeType(reader["Statement_ID_Name"], typeof(string)) as string;
            return entity;
        }

        /// <summary>
        /// Maps every row of the current result set into a new collection and never returns null.
        /// When RecordsAffected reports 0, it returns an empty collection without reading any rows.
        /// </summary>
        public virtual CERepositoryResourceStatements PopulateFromDataReader(CSafeDataReader reader)
        {
            if (reader.RecordsAffected == 0)
                return new CERepositoryResourceStatements();

            CERepositoryResourceStatements entityCol = new CERepositoryResourceStatements();

            // The loop does the Read, which is why each row is mapped with suppressRead set to
            // true.
            while (reader.Read())
            {
                CERepositoryResourceStatement entity = PopulateSingleFromDataReader(reader, true);
                entityCol.Add(entity);
            }
            
			// With zero rows the loop body never runs and the empty collection is returned.
			return entityCol;
        }

        #endregion
    }
}
