/*
 * Maps claim-type records between stored procedures and CEClaimType entities. Save and both Delete
 * overloads run on the connection returned by CConnectionTx.GetConnectionTx. They commit on
 * success, roll back and rethrow on failure, and close the connection in finally. The read methods
 * build a command without a connection argument, add @Auth_User_ID first, and pass the reader to
 * PopulateFromDataReader or PopulateSingleFromDataReader through
 * CDataCommon.ExecuteSafeDataReader. Paged reads send @NumItems as an InputOutput parameter and
 * copy its returned value onto the collection after the reader has run.
 */
using System;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Data.SqlClient;
using System.Data;
using Base.Business.Entities;
using Base.Data.DataAccess;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every member is public virtual, so a derived data-access class can replace any single step,
	/// such as row mapping or one procedure call, and keep the rest.
	/// </summary>
	public class CDAClaimTypeBase
	{
		 /// <summary>
		 /// Returns the same instance it was given, with ClaimTypeID and TransactionID overwritten
		 /// by the procedure's output values. Commit sits inside the try, so a failing commit also
		 /// leads to rollback and rethrow.
		 /// </summary>
		 public virtual CEClaimType Save(int AuthUserID, CEClaimType ClaimType, CConnectionTx cnnTx)
		{
			// The command runs on the connection returned here, not on the argument. That same
			// connection is then committed, rolled back and closed.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ClaimType_ID", ClaimType.ClaimTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ClaimType.Name, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", ClaimType.Description, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", ClaimType.DisplayOrder, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Restricted_Access", ClaimType.IsRestrictedAccess, SqlDbType.Bit));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClaimType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);
	
				// Output values exist only after ExecuteNonQuery has run, so they are read back
				// here. ForceInt is given 0 as its fallback.
				ClaimType.ClaimTypeID = CLibraryUtils.ForceInt(cmd.Parameters["@ClaimType_ID"].Value, 0);
				ClaimType.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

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

			return ClaimType;
		}

		/// <summary>
		/// Sends TransactionID with the ID, so the procedure receives both values for the single
		/// row it deletes.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEClaimType ClaimType, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_Delete", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClaimType.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ClaimType_ID", ClaimType.ClaimTypeID, SqlDbType.Int));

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
		/// All deletes share one connection and commit once, after the loop. If any item fails, the
		/// whole batch is rolled back. An empty collection commits without running a command.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEClaimTypes ClaimTypes, CConnectionTx cnnTx)
		{
		    cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
		    try
		    {
		        foreach (CEClaimType ClaimType in ClaimTypes)
		        {
			        // A new command is built for each item because each delete needs its own
			        // parameter values.
			        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			        cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ClaimType.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@ClaimType_ID", ClaimType.ClaimTypeID, SqlDbType.Int));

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
		/// Gets no connection argument, so it runs outside any caller's transaction. When the
		/// reader has no row, PopulateSingleFromDataReader returns null, and that null is the
		/// result.
		/// </summary>
		public virtual CEClaimType GetByPrimaryKey(int AuthUserID, int ClaimType_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ClaimType_ID", ClaimType_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		/// <summary>
		/// The procedure receives IsRestrictedAccess as an Int, not a Bit, and SortColumn as the
		/// enum's integer value.
		/// </summary>
		public virtual CEClaimTypes GetByForeignKey(int AuthUserID, int IsRestrictedAccess, enColClaimType SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsRestrictedAccess", IsRestrictedAccess, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Starts at 0. The procedure writes the total count back into this parameter.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEClaimTypes ClaimTypes = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			// Read only after ExecuteSafeDataReader returns, because output parameters of a
			// command that returns rows are filled in once its reader is closed.
			ClaimTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return ClaimTypes;
		}

        public virtual CEClaimTypes GetSearchByForeignKey(int AuthUserID, int IsRestrictedAccess, string Keyword, int PageSize, int PageNum, enColClaimType SortColumn, bool SortAscending)
		{
			// The raw keyword is first rewritten by CUtils.ParseSQLSearchText, and only the
			// rewritten text reaches the procedure.
			string SQLSearchQuery = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_GetSearchByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsRestrictedAccess", IsRestrictedAccess, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLSearchQuery, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEClaimTypes ClaimTypes = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			ClaimTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return ClaimTypes;
		}

		public virtual CEClaimTypes GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_GetAll");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Same paging pattern as GetSearchByForeignKey, without the restricted-access filter or
		/// sort options.
		/// </summary>
		public virtual CEClaimTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string SQLSearchQuery = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_GetSearch");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLSearchQuery, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEClaimTypes ClaimTypes = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);

			ClaimTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return ClaimTypes;
		}

		public virtual CEClaimTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string SQLSearchQuery = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ClaimType_GetSearchTop");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SQLSearchQuery, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		} 

		/// <summary>
		/// Always returns null for every action.
		/// </summary>
		public virtual CEClaimType PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Runs the action's own SQL text rather than a stored procedure, but only when the action
		/// is an IQueryAction of CEClaimType.
		/// </summary>
		public virtual CEClaimTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
            if (action is IQueryAction<CEClaimType>)
            {
                IQueryAction<CEClaimType> qAction = (IQueryAction<CEClaimType>)action;
                // SelectFrom must be set before ToSQL is called, so that the generated text
                // selects from the claim-type source.
                qAction.SelectFrom = new CEClaimType().DBSelectFrom;

                try
                {
                    SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
                    // Text, because ToSQL yields a statement, not a procedure name.
                    cmd.CommandType = CommandType.Text;

                    // When the action sets IgnoreUserPermission, the admin user ID from CDAUser
                    // replaces the caller's ID.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

                    // Each action parameter is added after @Auth_User_ID, with its own name, value
                    // and database type.
                    foreach (CSQLParam param in qAction.Params)
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

                    CEClaimTypes ClaimTypes = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
                    // NumItems here is only the number of rows returned. No total is reported back
                    // from the database.
                    ClaimTypes.NumItems = ClaimTypes.Count;

                    return ClaimTypes;
                }
                catch (Exception ex)
                {
                    // A failed query is reported by email with the exception and the SQL text, and
                    // the exception is then rethrown to the caller.
                    CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qAction.ToSQL(), true, null, "");
                    throw;
                }
            }

            // Actions that are not IQueryAction<CEClaimType> end here, so callers get an
            // empty collection, never null.
            return new CEClaimTypes();
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEClaimType PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			// Passes false, so this overload advances the reader itself before mapping a row.
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// suppressRead is true when the caller has already moved the reader onto a row, as the
		/// loop in PopulateFromDataReader does. With false, it returns null when Read finds no row.
		/// </summary>
		public virtual CEClaimType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
		    if (!suppressRead && !reader.Read())
		        return null;
			// Builds a CEClaimTypeExt and returns it typed as CEClaimType. Each property is then
			// filled from the column of the given name.
			CEClaimTypeExt ClaimType = new CEClaimTypeExt();

			ClaimType.ClaimTypeID = (Int32)reader["ClaimType_ID"];
			ClaimType.ClaimTypeID = (Int32)reader["ClaimType_ID"];
			ClaimType.Name = (String)reader["Name"];
			ClaimType.Description = (String)reader["Description"];
			ClaimType.DisplayOrder = (Int32?)reader["Display_Order"];
			ClaimType.IsRestrictedAccess = (Boolean)reader["Is_Restricted_Access"];
			ClaimType.TransactionID = (Int32?)reader["Transaction_ID"];
			ClaimType.DateAdded = (DateTime?)reader["Date_Added"];
			ClaimType.DateModified = (DateTime?)reader["Date_Modified"];
			ClaimType.UpdatedBy = (Int32?)reader["Updated_By"];

			return ClaimType;
		}

		public virtual CEClaimTypes PopulateFromDataReader(CSafeDataReader reader)
		{
			// A reader that reports zero records affected yields an empty collection without any
			// row being read. Both paths return a collection, never null.
			if (reader.RecordsAffected == 0)
				return new CEClaimTypes();
			CEClaimTypes ClaimTypes = new CEClaimTypes();
			// Each successful Read is followed by mapping with suppressRead set to true, so no row
			// is skipped. For example, with three rows, Read returns true three times and three
			// entities are added. The fourth Read returns false and ends the loop.
			while (reader.Read())
				ClaimTypes.Add(PopulateSingleFromDataReader(reader, true));
			return ClaimTypes;
		}
    }
}
