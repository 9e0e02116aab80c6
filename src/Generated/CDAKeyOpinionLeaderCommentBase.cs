/*
 * Maps key-opinion-leader comment entities to stored procedures and back. Save and both Delete
 * methods bind entity fields as SQL parameters, run a named procedure on the object returned by
 * CConnectionTx.GetConnectionTx, then commit or roll back and always close. Read methods build a
 * command with no transaction and pass one of the Populate methods to
 * CDataCommon.ExecuteSafeDataReader as the row mapper; paged reads also copy a total from the
 * @NumItems output parameter. PerformActionMultiple runs SQL text generated by a query object
 * instead of a named procedure, using the same row mapping.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Welravia.Library.Utils;
using Welravia.Library.Entities;
using Base.Data.DataAccess;
using Base.Business.Entities;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every member is virtual, so a derived data-access class can replace any single operation and
	/// keep the rest.
	/// </summary>
	public class CDAKeyOpinionLeaderCommentBase
	{
		public virtual CEKeyOpinionLeaderComment Save(int AuthUserID, CEKeyOpinionLeaderComment KeyOpinionLeaderComment, CConnectionTx cnnTx)
		{
			// The argument is reassigned here, so every later Commit, Rollback and Close acts on
			// the object returned by GetConnectionTx, which need not be the one the caller passed.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Comment_ID", KeyOpinionLeaderComment.CommentID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeaderComment.KeyOpinionLeaderID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", KeyOpinionLeaderComment.UserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Posted_On", KeyOpinionLeaderComment.PostedOn, SqlDbType.DateTime));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Comment_Text", KeyOpinionLeaderComment.CommentText, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderComment.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// Output values exist only after the command has run, so these reads must stay
				// after ExecuteNonQuery; 0 is the fallback passed to ForceInt.
				KeyOpinionLeaderComment.CommentID = CLibraryUtils.ForceInt(cmd.Parameters["@Comment_ID"].Value, 0);
				KeyOpinionLeaderComment.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit happens only after the ids are copied back; on any exception the catch
				// rolls back and rethrows, and finally closes in both cases.
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}

			return KeyOpinionLeaderComment;
		}

		/// <summary>
		/// Sends the entity's transaction id together with its key, so the procedure receives both
		/// values for the single row it deletes.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderComment KeyOpinionLeaderComment, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_Delete", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", KeyOpinionLeaderComment.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Comment_ID", KeyOpinionLeaderComment.CommentID, SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(cmd);

				cnnTx.Commit();
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}

		/// <summary>
		/// All deletes run on the one connection object and are committed once after the loop. A
		/// throw on any item reaches the single Rollback call. An empty collection runs no command
		/// but still calls Commit.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEKeyOpinionLeaderComments KeyOpinionLeaderComments, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				foreach (CEKeyOpinionLeaderComment item in KeyOpinionLeaderComments)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_Delete", cnnTx);
	
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", item.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Comment_ID", item.CommentID, SqlDbType.Int));
	
					CDataCommon.ExecuteNonQuery(cmd);
				}
				cnnTx.Commit();
			}
			catch (Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}

		/// <summary>
		/// Uses no transaction object; returns null when the procedure yields no row, because
		/// PopulateSingleFromDataReader reads the first row itself and returns null if there is
		/// none.
		/// </summary>
		public virtual CEKeyOpinionLeaderComment GetByPrimaryKey(int AuthUserID, Int32 Comment_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Comment_ID", Comment_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}

		public virtual CEKeyOpinionLeaderComments GetByForeignKey(int AuthUserID, Int32 KeyOpinionLeader_ID, Int32 User_ID, enColKeyOpinionLeaderComment SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEKeyOpinionLeaderComments objs = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			// NumItems is the count the procedure reports, which can be larger than the rows on
			// this page; it is read only after the reader call returns.
			objs.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return objs;
		}

		/// <summary>
		/// Same result shape as GetByForeignKey, plus keyword filtering; parameters are added in a
		/// different order but under the same names.
		/// </summary>
		public virtual CEKeyOpinionLeaderComments GetSearchByForeignKey(int AuthUserID, Int32 KeyOpinionLeader_ID, Int32 User_ID, string Keyword, int PageSize, int PageNum, enColKeyOpinionLeaderComment SortColumn, bool SortAscending)
		{
			// The procedure receives the keyword as transformed by ParseSQLSearchText, not the raw
			// text the caller passed.
			string keywp = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_GetSearchByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@KeyOpinionLeader_ID", KeyOpinionLeader_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keywp, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEKeyOpinionLeaderComments objs = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			objs.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

			return objs;
		}

		/// <summary>
		/// Returns every row the procedure yields with no paging, so NumItems is left unset here.
		/// </summary>
		public virtual CEKeyOpinionLeaderComments GetAll(int AuthUserID)
		{ 
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_GetAll");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader); 
		}

        public virtual CEKeyOpinionLeaderComments GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
			string keywp = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keywp, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEKeyOpinionLeaderComments objs = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
            objs.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);

            return objs;
        }

        /// <summary>
        /// TopNum is passed through to limit the rows; there is no paging and no count output.
        /// </summary>
        public virtual CEKeyOpinionLeaderComments GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
			string keywp = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_KeyOpinionLeader_Comment_GetSearchTop");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", keywp, SqlDbType.VarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
        }

		#region Business Service Action Methods
		public virtual CEKeyOpinionLeaderComment PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only an IQueryAction for this entity type is executed; any other action gets an empty
		/// collection back rather than null.
		/// </summary>
		public virtual CEKeyOpinionLeaderComments PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			IQueryAction<CEKeyOpinionLeaderComment> qAction;

			if (action is IQueryAction<CEKeyOpinionLeaderComment>)
			{
				qAction = (IQueryAction<CEKeyOpinionLeaderComment>)action;
				// SelectFrom must be set before ToSQL is called below, so the generated text
				// selects from this entity's own source.
				qAction.SelectFrom = new CEKeyOpinionLeaderComment().DBSelectFrom;

				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(qAction.ToSQL());
					// The command text is the generated SQL itself, not a procedure name, hence
					// the Text command type.
					cmd.CommandType = CommandType.Text;

					// With IgnoreUserPermission set, the admin user id replaces the caller's id in
					// @Auth_User_ID, so the query runs as that user.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (qAction.IgnoreUserPermission) ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					// Each parameter the query object collected is bound by its own name, value
					// and type, matching the placeholders in its SQL text.
					foreach (CSQLParam param in qAction.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}

					CEKeyOpinionLeaderComments objs = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// NumItems here is just the number of rows returned, not a total across pages
					// as in the procedure-based reads.
					objs.NumItems = objs.Count;
					return objs;
				}
				catch (Exception e)
				{
					// A failed query is reported by e-mail with the exception and the SQL text.
					// The exception is then rethrown to the caller.
					CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + qAction.ToSQL(), true, null, "");
					throw;
				}
			}

			return new CEKeyOpinionLeaderComments();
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

		public virtual CEKeyOpinionLeaderComment PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// Pass suppressRead true when the caller has already advanced the reader to a row, as
		/// PopulateFromDataReader's loop does; with false the first row is read here and null means
		/// none was available.
		/// </summary>
		public virtual CEKeyOpinionLeaderComment PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
			{
				return null;
			}

			// The derived Ext type is created even though the declared type is the base entity, so
			// callers receive the extended object.
			CEKeyOpinionLeaderComment keyOpinionLeaderComment = new CEKeyOpinionLeaderCommentExt();

			keyOpinionLeaderComment.CommentID = (Int32)reader["Comment_ID"];
			keyOpinionLeaderComment.KeyOpinionLeaderID = (Int32)reader["KeyOpinionLeader_ID"];
			keyOpinionLeaderComment.UserID = (Int32)reader["User_ID"];
			// These direct casts require each column to hold exactly the matching CLR type.
			keyOpinionLeaderComment.PostedOn = (DateTime)reader["Posted_On"];
			keyOpinionLeaderComment.CommentText = (String)reader["Comment_Text"];
			keyOpinionLeaderComment.TransactionID = (Int32?)(reader["Transaction_ID"]);
			keyOpinionLeaderComment.DateAdded = (DateTime)reader["Date_Added"];
			keyOpinionLeaderComment.DateModified = (DateTime)reader["Date_Modified"];
			keyOpinionLeaderComment.UpdatedBy = (Int32?)(reader["Updated_By"]);
			// The two display-name columns come from the procedure's result set alongside the
			// table columns; ChangeType turns whatever value type they hold into a string, where a
			// direct cast would throw for a non-string value.
			keyOpinionLeaderComment.UserDisplayName = (string)Convert.ChangeType(reader["User_DisplayName"], typeof(string));
			keyOpinionLeaderComment.KeyOpinionLeaderIDName = (string)Convert.ChangeType(reader["KeyOpinionLeader_ID_Name"], typeof(string));

			return keyOpinionLeaderComment;
		}

		public virtual CEKeyOpinionLeaderComments PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero records affected, an empty collection is returned
			// without reading any rows.
			if (reader.RecordsAffected == 0)
			{
				return new CEKeyOpinionLeaderComments();
			}

			CEKeyOpinionLeaderComments keyOpinionLeaderComments = new CEKeyOpinionLeaderComments();

			while (reader.Read())
			{
				// True is passed because the while condition has already moved the reader to the
				// row being mapped; passing false would skip every other row.
				keyOpinionLeaderComments.Add(PopulateSingleFromDataReader(reader, true));

			}

			return keyOpinionLeaderComments;
		}

	}
}
