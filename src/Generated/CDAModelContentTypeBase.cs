/*
 * Data-access layer for model content type records, which calls stored procedures through shared
 * command helpers and maps result rows into entity objects. Save and both Delete overloads run
 * inside a connection transaction: they commit on success, roll back and rethrow on any exception,
 * and always close it. The read methods build a command without a transaction and hand a populate
 * delegate to the shared reader helper, which maps each row through PopulateSingleFromDataReader.
 * PerformActionMultiple runs caller-built SQL text for query actions targeting this entity.
 */
namespace Base.Data.DataAccess.Generated
{
    //Generated Class

    using System;
	using System.Data;
	using System.Data.SqlClient;

	using Base.Business.Entities;

	using Welravia.Web.Utils;
    using Welravia.Library;
    using Welravia.Library.Utils;
    using Welravia.Library.Entities;

    public class CDAModelContentTypeBase
    {
	
		#region Save
		
		/// <summary>
		/// Inserts or updates one record and writes the ID and transaction ID the procedure returns
		/// back onto the passed entity, which is also the object returned. If the procedure returns
		/// no usable value, 0 is the fallback passed to ForceInt, so an unusable ID comes back as
		/// 0.
		/// </summary>
		public virtual Base.Business.Entities.CEModelContentType Save(int AuthUserID, Base.Business.Entities.CEModelContentType ModelContentType, CConnectionTx cnnTx) 
		{
			// The connection object returned here replaces the argument, and it is the one that
			// Commit, Rollback and Close act on below.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				const string sprocName = "gsp_ModelContentType_Save";
                SqlCommand cmd = CDataCommon.GetNewCommand(sprocName, cnnTx);
									
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				// InputOutput lets the procedure both read the current ID and return the ID it
				// assigned.
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelContentType_ID", ModelContentType.ModelContentTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ModelContentType.Name, SqlDbType.VarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelContentType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                
                CDataCommon.ExecuteNonQuery(cmd);

                // Output parameter values are read only after ExecuteNonQuery has run, so these
                // reads must stay after that call.
                ModelContentType.ModelContentTypeID = CLibraryUtils.ForceInt(cmd.Parameters["@ModelContentType_ID"].Value, 0);
                ModelContentType.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
				// The commit happens only after both output values are copied, so a failure while
				// reading them still leads to a rollback.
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

            return ModelContentType;
        }
		
		#endregion

		#region Delete
		
		/// <summary>
		/// Deletes one record, passing its transaction ID along with its primary key so the
		/// procedure gets both values.
		/// </summary>
		public virtual void Delete(int AuthUserID, Base.Business.Entities.CEModelContentType ModelContentType, CConnectionTx cnnTx) 
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				const string sprocName = "gsp_ModelContentType_Delete";
                SqlCommand cmd = CDataCommon.GetNewCommand(sprocName, cnnTx);
				
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelContentType.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelContentType_ID", ModelContentType.ModelContentTypeID, SqlDbType.Int));										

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
		/// Deletes every entity in the collection within one transaction, with one procedure call
		/// per entity. If any call throws, the rollback covers the whole batch. An empty collection
		/// runs no procedure and then commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, Base.Business.Entities.CEModelContentTypes ModelContentTypes, CConnectionTx cnnTx) 
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
			
