/*
 * Reads and writes the links between repository resources and studies through stored procedures,
 * mapping result rows onto CERepositoryResourceStudy entities. Save and both Delete overloads run
 * inside a CConnectionTx resolved by GetConnectionTx: they commit on success, roll back and
 * rethrow on any exception, and close the connection in finally. The read methods build commands
 * without a transaction and hand them to ExecuteSafeDataReader along with a populate delegate.
 * Paged reads then take @NumItems from the command once the reader has finished.
 * PerformActionMultiple instead runs SQL text generated by a query action through the same row
 * mapping.
 */
#pragma warning disable 108

#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Utils;
using Welravia.Library;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Base.Business.Entities;
#endregion

namespace Base.Data.DataAccess.Generated
{
	//--------------------------------------------------------
	// CDARepositoryResourceStudyBase.Save
	//--------------------------------------------------------

	public class CDARepositoryResourceStudyBase
	{

		#region Save
		/// <summary>
		/// Sends the resource and study IDs with the entity's TransactionID as an InputOutput
		/// parameter. It then writes the parameter values back onto the same entity it returns, so
		/// callers can keep using their own reference.
		/// </summary>
		public virtual CERepositoryResourceStudy Save(int AuthUserID, CERepositoryResourceStudy RepositoryResourceStudy, CConnectionTx cnnTx)
		{
            // Replaces the argument with the resolved transaction, so Commit, Rollback and Close
            // below all act on that resolved object.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_Save", cnnTx);
                oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                oCmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", RepositoryResourceStudy.ResourceID, SqlDbType.Int));
                oCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", RepositoryResourceStudy.StudyID, SqlDbType.Int));
                // InputOutput lets the procedure both receive the entity's current TransactionID
                // and return a new value, which the code reads back after execution.
                oCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceStudy.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(oCmd);

                // Both values are read only after ExecuteNonQuery has returned. ForceInt is given
                // 0 as its fallback, so a null or non-integer output lands on the entity as 0.
                RepositoryResourceStudy.StudyID = CLibraryUtils.ForceInt(oCmd.Parameters["@Study_ID"].Value, 0);
                RepositoryResourceStudy.TransactionID = CLibraryUtils.ForceInt(oCmd.Parameters["@Transaction_ID"].Value, 0);

                // Commit comes only after the output values are copied. A failure in
                // ExecuteNonQuery or in either ForceInt call reaches the catch block and is rolled
                // back.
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

            return RepositoryResourceStudy;
		}
		#endregion

		#region Delete
		/// <summary>
		/// Deletes one link, identified by its StudyID and passed along with its TransactionID.
		/// Nothing is returned, and the entity itself is left unchanged.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryResourceStudy RepositoryResourceStudy, CConnectionTx cnnTx)
		{
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_Delete", cnnTx);
                oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                oCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceStudy.TransactionID, SqlDbType.Int));
                oCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", RepositoryResourceStudy.StudyID, SqlDbType.Int));

                CDataCommon.ExecuteNonQuery(oCmd);  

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
		/// Deletes every entity in the collection under one transaction. If any delete throws, the
		/// rollback also undoes the earlier deletes from this same loop. An empty collection runs
		/// no command and simply commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CERepositoryResourceStudys RepositoryResourceStudys, CConnectionTx cnnTx)
		{
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                foreach (CERepositoryResourceStudy RepositoryResourceStudy in RepositoryResourceStudys)
                {
                    // A new command is built for each item on the shared transaction, so the
                    // parameters from one row never carry over to the next.
                    SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_Delete", cnnTx);
                    oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    oCmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryResourceStudy.TransactionID, SqlDbType.Int));
                    oCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", RepositoryResourceStudy.StudyID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(oCmd);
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

		#region GetByPrimaryKey
		/// <summary>
		/// Returns the first row mapped by PopulateSingleFromDataReader. If the procedure returns
		/// no row, Read fails and the method returns null rather than an empty entity.
		/// </summary>
		public virtual CERepositoryResourceStudy GetByPrimaryKey(int AuthUserID, int Study_ID)
		{
            SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_GetByPrimaryKey");
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceStudy>(oCmd, PopulateSingleFromDataReader);
		}
		#endregion

