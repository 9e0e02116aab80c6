/*
 * Stores and reads study field values through SQL Server stored procedures, passing the acting
 * user's ID as @Auth_User_ID on every command. Save and both Delete overloads resolve a
 * CConnectionTx with GetConnectionTx, run their procedure on it, commit on success, roll back on
 * any exception and close it in finally. Read methods build a command for a named procedure and
 * pass it to ExecuteSafeDataReader with one of the two populate methods as the row-mapping
 * callback. Paged and filtered reads then copy the procedure's @NumItems output onto the returned
 * collection. PerformActionMultiple instead runs SQL text generated by a query action.
 */
using System;
using Base.Business.Entities;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Welravia.Library.Utils;

namespace Base.Data.DataAccess.Generated
{
	public class CDAStudyFieldValueBase
	{
		public virtual CEStudyFieldValue Save(int AuthUserID, CEStudyFieldValue StudyFieldValue, CConnectionTx cnnTx)
		{
			// Commit, Rollback and Close below are all called on the connection returned here, not
			// on the argument as passed.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_Save", cnnTx);
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyFieldValue.StudyID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", StudyFieldValue.FieldID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Value", StudyFieldValue.Value, SqlDbType.NVarChar));
				// InputOutput sends the entity's current TransactionID to the procedure and lets
				// the procedure return a new value in the same parameter.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyFieldValue.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery( cmd );

