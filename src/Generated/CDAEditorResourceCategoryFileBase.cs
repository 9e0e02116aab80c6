/*
 * Maps links between a category and a resource, each with a display order, to stored procedures
 * and back to entities. Writes (Save and both Delete overloads) resolve a transaction holder with
 * GetConnectionTx, run their procedure calls on it, commit on success, roll back and rethrow on
 * error, and close it in every case. Reads create commands without a holder, run them through
 * ExecuteSafeDataReader and turn each row into an entity via PopulateFromDataReader and
 * PopulateSingleFromDataReader. The paged and search reads also pass a NumItems output parameter
 * and copy its value onto the returned collection once the reader has finished.
 * PerformActionMultiple runs SQL text produced by a query action object instead of a named
 * procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;

namespace Base.Data.DataAccess.Generated 
{
    /// <summary>
    /// Every member is virtual, so a derived class can replace any single operation and keep the
    /// rest.
    /// </summary>
    public class CDAEditorResourceCategoryFileBase
    {
        /// <summary>
        /// Saves one link through the save procedure and returns the same instance it was given,
        /// with TransactionID replaced by the value the procedure returns.
        /// </summary>
        public virtual CEEditorResourceCategoryFile Save(int AuthUserID, CEEditorResourceCategoryFile EditorResourceCategoryFile, CConnectionTx cnnTx) 
        { 
             // Whatever holder this returns is committed or rolled back and then closed inside
             // this method, so the whole save is one unit of work.
             cnnTx = CConnectionTx.GetConnectionTx(cnnTx); 

             try 
             { 
                  SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_Save", cnnTx);

                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorResourceCategoryFile.CategoryID, SqlDbType.Int));
                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourceCategoryFile.ResourceID, SqlDbType.Int));
                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorResourceCategoryFile.DisplayOrder, SqlDbType.Int));
                  // InputOutput sends the entity's current TransactionID in and lets the procedure
                  // send a new value back in the same parameter.
                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceCategoryFile.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                  CDataCommon.ExecuteNonQuery(objCommand);

                  // Output values are only filled once the command has executed, so this read must
                  // come after ExecuteNonQuery; ForceInt turns the returned object into an int.
                  EditorResourceCategoryFile.TransactionID = CLibraryUtils.ForceInt(objCommand.Parameters["@Transaction_ID"].Value);

                  cnnTx.Commit();

                  return EditorResourceCategoryFile;
             }
             catch (Exception ex) 
             {
                  // Undoes the save on the holder before the exception leaves this method.
                  cnnTx.Rollback();

                  throw ex;
             } 
             finally 
             {
                  // Runs after both the commit path and the rethrow path, so the holder is closed
                  // either way.
                  cnnTx.Close(); 
             }
        } 

        /// <summary>
        /// Deletes one link, identified by its category and resource IDs; TransactionID is sent as
        /// well.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorResourceCategoryFile EditorResourceCategoryFile, CConnectionTx cnnTx) 
        { 
             cnnTx = CConnectionTx.GetConnectionTx(cnnTx); 

             try 
             {
                  SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_Delete", cnnTx);

                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                  // Unlike in Save, TransactionID is input only here, so the entity is not updated
                  // by this call.
                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceCategoryFile.TransactionID, SqlDbType.Int));
                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorResourceCategoryFile.CategoryID, SqlDbType.Int));
                  objCommand.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourceCategoryFile.ResourceID, SqlDbType.Int));
                  CDataCommon.ExecuteNonQuery(objCommand);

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
        /// Deletes a whole collection under one holder and commits once after the loop, so a
        /// failure on any item triggers a rollback that covers the earlier deletes from the same
        /// call. An empty collection skips the loop and goes straight to the commit.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEEditorResourceCategoryFiles EditorResourceCategoryFiles, CConnectionTx cnnTx) 
        { 
             cnnTx = CConnectionTx.GetConnectionTx(cnnTx); 

             try 
             {
                  foreach(CEEditorResourceCategoryFile EditorResourceCategoryFile in EditorResourceCategoryFiles) 
                  {
                       // A fresh command is built for each item, so each call gets only that
                       // item's four parameters.
                       SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_Delete", cnnTx);

                       objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                       objCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceCategoryFile.TransactionID, SqlDbType.Int));
                       objCommand.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorResourceCategoryFile.CategoryID, SqlDbType.Int));
                       objCommand.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", EditorResourceCategoryFile.ResourceID, SqlDbType.Int));
                       CDataCommon.ExecuteNonQuery(objCommand);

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
        /// Runs without a transaction holder. PopulateSingleFromDataReader calls Read itself, so
        /// when the procedure returns no row the result is null rather than an empty entity.
        /// </summary>
        public virtual CEEditorResourceCategoryFile GetByPrimaryKey(int AuthUserID, int Category_ID, int Resource_ID) { 

             SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_GetByPrimaryKey");

             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
             return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryFile>(objCommand, PopulateSingleFromDataReader); 

        } /* GetByPrimaryKey */

        /// <summary>
        /// Returns one page of links for the given category and resource, filtered, sorted and
        /// paged by the procedure; the sort column enum is sent as its integer value.
        /// </summary>
        public virtual CEEditorResourceCategoryFiles GetByForeignKey(int AuthUserID, int Category_ID, int Resource_ID, int FilterResourcePlatformID, int IsFilterResourceRoleID, enColEditorResourceCategoryFile SortColumn, bool SortAscending, int PageSize, int PageNum) { 

             SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_GetByForeignKey");

             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterResourcePlatformID", FilterResourcePlatformID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@IsFilterResourceRoleID", IsFilterResourceRoleID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
             // Starts at 0 and is overwritten with whatever count the procedure leaves in it.
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
             
             CEEditorResourceCategoryFiles EditorResourceCategoryFiles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryFiles>(objCommand, PopulateFromDataReader);

             // This count comes from the procedure, not from the rows read, so it can exceed the
             // page: with PageSize 10 the collection may hold 10 entries while NumItems reports
             // 57.
             EditorResourceCategoryFiles.NumItems = CLibraryUtils.ForceInt(objCommand.Parameters["@NumItems"].Value);

             return EditorResourceCategoryFiles;

        } /* GetByForeignKey */


        /// <summary>
        /// Same as GetByForeignKey plus a keyword filter; the parameters come in a different order,
        /// with paging before sorting, so callers must match this signature rather than the other
        /// one.
        /// </summary>
        public virtual CEEditorResourceCategoryFiles GetSearchByForeignKey(int AuthUserID, int Category_ID, int Resource_ID, int FilterResourcePlatformID, int IsFilterResourceRoleID, string Keyword, int PageSize, int PageNum, enColEditorResourceCategoryFile SortColumn, bool SortAscending) { 

             // The raw keyword is run through ParseSQLSearchText first, and only the parsed text
             // is sent as the VarChar parameter.
             string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

             SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_GetSearchByForeignKey");

             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterResourcePlatformID", FilterResourcePlatformID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@IsFilterResourceRoleID", IsFilterResourceRoleID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
             
             CEEditorResourceCategoryFiles EditorResourceCategoryFiles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryFiles>(objCommand, PopulateFromDataReader);

             EditorResourceCategoryFiles.NumItems = CLibraryUtils.ForceInt(objCommand.Parameters["@NumItems"].Value);

             return EditorResourceCategoryFiles;

        } /* GetSearchByForeignKey */


        /// <summary>
        /// Returns every link the procedure yields for this user; NumItems is not set on the
        /// result.
        /// </summary>
        public virtual CEEditorResourceCategoryFiles GetAll(int AuthUserID) { 

             SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_GetAll");

             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
             return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryFiles>(objCommand, PopulateFromDataReader); 

        } /* GetAll */

        /// <summary>
        /// Keyword search with paging but no sort options; the total count comes back through
        /// NumItems as in the other paged reads.
        /// </summary>
        public virtual CEEditorResourceCategoryFiles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum) { 

             string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

             SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_GetSearch");

             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
             
             CEEditorResourceCategoryFiles EditorResourceCategoryFiles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryFiles>(objCommand, PopulateFromDataReader);

             EditorResourceCategoryFiles.NumItems = CLibraryUtils.ForceInt(objCommand.Parameters["@NumItems"].Value);

             return EditorResourceCategoryFiles;

        } /* GetSearch */

        /// <summary>
        /// TopNum is handed to the procedure as the limit; there is no paging and no NumItems
        /// count.
        /// </summary>
        public virtual CEEditorResourceCategoryFiles GetSearchTop(int AuthUserID, string Keyword, int TopNum) { 

             string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);

             SqlCommand objCommand = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_File_GetSearchTop");

             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
             objCommand.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
             return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryFiles>(objCommand, PopulateFromDataReader); 

        } /* GetSearchTop */

        public virtual CEEditorResourceCategoryFile PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }

        public virtual CEEditorResourceCategoryFiles PerformActionMultiple(int AuthUserID, IServiceAction action)
        {

            // The as cast yields null for any action that is not a query on this entity type,
            // which sends control past the block to the empty collection at the end.
            IQueryAction<CEEditorResourceCategoryFile> queryAction = action as IQueryAction<CEEditorResourceCategoryFile>;

            if (queryAction != null) {

                // SelectFrom must be set before ToSQL is called, since ToSQL is what builds the
                // text from it.
                queryAction.SelectFrom = new CEEditorResourceCategoryFile().DBSelectFrom;

                try
                {
                    // The command text is the generated SQL itself rather than a procedure name,
                    // which is why the command type is switched to Text next.
                    SqlCommand objCommand = CDataCommon.GetNewCommand(queryAction.ToSQL());

                    objCommand.CommandType = System.Data.CommandType.Text;
                    // When the action asks to ignore permissions, the admin user ID from CDAUser
                    // is sent in place of the caller's ID.
                    objCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
                    foreach (var p in queryAction.Params)
                    {
                        // Each parameter the query action carries is added with its own name,
                        // value and database type, after the user ID.
                        objCommand.Parameters.Add(CDataCommon.CreateParameter(p.Name, p.Value, p.DBType));
                    }

                    CEEditorResourceCategoryFiles editorResourceCategoryFiles = CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryFiles>(objCommand, PopulateFromDataReader);
                    // No separate total is returned for dynamic queries, so NumItems is simply the
                    // number of rows read: 4 rows gives NumItems 4.
                    editorResourceCategoryFiles.NumItems = editorResourceCategoryFiles.Count;

                    return editorResourceCategoryFiles;
                }
                catch (Exception ex)
                {
                    // A failed dynamic query has the error and the generated SQL emailed, and is
                    // then rethrown so callers can tell failure from no matches.
                    CUtils.SendEmail("developer@company.example", "developer@company.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + queryAction.ToSQL(), true, null, "");
                    // A bare throw rethrows the same exception object with its stack trace intact.
                    throw;
                }
            }

            // Reached when the action is not a query action for this entity type.
            return new CEEditorResourceCategoryFiles();            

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
        /// Convenience overload: it reads the next row itself and creates a new entity.
        /// </summary>
        public virtual CEEditorResourceCategoryFile PopulateSingleFromDataReader(CSafeDataReader reader) 
        { 
             return PopulateSingleFromDataReader(reader, false);
        } 

        /// <summary>
        /// Pass suppressRead as true when the caller has already moved the reader onto the row to
        /// use.
        /// </summary>
        public virtual CEEditorResourceCategoryFile PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) 
        { 
             return PopulateSingleFromDataReader(reader, suppressRead, null);
        }

        /// <summary>
        /// Fills the given entity, or a new CEEditorResourceCategoryFileExt when none is passed,
        /// from the reader's current row.
        /// </summary>
        public virtual CEEditorResourceCategoryFile PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEEditorResourceCategoryFile EditorResourceCategoryFile) 
        { 
             // With suppressRead false and no row left, Read returns false and the method returns
             // null; with suppressRead true, Read is skipped and the current row is used as it
             // stands.
             if (!suppressRead && !reader.Read()) 
             { 
                  return null; 
             } 

             if (EditorResourceCategoryFile == null) 
             {
                  EditorResourceCategoryFile = new CEEditorResourceCategoryFileExt();
             }

             // The direct int casts need each column to hold a boxed int, and throw
             // InvalidCastException if it holds any other type.
             EditorResourceCategoryFile.CategoryID = (int)reader["Category_ID"];
             EditorResourceCategoryFile.ResourceID = (int)reader["Resource_ID"];
             EditorResourceCategoryFile.CategoryID = (int)reader["Category_ID"];
             EditorResourceCategoryFile.ResourceID = (int)reader["Resource_ID"];
             EditorResourceCategoryFile.DisplayOrder = (int)reader["Display_Order"];
             // These columns are cast to nullable types, while CategoryID, ResourceID and
             // DisplayOrder above are cast to plain int.
             EditorResourceCategoryFile.TransactionID = (int?)reader["Transaction_ID"]; 
             EditorResourceCategoryFile.DateAdded = (DateTime?)reader["Date_Added"];  
             EditorResourceCategoryFile.DateModified = (DateTime?)reader["Date_Modified"];  
             EditorResourceCategoryFile.UpdatedBy = (int?)reader["Updated_By"];  
             // The name columns are converted to string with Convert.ChangeType and then cast with
             // as string.
             EditorResourceCategoryFile.CategoryIDName = Convert.ChangeType(reader["Category_ID_Name"], typeof(string)) as string; 
             EditorResourceCategoryFile.ResourceIDName = Convert.ChangeType(reader["Resource_ID_Name"], typeof(string)) as string; 

             return EditorResourceCategoryFile;

        }
 
        /// <summary>
        /// Builds the collection that every multi-row read returns.
        /// </summary>
        public virtual CEEditorResourceCategoryFiles PopulateFromDataReader(CSafeDataReader reader) 
        { 
             // When the reader reports zero records affected, an empty collection is returned
             // without reading any rows.
             if (reader.RecordsAffected == 0) 
             {
                  return new CEEditorResourceCategoryFiles();
             }
             
             CEEditorResourceCategoryFiles EditorResourceCategoryFiles = new CEEditorResourceCategoryFiles();  

             // This loop has already moved onto each row, so the single-row populate is called
             // with suppressRead true; with false it would call Read again and skip every other
             // row.
             while (reader.Read()) 
             { 
                  EditorResourceCategoryFiles.Add(PopulateSingleFromDataReader(reader, true)); 
             } 
             return EditorResourceCategoryFiles; 
        }

    } /* class CDAEditorResourceCategoryFileBase */ 

}  /* namespace Base.Data.DataAccess.Generated */ 