			try
			{
				foreach(var ModelContentType in ModelContentTypes)
				{
					const string sprocName = "gsp_ModelContentType_Delete";
					// A new command is built for each entity so parameters from the previous
					// iteration are not reused.
					SqlCommand cmd = CDataCommon.GetNewCommand(sprocName, cnnTx);
					
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelContentType.TransactionID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelContentType_ID", ModelContentType.ModelContentTypeID, SqlDbType.Int));										
					
					CDataCommon.ExecuteNonQuery(cmd);
				}
				// The commit runs once, after the loop, so partial deletes are never committed on
				// their own.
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
		
		#region Get
		
		/// <summary>
		/// Fetches one record by ID with no transaction. When the reader has no row,
		/// PopulateSingleFromDataReader returns null, so a missing ID yields null rather than an
		/// exception.
		/// </summary>
		public virtual Base.Business.Entities.CEModelContentType GetByPrimaryKey(int AuthUserID, int ModelContentType_ID)
		{
            SqlCommand cmd = null;			
				
				const string sprocName = "gsp_ModelContentType_GetByPrimaryKey";
				cmd = CDataCommon.GetNewCommand(sprocName);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@ModelContentType_ID", ModelContentType_ID, SqlDbType.Int));

            return CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelContentType>(cmd, PopulateSingleFromDataReader);
		}
		
				
		public virtual Base.Business.Entities.CEModelContentTypes GetByForeignKey(int AuthUserID, Base.Business.Entities.enColModelContentType SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			const string sprocName = "gsp_ModelContentType_GetByForeignKey";
			SqlCommand cmd = CDataCommon.GetNewCommand(sprocName);


			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			// @NumItems starts at 0 and is filled by the procedure with the total match count,
			// which can exceed PageSize.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			

            Base.Business.Entities.CEModelContentTypes ModelContentTypes;			
            ModelContentTypes = CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelContentTypes>(cmd, PopulateFromDataReader);
            // In ADO.NET, output parameters become readable only once the data reader is closed,
            // so this line must come after ExecuteSafeDataReader. A missing value becomes 0.
            ModelContentTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			
			return ModelContentTypes;
		}
		
		/// <summary>
		/// Combines keyword search with paging and sorting. The keyword passes through
		/// ParseSQLSearchText before it is bound as a parameter.
		/// </summary>
		public virtual Base.Business.Entities.CEModelContentTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, Base.Business.Entities.enColModelContentType SortColumn, bool SortAscending)
		{
			var cleanKeyword = CUtils.ParseSQLSearchText(Keyword);

			const string sprocName = "gsp_ModelContentType_GetSearchByForeignKey";

			SqlCommand cmd = CDataCommon.GetNewCommand(sprocName);

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", cleanKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			Base.Business.Entities.CEModelContentTypes ModelContentTypes;			
            ModelContentTypes = CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelContentTypes>(cmd, PopulateFromDataReader);
            ModelContentTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
				
			return ModelContentTypes;
		}


		/// <summary>
		/// Returns all records visible to the user, with no paging. NumItems is not set here.
		/// </summary>
		public virtual Base.Business.Entities.CEModelContentTypes GetAll(int AuthUserID)
		{							
			// Get the records
           const string sprocName = "gsp_ModelContentType_GetAll";
           SqlCommand cmd = CDataCommon.GetNewCommand(sprocName);
           		
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelContentTypes>(cmd, PopulateFromDataReader);
		}
        

		public virtual Base.Business.Entities.CEModelContentTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			var cleanKeyword = CUtils.ParseSQLSearchText(Keyword);

			const string sprocName = "gsp_ModelContentType_GetSearch";

			SqlCommand cmd = CDataCommon.GetNewCommand(sprocName);

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", cleanKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			

            Base.Business.Entities.CEModelContentTypes ModelContentTypes;			
            ModelContentTypes = CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelContentTypes>(cmd, PopulateFromDataReader);
            ModelContentTypes.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
				
			return ModelContentTypes;
		}
		
		/// <summary>
		/// Returns at most TopNum matches and has no count parameter, so NumItems is left unset on
		/// the result.
		/// </summary>
		public virtual Base.Business.Entities.CEModelContentTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			var cleanKeyword = CUtils.ParseSQLSearchText(Keyword);

			const string sprocName = "gsp_ModelContentType_GetSearchTop";

			SqlCommand cmd = CDataCommon.GetNewCommand(sprocName);

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", cleanKeyword, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
				

