/*
 * Maps announcement records between CEEditorAnnouncement objects and SQL Server stored procedures
 * or generated query text. Save and both Delete overloads run inside a CConnectionTx that is
 * resolved first, then committed on success or rolled back on error, and always closed. The read
 * methods build a command without a transaction and hand it to CDataCommon.ExecuteSafeDataReader
 * together with one of the Populate delegates at the bottom of the class. Those delegates turn
 * each row into an entity, and the paged queries then read the total row count from an output
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Base.Business.Entities;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every public member is virtual, so a derived data-access class can replace any single
	/// operation while inheriting the rest.
	/// </summary>
	public class CDAEditorAnnouncementBase
	{
		#region Save Methods
		/// <summary>
		/// Inserts or updates one announcement, writes the identifiers the procedure returns back
		/// onto the same object, and returns that object.
		/// </summary>
		public virtual CEEditorAnnouncement Save(int AuthUserID, CEEditorAnnouncement EditorAnnouncement, CConnectionTx cnnTx)
		{
			// The passed transaction is swapped for whatever GetConnectionTx resolves, and all
			// later calls in this method use the resolved one.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Announcement_ID is InputOutput, so the procedure gets the current id and can
				// return a different one, such as a newly assigned key when the record is new.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", EditorAnnouncement.AnnouncementID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorAnnouncement.Name, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", EditorAnnouncement.UserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", EditorAnnouncement.ClassificationID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", EditorAnnouncement.ClassificationPlatformID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", EditorAnnouncement.ComponentID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", EditorAnnouncement.ContentID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Expiration_Date", EditorAnnouncement.ExpirationDate, SqlDbType.DateTime));
				// TransactionID also travels both ways and is read back together with the id after
				// the command runs.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorAnnouncement.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// Both outputs pass through ForceInt with a fallback of 0; for example, an output
				// parameter left without a usable value stores 0 on the entity rather than
				// failing.
				EditorAnnouncement.AnnouncementID = CLibraryUtils.ForceInt(cmd.Parameters["@Announcement_ID"].Value, 0);
				EditorAnnouncement.TransactionID =  CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit runs only after both output values have been copied, so an exception
				// while reading them still ends in the rollback branch.
				cnnTx.Commit();
			}
			catch(Exception e)
			{
				// On any exception the work is rolled back and the exception is thrown again, so
				// the caller never gets a half-saved record back.
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				// Close sits in finally and therefore runs after either the commit or the
				// rollback.
				cnnTx.Close();
			}
			
			return EditorAnnouncement;
		}
		#endregion

		#region Delete Methods
		/// <summary>
		/// Deletes one announcement by its id; the entity's TransactionID is passed along as well.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorAnnouncement EditorAnnouncement, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// Unlike in Save, TransactionID is an input only here, and nothing is written back
				// onto the entity.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorAnnouncement.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", EditorAnnouncement.AnnouncementID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);

				cnnTx.Commit();
			}
			catch(Exception e)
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
		/// Deletes every announcement in the collection inside a single transaction, so one failing
		/// delete rolls back all the deletes issued before it; an empty collection runs no command
		/// and still commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorAnnouncements EditorAnnouncements, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				foreach (CEEditorAnnouncement c in EditorAnnouncements)
				{
					// A fresh command is built for each item, all of them on the same cnnTx.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", c.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", c.AnnouncementID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(cmd);
				}

				cnnTx.Commit();
			}
			catch(Exception e)
			{
				cnnTx.Rollback();
				throw e;
			}
			finally
			{
				cnnTx.Close();
			}
		}
		#endregion

		#region Get Methods
		/// <summary>
		/// Loads one announcement by key; the single-row delegate returns null when the procedure
		/// yields no row.
		/// </summary>
		public virtual CEEditorAnnouncement GetByPrimaryKey(int AuthUserID, int Announcement_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_GetByPrimaryKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Announcement_ID", Announcement_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
		}
		#endregion

		#region GetByForeignKey Methods
		/// <summary>
		/// Returns one page of announcements filtered by the nullable foreign keys and the flag
		/// arguments, and fills NumItems with the count the procedure reports.
		/// </summary>
		public virtual CEEditorAnnouncements GetByForeignKey(int AuthUserID, int? User_ID, int? Classification_ID, int? ClassificationPlatform_ID, int? Component_ID, int? Content_ID, string Search, int IsViewed, int IsFilterExpireDate, int FilterInclusiveClassificationPlatformID, int IsFilterUserPermission, enColEditorAnnouncement SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsViewed", IsViewed, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsFilterExpireDate", IsFilterExpireDate, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterInclusiveClassificationPlatformID", FilterInclusiveClassificationPlatformID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsFilterUserPermission", IsFilterUserPermission, SqlDbType.Int));
			// The sort column enum is bound as an Int, so the procedure receives the enum's
			// numeric value.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// NumItems goes in as 0 and is overwritten by the procedure.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEditorAnnouncements Result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			// The output is read only after ExecuteSafeDataReader has returned, because ADO.NET
			// fills output parameters when the reader is closed; with PageSize 20 and PageNum 2,
			// Result holds at most 20 rows while NumItems carries whatever total the procedure
			// reported.
			Result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Result;
		}
		#endregion

		#region GetSearchByForeignKey Methods
		/// <summary>
		/// Takes the same filters as GetByForeignKey plus a Keyword, but PageSize and PageNum come
		/// before the sort arguments here, so callers must match this order.
		/// </summary>
		public virtual CEEditorAnnouncements GetSearchByForeignKey(int AuthUserID, int? User_ID, int? Classification_ID, int? ClassificationPlatform_ID, int? Component_ID, int? Content_ID, string Search, int IsViewed, int IsFilterExpireDate, int FilterInclusiveClassificationPlatformID, int IsFilterUserPermission, string Keyword, int PageSize, int PageNum, enColEditorAnnouncement SortColumn, bool SortAscending)
		{
			// The keyword is rewritten by ParseSQLSearchText before it is bound, and the procedure
			// sees only the rewritten text.
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@User_ID", User_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ClassificationPlatform_ID", ClassificationPlatform_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Component_ID", Component_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_ID", Content_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsViewed", IsViewed, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsFilterExpireDate", IsFilterExpireDate, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@FilterInclusiveClassificationPlatformID", FilterInclusiveClassificationPlatformID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@IsFilterUserPermission", IsFilterUserPermission, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEditorAnnouncements Result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Result;
		}
		#endregion

		#region GetAll
		/// <summary>
		/// Returns every row the procedure yields, with no paging, and NumItems is left untouched.
		/// </summary>
		public virtual CEEditorAnnouncements GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_GetAll");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Runs a paged keyword search and reports the procedure's total through NumItems, in the
		/// same way as GetByForeignKey.
		/// </summary>
		public virtual CEEditorAnnouncements GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEEditorAnnouncements Result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
			Result.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return Result;
		}

		/// <summary>
		/// Returns at most the rows the procedure limits with TopNum, and no count is read back.
		/// </summary>
		public virtual CEEditorAnnouncements GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorAnnouncement_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		}
		#endregion

		#region PerformAction Methods
		public virtual CEEditorAnnouncement PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Handles only IQueryAction&lt;CEEditorAnnouncement&gt;; any other action type falls
		/// through to an empty collection.
		/// </summary>
		public virtual CEEditorAnnouncements PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEEditorAnnouncement>)
			{
				IQueryAction<CEEditorAnnouncement> query = (IQueryAction<CEEditorAnnouncement>)action;
				// SelectFrom is set from a new entity before ToSQL is called, so the generated
				// statement reads from the entity's own select source.
				query.SelectFrom = new CEEditorAnnouncement().DBSelectFrom;
				try
				{
					// The command text is the generated SQL itself, which is why CommandType is
					// switched from stored procedure to Text.
					SqlCommand cmd = CDataCommon.GetNewCommand(query.ToSQL());
					cmd.CommandType = CommandType.Text;
					// When the query asks to ignore user permissions, the admin user id from
					// CDAUser is bound in place of the caller's id.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each query parameter is bound with its own name, value and database type, so
					// the values stay out of the SQL text.
					foreach (CSQLParam param in query.Params)
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					CEEditorAnnouncements Result = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// NumItems here is just the number of rows returned, not a total across pages.
					Result.NumItems = Result.Count;
					return Result;
				}
				catch (Exception ex)
				{
					// The error is e-mailed together with the SQL text and then rethrown to the
					// caller.
					CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true);
					throw;
				}
			}
			return new CEEditorAnnouncements();
		}
		#endregion

		#region Custom PerformAction Methods

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}
		#endregion

		#region Populate Methods
		/// <summary>
		/// The three overloads chain: the short forms read the next row themselves and create a new
		/// entity.
		/// </summary>
		public virtual CEEditorAnnouncement PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}
		public virtual CEEditorAnnouncement PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			return PopulateSingleFromDataReader(reader, suppressRead, null);
		}
		/// <summary>
		/// With suppressRead set, the caller has already advanced the reader and no Read happens
		/// here; when no entity is supplied, a CEEditorAnnouncementExt is created, otherwise the
		/// given object is filled in place.
		/// </summary>
		public virtual CEEditorAnnouncement PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead, CEEditorAnnouncement EditorAnnouncement)
		{
			if (!suppressRead)
				if (!reader.Read())
					return null;
			if (EditorAnnouncement == null)
				EditorAnnouncement = new CEEditorAnnouncementExt();
			// The direct casts require each column to hold exactly the cast type, so a column
			// whose type differs from the cast makes this line throw.
			EditorAnnouncement.AnnouncementID = (int)reader["Announcement_ID"];
			EditorAnnouncement.Name = (string)reader["Name"];
			EditorAnnouncement.UserID = (int?)reader["User_ID"];
			EditorAnnouncement.ClassificationID = (int?)reader["Classification_ID"];
			EditorAnnouncement.ClassificationPlatformID = (int?)reader["ClassificationPlatform_ID"];
			EditorAnnouncement.ComponentID = (int?)reader["Component_ID"];
			EditorAnnouncement.ContentID = (int?)reader["Content_ID"];
			EditorAnnouncement.ExpirationDate = (DateTime?)reader["Expiration_Date"];
			EditorAnnouncement.TransactionID = (int?)reader["Transaction_ID"];
			EditorAnnouncement.DateAdded = (DateTime)reader["Date_Added"];
			EditorAnnouncement.DateModified = (DateTime)reader["Date_Modified"];
			EditorAnnouncement.UpdatedBy = (int?)reader["Updated_By"];
			// The display columns from Heading_Title onward go through Convert.ChangeType, which
			// converts compatible values instead of requiring an exact type match.
			EditorAnnouncement.HeadingTitle = (string)Convert.ChangeType(reader["Heading_Title"], typeof(string));
			EditorAnnouncement.UserIsViewed = (bool)Convert.ChangeType(reader["User_Is_Viewed"], typeof(bool));
			EditorAnnouncement.ClassificationIDName = (string)Convert.ChangeType(reader["Classification_ID_Name"], typeof(string));
			EditorAnnouncement.ComponentIDName = (string)Convert.ChangeType(reader["Component_ID_Name"], typeof(string));
			EditorAnnouncement.ContentIDName = (string)Convert.ChangeType(reader["Content_ID_Name"], typeof(string));

			return EditorAnnouncement;
		}

		/// <summary>
		/// Returns an empty collection when the reader reports zero RecordsAffected, and otherwise
		/// builds one entity per row.
		/// </summary>
		public virtual CEEditorAnnouncements PopulateFromDataReader(CSafeDataReader reader)
		{
			if (reader.RecordsAffected == 0)
				return new CEEditorAnnouncements();
			CEEditorAnnouncements List = new CEEditorAnnouncements();
			// The loop has already called Read, so true is passed to stop the single-row method
			// from reading again; passing false would skip every other row.
			while (reader.Read())
				List.Add(PopulateSingleFromDataReader(reader, true));
			return List;
		}
		#endregion
	}
}
