/*
 * Wraps the EditorResourceCategory_Component stored procedures so that entity objects go in and
 * come out of SQL Server. Save and both Delete overloads run in a transaction from
 * CConnectionTx.GetConnectionTx. They commit only after every command succeeds, roll back on any
 * exception, and close the handle in every case. The read methods build a command and hand the
 * reader to PopulateFromDataReader or PopulateSingleFromDataReader, which turn rows into entities.
 * PerformActionMultiple instead runs SQL text built by a query action against the same row
 * mapping.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;

using Base.Business.Entities;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every method is virtual, so a derived data-access class can replace any single call while
	/// keeping the rest.
	/// </summary>
	public class CDAEditorResourceCategoryComponentBase
	{
		public virtual CEEditorResourceCategoryComponent  Save(int AuthUserID, CEEditorResourceCategoryComponent EditorResourceCategoryComponent,CConnectionTx cnnTx)
		{
			// Whatever GetConnectionTx returns is committed or rolled back and then closed inside
			// this method, so the transaction ends when Save returns.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_Save",cnnTx);
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Category_ID",EditorResourceCategoryComponent.CategoryID,System.Data.SqlDbType.Int));
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Component_ID",EditorResourceCategoryComponent.ComponentID,System.Data.SqlDbType.Int));
				// InputOutput, so the entity's current TransactionID goes in and the procedure's
				// value comes back on the same parameter.
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",EditorResourceCategoryComponent.TransactionID,System.Data.SqlDbType.Int,System.Data.ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmSql);
				// Read only after ExecuteNonQuery, because output values reach the parameter only
				// once the command has run; a value ForceInt cannot turn into an int becomes 0.
				EditorResourceCategoryComponent.TransactionID=CLibraryUtils.ForceInt(cmSql.Parameters["@Transaction_ID"].Value,0);
				// Commit comes last in the try block, so a failure in execution or in reading the
				// output reaches Rollback instead.
				cnnTx.Commit();
			}
			catch(Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			return EditorResourceCategoryComponent;
			
		}
		/// <summary>
		/// Identifies the row by Category_ID and Component_ID and also passes the entity's
		/// TransactionID to the delete procedure.
		/// </summary>
		public virtual void  Delete(int AuthUserID, CEEditorResourceCategoryComponent EditorResourceCategoryComponent,CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_Delete",cnnTx);
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID",EditorResourceCategoryComponent.TransactionID,System.Data.SqlDbType.Int));
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Category_ID",EditorResourceCategoryComponent.CategoryID,System.Data.SqlDbType.Int));
				cmSql.Parameters.Add(CDataCommon.CreateParameter("@Component_ID",EditorResourceCategoryComponent.ComponentID,System.Data.SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmSql);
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
		/// Deletes a whole collection in one transaction: if any row's command throws, Rollback
		/// undoes the deletes already run for earlier rows.
		/// </summary>
		public virtual void  Delete(int AuthUserID,CEEditorResourceCategoryComponents EditorResourceCategoryComponents,CConnectionTx cnnTx)
		{
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
                // An empty collection runs no command and still commits.
                foreach (CEEditorResourceCategoryComponent EditorResourceCategoryComponent in EditorResourceCategoryComponents)
                {
                    // A new command is built for each row, but all of them share cnnTx, so they
                    // belong to the same transaction.
                    SqlCommand cmSql = CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_Delete", cnnTx);
                    cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
                    cmSql.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorResourceCategoryComponent.TransactionID, System.Data.SqlDbType.Int));
                    cmSql.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorResourceCategoryComponent.CategoryID, System.Data.SqlDbType.Int));
                    cmSql.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", EditorResourceCategoryComponent.ComponentID, System.Data.SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(cmSql);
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
		/// Returns null when the procedure yields no row, because the one-argument
		/// PopulateSingleFromDataReader overload calls Read itself and stops at an empty result.
		/// </summary>
		public virtual CEEditorResourceCategoryComponent  GetByPrimaryKey(int AuthUserID, int Category_ID, int Component_ID)
		{
			SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_GetByPrimaryKey");
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Category_ID",Category_ID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Component_ID",Component_ID,System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryComponent>(cmSql,PopulateSingleFromDataReader);
		}
		/// <summary>
		/// Pages and sorts on the server; the collection holds one page, and NumItems carries the
		/// total count reported by the procedure.
		/// </summary>
		public virtual CEEditorResourceCategoryComponents  GetByForeignKey(int AuthUserID, int Category_ID, int Component_ID, enColEditorResourceCategoryComponent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_GetByForeignKey");
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Category_ID",Category_ID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Component_ID",Component_ID,System.Data.SqlDbType.Int));
			// The enum is sent as its integer value, so reordering or renumbering
			// enColEditorResourceCategoryComponent changes which column the procedure sorts on.
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",SortColumn,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",SortAscending,System.Data.SqlDbType.Bit));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@PageSize",PageSize,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@PageNum",PageNum,System.Data.SqlDbType.Int));
			// Seeded with 0 and declared InputOutput so the procedure can return its total row
			// count through it.
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@NumItems",0,System.Data.SqlDbType.Int,System.Data.ParameterDirection.InputOutput));
			CEEditorResourceCategoryComponents EditorResourceCategoryComponents=CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryComponents>(cmSql,PopulateFromDataReader);
			// Must stay after the reader call, since SQL Server output parameters are only
			// populated after the result set has been consumed.
			EditorResourceCategoryComponents.NumItems = CLibraryUtils.ForceInt(cmSql.Parameters["@NumItems"].Value,0);
			return EditorResourceCategoryComponents;
		}
		/// <summary>
		/// Takes PageSize and PageNum before the sort arguments, unlike GetByForeignKey; parameters
		/// are bound by name, so the order of the Add calls does not matter.
		/// </summary>
		public virtual CEEditorResourceCategoryComponents  GetSearchByForeignKey(int AuthUserID, int Category_ID, int Component_ID, string Keyword, int PageSize, int PageNum, enColEditorResourceCategoryComponent SortColumn, bool SortAscending)
		{
			// The keyword passes through ParseSQLSearchText before it is bound as a VarChar
			// parameter.
			string strKeyword=CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_GetSearchByForeignKey");
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Category_ID",Category_ID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Component_ID",Component_ID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Keyword",strKeyword,System.Data.SqlDbType.VarChar));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@PageSize",PageSize,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@PageNum",PageNum,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@SortColumn",SortColumn,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@SortAscending",SortAscending,System.Data.SqlDbType.Bit));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@NumItems",0,System.Data.SqlDbType.Int,System.Data.ParameterDirection.InputOutput));
			CEEditorResourceCategoryComponents EditorResourceCategoryComponents= CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryComponents>(cmSql,PopulateFromDataReader);
			EditorResourceCategoryComponents.NumItems = CLibraryUtils.ForceInt(cmSql.Parameters["@NumItems"].Value,0);
			return EditorResourceCategoryComponents;	
		}
		/// <summary>
		/// Unpaged, so NumItems on the returned collection is not set here.
		/// </summary>
		public virtual CEEditorResourceCategoryComponents  GetAll(int AuthUserID)
		{
			SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_GetAll");
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryComponents>(cmSql,PopulateFromDataReader);
		}
		/// <summary>
		/// Same paging and count pattern as GetByForeignKey, without foreign-key filters or
		/// sorting.
		/// </summary>
		public virtual CEEditorResourceCategoryComponents  GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string strKeyword=CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_GetSearch");
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Keyword",strKeyword,System.Data.SqlDbType.VarChar));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@PageSize",PageSize,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@PageNum",PageNum,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@NumItems",0,System.Data.SqlDbType.Int,System.Data.ParameterDirection.InputOutput));
			CEEditorResourceCategoryComponents EditorResourceCategoryComponents=CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryComponents>(cmSql,PopulateFromDataReader);
			EditorResourceCategoryComponents.NumItems = CLibraryUtils.ForceInt(cmSql.Parameters["@NumItems"].Value,0);
			return EditorResourceCategoryComponents;
		}

		/// <summary>
		/// Caps the result at TopNum rows on the server and returns no total count.
		/// </summary>
		public virtual CEEditorResourceCategoryComponents  GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string strKeyword=CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmSql=CDataCommon.GetNewCommand("gsp_EditorResourceCategory_Component_GetSearchTop");
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",AuthUserID,System.Data.SqlDbType.Int));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@Keyword",strKeyword,System.Data.SqlDbType.VarChar));
			cmSql.Parameters.Add(CDataCommon.CreateParameter("@TopNum",TopNum,System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryComponents>(cmSql,PopulateFromDataReader);
		}


		/// <summary>
		/// Returns null for every action, so callers of this base version must handle a null
		/// result.
		/// </summary>
		public virtual CEEditorResourceCategoryComponent PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}
		/// <summary>
		/// Handles only IQueryAction actions; the SQL text comes from the action rather than from a
		/// stored procedure.
		/// </summary>
		public virtual CEEditorResourceCategoryComponents PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEEditorResourceCategoryComponent>)
			{
				IQueryAction<CEEditorResourceCategoryComponent> Query=(IQueryAction<CEEditorResourceCategoryComponent>)action;
				// SelectFrom must be set before ToSQL is called, so the generated SQL selects from
				// this entity's source.
				Query.SelectFrom = new CEEditorResourceCategoryComponent().DBSelectFrom;
				try
				{
					SqlCommand cmSql=CDataCommon.GetNewCommand(Query.ToSQL());				
					// Switched to Text because GetNewCommand is given raw SQL here instead of a
					// procedure name.
					cmSql.CommandType=System.Data.CommandType.Text;
					// When the query sets IgnoreUserPermission, the admin user ID from CDAUser
					// replaces the caller's ID in @Auth_User_ID.
					cmSql.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID",Query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
					// Each CSQLParam is bound with its own name, value and DB type, so values in
					// the query travel as parameters.
					foreach (CSQLParam Param in Query.Params)
					{
						cmSql.Parameters.Add(CDataCommon.CreateParameter(Param.Name,Param.Value,Param.DBType));
					}
					CEEditorResourceCategoryComponents EditorResourceCategoryComponents=CDataCommon.ExecuteSafeDataReader<CEEditorResourceCategoryComponents>(cmSql,PopulateFromDataReader);
					// NumItems is simply the number of rows returned, because dynamic queries have
					// no server-side total-count output.
					EditorResourceCategoryComponents.NumItems = EditorResourceCategoryComponents.Count;
					return EditorResourceCategoryComponents;
				}
				catch (Exception ex) 
				{
					// A failing dynamic query is mailed with the exception and the SQL text and is
					// then rethrown to the caller.
					CUtils.SendEmail("sql-alerts@mail.example","sql-alerts@mail.example","","Dynamic SQL Error",ex.ToString() +  "<br/><br/>" + Query.ToSQL(),true,null,"");
					// The bare throw rethrows the original exception with its stack trace.
					throw;
				}
			}
			// Actions that are not queries end here with an empty collection.
			return new CEEditorResourceCategoryComponents();
		}



		/// <summary>
		/// Base version returns null for every action and does not use cnnTx.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		/// <summary>
		/// Base version returns null for every action and does not use cnnTx.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		/// <summary>
		/// Used where a single row is expected; it advances the reader itself.
		/// </summary>
		public virtual CEEditorResourceCategoryComponent  PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader,false);
		}
		/// <summary>
		/// suppressRead is true when the caller has already advanced the reader, as in
		/// PopulateFromDataReader's loop; otherwise a failed Read yields null.
		/// </summary>
		public virtual CEEditorResourceCategoryComponent  PopulateSingleFromDataReader(CSafeDataReader reader,bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
				return null;
			// The object created is a CEEditorResourceCategoryComponentExt, typed as its base
			// entity.
			CEEditorResourceCategoryComponent EditorResourceCategoryComponent=new CEEditorResourceCategoryComponentExt();
			EditorResourceCategoryComponent.CategoryID=(int)reader["Category_ID"];
			EditorResourceCategoryComponent.ComponentID=(int)reader["Component_ID"];
			EditorResourceCategoryComponent.CategoryID=(int)reader["Category_ID"];
			EditorResourceCategoryComponent.ComponentID=(int)reader["Component_ID"];
			// Transaction_ID, the two dates and Updated_By are cast to nullable types.
			EditorResourceCategoryComponent.TransactionID=(int?)reader["Transaction_ID"];
			EditorResourceCategoryComponent.DateAdded=(DateTime?)reader["Date_Added"];
			EditorResourceCategoryComponent.DateModified=(DateTime?)reader["Date_Modified"];
			EditorResourceCategoryComponent.UpdatedBy=(int?)reader["Updated_By"];
			// The two display names go through Convert.ChangeType to string rather than a direct
			// cast.
			EditorResourceCategoryComponent.CategoryIDName=(string)Convert.ChangeType(reader["Category_ID_Name"],typeof(string));
			EditorResourceCategoryComponent.ComponentIDName=(string)Convert.ChangeType(reader["Component_ID_Name"],typeof(string));
			return EditorResourceCategoryComponent;
		}
		/// <summary>
		/// Builds the collection by calling PopulateSingleFromDataReader with suppressRead true for
		/// each row.
		/// </summary>
		public virtual CEEditorResourceCategoryComponents  PopulateFromDataReader(CSafeDataReader reader)
		{
			// A reader that reports 0 records affected yields an empty collection without reading
			// any rows.
			if (reader.RecordsAffected==0)
			{
				return new CEEditorResourceCategoryComponents();
			}
			CEEditorResourceCategoryComponents EditorResourceCategoryComponents=new CEEditorResourceCategoryComponents();
			// Each Read moves to the next row before that row is mapped, so the first row is not
			// skipped.
			while (reader.Read())
			{
				EditorResourceCategoryComponents.Add(PopulateSingleFromDataReader(reader,true));
			}
			return EditorResourceCategoryComponents;
		}
	}
}
