/*
 * Maps platform default request role records to stored procedures named
 * gsp_Platform_DefaultRequestRole_*. Save and both Delete overloads run on a
 * connection/transaction object: they commit on success, and on failure they roll back and
 * rethrow. The Get and search methods run without one. Every command carries the acting user's ID
 * as @Auth_User_ID. Reads pass PopulateFromDataReader or PopulateSingleFromDataReader to
 * CDataCommon.ExecuteSafeDataReader as the row-mapping callback. Paged queries then read the total
 * count from the @NumItems output parameter, while PerformActionMultiple instead runs SQL text
 * built by a query action.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Welravia.Library;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Base.Business.Entities;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every public member is virtual, so a derived class can replace a single step, such as one
	/// populate overload, without copying the rest.
	/// </summary>
	public class CDAPlatformDefaultRequestRoleBase
	{
		
		public virtual CEPlatformDefaultRequestRole Save(int AuthUserID, CEPlatformDefaultRequestRole PlatformDefaultRequestRole, CConnectionTx cnnTx)
		{
			// The argument is replaced by what GetConnectionTx returns for it, and Commit,
			// Rollback and Close below all act on that returned object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_Save", cnnTx);
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				
				
				
				
				
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", PlatformDefaultRequestRole.PlatformID, SqlDbType.Int));
				
				
				
				
				
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", PlatformDefaultRequestRole.RoleID, SqlDbType.Int));
				
				
				
				
				
				
				// InputOutput sends the entity's current TransactionID in and lets the procedure
				// overwrite it.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", PlatformDefaultRequestRole.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				
				
				
				
				CDataCommon.ExecuteNonQuery(cmd);
				// The output value is read before Commit. 0 is the fallback value handed to
				// ForceInt.
				PlatformDefaultRequestRole.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				
				// Commit is reached only after ExecuteNonQuery and the read-back both succeed.
				cnnTx.Commit();
				
			}
			catch(Exception ex)
			{
				// Rollback runs before the exception leaves the method, and the finally block
				// still closes the connection. The return below is reached only on the success
				// path.
				cnnTx.Rollback();
				throw ex;				
			}
			
			finally
			{
				cnnTx.Close();
			}
			return PlatformDefaultRequestRole;
			
		}
		
		
		/// <summary>
		/// Deletes one row identified by PlatformID and RoleID. Unlike Save, TransactionID here is
		/// a plain input and is not read back.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEPlatformDefaultRequestRole PlatformDefaultRequestRole, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_Delete", cnnTx);
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				
				
				
				
				
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", PlatformDefaultRequestRole.TransactionID, SqlDbType.Int));
				
				
				
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", PlatformDefaultRequestRole.PlatformID, SqlDbType.Int));
				
				
				
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", PlatformDefaultRequestRole.RoleID, SqlDbType.Int));
				
				
				
				
				CDataCommon.ExecuteNonQuery(cmd);
				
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
			
		}
		
				
		/// <summary>
		/// Deletes every entity in the collection through a single cnnTx.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEPlatformDefaultRequestRoles PlatformDefaultRequestRoles, CConnectionTx cnnTx)
		{
			// With an empty collection the loop runs no command, but Commit and Close are still
			// called.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				
				foreach(CEPlatformDefaultRequestRole PlatformDefaultRequestRole in PlatformDefaultRequestRoles)
				{
					// A fresh command is built for each item, but all of them use the same cnnTx.
					// Commit is called once after the loop, so a failure on the third item reaches
					// Rollback without any commit having run for the first two.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_Delete", cnnTx);
				
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				
				
				
				
				
				
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", PlatformDefaultRequestRole.TransactionID, SqlDbType.Int));
				
				
				
				
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", PlatformDefaultRequestRole.PlatformID, SqlDbType.Int));
				
				
				
				
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", PlatformDefaultRequestRole.RoleID, SqlDbType.Int));
				
				
				
				
					CDataCommon.ExecuteNonQuery(cmd);
				}
				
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
			
		}
		
				
		/// <summary>
		/// Runs without a cnnTx. The callback maps at most the first row, and it returns null when
		/// the first Read finds no row.
		/// </summary>
		public virtual CEPlatformDefaultRequestRole GetByPrimaryKey(int AuthUserID, int Platform_ID,int Role_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_GetByPrimaryKey");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			
			
			
			
			
			CEPlatformDefaultRequestRole PlatformDefaultRequestRole = CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
						
			return PlatformDefaultRequestRole;
		}
		
		
		/// <summary>
		/// Returns one page of rows matching both keys, sorted by SortColumn. The enum is sent as
		/// its integer value.
		/// </summary>
		public virtual CEPlatformDefaultRequestRoles GetByForeignKey(int AuthUserID, int Platform_ID,int Role_ID, enColPlatformDefaultRequestRole SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_GetByForeignKey");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			
			
			
			
			// Starts at 0 and is filled by the procedure with the total number of matching rows,
			// not just the rows on this page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEPlatformDefaultRequestRoles lst = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			// An output parameter of a SqlCommand is only populated once its reader is closed, so
			// this read must come after ExecuteSafeDataReader returns.
			lst.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			
			return lst;
			
		}
		
		
		/// <summary>
		/// Takes the same inputs as GetByForeignKey plus Keyword, but in a different order:
		/// PageSize and PageNum come before the sort arguments. Positional callers must follow this
		/// signature.
		/// </summary>
		public virtual CEPlatformDefaultRequestRoles GetSearchByForeignKey(int AuthUserID, int Platform_ID,int Role_ID, string Keyword, int PageSize, int PageNum, enColPlatformDefaultRequestRole SortColumn, bool SortAscending)
		{
		
			// Only the text returned by ParseSQLSearchText is bound as @Keyword. The raw argument
			// is never sent.
			string keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_GetSearchByForeignKey");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Role_ID", Role_ID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEPlatformDefaultRequestRoles lst = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			lst.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			
			return lst;
			
		}
		
		
		/// <summary>
		/// Unpaged and unsorted. NumItems is not set on the returned list here.
		/// </summary>
		public virtual CEPlatformDefaultRequestRoles GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_GetAll");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
		
		
		/// <summary>
		/// Paged keyword search with no sort parameters. The ordering is whatever the procedure
		/// applies.
		/// </summary>
		public virtual CEPlatformDefaultRequestRoles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
		
			string keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_GetSearch");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEPlatformDefaultRequestRoles lst = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			lst.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			
			return lst;			

		}

		
		public virtual CEPlatformDefaultRequestRoles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
		
			string keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Platform_DefaultRequestRole_GetSearchTop");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
			
			
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keyword, SqlDbType.VarChar));
			
			
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			
			
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			
		}

        
		/// <summary>
		/// Returns null for every action.
		/// </summary>
		public virtual CEPlatformDefaultRequestRole PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		public virtual CEPlatformDefaultRequestRoles PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			// Custom SQL select for this entity
            if (action is IQueryAction<CEPlatformDefaultRequestRole>)
            {
                // This will create a new instance of the correct entity for this class so we can 
                // get the names of some config items we don;t have access to at the data layer.
                // For example, the table name.  
                IQueryAction<CEPlatformDefaultRequestRole> myAction = action as IQueryAction<CEPlatformDefaultRequestRole>;
                // SelectFrom is assigned before ToSQL is called below. The SQL text is therefore
                // built with this entity's select source.
                myAction.SelectFrom = new CEPlatformDefaultRequestRole().DBSelectFrom;
                try
                {
					System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand(myAction.ToSQL());
                    // Text is needed because the command string is SQL produced by ToSQL, not a
                    // procedure name.
                    cmd.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is set, the ID from CDAUser.GetAdminUserID is
                    // bound in place of AuthUserID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", myAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    // Parameter names, values and types come directly from the action. They are
                    // added after @Auth_User_ID.
                    foreach (CSQLParam param in myAction.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

                    CEPlatformDefaultRequestRoles lst = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // No separate total count exists for dynamic SQL, so NumItems equals the
                    // number of rows actually returned.
                    lst.NumItems = lst.Count;
                    return lst; 
                }
                catch (Exception e)
                {
                    // On failure the error and the SQL text are e-mailed and the exception is
                    // passed on to the caller.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + myAction.ToSQL(), true);
                    // A bare throw rethrows the caught exception after the e-mail is sent.
                    throw;
                }
            }

            // Actions that are not queries for this entity get an empty list.
            return new CEPlatformDefaultRequestRoles();
		}
		
		
		/// <summary>
		/// Returns null for every action. The cnnTx argument is not used.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Returns null for every action. The cnnTx argument is not used.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
        

		/// <summary>
		/// Entry overload: reads the next row itself and creates a new entity. It is the callback
		/// used by GetByPrimaryKey.
		/// </summary>
		public virtual CEPlatformDefaultRequestRole PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
		

		/// <summary>
		/// Forwards with a null entity, so a new instance is created.
		/// </summary>
		public virtual CEPlatformDefaultRequestRole PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			return PopulateSingleFromDataReader(reader, suppressRead, null);
		}
		
		/// <summary>
		/// Fills an entity from the current row of the reader. Pass an existing object to have its
		/// fields overwritten in place.
		/// </summary>
		public virtual CEPlatformDefaultRequestRole PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEPlatformDefaultRequestRole PlatformDefaultRequestRole)
		{
			// When suppressRead is false, this method advances the reader and returns null if no
			// row is left. When it is true, the caller has already positioned the reader on a row.
			if (suppressRead == false)
				if (!reader.Read()) return null;

			// A null argument is replaced by a new CEPlatformDefaultRequestRoleExt, which is what
			// callers receive back.
			if (null == PlatformDefaultRequestRole)
				PlatformDefaultRequestRole = new CEPlatformDefaultRequestRoleExt();

			PlatformDefaultRequestRole.PlatformID = (int)reader["Platform_ID"];
			PlatformDefaultRequestRole.RoleID = (int)reader["Role_ID"];
			PlatformDefaultRequestRole.PlatformID = (int)reader["Platform_ID"];
			PlatformDefaultRequestRole.RoleID = (int)reader["Role_ID"];
			// The nullable casts let these columns come back as no value, whereas the key columns
			// above use non-nullable int casts.
			PlatformDefaultRequestRole.TransactionID = (int?)reader["Transaction_ID"];
			PlatformDefaultRequestRole.DateAdded = (DateTime?)reader["Date_Added"];
			PlatformDefaultRequestRole.DateModified = (DateTime?)reader["Date_Modified"];
			PlatformDefaultRequestRole.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType turns each display-name column into a string before it is stored
			// on the entity.
			PlatformDefaultRequestRole.PlatformDisplayName = (string)Convert.ChangeType(reader["Platform_Display_Name"], typeof(string));
			PlatformDefaultRequestRole.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));
			PlatformDefaultRequestRole.RoleIDName = (string)Convert.ChangeType(reader["Role_ID_Name"], typeof(string));

			return PlatformDefaultRequestRole;
		}
		

		/// <summary>
		/// Maps every remaining row into a new list. It is the callback used by all list-returning
		/// methods.
		/// </summary>
		public virtual CEPlatformDefaultRequestRoles PopulateFromDataReader(CSafeDataReader reader)
		{
			// When RecordsAffected is 0, an empty list is returned without calling Read.
			if (reader.RecordsAffected == 0)
				return new CEPlatformDefaultRequestRoles();
			else
			{
				CEPlatformDefaultRequestRoles lst = new CEPlatformDefaultRequestRoles();
				while (reader.Read())
				{
					// true is passed because the while condition has already called Read. Letting
					// the single-row method read again would skip every other row.
					lst.Add(PopulateSingleFromDataReader(reader, true));
				}
				return lst;
			}
		}
	}
}
