/*
 * Maps link records between a user and a role to and from SQL Server, using stored procedures and,
 * for query actions, dynamic SQL; each record also carries the role's classification, platform and
 * name. Save and both Delete overloads get a CConnectionTx from CConnectionTx.GetConnectionTx and
 * run their commands. They commit on success, roll back and rethrow on any exception, and close
 * the connection in a finally block. Read methods build a command without a transaction and pass
 * it to CDataCommon.ExecuteSafeDataReader together with PopulateFromDataReader or
 * PopulateSingleFromDataReader, which turn rows into entities. Paged reads also return the total
 * match count through the @NumItems output parameter.
 */
using System;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Base.Business.Entities;
using System.Data.SqlClient;
using System.Data;
using Base.Business.Entities.Generated;
using System.Net.Mail;


/*
 * This is auto-generated code!
 * If updates are required, the source files should be updated instead of this derived file.
 */
namespace Base.Data.DataAccess.Generated
{
    /// <summary>
    /// Every method is virtual, so a subclass can replace one operation and keep the rest; the
    /// class holds no fields, so its methods share no state between calls.
    /// </summary>
    public class CDAUserClassificationPlatformRoleBase
    {
        /// <summary>
        /// Sends the user ID, role ID and current transaction ID, then writes the transaction ID
        /// returned by the procedure back onto the same entity, which is also the return value; the
        /// caller's object is therefore changed in place.
        /// </summary>
        public virtual CEUserClassificationPlatformRole Save(int AuthUserID, CEUserClassificationPlatformRole UserClassificationPlatformRole, CConnectionTx cnnTx)
        {
            //default to closing the connection
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserClassificationPlatformRole.UserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", UserClassificationPlatformRole.RoleID, SqlDbType.Int));
                // InputOutput lets the procedure both receive the entity's current value and hand
                // back a new one.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserClassificationPlatformRole.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                
                CDataCommon.ExecuteNonQuery(cmd);

                // The output value can be read only after ExecuteNonQuery has finished; it is
                // converted with ForceInt, with 0 passed as the second argument.
                UserClassificationPlatformRole.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                
                // Commit comes after the output parameter is read, so a failure in that read still
                // reaches the catch block and rolls back.
                cnnTx.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes the procedure's work when execution or commit throws; the
                // exception then propagates to the caller.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Runs on both paths, so the connection is closed after either commit or rollback.
                cnnTx.Close();
            }

