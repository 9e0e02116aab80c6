/*
 * Maps editor rationale–platform link rows between entity objects and SQL Server stored
 * procedures, keyed by the pair of rationale ID and platform ID. Save and both Delete overloads
 * run their commands on the connection-transaction returned by CConnectionTx.GetConnectionTx, then
 * commit it, roll it back on error, and close it before returning. Every read sends the calling
 * user's ID and hands the open reader to PopulateFromDataReader or PopulateSingleFromDataReader,
 * which build the entities row by row. Paged reads also copy the @NumItems output parameter into
 * the returned collection. PerformActionMultiple instead runs SQL text produced by an
 * IQueryAction.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Welravia.Web.Utils;
using Base.Business.Entities;
using Base.Data;
#endregion

namespace Base.Data.DataAccess.Generated 
{
	/// <summary>
	/// Every public method is virtual so a subclass can override single operations; the class holds
	/// no fields, so each call depends only on its arguments.
	/// </summary>
	public class CDAEditorRationalePlatformBase
	{
		public CDAEditorRationalePlatformBase()
		{
		}

		#region Save & Delete Methods
		/// <summary>
		/// Returns the same entity instance it was given, with TransactionID refreshed from the
		/// procedure.
		/// </summary>
		public virtual CEEditorRationalePlatform Save(int AuthUserID, CEEditorRationalePlatform EditorRationalePlatform, CConnectionTx cnnTx)
		{
			// The parameter is reassigned, so Commit, Rollback and Close below all act on the
			// object GetConnectionTx returns, not necessarily on the one passed in.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_Save", cnnTx);
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", EditorRationalePlatform.RationaleID, SqlDbType.Int));
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorRationalePlatform.PlatformID, SqlDbType.Int));
				// @Transaction_ID is InputOutput: the entity's current value goes in and the
				// procedure's value comes back out.
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorRationalePlatform.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
				CDataCommon.ExecuteNonQuery(sCommand);
				// ForceInt is given 0 as its fallback, so the entity's TransactionID is set to
				// that when the output value can't be used as an int.
				EditorRationalePlatform.TransactionID = CLibraryUtils.ForceInt(sCommand.Parameters["@Transaction_ID"].Value, 0);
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

			return EditorRationalePlatform;
		}

		/// <summary>
		/// Both key columns and the caller's TransactionID are sent, so the procedure receives the
		/// full identity of the link row to remove.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorRationalePlatform EditorRationalePlatform, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_Delete", cnnTx);
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorRationalePlatform.TransactionID, SqlDbType.Int));
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", EditorRationalePlatform.RationaleID, SqlDbType.Int));
				sCommand.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorRationalePlatform.PlatformID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(sCommand);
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
    /// Deletes every item in the collection within one transaction: Commit runs once after the
    /// loop, so a failure on any row reaches Rollback before anything is committed here. An empty
    /// collection sends no commands but still commits and closes.
    /// </summary>
    public virtual void Delete(int AuthUserID, CEEditorRationalePlatforms EditorRationalePlatforms, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				foreach (CEEditorRationalePlatform EditorRationalePlatform in EditorRationalePlatforms)
				{
					// A new command is built for each item, so parameters never carry over from
					// the previous row.
					SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_Delete", cnnTx);
					sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					sCommand.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorRationalePlatform.TransactionID, SqlDbType.Int));
					sCommand.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", EditorRationalePlatform.RationaleID, SqlDbType.Int));
					sCommand.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", EditorRationalePlatform.PlatformID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(sCommand);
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
		#endregion		
		
		#region GetByPrimaryKey Methods
		/// <summary>
		/// Gives back the result of PopulateSingleFromDataReader, which returns null when the
		/// procedure yields no row.
		/// </summary>
		public virtual CEEditorRationalePlatform GetByPrimaryKey(int AuthUserID,int Rationale_ID, int Platform_ID)
		{
			// No connection-transaction is passed here, unlike Save and Delete.
			SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_GetByPrimaryKey");  
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", Rationale_ID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader<CEEditorRationalePlatform>(sCommand, r => PopulateSingleFromDataReader(r));
		}
		#endregion

		#region GetByForeignKey Methods
    public virtual CEEditorRationalePlatforms GetByForeignKey(int AuthUserID, int Rationale_ID, int Platform_ID, int FilterClassificationID, int FilterScenarioGroupID, int FilterSituationID, enColEditorRationalePlatform SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_GetByForeignKey");  
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", Rationale_ID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID", FilterClassificationID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterScenarioGroupID", FilterScenarioGroupID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterSituationID", FilterSituationID, SqlDbType.Int));
			// The enum value is bound as an Int, so the procedure receives the column's numeric
			// position in enColEditorRationalePlatform.
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// Sent as 0 and read back after execution.
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorRationalePlatforms EditorRationalePlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorRationalePlatforms>(sCommand, r => PopulateFromDataReader(r));
			// Read only after ExecuteSafeDataReader has returned, because output parameters are
			// read from the command after the reader has been consumed.
			EditorRationalePlatforms.NumItems = CLibraryUtils.ForceInt(sCommand.Parameters["@NumItems"].Value, 0);
			return EditorRationalePlatforms;
		}	

		#endregion

		#region GetSearchByForeignKey Methods
		/// <summary>
		/// Same filters as GetByForeignKey plus a keyword; the parameter order differs from that
		/// method, with paging before sorting.
		/// </summary>
		public virtual CEEditorRationalePlatforms GetSearchByForeignKey(int AuthUserID, int Rationale_ID, int Platform_ID, int FilterClassificationID, int FilterScenarioGroupID, int FilterSituationID, string Keyword, int PageSize, int PageNum, enColEditorRationalePlatform SortColumn, bool SortAscending)
		{
			// The keyword is passed through ParseSQLSearchText before it is bound, so the
			// procedure gets the processed text rather than the raw input.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_GetSearchByForeignKey");  
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Rationale_ID", Rationale_ID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Platform_ID", Platform_ID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterClassificationID", FilterClassificationID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterScenarioGroupID", FilterScenarioGroupID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@FilterSituationID", FilterSituationID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			
			CEEditorRationalePlatforms EditorRationalePlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorRationalePlatforms>(sCommand, r => PopulateFromDataReader(r));
			EditorRationalePlatforms.NumItems = CLibraryUtils.ForceInt(sCommand.Parameters["@NumItems"].Value, 0);
			return EditorRationalePlatforms;
		}

		#endregion
		
		#region GetAll, GetSearch, & GetSearchTop Methods
		public virtual CEEditorRationalePlatforms GetAll(int AuthUserID)
		{
			SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_GetAll");
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			
  		return CDataCommon.ExecuteSafeDataReader<CEEditorRationalePlatforms>(sCommand, r => PopulateFromDataReader(r));
		}	

		/// <summary>
		/// Keyword search with paging only; no filters or sorting are sent.
		/// </summary>
		public virtual CEEditorRationalePlatforms GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_GetSearch");
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));			
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorRationalePlatforms EditorRationalePlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorRationalePlatforms>(sCommand, r => PopulateFromDataReader(r));
			EditorRationalePlatforms.NumItems = CLibraryUtils.ForceInt(sCommand.Parameters["@NumItems"].Value, 0);
			return EditorRationalePlatforms;
		}

		public virtual CEEditorRationalePlatforms GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand sCommand = CDataCommon.GetNewCommand("gsp_EditorRationale_Platform_GetSearchTop");
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			sCommand.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			
			return CDataCommon.ExecuteSafeDataReader<CEEditorRationalePlatforms>(sCommand, r => PopulateFromDataReader(r));
		}
		#endregion
		
		#region PerformAction Methods
		/// <summary>
		/// Always returns null; neither argument is read.
		/// </summary>
		public virtual CEEditorRationalePlatform PerformActionSingle(int AuthUserID, IServiceAction action )
		{

//For Single ServiceAction Object:  it must be handled and the single return populated in the consumer of this method.
//This method can be also called when the action object is of a different type from the current service DA. 
//for example the Employee is a ServiceAction in the employee service DA, but the consumer might call this method for BusinessCase service DA passing 
//the Employee Object as a service action to the method.  we should therefore never put any default return processors here.

		return null;

		}

		/// <summary>
		/// Handles only actions that implement IQueryAction for this entity; any other action type
		/// gets an empty collection, never null.
		/// </summary>
		public virtual CEEditorRationalePlatforms PerformActionMultiple(int AuthUserID, IServiceAction action )
		{

			if (action is IQueryAction<CEEditorRationalePlatform>)
			{
      	 	IQueryAction<CEEditorRationalePlatform> ServiceAction = (IQueryAction<CEEditorRationalePlatform>)action;
     	 		// SelectFrom is set from a fresh entity's DBSelectFrom before ToSQL is called on
     	 		// the next lines, so the generated text has this entity's source available.
     	 		ServiceAction.SelectFrom = ( new CEEditorRationalePlatform()).DBSelectFrom;
					try 
					{
						SqlCommand sCommand = CDataCommon.GetNewCommand( ServiceAction.ToSQL());
     	 			// The command text is the generated SQL itself, so the command type is
     	 			// switched from stored procedure to plain text.
     	 			sCommand.CommandType = CommandType.Text;
						// When the action sets IgnoreUserPermission, the admin user's ID replaces
						// the caller's in @Auth_User_ID.
						sCommand.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", ServiceAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
						// Each CSQLParam is bound with its own name, value and database type, so
						// the generated SQL must reference exactly these names.
						foreach (CSQLParam Param in ServiceAction.Params)
						{
							sCommand.Parameters.Add(CDataCommon.CreateParameter(Param.Name, Param.Value, Param.DBType));
						} 

						CEEditorRationalePlatforms EditorRationalePlatforms = CDataCommon.ExecuteSafeDataReader<CEEditorRationalePlatforms>(sCommand, r => PopulateFromDataReader(r));     	 			
						// There is no total-count output here, so NumItems is simply the number of
						// rows read; for example, 7 rows give NumItems 7.
						EditorRationalePlatforms.NumItems = EditorRationalePlatforms.Count;
						return EditorRationalePlatforms;
					}
					catch( Exception e)
					{
					 // On failure, the exception and the generated SQL text are emailed and the
					 // exception is then passed on to the caller.
					 CUtils.SendEmail("sqlerrors@company.example","sqlerrors@company.example","","Dynamic SQL Error", e.ToString() + "<br/><br/>" + ServiceAction.ToSQL(),true,null,"");
					 // A bare throw rethrows with the original stack trace intact.
					 throw;
					}

			}

			return new CEEditorRationalePlatforms ();
		}


		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action,  CConnectionTx cnnTx)
		{

//For Single ServiceAction Object:  it must be handled and the single return populated in the consumer of this method.
//This method can be also called when the action object is of a different type from the current service DA. 
//for example the Employee is a ServiceAction in the employee service DA, but the consumer might call this method for BusinessCase service DA passing 
//the Employee Object as a service action to the method.  we should therefore never put any default return processors here.

		return null;
		}

		/// <summary>
		/// Returns null regardless of its arguments.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action,  CConnectionTx cnnTx)
		{
			return null;
		}

		#endregion

		#region Internal PopulateFromDataReader Methods
		/// <summary>
		/// Single-row form: asks the overload below to advance the reader first.
		/// </summary>
		public virtual CEEditorRationalePlatform PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

        public virtual CEEditorRationalePlatform PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // PopulateFromDataReader has already called Read before each row, so it passes true to
            // avoid skipping a row. Standalone callers pass false so the reader is advanced here,
            // and they get null when no row is left.
            if (!suppressRead)
            {
                if (!reader.Read())
                {
                    return null;
                }
            }

            // Rows are built as the Ext subclass, so the result also carries the joined display
            // names read at the end.
            CEEditorRationalePlatformExt EditorRationalePlatform = new CEEditorRationalePlatformExt();
            EditorRationalePlatform.RationaleID = (int)reader["Rationale_ID"];
            EditorRationalePlatform.PlatformID = (int)reader["Platform_ID"];
            EditorRationalePlatform.RationaleID = (int)reader["Rationale_ID"];
            EditorRationalePlatform.PlatformID = (int)reader["Platform_ID"];
            // These columns are cast to nullable types, so their columns may hold nulls.
            EditorRationalePlatform.TransactionID = (int?)reader["Transaction_ID"];
            EditorRationalePlatform.DateAdded = (DateTime?)reader["Date_Added"];
            EditorRationalePlatform.DateModified = (DateTime?)reader["Date_Modified"];
            EditorRationalePlatform.UpdatedBy = (int?)reader["Updated_By"];
            // The display names go through Convert.ChangeType instead of a direct cast to string.
            EditorRationalePlatform.RationaleIDName = (string)Convert.ChangeType(reader["Rationale_ID_Name"], typeof(string));
            EditorRationalePlatform.PlatformIDName = (string)Convert.ChangeType(reader["Platform_ID_Name"], typeof(string));
            return EditorRationalePlatform;
        }

        /// <summary>
        /// Returns an empty collection when RecordsAffected is 0. Otherwise it reads row by row
        /// until Read returns false and adds one entity per row, so with 3 rows the result has
        /// Count 3.
        /// </summary>
        public virtual CEEditorRationalePlatforms PopulateFromDataReader(CSafeDataReader reader)
        {
            if (reader.RecordsAffected == 0)
            {
                //No Results Returned.
                return new CEEditorRationalePlatforms();
            }

            CEEditorRationalePlatforms EditorRationalePlatforms = new CEEditorRationalePlatforms();

            while (reader.Read())
            {
                EditorRationalePlatforms.Add(PopulateSingleFromDataReader(reader, true));
            }

            return EditorRationalePlatforms;
        }
		#endregion

	}
}