				// Passes 0 as the fallback value for ForceInt when reading the returned
				// transaction ID.
				StudyFieldValue.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rolls back whatever the procedure did on this connection before the exception
				// reaches the caller; finally still closes the connection.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			return StudyFieldValue;
		}
		
		/// <summary>
		/// Deletes one row identified by StudyID and FieldID, also sending the entity's
		/// TransactionID to the procedure.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEStudyFieldValue StudyFieldValue, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_Delete", cnnTx);
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyFieldValue.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyFieldValue.StudyID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", StudyFieldValue.FieldID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery( cmd );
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
		/// Runs one delete command per item on a single connection and commits once after the loop,
		/// so a failure on any item rolls back the deletes already run for earlier items. An empty
		/// collection runs no commands and just commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEStudyFieldValues StudyFieldValues, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CEStudyFieldValue StudyFieldValue in StudyFieldValues)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_Delete", cnnTx);
				
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", StudyFieldValue.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", StudyFieldValue.StudyID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", StudyFieldValue.FieldID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery( cmd );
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
		/// Returns null when the procedure yields no row, because the single-row populate callback
		/// returns null when its first Read fails.
		/// </summary>
		public virtual CEStudyFieldValue GetByPrimaryKey(int AuthUserID, int Study_ID, int Field_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_GetByPrimaryKey");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd,  this.PopulateSingleFromDataReader);
		}
		
		public virtual CEStudyFieldValues GetByForeignKey(int AuthUserID, int Study_ID, int Field_ID, enColStudyFieldValue SortColumn, bool SortAscending, int PageSize, int PageNum )
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_GetByForeignKey");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStudyFieldValues StudyFieldValues = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
			// Read after ExecuteSafeDataReader returns, because output parameters of a SqlCommand
			// are only filled in once its data reader has been closed.
			StudyFieldValues.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return StudyFieldValues;
		}
		
		public virtual CEStudyFieldValues GetSearchByForeignKey(int AuthUserID, int Study_ID, int Field_ID, string Keyword, int PageSize, int PageNum, enColStudyFieldValue SortColumn, bool SortAscending)
		{
			// The raw keyword is passed through ParseSQLSearchText, and only the parsed text
			// reaches the @Keyword parameter.
			string Search = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_GetSearchByForeignKey");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Search, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStudyFieldValues StudyFieldValues = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
			StudyFieldValues.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return StudyFieldValues;
		}
		
		public virtual CEStudyFieldValues GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_GetAll");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
		}
		
		public virtual CEStudyFieldValues GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string Search = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_GetSearch");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Search, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEStudyFieldValues StudyFieldValues = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
			StudyFieldValues.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return StudyFieldValues;
		}
		
		/// <summary>
		/// Limits the result to TopNum rows on the procedure side; like GetAll, it leaves NumItems
		/// unset.
		/// </summary>
		public virtual CEStudyFieldValues GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string Search = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_StudyField_Value_GetSearchTop");
			
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Search, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
		}
		
		public virtual CEStudyFieldValue PerformActionSingle(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			return null;
		}
		
		public virtual CEStudyFieldValues PerformActionMultiple(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			// Only query actions typed for CEStudyFieldValue run SQL; any other action falls
			// through to an empty collection.
			if (action is Welravia.Library.Entities.IQueryAction<CEStudyFieldValue>)
			{
				var sa = (Welravia.Library.Entities.IQueryAction<CEStudyFieldValue>) action;
				// SelectFrom must be set before ToSQL is called, so the generated SQL selects from
				// this entity's source.
				sa.SelectFrom = new CEStudyFieldValue().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(sa.ToSQL());
					// Text command type is needed because the command holds the generated SQL
					// itself rather than a procedure name.
					cmd.CommandType = CommandType.Text;
					// When the action ignores user permission, the admin user's ID from CDAUser
					// replaces the caller's ID in @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", sa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each action parameter is added with its own name, value and database type,
					// after @Auth_User_ID.
					foreach (Welravia.Library.Entities.CSQLParam param in sa.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CEStudyFieldValues StudyFieldValues = CDataCommon.ExecuteSafeDataReader(cmd, this.PopulateFromDataReader);
					// Dynamic SQL returns no count parameter, so NumItems is the number of rows
					// read; for example, 12 rows give NumItems 12.
					StudyFieldValues.NumItems = StudyFieldValues.Count;
					return StudyFieldValues;
				}
				catch (Exception ex)
				{
					// A failing dynamic query is mailed with the exception and its generated SQL,
					// then rethrown to the caller.
					CUtils.SendEmail("sql-errors@mail.example","sql-errors@mail.example","","Dynamic SQL Error",ex + "<br/><br/>" + sa.ToSQL() ,true);
					throw;
				}
			}
				
			return new CEStudyFieldValues();
		}

		public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual Welravia.Library.Entities.CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		
		/// <summary>
		/// Used as the callback for single-row reads; it advances the reader itself before mapping.
		/// </summary>
		public virtual CEStudyFieldValue PopulateSingleFromDataReader(CSafeDataReader reader) { return this.PopulateSingleFromDataReader(reader, false); }
		public virtual CEStudyFieldValue PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// With suppressRead false it calls Read and returns null if there is no row; with true
			// it assumes the caller has already moved to a row, as PopulateFromDataReader does.
			if (!suppressRead) if (!reader.Read()) return null;
			// Builds a CEStudyFieldValueExt but returns it through the CEStudyFieldValue type.
			CEStudyFieldValue StudyFieldValue = new CEStudyFieldValueExt();
			StudyFieldValue.StudyID = (int)reader["Study_ID"];
			StudyFieldValue.FieldID = (int)reader["Field_ID"];
			StudyFieldValue.StudyID = (int)reader["Study_ID"];
			StudyFieldValue.FieldID = (int)reader["Field_ID"];
			StudyFieldValue.Value = (string)reader["Value"];
			StudyFieldValue.TransactionID = (int?)reader["Transaction_ID"];
			StudyFieldValue.DateAdded = (DateTime?)reader["Date_Added"];
			StudyFieldValue.DateModified = (DateTime?)reader["Date_Modified"];
			StudyFieldValue.UpdatedBy = (int?)reader["Updated_By"];
			// The two display names go through Convert.ChangeType to string instead of a direct
			// cast like the columns above.
			StudyFieldValue.StudyIDName = (string)Convert.ChangeType(reader["Study_ID_Name"],typeof(string));
			StudyFieldValue.FieldIDName = (string)Convert.ChangeType(reader["Field_ID_Name"],typeof(string));
			return StudyFieldValue;
		}
		
		public virtual CEStudyFieldValues PopulateFromDataReader(CSafeDataReader reader)
		{
			// If the reader reports zero records affected, an empty collection is returned without
			// reading any rows.
			if (reader.RecordsAffected == 0) return new CEStudyFieldValues();
			CEStudyFieldValues StudyFieldValues = new CEStudyFieldValues();
			// Each Read moves to the next row before mapping; with three rows the loop maps three
			// entities and the fourth Read returns false and ends it.
			while (reader.Read())
			{
				StudyFieldValues.Add(this.PopulateSingleFromDataReader(reader, true));
			}
			return StudyFieldValues;
		}
	}
}
