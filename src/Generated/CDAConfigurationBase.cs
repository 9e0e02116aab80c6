/*
 * Maps Configuration entities to SQL Server stored procedures and to dynamic query actions. Save
 * and both Delete overloads take their connection from CConnectionTx.GetConnectionTx, commit on
 * success, roll back and rethrow on any exception, and close it in finally. The read methods build
 * their command with no transaction and pass the open reader, through
 * CDataCommon.ExecuteSafeDataReader, to PopulateFromDataReader or PopulateSingleFromDataReader,
 * which turn rows into CEConfigurationExt objects. Every command sent carries @Auth_User_ID. The
 * paged reads also return a separate @NumItems output value next to the rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Welravia.Library;
using Welravia.Library.Utils;
using Welravia.Library.Entities;

using Welravia.Web.Utils;

using Base.Business.Entities;
using Base.Data.DataAccess;


// This is C# library for DAConfiguration Generated Class

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every member is virtual, so a derived data-access class can replace any single call or row
	/// mapping and keep the rest.
	/// </summary>
	public class CDAConfigurationBase
	{
		public virtual CEConfiguration Save(int AuthUserID, CEConfiguration @Configuration, CConnectionTx cnnTx)
		{
			// The parameter is replaced by what GetConnectionTx returns, and Commit, Rollback and
			// Close below all act on that returned object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				var cmdSave = CDataCommon.GetNewCommand("gsp_Configuration_Save", cnnTx);
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Configuration_ID", Configuration.ConfigurationID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Name", Configuration.Name, SqlDbType.VarChar));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Version", Configuration.Version, SqlDbType.VarChar));
				cmdSave.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Configuration.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmdSave);
				// Output values can only be read after ExecuteNonQuery has run, and ForceInt
				// converts the parameter's object value to an int.
				Configuration.ConfigurationID = CLibraryUtils.ForceInt(cmdSave.Parameters["@Configuration_ID"].Value);
				Configuration.TransactionID = CLibraryUtils.ForceInt(cmdSave.Parameters["@Transaction_ID"].Value);
				// Commit comes after both outputs are copied, so a failure in either conversion
				// still rolls the save back.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				cnnTx.Rollback();
				// The rollback runs first, then the exception goes to the caller, and the finally
				// block still closes the connection.
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			return Configuration;
		}
	
		public virtual void Delete(int AuthUserID, CEConfiguration @Configuration, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				var cmdDelete = CDataCommon.GetNewCommand("gsp_Configuration_Delete", cnnTx);
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Here @Transaction_ID is input-only, so nothing is read back into the entity
				// after the delete.
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Configuration.TransactionID, SqlDbType.Int));
				cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Configuration_ID", Configuration.ConfigurationID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmdDelete);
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
		/// All deletes share one transaction. If the third of five fails, the rollback undoes the
		/// first two as well. An empty collection runs no command but still commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEConfigurations @Configurations, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach(var Configuration in Configurations)
				{
				
					var cmdDelete = CDataCommon.GetNewCommand("gsp_Configuration_Delete", cnnTx);
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Configuration.TransactionID, SqlDbType.Int));
					cmdDelete.Parameters.Add(CDataCommon.CreateParameter("@Configuration_ID", Configuration.ConfigurationID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmdDelete);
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
	
	
		public virtual CEConfiguration GetByPrimaryKey(int AuthUserID, int Configuration_ID)
		{
			// Reads pass no connection, so they run outside any caller's transaction.
			var cmd = CDataCommon.GetNewCommand("gsp_Configuration_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Configuration_ID", Configuration_ID, SqlDbType.Int));
			// PopulateSingleFromDataReader reads at most the first row and returns null when the
			// procedure returns no row.
			var Configuration = CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
			return Configuration;
		}
		
		public virtual CEConfigurations GetByForeignKey(int AuthUserID, enColConfiguration SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			var cmd = CDataCommon.GetNewCommand("gsp_Configuration_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems is seeded with 0 and holds the procedure's count, which is kept apart from
			// the number of rows in the returned page.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			var Configurations = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			// The output value is read only after ExecuteSafeDataReader has returned and the rows
			// are mapped.
			Configurations.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return Configurations;
		}

		public virtual CEConfigurations GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColConfiguration SortColumn, bool SortAscending)
		{
			// The keyword is normalised by ParseSQLSearchText before it is bound, and the
			// procedure receives only that result.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			var cmd = CDataCommon.GetNewCommand("gsp_Configuration_GetSearchByForeignKey");
 			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
           	cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// These parameters are added in a different order than in GetByForeignKey. Stored
			// procedure parameters bind by name, so the order does not matter.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			var Configurations = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Configurations.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return Configurations;
		}
	
		/// <summary>
		/// No paging and no count parameter, so NumItems on the result is left at its default.
		/// </summary>
		public virtual CEConfigurations GetAll(int AuthUserID)
		{
			var cmd = CDataCommon.GetNewCommand("gsp_Configuration_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			var Configurations = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			return Configurations;
		}
		
		public virtual CEConfigurations GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			var cmd = CDataCommon.GetNewCommand("gsp_Configuration_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
           	cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			var Configurations = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Configurations.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value);
			return Configurations;
		}

		/// <summary>
		/// TopNum caps the rows returned. As in GetAll, NumItems is not filled in.
		/// </summary>
		public virtual CEConfigurations GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			var cmd = CDataCommon.GetNewCommand("gsp_Configuration_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
           	cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			var Configurations = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			return Configurations;
		}


		public virtual CEConfiguration PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only query actions of type IQueryAction&lt;CEConfiguration&gt; run. Any other action
		/// returns an empty collection instead of throwing; a failed query is mailed and rethrown.
		/// </summary>
		public virtual CEConfigurations PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEConfiguration>)
			{
				var query = (IQueryAction<CEConfiguration>)action;
				// SelectFrom must be set before ToSQL is called, so the generated SQL reads from
				// the source a CEConfiguration declares.
				query.SelectFrom = (new CEConfiguration()).DBSelectFrom;
				
				try{
					var cmd = CDataCommon.GetNewCommand(query.ToSQL());
					// ToSQL yields SQL text rather than a procedure name, so the command type is
					// switched to Text.
					cmd.CommandType = CommandType.Text;
					// When IgnoreUserPermission is set, the admin user's ID from CDAUser replaces
					// the caller's ID for this query.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
					foreach(var param in query.Params)
					{
						// Each query parameter is bound with its own name, value and type after
						// @Auth_User_ID, so the generated SQL must use those same names.
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					
					}
					var Configurations = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// Dynamic queries have no count output, so NumItems is simply the number of
					// rows mapped.
					Configurations.NumItems = Configurations.Count;
					return Configurations;
				}
				catch (Exception err)
				{
					// The error is rethrown once the email is sent, so callers can tell a
					// failed query from an empty result.
					CUtils.SendEmail("dev.alerts@mailhost.example", "dev.alerts@mailhost.example", "", "Dynamic SQL Error", err.ToString() + "<br/><br/>" + query.ToSQL(), true);
					throw;
				}
			}
			
			return new CEConfigurations();
		}

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		
		public virtual CEConfiguration PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			 return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// suppressRead is true when the caller has already advanced the reader, as
		/// PopulateFromDataReader's loop does. When it is false, this method calls Read itself and
		/// returns null if no row is left.
		/// </summary>
		public virtual CEConfiguration PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
	 			return null;
 			var Configuration = new CEConfigurationExt();
			// Columns are read by name and cast directly, so the result set must contain every
			// column named here.
			Configuration.ConfigurationID = (int)reader["Configuration_ID"];
			Configuration.ConfigurationID = (int)reader["Configuration_ID"];
			Configuration.Name = (string)reader["Name"];
			Configuration.Version = (string)reader["Version"];
			// Nullable columns are cast to nullable types, while Configuration_ID, Name and
			// Version use non-nullable casts.
			Configuration.TransactionID = (int?)reader["Transaction_ID"];
			Configuration.DateAdded = (DateTime?)reader["Date_Added"];
			Configuration.DateModified = (DateTime?)reader["Date_Modified"];
			Configuration.UpdatedBy = (int?)reader["Updated_By"];
			return Configuration;
		}
		
		public virtual CEConfigurations PopulateFromDataReader(CSafeDataReader reader)
		{
			// When RecordsAffected is exactly 0, an empty collection is returned without reading
			// any row.
			if (reader.RecordsAffected == 0)
				return new CEConfigurations();
			var Configurations = new CEConfigurations();
			while(reader.Read())
			{
				// The loop has already called Read, so true is passed. With false, rows A, B, C
				// would yield only B, because each call would advance the reader again and the
				// loop would then skip C.
				Configurations.Add(PopulateSingleFromDataReader(reader, true));
			}
			return Configurations;
		}
	}
}
