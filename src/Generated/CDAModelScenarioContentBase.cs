/*
 * Maps a model-scenario content entity to stored procedures: it saves, deletes one item or a
 * batch, and runs several kinds of read. Writes get a connection wrapper from
 * CConnectionTx.GetConnectionTx, run the procedure, commit, roll back on any exception and close
 * in finally. Reads pass a command and a row mapper to CDataCommon.ExecuteSafeDataReader.
 * PopulateFromDataReader loops over rows and hands each one to PopulateSingleFromDataReader, which
 * then skips its own Read. Paged reads take the total count from the @NumItems output parameter
 * after the reader has run, and each command built here carries the acting user's ID as
 * @Auth_User_ID.
 */
using System;
using Welravia.Web.Utils;
using Welravia.Library.Utils;
using Base.Business.Entities;
using Base.Business.Entities.Generated;

namespace Base.Data.DataAccess.Generated
{	 
	/// <summary>
	/// Every method is virtual, so a derived class can replace any single operation and keep the
	/// rest.
	/// </summary>
	public class CDAModelScenarioContentBase 
	{
				public virtual Base.Business.Entities.CEModelScenarioContent Save(int AuthUserID, Base.Business.Entities.CEModelScenarioContent ModelScenarioContent, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			// The argument is replaced by whatever GetConnectionTx returns, and the command,
			// commit, rollback and close below all use that returned object.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try 
			{
				System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_Save", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelScenario_Content_ID", ModelScenarioContent.ModelScenarioContentID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelContentType_ID", ModelScenarioContent.ModelContentTypeID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", ModelScenarioContent.ScenarioID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ModelScenarioContent.Name, System.Data.SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Content", ModelScenarioContent.Content, System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", ModelScenarioContent.DisplayOrder, System.Data.SqlDbType.Int));
				// The transaction ID goes in and comes back too, so after the call the entity
				// holds whatever value the procedure wrote.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelScenarioContent.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			 
				CDataCommon.ExecuteNonQuery(cmd);
				 // ForceInt gets 0 as its fallback, so a missing or unconvertible output value
				 // leaves the ID at 0 rather than throwing.
				 ModelScenarioContent.ModelScenarioContentID = CLibraryUtils.ForceInt(cmd.Parameters["@ModelScenario_Content_ID"].Value, 0);
				 ModelScenarioContent.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// The output values are copied onto the entity before Commit, so if Commit throws,
				// the entity keeps the new IDs even though Rollback then runs.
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
			// The same instance that came in is returned, now carrying the IDs the procedure
			// returned.
			return ModelScenarioContent;
		}
		/// <summary>
		/// Deletes one row by its key and passes the entity's transaction ID as a plain input,
		/// unlike Save, which reads that value back.
		/// </summary>
		public virtual void Delete(int AuthUserID, Base.Business.Entities.CEModelScenarioContent ModelScenarioContent, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try 
			{
				System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelScenarioContent.TransactionID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelScenario_Content_ID", ModelScenarioContent.ModelScenarioContentID, System.Data.SqlDbType.Int));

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
		/// The batch runs every delete on one connection wrapper and commits once after the loop.
		/// An empty collection runs no command but still commits. A failure on any item calls
		/// Rollback for the whole batch rather than just that item.
		/// </summary>
		public virtual void Delete(int AuthUserID, Base.Business.Entities.CEModelScenarioContents ModelScenarioContents, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			try 
			{
				foreach(CEModelScenarioContent thisModelScenarioContent in  ModelScenarioContents)
				{
					// A fresh command is built for each item so its parameters do not build up
					// across the loop.
					System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_Delete", cnnTx);
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", thisModelScenarioContent.TransactionID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelScenario_Content_ID", thisModelScenarioContent.ModelScenarioContentID, System.Data.SqlDbType.Int));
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
		/// No connection wrapper is involved here, and the mapper returns null when the procedure
		/// yields no row, so callers must check for null.
		/// </summary>
		public virtual CEModelScenarioContent GetByPrimaryKey (int AuthUserID, int ModelScenario_Content_ID)
		{
			System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelScenario_Content_ID", ModelScenario_Content_ID, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEModelScenarioContent>(cmd, PopulateSingleFromDataReader); 
		}
 
		/// <summary>
		/// Filters by the given foreign keys and text fields, then sorts and pages on the database
		/// side. The result's NumItems holds the total reported by the procedure, not the size of
		/// the page returned.
		/// </summary>
		public virtual CEModelScenarioContents GetByForeignKey (int AuthUserID, int ModelContentType_ID, int Scenario_ID, string Name, int UserID, string ModelID, enColModelScenarioContent SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelContentType_ID", ModelContentType_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", Scenario_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@UserID", UserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
			// The sort enum goes over as its integer value, so the procedure must use the same
			// numbering as enColModelScenarioContent.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEModelScenarioContents modelscenariocontents = CDataCommon.ExecuteSafeDataReader<CEModelScenarioContents>(cmd, PopulateFromDataReader); 
			modelscenariocontents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return modelscenariocontents;
		}

		/// <summary>
		/// Works like GetByForeignKey but adds a keyword search. Note that sort and page arguments
		/// come in a different order here than in GetByForeignKey, although the procedure
		/// parameters are bound by name.
		/// </summary>
		public virtual CEModelScenarioContents GetSearchByForeignKey (int AuthUserID, int ModelContentType_ID, int Scenario_ID, string Name, int UserID, string ModelID, string Keyword, int PageSize, int PageNum, enColModelScenarioContent SortColumn, bool SortAscending)
		{
			// The raw keyword is passed through ParseSQLSearchText first, and only the processed
			// text reaches @Keyword.
			string parsedSearchUsers = CUtils.ParseSQLSearchText(Keyword);
		
			System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_GetSearchByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelContentType_ID", ModelContentType_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Scenario_ID", Scenario_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@UserID", UserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedSearchUsers, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEModelScenarioContents modelscenariocontents = CDataCommon.ExecuteSafeDataReader<CEModelScenarioContents>(cmd, PopulateFromDataReader); 
			modelscenariocontents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return modelscenariocontents;
		}

		
		/// <summary>
		/// There is no paging, and NumItems is left as the collection's own default because no
		/// count parameter is sent.
		/// </summary>
		public virtual CEModelScenarioContents GetAll (int AuthUserID)
		{
			System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_GetAll");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEModelScenarioContents>(cmd, PopulateFromDataReader); 
		}
		 
		public virtual CEModelScenarioContents GetSearch (int AuthUserID,  string Keyword, int PageSize, int PageNum)
		{
			string parsedSearchUsers = CUtils.ParseSQLSearchText(Keyword);
			 
			System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_GetSearch");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedSearchUsers, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			CEModelScenarioContents modelscenariocontents = CDataCommon.ExecuteSafeDataReader<CEModelScenarioContents>(cmd, PopulateFromDataReader); 
			modelscenariocontents.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return modelscenariocontents;
		}

		/// <summary>
		/// Asks the procedure for at most TopNum matches. No count comes back, so NumItems is not
		/// set here.
		/// </summary>
		public virtual CEModelScenarioContents GetSearchTop (int AuthUserID,  string Keyword, int TopNum)
		{
			string parsedSearchUsers = CUtils.ParseSQLSearchText(Keyword);
			 
			System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ModelScenario_Content_GetSearchTop");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedSearchUsers, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEModelScenarioContents>(cmd, PopulateFromDataReader); 
		}

		

		public virtual CEModelScenarioContent PerformActionSingle(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			return null; 
		}

		/// <summary>
		/// Runs a caller-built query only when the action is a query action for this entity. Such
		/// an action is given this entity's select source, and its SQL text is run as a plain text
		/// command with the action's own parameters. Any other action gets an empty collection.
		/// </summary>
		public virtual CEModelScenarioContents PerformActionMultiple(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
			if (action is Welravia.Library.Entities.IQueryAction<CEModelScenarioContent>)
			{
				Welravia.Library.Entities.IQueryAction<CEModelScenarioContent> modelscenariocontentaction = (Welravia.Library.Entities.IQueryAction<CEModelScenarioContent>)action;
				// A throwaway entity supplies DBSelectFrom, so the SQL produced by ToSQL selects
				// from this entity's source and not whatever the action held before.
				modelscenariocontentaction.SelectFrom = new Base.Business.Entities.CEModelScenarioContent().DBSelectFrom;
				try
				{
					System.Data.SqlClient.SqlCommand cmd = CDataCommon.GetNewCommand(modelscenariocontentaction.ToSQL());
					cmd.CommandType = System.Data.CommandType.Text;

					// When the action asks to ignore user permission, the admin user's ID from
					// CDAUser is bound in place of the caller's ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", modelscenariocontentaction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
					// Each parameter is bound with the name, value and database type the action
					// supplies, so the names must match the placeholders in the generated SQL.
					foreach (Welravia.Library.Entities.CSQLParam param in modelscenariocontentaction.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CEModelScenarioContents modelscenariocontents = CDataCommon.ExecuteSafeDataReader<CEModelScenarioContents>(cmd, PopulateFromDataReader);
					// No total comes back from ad hoc SQL, so NumItems is set to the number of
					// rows actually read.
					modelscenariocontents.NumItems = modelscenariocontents.Count;
					return modelscenariocontents;
				}
				catch (Exception ex)
				{
					// A failed query is reported by e-mail together with the SQL text and is then
					// rethrown, so callers can tell a failure from a query that matched no rows.
					CUtils.SendEmail("sql-alerts@mail.example", "sql-alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + modelscenariocontentaction.ToSQL(), true);
					throw;
				}
			}
			// An action that is not a query action for this entity yields an empty
			// collection.
			return new CEModelScenarioContents(); ;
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
		/// With suppressRead false the mapper advances the reader itself, which suits a single-row
		/// result such as GetByPrimaryKey.
		/// </summary>
		public virtual CEModelScenarioContent PopulateSingleFromDataReader (CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEModelScenarioContent PopulateSingleFromDataReader (CSafeDataReader reader, bool suppressRead)
		{
			// When suppressRead is true, the caller has already called Read and the current row is
			// used as it is. Otherwise a failed Read means no row, and the method returns null.
			if (!suppressRead && !reader.Read())
				return null;

			// The Ext type is built and returned through the base entity type, so it carries the
			// extra joined name fields set at the end.
			CEModelScenarioContentExt modelscenariocontentext = new CEModelScenarioContentExt();
			// Direct casts require each column's stored type to match the property type exactly.
			modelscenariocontentext.ModelScenarioContentID = (int)reader["ModelScenario_Content_ID"];
			modelscenariocontentext.ModelContentTypeID = (int)reader["ModelContentType_ID"];
			modelscenariocontentext.ScenarioID = (int)reader["Scenario_ID"];
			modelscenariocontentext.Name = (string)reader["Name"];
			modelscenariocontentext.Content = (string)reader["Content"];
			modelscenariocontentext.DisplayOrder = (int)reader["Display_Order"];
			modelscenariocontentext.TransactionID = (int?)reader["Transaction_ID"];
			modelscenariocontentext.DateAdded = (DateTime?)reader["Date_Added"];
			modelscenariocontentext.DateModified = (DateTime?)reader["Date_Modified"];
			modelscenariocontentext.UpdatedBy = (int?)reader["Updated_By"];
			 // The two joined name columns go through Convert.ChangeType, so a non-string value is
			 // turned into its string form instead of failing a direct cast.
			 modelscenariocontentext.ModelContentTypeIDName = (string)Convert.ChangeType(reader["ModelContentType_ID_Name"], typeof(string));
			 modelscenariocontentext.ScenarioIDName = (string)Convert.ChangeType(reader["Scenario_ID_Name"], typeof(string));
			 
			return modelscenariocontentext;
		}

		public virtual CEModelScenarioContents PopulateFromDataReader (CSafeDataReader reader)
		{
			// When the reader reports zero records affected, an empty collection is returned
			// without calling Read.
			if (reader.RecordsAffected == 0)
				return new CEModelScenarioContents();

			CEModelScenarioContents modelscenariocontents = new CEModelScenarioContents();
			while (reader.Read())
			{
				// suppressRead must be true because the while condition has already advanced the
				// reader. With false, rows A, B, C would go like this: the loop reads A and the
				// mapper reads B, then the loop reads C and the mapper's Read fails. The
				// collection would end up as B and null.
				modelscenariocontents.Add(PopulateSingleFromDataReader(reader, true));
			}
			return modelscenariocontents;
		}
		
	}
}
