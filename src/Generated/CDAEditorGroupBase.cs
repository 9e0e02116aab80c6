/*
 * Reads and writes editor group records through SQL Server stored procedures, with one method per
 * procedure. Each method builds a SqlCommand through CDataCommon and binds the entity's fields or
 * the filter values as parameters. Save and both Delete overloads get a CConnectionTx from
 * GetConnectionTx, commit on success, roll back and rethrow on any exception, and close it in
 * finally. Read methods hand their command to ExecuteSafeDataReader together with a callback:
 * PopulateFromDataReader builds a collection by calling PopulateSingleFromDataReader once per row.
 * Paged and filtered reads copy the @NumItems output parameter onto the collection after the
 * reader callback has run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Net.Mail;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Base.Data.DataAccess;
using Welravia.Library.Entities;

  namespace Base.Data.DataAccess.Generated
  {
      
      
      public class CDAEditorGroupBase 
      {
            
            
              /// <summary>
              /// Sends every editable field to gsp_EditorGroup_Save and returns the same entity
              /// instance it was given, after writing the procedure's outputs back onto it.
              /// EditorGroup_ID and Transaction_ID are bound InputOutput, so the values the entity
              /// held go in and the procedure's values come back out.
              /// </summary>
              public virtual Base.Business.Entities.CEEditorGroup Save(int AuthUserID, CEEditorGroup EditorGroup, CConnectionTx cnnTx) 
              {
                  // The parameter is reassigned here, so the later Commit, Rollback and Close
                  // calls all act on the object GetConnectionTx returns.
                  cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
                  try 
                  {
                      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Save", cnnTx);
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup.EditorGroupID, SqlDbType.Int, ParameterDirection.InputOutput));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorGroup.Name, SqlDbType.VarChar));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", EditorGroup.ClassificationPlatformID, SqlDbType.Int));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", EditorGroup.ComponentID, SqlDbType.Int));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorGroup.EditorForeignTypeID, SqlDbType.Int));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorGroup.DisplayOrder, SqlDbType.Int));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroup.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                      CDataCommon.ExecuteNonQuery(cmd);

                      // Output parameters hold their final values only after ExecuteNonQuery, so
                      // the copy-back must follow it. ForceInt is given 0 as the fallback for each
                      // read.
                      EditorGroup.EditorGroupID = (CLibraryUtils.ForceInt(cmd.Parameters["@EditorGroup_ID"].Value, 0));
                      EditorGroup.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
                      // Commit runs only after both IDs are copied back. If ExecuteNonQuery
                      // throws, these lines are skipped and the entity keeps the IDs it came in
                      // with.
                      cnnTx.Commit();
                  }			
                  catch (Exception ex) 
                  {
                      // The rollback happens before the rethrow, and the finally block closes the
                      // connection on both the success path and the failure path.
                      cnnTx.Rollback();
                      throw ex;
                  }
                  finally 
                  {
                      cnnTx.Close();
                  }
                  // This is reached only when no exception escaped, so callers get the entity with
                  // its IDs set by the procedure.
                  return EditorGroup;
              }
            
              /// <summary>
              /// Deletes one row. Unlike Save, Transaction_ID is passed as input only, so the
              /// entity is not changed by this call.
              /// </summary>
              public virtual void Delete(int AuthUserID, CEEditorGroup EditorGroup, CConnectionTx cnnTx) 
              {
                  cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
                  try 
                  {
                      SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Delete", cnnTx);
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroup.TransactionID, SqlDbType.Int));
                      cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup.EditorGroupID, SqlDbType.Int));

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
              /// Deletes every entity in the collection, running one command per item on the same
              /// cnnTx. Commit is called once after the loop. An exception on any item calls
              /// Rollback on that shared cnnTx, so the whole batch is handled as one. An empty
              /// collection runs no commands, but Commit is still called.
              /// </summary>
              public virtual void Delete(int AuthUserID, CEEditorGroups EditorGroups, CConnectionTx cnnTx) 
              {
                  cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
                  try 
                  {
                      foreach (CEEditorGroup EditorGroup in EditorGroups)
                      {
                          SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_Delete", cnnTx);
                          cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                          cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorGroup.TransactionID, SqlDbType.Int));
                          cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup.EditorGroupID, SqlDbType.Int));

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
              /// Opens no transaction; the command is created without a cnnTx. The single-row
              /// callback returns null when the reader has no row, so a missing ID gives null here.
              /// </summary>
              public virtual Base.Business.Entities.CEEditorGroup GetByPrimaryKey(int AuthUserID, int EditorGroup_ID) 
              {
                  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_GetByPrimaryKey");
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorGroup_ID", EditorGroup_ID, SqlDbType.Int));

                  return CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEEditorGroup>(cmd, PopulateSingleFromDataReader);
              }
            
              public virtual CEEditorGroups GetByForeignKey(int AuthUserID, int ClassificationPlatform_ID, int Component_ID, int? EditorForeignType_ID, int HasEditorForeignType, enColEditorGroup SortColumn, bool SortAscending, int PageSize, int PageNum) 
              {
                  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_GetByForeignKey");
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@HasEditorForeignType", HasEditorForeignType, SqlDbType.Int));

                  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
                  CEEditorGroups entities = CDataCommon.ExecuteSafeDataReader<CEEditorGroups>(cmd, PopulateFromDataReader);
                  // @NumItems is read after the reader callback has run. NumItems carries the
                  // procedure's value, which is kept apart from the number of rows actually in the
                  // collection.
                  entities.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
                  return entities;
              }
              /// <summary>
              /// The parameter order differs from GetByForeignKey: Keyword, PageSize and PageNum
              /// come before the sort arguments. Positional calls therefore cannot be copied from
              /// one method to the other.
              /// </summary>
              public virtual CEEditorGroups GetSearchByForeignKey(int AuthUserID, int ClassificationPlatform_ID, int Component_ID, int? EditorForeignType_ID, int HasEditorForeignType, string Keyword, int PageSize, int PageNum, enColEditorGroup SortColumn, bool SortAscending)
              {
                  // The raw keyword is passed through ParseSQLSearchText before it is bound.
                  // GetSearch and GetSearchTop do the same.
                  string keyword = CUtils.ParseSQLSearchText(Keyword);

                  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_GetSearchByForeignKey");
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@EditorForeignType_ID", EditorForeignType_ID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@HasEditorForeignType", HasEditorForeignType, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
                  
                  CEEditorGroups entities = CDataCommon.ExecuteSafeDataReader<CEEditorGroups>(cmd, PopulateFromDataReader);
                  entities.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
                  return entities;
              }
            
              /// <summary>
              /// Returns every row the procedure yields for this user. NumItems is not assigned
              /// here.
              /// </summary>
              public virtual CEEditorGroups GetAll(int AuthUserID) 
              {
                  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_GetAll");
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  return CDataCommon.ExecuteSafeDataReader<CEEditorGroups>(cmd, PopulateFromDataReader);
              }
            
              public virtual CEEditorGroups GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
              {
                  string keyword = CUtils.ParseSQLSearchText(Keyword);

                  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_GetSearch");
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
                  CEEditorGroups entities = CDataCommon.ExecuteSafeDataReader<CEEditorGroups>(cmd, PopulateFromDataReader);
                  entities.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
                  return entities;
              }

              public virtual CEEditorGroups GetSearchTop(int AuthUserID, string Keyword, int TopNum)
              {
                  string keyword = CUtils.ParseSQLSearchText(Keyword);

                  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorGroup_GetSearchTop");
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
                  cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
                  CEEditorGroups entities = CDataCommon.ExecuteSafeDataReader<CEEditorGroups>(cmd, PopulateFromDataReader);
                  return entities;
              }

            /// <summary>
            /// Returns null for every action, whatever its type.
            /// </summary>
            public virtual Base.Business.Entities.CEEditorGroup PerformActionSingle(int AuthUserID, IServiceAction action)
            {
                return null;
            }

            /// <summary>
            /// Runs a caller-built query only when the action is an IQueryAction of CEEditorGroup;
            /// any other action gets an empty collection. On an exception the error and the SQL are
            /// emailed and the exception is rethrown, so the caller can tell a failure
            /// from no rows.
            /// </summary>
            public virtual Base.Business.Entities.CEEditorGroups PerformActionMultiple(int AuthUserID, IServiceAction action)
            {
                // Only IQueryAction of CEEditorGroup is handled. Any other action type falls
                // through to the empty collection at the end.
                if (action is IQueryAction<Base.Business.Entities.CEEditorGroup>)
                {
                    IQueryAction<Base.Business.Entities.CEEditorGroup> query = (IQueryAction<Base.Business.Entities.CEEditorGroup>)action;
                    // Any SelectFrom the caller set is overwritten with the entity's DBSelectFrom
                    // before ToSQL builds the text.
                    query.SelectFrom = new CEEditorGroup().DBSelectFrom;
                    try
                    {
                        SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
                        // The command text is the SQL produced by ToSQL, not a procedure name, so
                        // the command type must be Text.
                        cmd.CommandType = CommandType.Text;
                        // When IgnoreUserPermission is set, the admin user ID from CDAUser
                        // replaces the caller's AuthUserID.
                        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                        // The query's own parameters are appended after @Auth_User_ID, each with
                        // the name, value and DB type the query supplies.
                        foreach (CSQLParam param in query.Params)
                        {
                            cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                        }
                        var results = CDataCommon.ExecuteSafeDataReader<CEEditorGroups>(cmd, PopulateFromDataReader);
                        // No count parameter exists for ad hoc SQL, so NumItems is just the row
                        // count; for example, 7 rows read gives NumItems 7.
                        results.NumItems = results.Count;
                        return results;
                    }
                    catch (Exception exc)
                    {
                        // ToSQL is called again so the message body holds the exception text
                        // followed by the SQL, separated by HTML line breaks.
                        CUtils.SendEmail("sql-errors@mailer.example", "sql-errors@mailer.example", "", "Dynamic SQL Error", exc.ToString() + "<br/><br/>" + query.ToSQL());
                        // A bare throw rethrows the same exception object after the email step.
                        throw;
                    }
                }
                return new CEEditorGroups();
            }

            /// <summary>
            /// Returns null for every action; the cnnTx argument is not used.
            /// </summary>
            public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
            {
                return null;
            }

            /// <summary>
            /// Returns null for every action; the cnnTx argument is not used.
            /// </summary>
            public virtual Welravia.Library.Entities.CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
            {
                return null;
            }

              /// <summary>
              /// Used as the callback for single-row reads, so it always advances the reader
              /// itself.
              /// </summary>
              public virtual CEEditorGroup PopulateSingleFromDataReader(CSafeDataReader reader)
              {
                  return PopulateSingleFromDataReader(reader, false);
              }

              /// <summary>
              /// Pass suppressRead as true when the caller has already advanced the reader, as the
              /// loop in PopulateFromDataReader does. With false this reads one row and returns
              /// null if there is none.
              /// </summary>
              public virtual CEEditorGroup PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
              {
                  if (!suppressRead)
                  {
                      if (!reader.Read())
                      {
                          return null;
                      }
                  }
                  // A CEEditorGroupExt is built and returned through the CEEditorGroup return
                  // type.
                  CEEditorGroupExt editorgroup = new CEEditorGroupExt();
                  // The casts to int? and DateTime? give null only when the indexer returns null.
                  // The plain int and string casts need a value of exactly that type.
                  editorgroup.EditorGroupID = (int)(reader["EditorGroup_ID"]);
                  editorgroup.Name = (string)(reader["Name"]);
                  editorgroup.ClassificationPlatformID = (int)(reader["ClassificationPlatform_ID"]);
                  editorgroup.ComponentID = (int)(reader["Component_ID"]);
                  editorgroup.EditorForeignTypeID = (int?)(reader["EditorForeignType_ID"]);
                  editorgroup.DisplayOrder = (int?)(reader["Display_Order"]);
                  editorgroup.TransactionID = (int?)(reader["Transaction_ID"]);
                  editorgroup.DateAdded = (DateTime?)(reader["Date_Added"]);
                  editorgroup.DateModified = (DateTime?)(reader["Date_Modified"]);
                  editorgroup.UpdatedBy = (int?)(reader["Updated_By"]);
                  // Convert.ChangeType turns any convertible value into a string, and a null value
                  // stays null.
                  editorgroup.ComponentIDName = (string)Convert.ChangeType(reader["Component_ID_Name"], typeof(string));
                  editorgroup.EditorForeignTypeIDName = (string)Convert.ChangeType(reader["EditorForeignType_ID_Name"], typeof(string));
                  return editorgroup;
              }

              public virtual CEEditorGroups PopulateFromDataReader(CSafeDataReader reader)
              {
                  // When RecordsAffected is 0, an empty collection is returned without reading any
                  // rows.
                  if (reader.RecordsAffected == 0)
                  {
                      return new CEEditorGroups();
                  }
                  CEEditorGroups editorgroups = new CEEditorGroups();
                  while (reader.Read())
                  {
                      // Passes true because the while condition has already called Read for this
                      // row.
                      editorgroups.Add(PopulateSingleFromDataReader(reader, true));
                  }
                  return editorgroups;
              }


      }
  }
