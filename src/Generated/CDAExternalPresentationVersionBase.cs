/*
 * Moves external presentation version records between entity objects and stored procedures, using
 * commands built by CDataCommon. Writes (save, single delete, batch delete) run on the
 * CConnectionTx returned by GetConnectionTx. They commit after the procedure calls, roll back and
 * rethrow on any exception, and close that object in finally. Reads build a command with no
 * transaction and pass it to ExecuteSafeDataReader, with PopulateFromDataReader or
 * PopulateSingleFromDataReader as the row mapper. Paged reads send @NumItems as an input-output
 * parameter and copy its returned value onto the collection once the reader has run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Entities;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every method is virtual, so a derived class can replace any single operation and keep the
	/// rest.
	/// </summary>
	public class CDAExternalPresentationVersionBase
	{
		#region Save Methods

		/// <summary>
		/// One procedure handles the save. VersionID and TransactionID go in as input-output
		/// values, and the values that come back are written onto the passed entity, which is also
		/// the return value.
		/// </summary>
		public virtual CEExternalPresentationVersion Save(int AuthUserID, CEExternalPresentationVersion ExternalPresentationVersion, CConnectionTx cnnTx)
		{
			// Commit, Rollback and Close below all act on the object returned here, not on the
			// argument as passed.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Version_ID", ExternalPresentationVersion.VersionID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_ID", ExternalPresentationVersion.PresentationID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ExternalPresentationVersion.Name, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", ExternalPresentationVersion.DisplayOrder, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Parent_Version_ID", ExternalPresentationVersion.ParentVersionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", ExternalPresentationVersion.Description, SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Version_No", ExternalPresentationVersion.VersionNo, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalPresentationVersion.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(cmd);
				// Output values can only be read after ExecuteNonQuery has run. ForceInt turns a
				// null or non-integer result into 0, so a missing returned ID shows up as
				// VersionID 0.
				ExternalPresentationVersion.VersionID = CLibraryUtils.ForceInt(cmd.Parameters["@Version_ID"].Value, 0);
				ExternalPresentationVersion.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// Commit runs only after every step above has succeeded. An exception at any step
				// goes to the catch instead.
				cnnTx.Commit();
			}
			catch(Exception Ex)
			{
				cnnTx.Rollback();
				throw(Ex);
			}
			finally
			{
				cnnTx.Close();
			}
			
			return ExternalPresentationVersion;
		}

		#endregion

		#region Delete Methods

		/// <summary>
		/// Removes one row, identified by VersionID; the entity's TransactionID is sent as well.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEExternalPresentationVersion ExternalPresentationVersion, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalPresentationVersion.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Version_ID", ExternalPresentationVersion.VersionID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
				cnnTx.Commit();
			}
			catch(Exception Ex)
			{
				cnnTx.Rollback();
				throw(Ex);
			}
			finally
			{
				cnnTx.Close();
			}		
		}
		
		/// <summary>
		/// All records are deleted through one cnnTx, with a single Commit after the loop. A
		/// failure on any record therefore leads to one Rollback call covering the whole batch. An
		/// empty collection skips the loop but still calls Commit.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEExternalPresentationVersions ExternalPresentationVersions, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach(var record in ExternalPresentationVersions)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", record.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Version_ID", record.VersionID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			}
			catch(Exception Ex)
			{
				cnnTx.Rollback();
				throw(Ex);
			}
			finally
			{
				cnnTx.Close();
			}		
		}

		#endregion

		#region Get Methods

		#region GetByPrimaryKey
		/// <summary>
		/// The mapper reads at most one row and returns null when the first Read finds none.
		/// </summary>
		public virtual CEExternalPresentationVersion GetByPrimaryKey(int AuthUserID,  int Version_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_GetByPrimaryKey");			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Version_ID", Version_ID, SqlDbType.Int));
			return(CDataCommon.ExecuteSafeDataReader<CEExternalPresentationVersion>(cmd, PopulateSingleFromDataReader));
		}
		#endregion

		#region GetByForeignKey
		/// <summary>
		/// The argument order here differs from GetSearchByForeignKey, where paging comes before
		/// the sort arguments, so callers must not swap the two methods blindly.
		/// </summary>
		public virtual CEExternalPresentationVersions GetByForeignKey(int AuthUserID, int Presentation_ID, int IsPresentationActive, enColExternalPresentationVersion SortColumn, Boolean SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_GetByForeignKey");			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_ID", Presentation_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsPresentationActive", IsPresentationActive, SqlDbType.Int));
			// The enum is sent as its underlying integer value, so the procedure selects the
			// column by number.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Sent as 0; the procedure's value replaces it on return.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEExternalPresentationVersions record = CDataCommon.ExecuteSafeDataReader<CEExternalPresentationVersions>(cmd, PopulateFromDataReader);
			// With SqlClient, output parameter values are filled in only after the data reader is
			// closed, so this line must follow ExecuteSafeDataReader. A null value becomes 0.
			record.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return record;
		}
		
		public virtual CEExternalPresentationVersions GetSearchByForeignKey(int AuthUserID, int Presentation_ID, int IsPresentationActive, String Keyword, int PageSize, int PageNum, enColExternalPresentationVersion SortColumn, Boolean SortAscending)
		{
			// The parsed text, not the raw keyword, is what is bound to @Keyword.
			String Search_Words = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_GetSearchByForeignKey");			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Presentation_ID", Presentation_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsPresentationActive", IsPresentationActive, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Search_Words, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEExternalPresentationVersions record = CDataCommon.ExecuteSafeDataReader<CEExternalPresentationVersions>(cmd, PopulateFromDataReader);
			record.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return record;
		}
				#endregion
				
		#region GetAll

		public virtual CEExternalPresentationVersions GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_GetAll");			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return(CDataCommon.ExecuteSafeDataReader<CEExternalPresentationVersions>(cmd, PopulateFromDataReader));
		}
		
		#endregion
		
		#region Search
		
		public virtual CEExternalPresentationVersions GetSearch(int AuthUserID, String Keyword, int PageSize, int PageNum)
		{
			// Same keyword preparation as the foreign key search, with the same output-count
			// handling below.
			String Search_Words = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_GetSearch");			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Search_Words, SqlDbType.NVarChar)); 
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));			
			
			CEExternalPresentationVersions record = CDataCommon.ExecuteSafeDataReader<CEExternalPresentationVersions>(cmd, PopulateFromDataReader);
			record.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);			
			return record;
		}

		/// <summary>
		/// TopNum is passed to the procedure to limit the rows. NumItems is not set on the result.
		/// </summary>
		public virtual CEExternalPresentationVersions GetSearchTop(int AuthUserID, String Keyword, int TopNum)
		{
			String Search_Words = CUtils.ParseSQLSearchText(Keyword);
			
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalPresentation_Version_GetSearchTop");			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Search_Words, SqlDbType.NVarChar)); 
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));			
			return(CDataCommon.ExecuteSafeDataReader<CEExternalPresentationVersions>(cmd, PopulateFromDataReader));
		}
		
		#endregion

		#endregion

		#region PerformAction Methods
		
		public virtual CEExternalPresentationVersion PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return(null);
		}
		
		/// <summary>
		/// Only actions of type IQueryAction&lt;CEExternalPresentationVersion&gt; are run. Any
		/// other action, or null, gives an empty collection and reaches no database.
		/// </summary>
		public virtual CEExternalPresentationVersions PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			var q_action = action as IQueryAction<CEExternalPresentationVersion>;
			if (q_action != null)
			{
				// SelectFrom has to be set before ToSQL is called, so the generated text selects
				// from this entity's source.
				q_action.SelectFrom = new CEExternalPresentationVersion().DBSelectFrom;
				try
				{			
					// The command text is the action's SQL, so CommandType is switched from a
					// procedure name to Text on the next line.
					SqlCommand cmd = CDataCommon.GetNewCommand(q_action.ToSQL());
					cmd.CommandType = CommandType.Text;
					// When the action asks to ignore user permission, the admin user ID from
					// CDAUser is bound in place of the caller's ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (q_action.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
					// Each action parameter is added under its own name and DB type, after
					// @Auth_User_ID.
					foreach (var param in q_action.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CEExternalPresentationVersions record = CDataCommon.ExecuteSafeDataReader<CEExternalPresentationVersions>(cmd, PopulateFromDataReader);
					// No output count exists here, so NumItems is the number of rows returned. A
					// result of 25 rows gives NumItems 25.
					record.NumItems = record.Count;
					return record; 
				}
				catch (System.Exception Ex)
				{
					// The exception text and the generated SQL are e-mailed, and the exception is
					// then rethrown to the caller.
					CUtils.SendEmail("sql-alerts@example.com", "sql-alerts@example.com", "", "Dynamic SQL Error", 
						Ex.ToString() + "<br/><br/>" + q_action.ToSQL(), 
						true);
					// A bare throw keeps the original stack trace after the alert is sent.
					throw;
				}				
			}
			// Reached only when the cast above produced null.
			return new CEExternalPresentationVersions();
		}
		
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return(null);
		}
		
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return(null);
		}

		#endregion

		#region Recordset Methods

		/// <summary>
		/// Reads its own row, for single-record callers such as GetByPrimaryKey.
		/// </summary>
		public virtual CEExternalPresentationVersion PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return(PopulateSingleFromDataReader(reader, false));
		}
			
		/// <summary>
		/// Builds one entity from the reader's current row. Each column is cast directly, with
		/// nullable casts for Parent_Version_ID, Transaction_ID, the two dates and Updated_By.
		/// </summary>
		public virtual CEExternalPresentationVersion PopulateSingleFromDataReader(CSafeDataReader reader, Boolean suppressRead)
		{
			// When suppressRead is true, the caller has already advanced the reader, as the loop
			// in PopulateFromDataReader does. Reading again would skip a row. When it is false, an
			// empty result returns null.
			if(!suppressRead) if (!reader.Read()) return(null);

			// The object created is the Ext subtype, so virtual members on the entity resolve
			// there even though the declared type is the base.
			CEExternalPresentationVersion record = new CEExternalPresentationVersionExt();
			record.VersionID = (int)reader["Version_ID"];
			record.PresentationID = (int)reader["Presentation_ID"];
			record.Name = (string)reader["Name"];
			record.DisplayOrder = (int)reader["Display_Order"];
			record.ParentVersionID = (int?)reader["Parent_Version_ID"];
			record.Description = (string)reader["Description"];
			record.VersionNo = (int)reader["Version_No"];
			record.TransactionID = (int?)reader["Transaction_ID"];
			record.DateAdded = (DateTime?)reader["Date_Added"];
			record.DateModified = (DateTime?)reader["Date_Modified"];
			record.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType is used here instead of a direct cast, so a non-string column
			// value is converted to its string form rather than failing the cast.
			record.PresentationIDName = (string)Convert.ChangeType(reader["Presentation_ID_Name"], typeof(string));

			return record;
		}

		public virtual CEExternalPresentationVersions PopulateFromDataReader(CSafeDataReader reader)
		{
			// When RecordsAffected is exactly 0, an empty collection is returned without reading.
			// Otherwise every row is mapped in order.
			if(reader.RecordsAffected == 0) return(new CEExternalPresentationVersions());

			CEExternalPresentationVersions record_list = new CEExternalPresentationVersions();

			while(reader.Read()) 
			{
				// Passes true because the while condition has already called Read for this row.
				record_list.Add(PopulateSingleFromDataReader(reader, true));
			}
			return record_list;
		}

		#endregion		
	}


}
