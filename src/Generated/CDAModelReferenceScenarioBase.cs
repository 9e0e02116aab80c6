/*
 * Maps CEModelReferenceScenario entities to and from SQL Server, mostly through stored procedures
 * named gsp_ModelReferenceScenario_*. Save and both Delete overloads run on a CConnectionTx taken
 * from GetConnectionTx, then commit, roll back on error, and close it. The read methods bind their
 * filters, hand the command to ExecuteSafeDataReader, and let PopulateFromDataReader or
 * PopulateSingleFromDataReader build entities from each row. Paged reads also copy an @NumItems
 * output value onto the returned collection. PerformActionMultiple instead runs SQL text built by
 * a query action object. Every method is virtual, so a subclass can replace any single step.
 */
namespace Base.Data.DataAccess.Generated 
{

	// Data Access class for ModelReferenceScenario
	public class CDAModelReferenceScenarioBase
	{

		/// <summary>
		/// Writes one entity through gsp_ModelReferenceScenario_Save and returns the same instance
		/// it was given, with ScenarioID and TransactionID overwritten from the procedure's output
		/// parameters. Date_Added, Date_Modified and Updated_By are not sent here. They are only
		/// read back by PopulateSingleFromDataReader.
		/// </summary>
		public virtual Base.Business.Entities.CEModelReferenceScenario Save(int AuthUserID, Base.Business.Entities.CEModelReferenceScenario ModelReferenceScenario, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			// The parameter is reassigned, so everything below (command creation, Commit,
			// Rollback, Close) works on the object GetConnectionTx returns for the cnnTx passed
			// in, which may be null.
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);
			try
			{
				System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_Save", cnnTx);
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				// InputOutput: the entity's current ScenarioID goes in, and whatever the procedure
				// leaves in @Scenario_ID is copied back onto the entity once the command has run.
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Scenario_ID", ModelReferenceScenario.ScenarioID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Name", ModelReferenceScenario.Name, System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Tag", ModelReferenceScenario.Tag, System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Is_Current", ModelReferenceScenario.IsCurrent, System.Data.SqlDbType.Bit));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Is_Default", ModelReferenceScenario.IsDefault, System.Data.SqlDbType.Bit));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Scenario_Binary_Text", ModelReferenceScenario.ScenarioBinaryText, System.Data.SqlDbType.NVarChar));
				// VersionNo is nullable on the entity (PopulateSingleFromDataReader casts
				// Version_No to int?), so a null here is bound as whatever CreateParameter makes
				// of null.
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Version_No", ModelReferenceScenario.VersionNo, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Model_ID", ModelReferenceScenario.ModelID, System.Data.SqlDbType.VarChar));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@User_ID", ModelReferenceScenario.UserID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Share_Type_ID", ModelReferenceScenario.ShareTypeID, System.Data.SqlDbType.SmallInt));
				// Also InputOutput, so the transaction ID the procedure returns replaces the
				// entity's value, just as @Scenario_ID does.
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Transaction_ID", ModelReferenceScenario.TransactionID, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
				Welravia.Web.Utils.CDataCommon.ExecuteNonQuery(cmd);
				// The output values are read only after ExecuteNonQuery, because they are filled
				// in by executing the command. 0 is the fallback passed to ForceInt. For example,
				// if the procedure sets @Scenario_ID to 42, the returned entity has ScenarioID 42.
				ModelReferenceScenario.ScenarioID = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@Scenario_ID"].Value, 0
);
				ModelReferenceScenario.TransactionID = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0
);
				// The commit comes after both outputs have been copied, so an exception while
				// reading them still reaches the Rollback below.
				cnnTx.Commit();
			}
			catch (System.Exception ex)
			{
				cnnTx.Rollback();
				// The exception is rethrown after the rollback, so the caller sees the failure.
				// The finally block still closes the connection either way.
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			// The entity is returned only after the finally block has closed the connection.
			return ModelReferenceScenario;
		}

		/// <summary>
		/// Deletes one row through gsp_ModelReferenceScenario_Delete. The row is identified by
		/// ScenarioID, and the entity's TransactionID is sent along with it.
		/// </summary>
		public virtual void Delete(int AuthUserID, Base.Business.Entities.CEModelReferenceScenario ModelReferenceScenario, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);			
			try
			{
				System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_Delete", cnnTx);
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
				// Here @Transaction_ID is input only, unlike in Save, so whatever the procedure
				// does with it is not copied back to the entity.
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Transaction_ID", ModelReferenceScenario.TransactionID, System.Data.SqlDbType.Int));
				cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Scenario_ID", ModelReferenceScenario.ScenarioID, System.Data.SqlDbType.Int));
				Welravia.Web.Utils.CDataCommon.ExecuteNonQuery(cmd);
				// Commit runs only when ExecuteNonQuery returned without throwing. Any failure
				// goes to the Rollback in the catch block.
				cnnTx.Commit();
			}
			catch (System.Exception ex)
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
		/// Deletes every entity in the collection on one connection object, with one delete command
		/// per item and a single commit at the end.
		/// </summary>
		public virtual void Delete(int AuthUserID, Base.Business.Entities.CEModelReferenceScenarios ModelReferenceScenarios, Welravia.Web.Utils.CConnectionTx cnnTx)
		{
			cnnTx = Welravia.Web.Utils.CConnectionTx.GetConnectionTx(cnnTx);			
			try
			{
				// A new command is built for each item instead of reusing one, so parameters from
				// one item never carry over to the next. With an empty collection no command runs
				// and only Commit and Close are called.
				foreach (Base.Business.Entities.CEModelReferenceScenario ModelReferenceScenario in ModelReferenceScenarios)
				{
					System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_Delete", cnnTx);
					cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Transaction_ID", ModelReferenceScenario.TransactionID, System.Data.SqlDbType.Int));
					cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Scenario_ID", ModelReferenceScenario.ScenarioID, System.Data.SqlDbType.Int));
					Welravia.Web.Utils.CDataCommon.ExecuteNonQuery(cmd);
				}
				// There is a single Commit after the loop. If the third of five deletes throws,
				// control jumps to the one Rollback, so the earlier deletes are handled by that
				// same rollback rather than each being committed on its own.
				cnnTx.Commit();
			}
			catch (System.Exception ex)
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
		/// Loads one scenario by its ID. When the procedure returns no row,
		/// PopulateSingleFromDataReader returns null, so callers must check for null.
		/// </summary>
		public virtual Base.Business.Entities.CEModelReferenceScenario GetByPrimaryKey(int AuthUserID, int Scenario_ID)
		{
			// This overload of GetNewCommand gets no cnnTx, so reads do not join a transaction
			// from Save or Delete.
			System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_GetByPrimaryKey");
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Scenario_ID", Scenario_ID, System.Data.SqlDbType.Int));
			return Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelReferenceScenario>(cmd, PopulateSingleFromDataReader);
		}

		public virtual Base.Business.Entities.CEModelReferenceScenarios GetByForeignKey(int AuthUserID, int User_ID, short Share_Type_ID, string ModelID, int IsCurrent, int IsDefault, string Tag, int IsFilterUserScenarios, int FilterUserID, int FilterShareTypeID, string Name, int FilterInvalidVersionNo, Base.Business.Entities.enColModelReferenceScenario SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_GetByForeignKey");
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Share_Type_ID", Share_Type_ID, System.Data.SqlDbType.SmallInt));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
			// IsCurrent and IsDefault are ints declared as Int here, unlike the Bit columns used
			// in Save, so they can carry values other than 0 and 1. What each value means is
			// decided by the procedure.
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@IsCurrent", IsCurrent, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@IsDefault", IsDefault, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Tag", Tag, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@IsFilterUserScenarios", IsFilterUserScenarios, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@FilterUserID", FilterUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@FilterShareTypeID", FilterShareTypeID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Name", Name, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@FilterInvalidVersionNo", FilterInvalidVersionNo, System.Data.SqlDbType.Int));
			// SortColumn is declared to the procedure as Int, so the enColModelReferenceScenario
			// member picks the sort column by its numeric value.
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			// @NumItems starts at 0 as InputOutput, so the procedure can write a count back into
			// it.
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			Base.Business.Entities.CEModelReferenceScenarios someModelReferenceScenarios = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelReferenceScenarios>(cmd, PopulateFromDataReader);
			// SqlClient fills output parameters only once the data reader is closed, so this read
			// relies on ExecuteSafeDataReader having finished with the reader. If the procedure
			// leaves it unset, the fallback 0 passed to ForceInt is used.
			someModelReferenceScenarios.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return someModelReferenceScenarios;
		}

		/// <summary>
		/// Same filters as GetByForeignKey plus a Keyword. The NumItems handling is identical, so
		/// the two methods should be kept in step when columns change.
		/// </summary>
		public virtual Base.Business.Entities.CEModelReferenceScenarios GetSearchByForeignKey(int AuthUserID, int User_ID, short Share_Type_ID, string ModelID, int IsCurrent, int IsDefault, string Tag, int IsFilterUserScenarios, int FilterUserID, int FilterShareTypeID, string Name, int FilterInvalidVersionNo, string Keyword, int PageSize, int PageNum, Base.Business.Entities.enColModelReferenceScenario SortColumn, bool SortAscending)
		{
			// The keyword passes through ParseSQLSearchText before binding, so the procedure
			// receives that function's output rather than the raw user text. The same holds in
			// GetSearch and GetSearchTop.
			string searchKeyword = Welravia.Web.Utils.CUtils.ParseSQLSearchText(Keyword);
			System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_GetSearchByForeignKey");
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@User_ID", User_ID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Share_Type_ID", Share_Type_ID, System.Data.SqlDbType.SmallInt));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@ModelID", ModelID, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@IsCurrent", IsCurrent, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@IsDefault", IsDefault, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Tag", Tag, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@IsFilterUserScenarios", IsFilterUserScenarios, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@FilterUserID", FilterUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@FilterShareTypeID", FilterShareTypeID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Name", Name, System.Data.SqlDbType.VarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@FilterInvalidVersionNo", FilterInvalidVersionNo, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			Base.Business.Entities.CEModelReferenceScenarios someModelReferenceScenarios = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelReferenceScenarios>(cmd, PopulateFromDataReader);
			// For example, with PageSize 10 and PageNum 2 the collection holds at most the rows
			// the procedure returned for that page, while NumItems reports whatever the procedure
			// wrote to @NumItems.
			someModelReferenceScenarios.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return someModelReferenceScenarios;
		}

		/// <summary>
		/// Reads every row the procedure returns for this user. NumItems is not set here, unlike in
		/// the paged reads.
		/// </summary>
		public virtual Base.Business.Entities.CEModelReferenceScenarios GetAll(int AuthUserID)
		{
			System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_GetAll");
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			return Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelReferenceScenarios>(cmd, PopulateFromDataReader);
		}

		public virtual Base.Business.Entities.CEModelReferenceScenarios GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string searchKeyword = Welravia.Web.Utils.CUtils.ParseSQLSearchText(Keyword);
			System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_GetSearch");
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			Base.Business.Entities.CEModelReferenceScenarios someModelReferenceScenarios = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelReferenceScenarios>(cmd, PopulateFromDataReader);
			someModelReferenceScenarios.NumItems = Welravia.Library.Utils.CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return someModelReferenceScenarios;
		}

		public virtual Base.Business.Entities.CEModelReferenceScenarios GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string searchKeyword = Welravia.Web.Utils.CUtils.ParseSQLSearchText(Keyword);
			System.Data.SqlClient.SqlCommand cmd = Welravia.Web.Utils.CDataCommon.GetNewCommand("gsp_ModelReferenceScenario_GetSearchTop");
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Keyword", searchKeyword, System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@TopNum", TopNum, System.Data.SqlDbType.Int));
			return Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelReferenceScenarios>(cmd, PopulateFromDataReader);
		}
		
        /// <summary>
        /// Returns null for every action it receives, so any caller must handle a null result.
        /// </summary>
        public virtual Base.Business.Entities.CEModelReferenceScenario PerformActionSingle(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
        {
			return null;
		}

		/// <summary>
		/// For a query action typed to CEModelReferenceScenario, this runs the action's generated
		/// SQL and returns the matching rows. Any other action gets an empty collection.
		/// </summary>
		public virtual Base.Business.Entities.CEModelReferenceScenarios PerformActionMultiple(int AuthUserID, Welravia.Library.Entities.IServiceAction action)
		{
		    if (action is Welravia.Library.Entities.IQueryAction<Base.Business.Entities.CEModelReferenceScenario>)
		    {
		        Welravia.Library.Entities.IQueryAction<Base.Business.Entities.CEModelReferenceScenario> querySearchAction = (Welravia.Library.Entities.IQueryAction<Base.Business.Entities.CEModelReferenceScenario>)action;
		        // SelectFrom must be set before ToSQL is called, because ToSQL builds the query
		        // around this entity's DBSelectFrom.
		        querySearchAction.SelectFrom = new Base.Business.Entities.CEModelReferenceScenario().DBSelectFrom;
		        try
		        {
		            // ToSQL is called again in the catch block, so the SQL text reported there is
		            // built from the same action state as the SQL that ran.
		            System.Data.SqlClient.SqlCommand dynSQL = Welravia.Web.Utils.CDataCommon.GetNewCommand(querySearchAction.ToSQL());
		            // The command text is SQL, not a procedure name, so the command type is
		            // changed to Text before it runs.
		            dynSQL.CommandType = System.Data.CommandType.Text;
		            // When IgnoreUserPermission is set, the ID from CDAUser.GetAdminUserID is
		            // bound in place of AuthUserID. The generated SQL can still refer to
		            // @Auth_User_ID either way.
		            dynSQL.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter("@Auth_User_ID", querySearchAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, System.Data.SqlDbType.Int));
		            // Each CSQLParam is added with its own name, value and DB type, so the
		            // parameter names used in the generated SQL must match these names exactly.
		            foreach (Welravia.Library.Entities.CSQLParam param in querySearchAction.Params)
		            {
		                dynSQL.Parameters.Add(Welravia.Web.Utils.CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
		            }
		            Base.Business.Entities.CEModelReferenceScenarios someModelReferenceScenarios = Welravia.Web.Utils.CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelReferenceScenarios>(dynSQL, PopulateFromDataReader);
		            // There is no paging output here, so NumItems is just the number of rows read.
		            // For example, 7 matching rows give NumItems 7.
		            someModelReferenceScenarios.NumItems = someModelReferenceScenarios.Count;
		            return someModelReferenceScenarios;
		        }
		        catch (System.Exception Ex)
		        {
		            // A failed query is reported by e-mail with the exception text and the SQL
		            // text, and then rethrown, so the caller sees an error instead of an empty
		            // collection.
		            Welravia.Web.Utils.CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", Ex.ToString() + "<br/><br/>" + querySearchAction.ToSQL(), true);
		            throw;
		        }
		    }
		    // Callers cannot tell a non-query action and a query with no matches apart: both
		    // return an empty collection.
		    return new Base.Business.Entities.CEModelReferenceScenarios();
		}
        /// <summary>
        /// Returns null for any action; the connection passed in is not used.
        /// </summary>
        public virtual Welravia.Library.Entities.CEntityBase PerformActionSingleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, Welravia.Web.Utils.CConnectionTx cnnTx)
		{			
			return null;
		}

		/// <summary>
		/// Returns null for any action; the connection passed in is not used.
		/// </summary>
		public virtual Welravia.Library.Entities.CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, Welravia.Library.Entities.IServiceAction action, Welravia.Web.Utils.CConnectionTx cnnTx)
		{			
			return null;
		}

		/// <summary>
		/// Reads the next row itself and returns null when there is none. This is the overload
		/// GetByPrimaryKey passes to ExecuteSafeDataReader.
		/// </summary>
		public virtual Base.Business.Entities.CEModelReferenceScenario PopulateSingleFromDataReader(Welravia.Web.Utils.CSafeDataReader reader)
		{

			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// suppressRead says whether the caller has already moved the reader onto the row.
		/// PopulateFromDataReader passes true because its loop has already called Read.
		/// </summary>
		public virtual Base.Business.Entities.CEModelReferenceScenario PopulateSingleFromDataReader(Welravia.Web.Utils.CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead)
			{
				if (!reader.Read())
				{
					return null;
				}
			}
			// A CEModelReferenceScenarioExt is built and returned as the base type. That subclass
			// is what carries the joined UserDisplayName and ShareTypeIDName values.
			Base.Business.Entities.CEModelReferenceScenarioExt aModelReferenceScenario = new Base.Business.Entities.CEModelReferenceScenarioExt();			
			// Columns are read by name, so every procedure whose rows pass through here must
			// return all of these column names, including Date_Added, Date_Modified, Updated_By
			// and the two display-name columns.
			aModelReferenceScenario.ScenarioID = (int)reader["Scenario_ID"];
			aModelReferenceScenario.Name = (string)reader["Name"];
			aModelReferenceScenario.Tag = (string)reader["Tag"];
			aModelReferenceScenario.IsCurrent = (bool)reader["Is_Current"];
			aModelReferenceScenario.IsDefault = (bool)reader["Is_Default"];
			aModelReferenceScenario.ScenarioBinaryText = (string)reader["Scenario_Binary_Text"];
			// Version_No, Transaction_ID, the two dates and Updated_By are cast to nullable types.
			// Scenario_ID, User_ID and Share_Type_ID are cast to plain types, so those three need
			// a value in every row.
			aModelReferenceScenario.VersionNo = (int?)reader["Version_No"];
			aModelReferenceScenario.ModelID = (string)reader["Model_ID"];
			aModelReferenceScenario.UserID = (int)reader["User_ID"];
			aModelReferenceScenario.ShareTypeID = (short)reader["Share_Type_ID"];
			aModelReferenceScenario.TransactionID = (int?)reader["Transaction_ID"];
			aModelReferenceScenario.DateAdded = (System.DateTime?)reader["Date_Added"];
			aModelReferenceScenario.DateModified = (System.DateTime?)reader["Date_Modified"];
			aModelReferenceScenario.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType is used for the two display-name columns, so a non-string value
			// such as a number is converted to text instead of failing a direct string cast.
			aModelReferenceScenario.UserDisplayName = (string)System.Convert.ChangeType(reader["User_DisplayName"], typeof(string));
			aModelReferenceScenario.ShareTypeIDName = (string)System.Convert.ChangeType(reader["Share_Type_ID_Name"], typeof(string));
			return aModelReferenceScenario;
		}

		public virtual Base.Business.Entities.CEModelReferenceScenarios PopulateFromDataReader(Welravia.Web.Utils.CSafeDataReader reader)
		{
			// When the reader reports zero RecordsAffected, an empty collection is returned
			// without reading any rows.
			if (reader.RecordsAffected == 0)
			{
				return new Base.Business.Entities.CEModelReferenceScenarios();
			}

			Base.Business.Entities.CEModelReferenceScenarios someModelReferenceScenarios=new Base.Business.Entities.CEModelReferenceScenarios();			
			// Each loop pass moves to the next row and builds one entity from it.
			while(reader.Read())
			{
				// true is passed because the loop has already advanced the reader. With false,
				// three rows would produce only two items: row 2, then a null from the failed
				// extra read after row 3.
				someModelReferenceScenarios.Add(PopulateSingleFromDataReader(reader, true));
			}
			
			return someModelReferenceScenarios;
		}
	}
}