		#region GetByForeignKey
		/// <summary>
		/// Paged, sorted read filtered by resource, study and FilterID. SortColumn is an enum that
		/// is sent as its integer value.
		/// </summary>
		public virtual CERepositoryResourceStudys GetByForeignKey(int AuthUserID, int Resource_ID, int Study_ID, string FilterID, enColRepositoryResourceStudy SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
            SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_GetByForeignKey");
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Starts at 0 as an InputOutput parameter so the procedure can report a count back
            // through it.
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CERepositoryResourceStudys RepositoryResourceStudys = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceStudys>(oCmd, PopulateFromDataReader);
            // SqlClient fills output parameters only once the reader is closed, so this read
            // follows ExecuteSafeDataReader. NumItems comes from the procedure, not from the
            // number of rows read, and falls back to 0.
            RepositoryResourceStudys.NumItems = CLibraryUtils.ForceInt(oCmd.Parameters["@NumItems"].Value, 0);
            return RepositoryResourceStudys;
		}
		#endregion

		#region GetSearchByForeignKey
		/// <summary>
		/// Same filters as GetByForeignKey plus a keyword, but PageSize and PageNum come before
		/// SortColumn and SortAscending in this signature. Callers must mind the differing argument
		/// order.
		/// </summary>
		public virtual CERepositoryResourceStudys GetSearchByForeignKey(int AuthUserID, int Resource_ID, int Study_ID, string FilterID, string Keyword, int PageSize, int PageNum, enColRepositoryResourceStudy SortColumn, bool SortAscending)
		{
            // The raw keyword is never sent; only the text returned by ParseSQLSearchText reaches
            // @Keyword.
            string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_GetSearchByForeignKey");
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", Resource_ID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Study_ID", Study_ID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.VarChar));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CERepositoryResourceStudys RepositoryResourceStudys = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceStudys>(oCmd, PopulateFromDataReader);
            RepositoryResourceStudys.NumItems = CLibraryUtils.ForceInt(oCmd.Parameters["@NumItems"].Value, 0);
            return RepositoryResourceStudys;
		}
		#endregion

		#region GetAll
		/// <summary>
		/// Unpaged read of every row the procedure returns for this user. NumItems on the result is
		/// left unset.
		/// </summary>
		public virtual CERepositoryResourceStudys GetAll(int AuthUserID)
		{
			SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_GetAll");
			oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceStudys>(oCmd, PopulateFromDataReader);
		}
		#endregion

		#region GetSearch
		/// <summary>
		/// Keyword search with paging but no sort arguments. It takes NumItems from the output
		/// parameter, as the foreign-key reads do.
		/// </summary>
		public virtual CERepositoryResourceStudys GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_GetSearch");
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CERepositoryResourceStudys RepositoryResourceStudys = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceStudys>(oCmd, PopulateFromDataReader);
            RepositoryResourceStudys.NumItems = CLibraryUtils.ForceInt(oCmd.Parameters["@NumItems"].Value, 0);
            return RepositoryResourceStudys;
		}
		#endregion

		#region GetSearchTop
		/// <summary>
		/// Returns at most what the procedure yields for TopNum. No count parameter is used, so
		/// NumItems on the result is not set here.
		/// </summary>
		public virtual CERepositoryResourceStudys GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand oCmd = CDataCommon.GetNewCommand("gsp_RepositoryResource_Study_GetSearchTop");
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
            oCmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CERepositoryResourceStudys>(oCmd, PopulateFromDataReader);
		}
		#endregion

		#region PerformAction
		public virtual CERepositoryResourceStudy PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only an IQueryAction for this entity type is run. Any other action falls through to an
		/// empty collection, not null.
		/// </summary>
		public virtual CERepositoryResourceStudys PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CERepositoryResourceStudy>)
			{
				IQueryAction<CERepositoryResourceStudy> myAction = (IQueryAction<CERepositoryResourceStudy>)action;
				// SelectFrom must be set before ToSQL is called, so the generated text selects
				// from the entity's own DBSelectFrom source.
				myAction.SelectFrom = new CERepositoryResourceStudy().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand( myAction.ToSQL() );
					// The command text is a full SQL statement rather than a procedure name, so
					// the command type is switched to Text.
					cmd.CommandType = CommandType.Text;
					// When the action sets IgnoreUserPermission, the admin user's ID is sent in
					// place of the caller's. Otherwise AuthUserID is passed through unchanged.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", myAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each action parameter is added with its own name, value and DB type. Names
					// in ToSQL must therefore match these, and none may reuse @Auth_User_ID.
					foreach(CSQLParam param in myAction.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter( param.Name, param.Value, param.DBType ));
					}
					CERepositoryResourceStudys ctResult = CDataCommon.ExecuteSafeDataReader<CERepositoryResourceStudys>(cmd, PopulateFromDataReader);
					// Dynamic SQL has no count output, so NumItems is set to the number of rows
					// actually read.
					ctResult.NumItems = ctResult.Count;
					return ctResult;

				} catch (Exception ex)
				{
					// A failed dynamic query is reported by e-mail with the exception and the SQL
					// text, and the exception is then passed on to the caller.
					CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + myAction.ToSQL(), true,null, "");
					// Plain throw rethrows the original exception with its stack trace unchanged.
					throw;
				}
			}

			// Returning a non-null empty collection lets callers iterate the result without a null
			// check.
			return new CERepositoryResourceStudys();
		}

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion

		#region Populate from data reader methods
		/// <summary>
		/// Used as the delegate for single-row reads; it advances the reader itself.
		/// </summary>
		public virtual CERepositoryResourceStudy PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// With suppressRead false, this calls Read first and returns null when no row remains.
		/// With suppressRead true, it maps the current row, which the caller has already advanced
		/// to.
		/// </summary>
		public virtual CERepositoryResourceStudy PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead)
			{
				if (!reader.Read()) { return null; }
			}

			// Use CERepositoryResourceStudyExt if additional logic is required in the entity object
			CERepositoryResourceStudy ctRepositoryResourceStudy = new CERepositoryResourceStudyExt(); 
			// The direct casts unbox, so each column must hold exactly the boxed type named, for
			// example an int for Study_ID.
			ctRepositoryResourceStudy.StudyID = (int)reader["Study_ID"];
			ctRepositoryResourceStudy.ResourceID = (int)reader["Resource_ID"];
			ctRepositoryResourceStudy.StudyID = (int)reader["Study_ID"];
			ctRepositoryResourceStudy.TransactionID = (int?)reader["Transaction_ID"];
			ctRepositoryResourceStudy.DateAdded = (DateTime)reader["Date_Added"];
			ctRepositoryResourceStudy.DateModified = (DateTime)reader["Date_Modified"];
			ctRepositoryResourceStudy.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType converts from whatever type the column holds, for example a long
			// 7 becomes int 7. This differs from the strict unboxing casts above.
			ctRepositoryResourceStudy.RepositoryResourceFileID = (int)Convert.ChangeType(reader["RepositoryResource_File_ID"], typeof(int));
			ctRepositoryResourceStudy.RepositoryResourceFileDisplayName = (string)Convert.ChangeType(reader["RepositoryResource_File_DisplayName"], typeof(string));
			ctRepositoryResourceStudy.RepositoryResourceFileExtension = (string)Convert.ChangeType(reader["RepositoryResource_File_Extension"], typeof(string));
			ctRepositoryResourceStudy.ResourceIDName = (string)Convert.ChangeType(reader["Resource_ID_Name"], typeof(string));
			ctRepositoryResourceStudy.StudyIDName = (string)Convert.ChangeType(reader["Study_ID_Name"], typeof(string));

			return ctRepositoryResourceStudy;
		}

		/// <summary>
		/// Builds the collection for list reads, passing suppressRead true because the while loop
		/// has already called Read for each row.
		/// </summary>
		public virtual CERepositoryResourceStudys PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero records affected, an empty collection is returned
			// without reading any rows.
			if (reader.RecordsAffected == 0)
			{
				return new CERepositoryResourceStudys();
			}

			CERepositoryResourceStudys ctCol = new CERepositoryResourceStudys();
			// Each Read that succeeds adds one entity. A reader with no rows ends the loop at once
			// and leaves the collection empty.
			while (reader.Read())
			{
				ctCol.Add(PopulateSingleFromDataReader(reader, true));
			}
			return ctCol;
		}
		#endregion

		#region Support functions
		#endregion
	}
}
