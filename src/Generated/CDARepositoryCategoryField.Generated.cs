/*
 * Maps the RepositoryCategory_Field link between a category and a field to stored procedures and
 * back into entity objects. Save and both Delete overloads run inside a CConnectionTx: they commit
 * on success, roll back and rethrow on any exception, and close in finally. The read methods build
 * commands without a transaction and pass the reader to PopulateFromDataReader or
 * PopulateSingleFromDataReader through ExecuteSafeDataReader. The paged reads also read back an
 * @NumItems output total. PerformActionMultiple runs generated SQL text from an IQueryAction
 * instead of a named procedure.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Welravia.Web.Utils;
using Base.Business.Entities;
using Welravia.Library.Utils;
using Welravia.Library.Entities;

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Every member is virtual, so a derived data-access class can replace single operations and
	/// keep the rest.
	/// </summary>
	public class CDARepositoryCategoryFieldBase
	{
		public virtual CERepositoryCategoryField Save(int AuthUserID, 
			CERepositoryCategoryField RepositoryCategoryField,
			CConnectionTx cnnTx)
		{
			// The resolved connection is reassigned to the parameter, so the Commit, Rollback and
			// Close calls below all act on the same object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_Save", cnnTx);
				{
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", RepositoryCategoryField.CategoryID, SqlDbType.Int));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryCategoryField.FieldID, SqlDbType.Int));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", RepositoryCategoryField.DisplayOrder, SqlDbType.Int));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Default_UserField", RepositoryCategoryField.IsDefaultUserField, SqlDbType.Bit));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Visble_UserField", RepositoryCategoryField.IsVisbleUserField, SqlDbType.Bit));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Add_Visible_UserField", RepositoryCategoryField.IsAddVisibleUserField, SqlDbType.Bit));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Restrict_ViewMode", RepositoryCategoryField.IsRestrictViewMode, SqlDbType.Bit));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Can_Remove_UserField", RepositoryCategoryField.CanRemoveUserField, SqlDbType.Bit));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Is_Required", RepositoryCategoryField.IsRequired, SqlDbType.Bit));
					// @Transaction_ID is InputOutput: the entity's current value goes in, and the
					// procedure's value comes back out.
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryCategoryField.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
					CDataCommon.ExecuteNonQuery(Cmd);
					// The output is read only after ExecuteNonQuery returns and is written back
					// into the caller's entity, with 0 as ForceInt's fallback argument. The same
					// instance is returned below, so callers can use either reference.
					RepositoryCategoryField.TransactionID = CLibraryUtils.ForceInt(Cmd.Parameters["@Transaction_ID"].Value,0);
				}
				// Commit comes after the command succeeds. If the command fails, control jumps to
				// the catch block, so nothing is committed.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				// Rollback runs before the exception is rethrown, and the finally block still
				// closes the connection afterwards.
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			// The return is outside the try, so it is reached only when no exception was thrown.
			return RepositoryCategoryField;
		}

		/// <summary>
		/// Rows are identified by the pair Category_ID and Field_ID. Transaction_ID and the acting
		/// user ID are sent as well.
		/// </summary>
		public virtual void Delete(int AuthUserID, 
			CERepositoryCategoryField RepositoryCategoryField,
			CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_Delete", cnnTx);
				{
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryCategoryField.TransactionID, SqlDbType.Int));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", RepositoryCategoryField.CategoryID, SqlDbType.Int));
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryCategoryField.FieldID, SqlDbType.Int));
					CDataCommon.ExecuteNonQuery(Cmd);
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
		/// Batch delete: one command per item, all on the one connection, with a single Commit
		/// after the loop. If any item fails, the catch block rolls back and no later items run.
		/// </summary>
		public virtual void Delete(int AuthUserID, 
			CERepositoryCategoryFields RepositoryCategoryFields,
			CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				// With an empty collection the loop body never runs, but Commit and Close are
				// still called.
				foreach (CERepositoryCategoryField RepositoryCategoryField in RepositoryCategoryFields)
				{
					SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_Delete", cnnTx);
					{
						Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
						Cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", RepositoryCategoryField.TransactionID, SqlDbType.Int));
						Cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", RepositoryCategoryField.CategoryID, SqlDbType.Int));
						Cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", RepositoryCategoryField.FieldID, SqlDbType.Int));
						CDataCommon.ExecuteNonQuery(Cmd);
					}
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
		/// Returns null when the procedure yields no row, because PopulateSingleFromDataReader
		/// returns null when its first Read fails.
		/// </summary>
		public virtual CERepositoryCategoryField GetByPrimaryKey(int AuthUserID, int Category_ID, int Field_ID)
		{
			SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_GetByPrimaryKey");
			{
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
				return CDataCommon.ExecuteSafeDataReader(Cmd, PopulateSingleFromDataReader);
			}
		}

		/// <summary>
		/// Category_ID, Field_ID and the two flag filters are all sent as Int. SortColumn is an
		/// enum passed as SqlDbType.Int, and SortAscending is passed as a Bit.
		/// </summary>
		public virtual CERepositoryCategoryFields GetByForeignKey(int AuthUserID, int Category_ID, int Field_ID, int IsVisbleUserField, int IsDefaultUserField, enColRepositoryCategoryField SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_GetByForeignKey");
			{
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@IsVisbleUserField", IsVisbleUserField, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@IsDefaultUserField", IsDefaultUserField, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
				// @NumItems is seeded with 0. The procedure's value is readable only after
				// ExecuteSafeDataReader returns, because SqlClient fills output parameters once
				// the result set has been consumed.
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
				CERepositoryCategoryFields RepositoryCategoryFields = CDataCommon.ExecuteSafeDataReader(Cmd, PopulateFromDataReader);
				// NumItems holds the total reported by the procedure, not the number of rows on
				// this page. With PageSize 10 and a reported total of 35, Count is at most 10
				// while NumItems is 35.
				RepositoryCategoryFields.NumItems = CLibraryUtils.ForceInt(Cmd.Parameters["@NumItems"].Value,0);
				return RepositoryCategoryFields;
			}
		}

		/// <summary>
		/// This does the same as GetByForeignKey plus a keyword filter. The parameters are declared
		/// in a different order, so callers must match this signature and not the other one.
		/// </summary>
		public virtual CERepositoryCategoryFields GetSearchByForeignKey(int AuthUserID, int Category_ID, int Field_ID, int IsVisbleUserField, int IsDefaultUserField, string Keyword, int PageSize, int PageNum, enColRepositoryCategoryField SortColumn, bool SortAscending)
		{
			// The raw keyword is passed through CUtils.ParseSQLSearchText, and only its result is
			// bound, as VarChar.
			string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_GetSearchByForeignKey");
			{
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Field_ID", Field_ID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@IsVisbleUserField", IsVisbleUserField, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@IsDefaultUserField", IsDefaultUserField, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
				CERepositoryCategoryFields RepositoryCategoryFields = CDataCommon.ExecuteSafeDataReader(Cmd, PopulateFromDataReader);
				RepositoryCategoryFields.NumItems = CLibraryUtils.ForceInt(Cmd.Parameters["@NumItems"].Value,0);
				return RepositoryCategoryFields;
			}
		}
		
		public virtual CERepositoryCategoryFields GetAll(int AuthUserID)
		{
			SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_GetAll");
			{
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				return CDataCommon.ExecuteSafeDataReader(Cmd, PopulateFromDataReader);
			}
		}

		/// <summary>
		/// The keyword search has no category or field filter, but it is paged and returns the
		/// procedure's total in NumItems.
		/// </summary>
		public virtual CERepositoryCategoryFields GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_GetSearch");
			{
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
				CERepositoryCategoryFields RepositoryCategoryFields = CDataCommon.ExecuteSafeDataReader(Cmd, PopulateFromDataReader);
				RepositoryCategoryFields.NumItems = CLibraryUtils.ForceInt(Cmd.Parameters["@NumItems"].Value,0);
				return RepositoryCategoryFields;
			}
		}
		
		
		/// <summary>
		/// TopNum is passed straight to the procedure. No total is read back, so NumItems is not
		/// set here.
		/// </summary>
		public virtual CERepositoryCategoryFields GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string ParsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand Cmd = CDataCommon.GetNewCommand("gsp_RepositoryCategory_Field_GetSearchTop");
			{
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", ParsedKeyword, SqlDbType.VarChar));
				Cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
				return CDataCommon.ExecuteSafeDataReader(Cmd, PopulateFromDataReader);
			}
		}

		/// <summary>
		/// Returns null for every action, so callers must handle a null result unless a subclass
		/// overrides this method.
		/// </summary>
		public virtual CERepositoryCategoryField PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only IQueryAction&lt;CERepositoryCategoryField&gt; is handled. Any other action returns
		/// an empty collection rather than null.
		/// </summary>
		public virtual CERepositoryCategoryFields PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CERepositoryCategoryField>)
			{
				IQueryAction<CERepositoryCategoryField> qa = (IQueryAction<CERepositoryCategoryField>)action;
				// SelectFrom is taken from a fresh entity before ToSQL is called, so the generated
				// query reads from this entity's own source.
				qa.SelectFrom = new CERepositoryCategoryField().DBSelectFrom;
				try
				{
					SqlCommand Cmd = CDataCommon.GetNewCommand(qa.ToSQL());
					// The command text is a full SQL statement built by the query action, so it
					// must run as Text, not as a stored procedure name.
					Cmd.CommandType = CommandType.Text;
					// When the query asks to ignore user permissions, the admin user's ID from
					// CDAUser replaces the caller's ID in @Auth_User_ID.
					Cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each query parameter is bound with the name, value and DB type that the
					// action supplies. Names must match the placeholders in the text from ToSQL.
					foreach(CSQLParam param in qa.Params)
						Cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					CERepositoryCategoryFields BaseEntities = CDataCommon.ExecuteSafeDataReader(Cmd, PopulateFromDataReader);
					// Dynamic queries return no separate total, so NumItems is set to the number
					// of rows actually loaded.
					BaseEntities.NumItems = BaseEntities.Count;
					return BaseEntities;
				}catch(Exception ex)
				{
					// On any failure the error text and the generated SQL are mailed, and then
					// the exception is rethrown so callers can tell a failed query from one that
					// matched no rows.
					CUtils.SendEmail("dev.alerts@mail.example", "dev.alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qa.ToSQL(), true, null, "");
					throw;
				}
			}
			return new CERepositoryCategoryFields();
		}

		/// <summary>
		/// Both custom action hooks return null for any input unless a subclass overrides them.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// This overload calls Read itself, which suits single-row reads such as GetByPrimaryKey.
		/// </summary>
		public virtual CERepositoryCategoryField PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// When suppressRead is true, the caller has already advanced the reader to the current
		/// row, and this method only maps that row. PopulateFromDataReader uses it this way.
		/// </summary>
		public virtual CERepositoryCategoryField PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
				return null;
			// A CERepositoryCategoryFieldExt is created and returned through the base entity type,
			// so callers can downcast when they need the extended members.
			CERepositoryCategoryFieldExt RepositoryCategoryField = new CERepositoryCategoryFieldExt();				
			RepositoryCategoryField.CategoryID = (int)reader["Category_ID"];
			RepositoryCategoryField.FieldID = (int)reader["Field_ID"];
			RepositoryCategoryField.CategoryID = (int)reader["Category_ID"];
			RepositoryCategoryField.FieldID = (int)reader["Field_ID"];
			RepositoryCategoryField.DisplayOrder = (int)reader["Display_Order"];
			RepositoryCategoryField.IsDefaultUserField = (bool)reader["Is_Default_UserField"];
			RepositoryCategoryField.IsVisbleUserField = (bool)reader["Is_Visble_UserField"];
			RepositoryCategoryField.IsAddVisibleUserField = (bool)reader["Is_Add_Visible_UserField"];
			RepositoryCategoryField.IsRestrictViewMode = (bool)reader["Is_Restrict_ViewMode"];
			RepositoryCategoryField.CanRemoveUserField = (bool)reader["Can_Remove_UserField"];
			RepositoryCategoryField.IsRequired = (bool)reader["Is_Required"];
			// Transaction_ID, the two dates and Updated_By are cast to nullable types. The
			// category and field flag columns are cast to plain int and bool.
			RepositoryCategoryField.TransactionID = (int?)reader["Transaction_ID"];
			RepositoryCategoryField.DateAdded = (DateTime?)reader["Date_Added"];
			RepositoryCategoryField.DateModified = (DateTime?)reader["Date_Modified"];
			RepositoryCategoryField.UpdatedBy = (int?)reader["Updated_By"];
			// Category_ID_Name and Field_ID_Name are display names that come only from the read
			// procedures. Save never sends them.
			RepositoryCategoryField.CategoryIDName = (string)Convert.ChangeType(reader["Category_ID_Name"],typeof(string));
			RepositoryCategoryField.FieldIDName = (string)Convert.ChangeType(reader["Field_ID_Name"],typeof(string));
			return RepositoryCategoryField;
		}

		public virtual CERepositoryCategoryFields PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero records affected, an empty collection is returned
			// without reading any rows.
			if (reader.RecordsAffected == 0)
				return new CERepositoryCategoryFields();
			CERepositoryCategoryFields RepositoryCategoryFields = new CERepositoryCategoryFields();
			// Each successful Read positions the reader on a row, and that row is mapped with
			// suppressRead true so it is not skipped by a second Read.
			while (reader.Read())
				RepositoryCategoryFields.Add(PopulateSingleFromDataReader(reader,true));
			return RepositoryCategoryFields;
		}
	}
}