            return UserClassificationPlatformRole;
        }
        /// <summary>
        /// Deletes one record identified by user ID and role ID; the entity's transaction ID is
        /// sent as well, so the procedure receives the value the entity was loaded or saved with.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEUserClassificationPlatformRole UserClassificationPlatformRole, CConnectionTx cnnTx)
        {
            //default to closing the connection
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", UserClassificationPlatformRole.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", UserClassificationPlatformRole.UserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", UserClassificationPlatformRole.RoleID, SqlDbType.Int));
               
                
 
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
         /// All records are deleted inside one transaction, because commit happens once, after the
         /// loop: if the third of five deletes throws, the first two are rolled back too. An empty
         /// collection runs no command but still commits.
         /// </summary>
         public virtual void Delete(int AuthUserID, CEUserClassificationPlatformRoles UserClassificationPlatformRoles, CConnectionTx cnnTx)
        {
            //default to closing the connection
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                foreach (CEUserClassificationPlatformRole role in UserClassificationPlatformRoles)
                {
                    // A new command is created for each record on the same cnnTx, so every delete
                    // joins the shared transaction.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", role.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", role.UserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", role.RoleID, SqlDbType.Int));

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
        /// Runs without a transaction. PopulateSingleFromDataReader reads at most one row and
        /// returns null when there is none, so callers must handle a missing record.
        /// </summary>
        public virtual CEUserClassificationPlatformRole GetByPrimaryKey(int AuthUserID, int User_ID, int Role_ID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEUserClassificationPlatformRole>(cmd, PopulateSingleFromDataReader);
        }
        /// <summary>
        /// Filters by the four IDs and returns one page of results; PageSize and PageNum go to the
        /// procedure as given, with no range check here.
        /// </summary>
        public virtual CEUserClassificationPlatformRoles GetByForeignKey(int AuthUserID, int User_ID, int Role_ID, int Classification_ID, int Platform_ID, enColUserClassificationPlatformRole SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));           
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            // The enum is sent as its integer value, so the procedure's column numbering has to
            // match the values of enColUserClassificationPlatformRole.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Seeded with 0 and marked InputOutput so the procedure can report the total number of
            // matching rows, not only the rows on this page.
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEUserClassificationPlatformRoles items = CDataCommon.ExecuteSafeDataReader<CEUserClassificationPlatformRoles>(cmd, PopulateFromDataReader);

            // Output parameters are filled only after the result set has been read and the reader
            // closed, so the count is read after ExecuteSafeDataReader returns; with PageSize 10
            // and 42 matches, items holds 10 entities while NumItems is 42.
            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return items;
        }

        public virtual CEUserClassificationPlatformRoles GetSearchByForeignKey(int AuthUserID, int User_ID, int Role_ID, int Classification_ID, int Platform_ID, string Keyword, int PageSize, int PageNum, enColUserClassificationPlatformRole SortColumn, bool SortAscending)
        {
            string Keyword_SQL = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword_SQL, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEUserClassificationPlatformRoles items = CDataCommon.ExecuteSafeDataReader<CEUserClassificationPlatformRoles>(cmd, PopulateFromDataReader);

            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return items;
        }

        /// <summary>
        /// Returns every record the procedure yields for this user, with no paging; NumItems is not
        /// set here.
        /// </summary>
        public virtual CEUserClassificationPlatformRoles GetAll(int AuthUserID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_GetAll");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEUserClassificationPlatformRoles>(cmd, PopulateFromDataReader);
        }

        public virtual CEUserClassificationPlatformRoles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string Keyword_SQL = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword_SQL, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEUserClassificationPlatformRoles items = CDataCommon.ExecuteSafeDataReader<CEUserClassificationPlatformRoles>(cmd, PopulateFromDataReader);

            items.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return items;
        }