			Base.Business.Entities.CEModelContentTypes ModelContentTypes;			
            ModelContentTypes = CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelContentTypes>(cmd, PopulateFromDataReader);
            return ModelContentTypes;
		}
		
		#endregion
        
        // action handling
        public virtual Base.Business.Entities.CEModelContentType PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            // Returns null for any action.
            var toReturn = (Base.Business.Entities.CEModelContentType)null;
			return toReturn;
        }

        /// <summary>
        /// Handles only query actions typed for this entity. Any other action gets an empty
        /// collection, not null.
        /// </summary>
        public virtual Base.Business.Entities.CEModelContentTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<Base.Business.Entities.CEModelContentType>)
            {
                var queryAction = (IQueryAction<Base.Business.Entities.CEModelContentType>)action;
                // SelectFrom has to be set before ToSQL is called, because the generated text is
                // built from this entity's select clause.
                queryAction.SelectFrom = (new Base.Business.Entities.CEModelContentType()).DBSelectFrom;

                try
                {
                    var cmd = CDataCommon.GetNewCommand(queryAction.ToSQL());
                    // The command holds raw SQL text rather than a procedure name, so the command
                    // type is switched to Text.
                    cmd.CommandType = CommandType.Text;

                    // When the action sets IgnoreUserPermission, the admin user ID is bound in
                    // place of the caller's ID, and the query then runs under that identity.
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", queryAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
                    foreach (var param in queryAction.Params) {
                        cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }

                    var toReturn = CDataCommon.ExecuteSafeDataReader<Base.Business.Entities.CEModelContentTypes>(cmd, PopulateFromDataReader);
                    // No separate total query runs here, so NumItems is just the number of rows
                    // returned, for example 25 rows gives NumItems 25.
                    toReturn.NumItems = toReturn.Count;
                    return toReturn;
                }
                catch (Exception e) {
                    // The report email goes out first, then the exception is passed on to the
                    // caller. The report includes the generated SQL text.
                    CUtils.SendEmail("sqlerrors@company.example", "sqlerrors@company.example", "", "Dynamic SQL Error", e.ToString() + "<br/><br/>" + queryAction.ToSQL());
                    // A bare throw rethrows the exception after the report is sent.
                    throw;
                }
            }
			return new Base.Business.Entities.CEModelContentTypes();
        }

        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Returns null for any action and leaves the connection unused.
            var toReturn = (CEntityBase)null;
			return toReturn;
        }
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            // Returns null for any action and leaves the connection unused.
            var toReturn = (CEntityArrayReturn)null;
			return toReturn;
        }
        
		#region Populate
		
		/// <summary>
		/// Used as the delegate for single-row reads. It advances the reader itself, so it maps
		/// only the first row.
		/// </summary>
		public virtual Base.Business.Entities.CEModelContentType PopulateSingleFromDataReader(CSafeDataReader reader)
		{
            return PopulateSingleFromDataReader(reader, false);
        }


        /// <summary>
        /// Maps the current row into an entity. Pass suppressRead true when the caller has already
        /// advanced the reader, which PopulateFromDataReader does. The columns read must all be
        /// present in the result set, or the indexer lookups fail.
        /// </summary>
        public virtual Base.Business.Entities.CEModelContentType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {

            if (!suppressRead) {
                if (!reader.Read()) {
                    return null;
                }
            }

            // The object created is the Ext subtype, returned under the base entity type.
            var extToReturn = new Base.Business.Entities.CEModelContentTypeExt();
            extToReturn.ModelContentTypeID = (int)reader["ModelContentType_ID"];
            extToReturn.ModelContentTypeID = (int)reader["ModelContentType_ID"];
            extToReturn.Name = (string)reader["Name"];
            // The nullable casts are for the columns that may be empty. ID and Name are cast to
            // non-nullable types.
            extToReturn.TransactionID = (Nullable<int>)reader["Transaction_ID"];
            extToReturn.DateAdded = (Nullable<DateTime>)reader["Date_Added"];
            extToReturn.DateModified = (Nullable<DateTime>)reader["Date_Modified"];
            extToReturn.UpdatedBy = (Nullable<int>)reader["Updated_By"];

            return extToReturn;
        }

        /// <summary>
        /// Builds a collection from every row. When RecordsAffected is 0, it returns an empty
        /// collection without reading.
        /// </summary>
        public virtual Base.Business.Entities.CEModelContentTypes PopulateFromDataReader(CSafeDataReader reader)
        {
            if (reader.RecordsAffected == 0) {
                return new Base.Business.Entities.CEModelContentTypes();
            }

            var toReturn = new Base.Business.Entities.CEModelContentTypes();

            while (reader.Read()) {
                // Read has already advanced to this row, so suppressRead is true. Otherwise each
                // pass would skip a row, and a 4-row result would yield only 2 entities.
                toReturn.Add(PopulateSingleFromDataReader(reader, true));
            }

            return toReturn;
        }
		#endregion	
    }
}
