/*
 * Reads and writes the links between a key opinion leader and a study in SQL Server through stored
 * procedures, plus dynamic text SQL for query actions. Save and the two Delete overloads run on a
 * CConnectionTx obtained from the caller's one. Each commits on success, rolls back and rethrows
 * on failure, and closes in a finally block. Every read hands a CSafeDataReader to
 * PopulateFromDataReader or PopulateSingleFromDataReader, which build CEKeyOpinionLeaderStudyExt
 * objects row by row. The paged queries set the collection's NumItems from the @NumItems output
 * parameter once the reader is done.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;

using Base.Business.Entities;


namespace Base.Data.DataAccess.Generated
{
	public class CDAKeyOpinionLeaderStudyBase
	{
		#region "Database Methods -- Save, Delete"

		public virtual CEKeyOpinionLeaderStudy Save(int AuthUserID, CEKeyOpinionLeaderStudy KeyOpinionLeaderStudy, CConnectionTx cnnTx)
		{
			 // The wrapper returned here replaces the argument, and every later Commit, Rollback
			 // and Close acts on it.
			 cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				/* Always bump Tx ID */
				SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_Save", cnnTx);
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderStudy.KeyOpinionLeaderID, SqlDbType.Int));
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", KeyOpinionLeaderStudy.StudyID, SqlDbType.Int));
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderStudy.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(objCmd);
				// Output parameter values are only available after the command has run, so this
				// read must follow ExecuteNonQuery; ForceInt is given 0 as its fallback.
				KeyOpinionLeaderStudy.TransactionID = CLibraryUtils.ForceInt(objCmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit is reached only if both the procedure call and the read-back of the
				// transaction ID succeeded.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rollback runs before the rethrow, and the finally block still closes the
				// connection either way.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				/* Close, but do not cleanup */
				cnnTx.Close();
			}
			
			return KeyOpinionLeaderStudy;
		}

		public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderStudy KeyOpinionLeaderStudy, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				/* Always bump Tx ID */
				SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_Delete", cnnTx);
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderStudy.TransactionID, SqlDbType.Int));
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderStudy.KeyOpinionLeaderID, SqlDbType.Int));
				objCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", KeyOpinionLeaderStudy.StudyID, SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(objCmd);
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				/* Close, but do not cleanup */
				cnnTx.Close();
			}
	
		}
		
		/// <summary>
		/// All deletes run on one CConnectionTx with a single Commit after the loop, so an
		/// exception on any item calls Rollback for the whole batch. An empty collection issues no
		/// commands but still commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderStudys KeyOpinionLeaderStudys, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				/* Always bump Tx ID */
				foreach (CEKeyOpinionLeaderStudy objKeyOpinionLeaderStudy in KeyOpinionLeaderStudys)
				{
					// A new command is built per item because each carries its own key and
					// transaction ID values.
					SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_Delete", cnnTx);
					objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					objCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", objKeyOpinionLeaderStudy.TransactionID, SqlDbType.Int));
					objCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", objKeyOpinionLeaderStudy.KeyOpinionLeaderID, SqlDbType.Int));
					objCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", objKeyOpinionLeaderStudy.StudyID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(objCmd);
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
				/* Close, but do not cleanup */
				cnnTx.Close();
			}
	
		}		
		#endregion
		
		
		#region "Query Methods -- Single Items"

		/// <summary>
		/// Uses no CConnectionTx. The result is whatever PopulateSingleFromDataReader returns,
		/// which is null when the procedure yields no row.
		/// </summary>
		public virtual CEKeyOpinionLeaderStudy GetByPrimaryKey(int AuthUserID, int KeyOpinionLeader_ID, int Study_ID)
		{
			SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_GetByPrimaryKey");
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderStudy>(objCmd, PopulateSingleFromDataReader);
		}
		#endregion
	
		#region "Query Methods -- Multiple Items"

		public virtual CEKeyOpinionLeaderStudys GetByForeignKey(int AuthUserID, int KeyOpinionLeader_ID, int Study_ID, string FilterID, enColKeyOpinionLeaderStudy SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_GetByForeignKey");
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEKeyOpinionLeaderStudys items = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderStudys>(objCmd, PopulateFromDataReader);
			// NumItems comes from the procedure's output parameter, not from the number of rows
			// read into the collection. SqlClient only fills output parameters once the reader has
			// been consumed, so this line comes after ExecuteSafeDataReader.
			items.NumItems = CLibraryUtils.ForceInt(objCmd.Parameters["@NumItems"].Value, 0);
			return items;
		}

		public virtual CEKeyOpinionLeaderStudys GetSearchByForeignKey(int AuthUserID, int KeyOpinionLeader_ID, int Study_ID, string FilterID, string Keyword, int PageSize, int PageNum, enColKeyOpinionLeaderStudy SortColumn, bool SortAscending)
		{
			// The raw keyword is passed through ParseSQLSearchText before it reaches the @Keyword
			// parameter.
			string strFormattedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_GetSearchByForeignKey");
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strFormattedKeyword, SqlDbType.VarChar));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
		
			CEKeyOpinionLeaderStudys items = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderStudys>(objCmd, PopulateFromDataReader);
			items.NumItems = CLibraryUtils.ForceInt(objCmd.Parameters["@NumItems"].Value, 0);
			return items;
		}
		
		/// <summary>
		/// No count parameter is sent, so NumItems is not set on the returned collection.
		/// </summary>
		public virtual CEKeyOpinionLeaderStudys GetAll(int AuthUserID)
		{
			SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_GetAll");
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderStudys>(objCmd, PopulateFromDataReader);
		}		

		public virtual CEKeyOpinionLeaderStudys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string strFormattedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_GetSearch");
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strFormattedKeyword, SqlDbType.VarChar));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEKeyOpinionLeaderStudys items = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderStudys>(objCmd, PopulateFromDataReader);
			items.NumItems = CLibraryUtils.ForceInt(objCmd.Parameters["@NumItems"].Value, 0);
			return items;
		}

		public virtual CEKeyOpinionLeaderStudys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string strFormattedKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand objCmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Study_GetSearchTop");
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strFormattedKeyword, SqlDbType.VarChar));
			objCmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderStudys>(objCmd, PopulateFromDataReader);
		}

		#endregion
	
		#region "Action Methods"

		/// <summary>
		/// Returns null whatever action is passed.
		/// </summary>
		public virtual CEKeyOpinionLeaderStudy PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only actions that implement IQueryAction&lt;CEKeyOpinionLeaderStudy&gt; are executed.
		/// Any other action gets an empty collection.
		/// </summary>
		public virtual CEKeyOpinionLeaderStudys PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			/*
			 * If this is an Query request, return multiple items
			 */
			if (action is IQueryAction<CEKeyOpinionLeaderStudy>)
			{
				IQueryAction<CEKeyOpinionLeaderStudy> qa = (IQueryAction<CEKeyOpinionLeaderStudy>)action;

				// SelectFrom must be set before ToSQL is called, so the generated SQL uses this
				// entity's DBSelectFrom.
				qa.SelectFrom = new CEKeyOpinionLeaderStudy().DBSelectFrom;
				
				try
				{
					SqlCommand objCmd = CDataCommon.GetNewCommand(qa.ToSQL());
					// The SQL text is built at runtime by the action, so the command type is
					// switched to Text.
					objCmd.CommandType = CommandType.Text;

					/* Special hook to allow executing the statement as administrator to ignore permissions */
					objCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					// The action's own parameters are added after @Auth_User_ID, each with its own
					// name, value and DB type.
					foreach (CSQLParam objSQLParam in qa.Params)
					{
						objCmd.Parameters.Add(CDataCommon.CreateParameter(objSQLParam.Name, objSQLParam.Value, objSQLParam.DBType));
					}

					CEKeyOpinionLeaderStudys items = CDataCommon.ExecuteSafeDataReader<CEKeyOpinionLeaderStudys>(objCmd, PopulateFromDataReader);
					// No paging total is available for dynamic SQL, so NumItems is set to the
					// number of rows returned.
					items.NumItems = items.Count;

					return items;
				}
				catch (Exception exp)
				{
					// Any failure is mailed with the exception and the SQL text, then
					// rethrown to the caller.
					CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", exp.ToString() + "<br/><br/>" + qa.ToSQL(), true, null, "");
					throw;
				}
			} 
			
			// This is what any action that is not a query action for this entity gets.
			return new CEKeyOpinionLeaderStudys();
		}

		/// <summary>
		/// Returns null for every action; cnnTx is not used.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Returns null for every action; cnnTx is not used.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;		
		}
		
		#endregion
	
		#region "Population Methods"

		/// <summary>
		/// Advances the reader to the next row itself, so a null return means no row was available.
		/// </summary>
		public virtual CEKeyOpinionLeaderStudy PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
		
		/// <summary>
		/// suppressRead is true when the caller has already advanced the reader, as
		/// PopulateFromDataReader does. Otherwise a failed Read returns null.
		/// </summary>
		public virtual CEKeyOpinionLeaderStudy PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if(!suppressRead && !reader.Read())
			{
				return null;
			}
            		
			// The object is created as the Ext subtype but typed as the base entity.
			CEKeyOpinionLeaderStudy item = new CEKeyOpinionLeaderStudyExt();

			// The key columns use non-nullable int casts, while the transaction and audit columns
			// below use nullable casts.
			item.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];
			item.StudyID = (int)reader["Study_ID"];
			item.KeyOpinionLeaderID = (int)reader["KeyOpinionLeader_ID"];
			item.StudyID = (int)reader["Study_ID"];
			item.TransactionID = (int?)reader["Transaction_ID"];
			item.DateAdded = (DateTime?)reader["Date_Added"];
			item.DateModified = (DateTime?)reader["Date_Modified"];
			item.UpdatedBy = (int?)reader["Updated_By"];
			// The display names for both keys are read through Convert.ChangeType to string rather
			// than by a direct cast.
			item.KeyOpinionLeaderIDName = (string)Convert.ChangeType(reader["KeyOpinionLeader_ID_Name"], typeof(string));
			item.StudyIDName = (string)Convert.ChangeType(reader["Study_ID_Name"], typeof(string));
	
			return item;
		}

		public virtual CEKeyOpinionLeaderStudys PopulateFromDataReader(CSafeDataReader reader)
		{
			
			// When the reader reports zero records affected, an empty collection is returned
			// without calling Read.
			if (reader.RecordsAffected == 0)
			{
				return new CEKeyOpinionLeaderStudys();
			}

			CEKeyOpinionLeaderStudys items = new CEKeyOpinionLeaderStudys();
			
			// Each row is advanced only here, and suppressRead true keeps
			// PopulateSingleFromDataReader from moving the reader a second time.
			while (reader.Read())
			{
				items.Add(PopulateSingleFromDataReader(reader, true));
			}
			return items;
		}


		#endregion
	


	}
}