        /// <summary>
        /// TopNum goes to the procedure to limit the result; there is no paging and NumItems is not
        /// set.
        /// </summary>
        public virtual CEUserClassificationPlatformRoles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string Keyword_SQL = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_User_ClassificationPlatformRole_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword_SQL, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<CEUserClassificationPlatformRoles>(cmd, PopulateFromDataReader);
        }

        /* Service API */
        #region CqServiceAPI Commands

        public virtual CEUserClassificationPlatformRole PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // Returns null for every action, so no single entity can be obtained through this
            // path.
            return null;
        }
        public virtual CEUserClassificationPlatformRoles PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            // Only query actions typed for this entity are run; any other action falls through to
            // the empty collection at the end.
            if (action is IQueryAction<CEUserClassificationPlatformRole>)
            {
                IQueryAction<CEUserClassificationPlatformRole> query = (IQueryAction<CEUserClassificationPlatformRole>)action;

                CEUserClassificationPlatformRole entity = new CEUserClassificationPlatformRole();
                // SelectFrom is assigned before ToSQL is called below, so the generated statement
                // reads from the entity's own select source.
                query.SelectFrom = entity.DBSelectFrom;
               
                try
                {
                    // ToSQL is called again in the catch block, so the e-mail carries the same
                    // statement that was executed.
                    SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
                    // CommandType.Text makes the command run the generated statement itself
                    // instead of treating the text as a procedure name.
                    cmd.CommandType = CommandType.Text;

                    //ADD AUTH_USER_ID to Params list
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID,
                        SqlDbType.Int));

                    //iterate through params and add to cmd
                    foreach (CSQLParam sp in query.Params)
                    {
                        // Each query parameter is added with its own name, value and type after
                        // @Auth_User_ID, which carries the admin user ID from CDAUser when
                        // IgnoreUserPermission is set and the caller's ID otherwise.
                        cmd.Parameters.Add(CDataCommon.CreateParameter(sp.Name, sp.Value, sp.DBType));

                    }
                    //return the populated entities;
                    CEUserClassificationPlatformRoles items = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

                    // Dynamic queries have no @NumItems output, so the count is just the rows
                    // returned: a query yielding 7 rows reports NumItems 7, whatever the total in
                    // the table.
                    items.NumItems = items.Count;
                    
                    return items;
                    
                }
                catch (Exception ex)
                {
                    // An e-mail with the exception and the generated SQL is sent, and the
                    // exception is then rethrown to the caller.
                    CUtils.SendEmail("errors@mail.example", "errors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    throw;
                }

            }
            // This is reached for actions that are not IQueryAction of this entity. The caller
            // can't tell this case apart from a query that returned no rows.
            return new CEUserClassificationPlatformRoles();
        }
        /// <summary>
        /// Both custom action methods return null whatever the action, and the cnnTx argument is
        /// not used.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Entry point for single-row reads: it advances the reader itself before mapping.
        /// </summary>
        public virtual CEUserClassificationPlatformRole PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        /// <summary>
        /// suppressRead tells the method that the caller has already called Read.
        /// PopulateFromDataReader passes true; with false there, each call would read once more, so
        /// rows 2 and 4 would be mapped and rows 1 and 3 skipped.
        /// </summary>
        public virtual CEUserClassificationPlatformRole PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!suppressRead && !reader.Read())
            {
                return null;
            }

            // The extended entity type is created and filled, then returned through the base
            // entity return type.
            CEUserClassificationPlatformRoleExt item = new CEUserClassificationPlatformRoleExt();
            item.UserID = (int)reader["User_ID"];
            item.RoleID = (int)reader["Role_ID"];
            item.UserID = (int)reader["User_ID"];
            item.RoleID = (int)reader["Role_ID"];
            // Transaction_ID, the two dates and Updated_By are cast to nullable types, while
            // User_ID and Role_ID are cast straight to int.
            item.TransactionID = (int?)reader["Transaction_ID"];
            item.DateAdded = (DateTime?)reader["Date_Added"];
            item.DateModified = (DateTime?)reader["Date_Modified"];
            item.UpdatedBy = (int?)reader["Updated_By"];

            // Classification, platform and role name go through Convert.ChangeType rather than a
            // direct cast, so a stored value of another numeric or text type is converted instead
            // of failing the cast.
            item.RoleClassificationID = (int)Convert.ChangeType(reader["Role_Classification_ID"], typeof(int));
            item.RolePlatformID = (int)Convert.ChangeType(reader["Role_Platform_ID"], typeof(int));
            item.RoleIDName = (string)Convert.ChangeType(reader["Role_ID_Name"], typeof(string));           

            return item;
        }
        /// <summary>
        /// Maps the remaining rows into a collection; the result is an empty collection, never
        /// null, when there are no rows.
        /// </summary>
        public virtual CEUserClassificationPlatformRoles PopulateFromDataReader(CSafeDataReader reader)
        {
            // THIS TEST WILL ONLY HELP FOR DELETE STORED PROCEDURES
            if (reader.RecordsAffected == 0)
            {
                // When RecordsAffected is 0 the reader is not read at all.
                return new CEUserClassificationPlatformRoles();
            }

            CEUserClassificationPlatformRoles items = new CEUserClassificationPlatformRoles();

            while (reader.Read())
            {
                // suppressRead is true because the while condition has already moved the reader to
                // this row.
                items.Add(PopulateSingleFromDataReader(reader, true));
            }

            return items;
        }
    }
}
