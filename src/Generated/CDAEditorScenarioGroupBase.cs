/*
 * Maps editor scenario groups to SQL Server stored procedures and back to entity objects. Save and
 * both Delete overloads run inside a CConnectionTx: they commit after the commands succeed, roll
 * back and rethrow on an exception, and close the connection in every case. The read methods build
 * a command and hand it to ExecuteSafeDataReader. PopulateFromDataReader and
 * PopulateSingleFromDataReader then turn the rows into CEEditorScenarioGroup objects. The paged
 * and search reads also copy the @NumItems output parameter onto the returned collection.
 * PerformActionMultiple runs SQL generated by a query action through the same row mapping.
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
	public class CDAEditorScenarioGroupBase
	{
		public virtual CEEditorScenarioGroup Save(int AuthUserID, CEEditorScenarioGroup EditorScenarioGroup, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Group_ID", EditorScenarioGroup.GroupID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", EditorScenarioGroup.Name, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", EditorScenarioGroup.DisplayOrder, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", EditorScenarioGroup.CategoryID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroup.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(cmd);

				// The output values can be read only after ExecuteNonQuery has run, so these two
				// assignments must stay after it.
				EditorScenarioGroup.GroupID = CLibraryUtils.ForceInt(cmd.Parameters["@Group_ID"].Value, 0);
				EditorScenarioGroup.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

				// Commit comes last in the try block, so any exception above it reaches Rollback
				// instead.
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

			return EditorScenarioGroup;
		}

		/// <summary>
		/// Deletes a single group, identified by its GroupID, and sends its TransactionID along
		/// with it.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorScenarioGroup EditorScenarioGroup, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Delete", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroup.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Group_ID", EditorScenarioGroup.GroupID, SqlDbType.Int));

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
		/// Deletes every group in the collection on one connection. Commit is reached only after
		/// each item's command has run. An exception on any item skips Commit and calls Rollback.
		/// An empty collection runs no commands and goes straight to Commit.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEEditorScenarioGroups EditorScenarioGroups, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				foreach (CEEditorScenarioGroup EditorScenarioGroup in EditorScenarioGroups)
				{
					// A new command is built for each item, so parameters never carry over from
					// the previous group.
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_Delete", cnnTx);

					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", EditorScenarioGroup.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Group_ID", EditorScenarioGroup.GroupID, SqlDbType.Int));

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
		/// Reads at most one row. PopulateSingleFromDataReader returns null when the reader yields
		/// no row. Unlike the write methods, the command is created without a CConnectionTx.
		/// </summary>
		public virtual CEEditorScenarioGroup GetByPrimaryKey(int AuthUserID, int Group_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Group_ID", Group_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroup>(cmd, (CSafeDataReader reader) => 
			{
				return PopulateSingleFromDataReader(reader);
			}
			);
		}

		/// <summary>
		/// Returns one page of groups for a category, sorted by the given column. Category_ID is
		/// nullable and is passed through as it is.
		/// </summary>
		public virtual CEEditorScenarioGroups GetByForeignKey(int AuthUserID, int? Category_ID, enColEditorScenarioGroup SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems starts at 0 and is filled by the procedure. It is read only after the
			// reader call returns, because SqlClient fills output parameters once the data reader
			// has been consumed and closed.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorScenarioGroups returnValue = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroups>(cmd, (CSafeDataReader reader) => 
			{
				return PopulateFromDataReader(reader);
			}
			);

			// NumItems holds the count the procedure reports, not the number of rows on this page.
			returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			
			return returnValue;
		}

		/// <summary>
		/// Same paging as GetByForeignKey, plus a keyword filter. The parameters are added in a
		/// different order, and they are bound by name.
		/// </summary>
		public virtual CEEditorScenarioGroups GetSearchByForeignKey(int AuthUserID, int? Category_ID, string Keyword, int PageSize, int PageNum, enColEditorScenarioGroup SortColumn, bool SortAscending)
		{
			// The raw keyword goes through ParseSQLSearchText before it is bound. Every search
			// method here does this.
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_GetSearchByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Category_ID", Category_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorScenarioGroups returnValue = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroups>(cmd, (CSafeDataReader reader) => 
			{
				return PopulateFromDataReader(reader);
			}
			);

			returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			
			return returnValue;
		}

		public virtual CEEditorScenarioGroups GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_GetAll");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroups>(cmd, (CSafeDataReader reader) => 
			{
				return PopulateFromDataReader(reader);
			}
			);
		}

		public virtual CEEditorScenarioGroups GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_GetSearch");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEEditorScenarioGroups returnValue = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroups>(cmd, (CSafeDataReader reader) => 
			{
				return PopulateFromDataReader(reader);
			}
			);

			returnValue.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			
			return returnValue;
		}

		/// <summary>
		/// Keyword search limited by TopNum, with no paging and no count.
		/// </summary>
		public virtual CEEditorScenarioGroups GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string strKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_EditorScenarioGroup_GetSearchTop");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", strKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroups>(cmd, (CSafeDataReader reader) => 
			{
				return PopulateFromDataReader(reader);
			}
			);
		}

		public virtual CEEditorScenarioGroup PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}

		/// <summary>
		/// Only actions that implement IQueryAction&lt;CEEditorScenarioGroup&gt; run a query. Any
		/// other action gets an empty collection.
		/// </summary>
		public virtual CEEditorScenarioGroups PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEEditorScenarioGroup>)
			{
				IQueryAction<CEEditorScenarioGroup> qryAction = (IQueryAction<CEEditorScenarioGroup>)action;

				// SelectFrom is set before ToSQL is called, so the generated SQL selects from this
				// entity's source.
				qryAction.SelectFrom = new CEEditorScenarioGroup().DBSelectFrom;

				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(qryAction.ToSQL());
					// The command text is generated SQL rather than a procedure name, so the
					// command type is switched to Text.
					cmd.CommandType = CommandType.Text;

					// When the action sets IgnoreUserPermission, the admin user ID from CDAUser
					// takes the place of the caller's ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

					foreach (CSQLParam param in qryAction.Params)
					{
						// Each parameter the action declares is bound with its own name, value and
						// database type.
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}

					CEEditorScenarioGroups returnValue = CDataCommon.ExecuteSafeDataReader<CEEditorScenarioGroups>(cmd, (CSafeDataReader reader) =>
					{
						return PopulateFromDataReader(reader);
					});

					// With no output count from the database, NumItems is set to the number of
					// rows mapped.
					returnValue.NumItems = returnValue.Count;

					return returnValue;
				}
				catch (Exception ex)
				{
					// On failure the error text and the generated SQL are mailed, and the
					// exception is then rethrown, so the caller can tell a failed query from one
					// that matched nothing.
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + qryAction.ToSQL(), true, null, "");
					throw;
				}
			}
			
			return new CEEditorScenarioGroups();
		}

		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			return null;
		}

		/// <summary>
		/// Variant for callers that have not advanced the reader themselves. It performs the Read.
		/// </summary>
		public virtual CEEditorScenarioGroup PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEEditorScenarioGroup PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			// When suppressRead is true, the caller has already called Read and is on a row. When
			// it is false, this method calls Read itself and returns null if no row is available.
			if (!suppressRead && !reader.Read())
			{
				return null;
			}

			// The object created is a CEEditorScenarioGroupExt, but it is typed as the base
			// entity.
			CEEditorScenarioGroup returnValue = new CEEditorScenarioGroupExt();

			returnValue.GroupID = (int)reader["Group_ID"];
			returnValue.Name = (string)reader["Name"];
			returnValue.DisplayOrder = (int)reader["Display_Order"];
			// Category_ID, Transaction_ID, the two dates and Updated_By are cast to nullable
			// types. Group_ID, Name and Display_Order are cast to non-nullable ones.
			returnValue.CategoryID = (int?)reader["Category_ID"];
			returnValue.TransactionID = (int?)reader["Transaction_ID"];
			returnValue.DateAdded = (DateTime?)reader["Date_Added"];
			returnValue.DateModified = (DateTime?)reader["Date_Modified"];
			returnValue.UpdatedBy = (int?)reader["Updated_By"];
			// Category_ID_Name goes through Convert.ChangeType rather than a direct cast, so
			// whatever type the column returns is converted to a string.
			returnValue.CategoryIDName = (string)Convert.ChangeType(reader["Category_ID_Name"], typeof(string));
			
			return returnValue;
		}

		public virtual CEEditorScenarioGroups PopulateFromDataReader(CSafeDataReader reader)
		{
			// If RecordsAffected is zero, an empty collection is returned and no rows are read.
			if (reader.RecordsAffected == 0)
			{
				return new CEEditorScenarioGroups();
			}

			CEEditorScenarioGroups objects = new CEEditorScenarioGroups();

			// Read is called here, so each row is mapped with suppressRead set to true to avoid
			// skipping a row. For example, with three rows, Read succeeds three times and three
			// objects are added before the fourth Read ends the loop.
			while (reader.Read())
			{
				objects.Add(PopulateSingleFromDataReader(reader, true));
			}

			return objects;
		}
	} // end of class CDAEditorScenarioGroupBase
} // end of namespace
