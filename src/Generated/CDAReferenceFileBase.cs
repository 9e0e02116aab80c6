/*
 * Moves reference-file records between entity objects and stored procedures on SQL Server. Save
 * and both Delete overloads run on a CConnectionTx from GetConnectionTx: they commit on success,
 * roll back and rethrow on failure, and close in a finally block. Each read builds a command,
 * binds its parameters and passes it to ExecuteSafeDataReader with one of the data-mapper methods,
 * which turn rows into CEReferenceFileExt objects inside a CEReferenceFiles collection. The paged
 * queries read a total count back through an InputOutput @NumItems parameter once the reader has
 * finished. PerformActionMultiple instead runs SQL text produced by a query action object.
 */
#pragma warning disable 1591

namespace Base.Data.DataAccess.Generated
{
    #region using directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

    #endregion

    /// <summary>
    /// Summary description for CDAReferenceFileBase.
    /// </summary>
    public partial class CDAReferenceFileBase
    {

        #region Commands

        #region Save

        /// <summary>
        /// Saves the CEReferenceFile
        /// </summary>
        public virtual CEReferenceFile Save(int AuthUserID, CEReferenceFile ReferenceFile, CConnectionTx cnnTx)
        {
            // The argument is replaced by whatever GetConnectionTx returns, and that returned
            // object is the one this method commits, rolls back and closes.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_Save", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", ReferenceFile.StatementID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", ReferenceFile.FileID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ReferenceFile.Name, SqlDbType.NVarChar));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", ReferenceFile.DisplayOrder, SqlDbType.Int));
                // The procedure can write back to this InputOutput parameter, and the result is
                // copied onto the entity after execution.
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ReferenceFile.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

                CDataCommon.ExecuteNonQuery(cmd);
                // In ADO.NET, output parameter values can be read only after the command has run,
                // so this must come after ExecuteNonQuery. The value goes through ForceInt with 0
                // as its second argument, and the same entity instance, now updated, is returned.
                ReferenceFile.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

                // Commit happens before the return, so the caller gets the entity back only after
                // the write has been committed.
                cnnTx.Commit();
                return ReferenceFile;
            }
            catch (Exception ex)
            {
                // The rollback undoes the procedure's work on this connection before the exception
                // reaches the caller.
                cnnTx.Rollback();
                throw ex;
            }
            finally
            {
                // Runs after commit and after rollback alike, so the connection is closed on every
                // path out of the method.
                cnnTx.Close();
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Deletes the CEReferenceFile
        /// </summary>
        public virtual void Delete(int AuthUserID, CEReferenceFile ReferenceFile, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // The row is identified by Statement_ID and File_ID. Transaction_ID is sent as a
                // plain input and is not read back.
                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_Delete", cnnTx);

                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ReferenceFile.TransactionID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", ReferenceFile.StatementID, SqlDbType.Int));
                cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", ReferenceFile.FileID, SqlDbType.Int));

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
        /// Deletes CEReferenceFiles
        /// </summary>
        public virtual void Delete(int AuthUserID, CEReferenceFiles ReferenceFiles, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

            try
            {
                // All deletes share one transaction. If the third of five deletes throws, the
                // rollback also undoes the first two, so a batch is removed in full or not at all.
                // An empty collection skips the loop and still commits.
                foreach (CEReferenceFile ReferenceFile in ReferenceFiles)
                {
                    // A new command is built for each item, so parameters from one item never
                    // carry over to the next.
                    SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_Delete", cnnTx);

                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ReferenceFile.TransactionID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", ReferenceFile.StatementID, SqlDbType.Int));
                    cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", ReferenceFile.FileID, SqlDbType.Int));

                    CDataCommon.ExecuteNonQuery(cmd);
                }
                // The commit runs only once every item has been deleted without an exception.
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
        #endregion


        #region Query

        #region CDAReferenceFileBase.GetByPrimaryKey
        /// <summary>
		///		Standard query by PK
		/// </summary>
        public virtual CEReferenceFile GetByPrimaryKey(int AuthUserID, int Statement_ID, int File_ID)
        {
            // No transaction is passed, so this read does not take part in any caller's
            // transaction.
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_GetByPrimaryKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));

            // The single-row mapper reads only the first row, and it returns null when the reader
            // yields no row.
            return CDataCommon.ExecuteSafeDataReader<CEReferenceFile>(cmd, PopulateSingleFromDataReader);
        }
        #endregion

        #region CDAReferenceFileBase.GetByForeignKey
        /// <summary>
        ///		Standard query for all items of a particular primary key
		///		Can sort and perform paging functions
		/// </summary>
        public virtual CEReferenceFiles GetByForeignKey(int AuthUserID, int Statement_ID, int File_ID, int ValueMessageID, enColReferenceFile SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_GetByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));


			// In case of Multilingual Support DB/DA level functions needs to be overriden and ValueMessageID needs to be pass to the data base function.
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@ValueMessageID", ValueMessageID, SqlDbType.Int ) );
			// The sort column is an enum, yet it is bound as SqlDbType.Int.
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@SortColumn", SortColumn, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@SortAscending", SortAscending, SqlDbType.Bit ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageSize", PageSize, SqlDbType.Int ) );
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@PageNum", PageNum, SqlDbType.Int ) );
			// @NumItems is seeded with 0 and read back after the reader has been consumed. This
			// lets the procedure report a total count that can be larger than the one page of rows
			// it returns.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));


			// Rows are mapped through PopulateFromDataReader, which advances the reader itself and
			// calls the single-row mapper with suppressRead set.
			CEReferenceFiles ReferenceFiles = CDataCommon.ExecuteSafeDataReader<CEReferenceFiles>( cmd, PopulateFromDataReader );

			// The count is assigned only after ExecuteSafeDataReader returns, because an output
			// parameter is filled in only once the reader is done.
			ReferenceFiles.NumItems = CLibraryUtils.ForceInt( cmd.Parameters["@NumItems"].Value, 0 );
			return ReferenceFiles;

        }
        #endregion

        #region CDAReferenceFileBase.GetSearchByForeignKey
        /// <summary>
        ///		Standard search function for all items of a particular primary key
        /// </summary>
		public virtual CEReferenceFiles GetSearchByForeignKey(int AuthUserID, int Statement_ID, int File_ID, int ValueMessageID, string Keyword, int PageSize, int PageNum, enColReferenceFile SortColumn, bool SortAscending)
        {
            // The procedure receives the text as transformed by ParseSQLSearchText, not the raw
            // keyword.
            Keyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_GetSearchByForeignKey");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Statement_ID", Statement_ID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@File_ID", File_ID, SqlDbType.Int));

			// In case of Multilingual Support DB/DA level functions needs to be overriden and ValueMessageID needs to be pass to the data base function.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@ValueMessageID", ValueMessageID, SqlDbType.Int));
			// The parameter order differs from GetByForeignKey, but each value is added under an
			// explicit name.
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add( CDataCommon.CreateParameter( "@SortColumn", SortColumn, SqlDbType.Int ) );
            cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
 			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));


			CEReferenceFiles ReferenceFiles = CDataCommon.ExecuteSafeDataReader<CEReferenceFiles>( cmd, PopulateFromDataReader );

			ReferenceFiles.NumItems = CLibraryUtils.ForceInt( cmd.Parameters["@NumItems"].Value, 0 );
			return ReferenceFiles;

        }
        #endregion

        #region GetAll

		/// <summary>
		/// Takes no paging or sort input, and NumItems is left untouched on the returned
		/// collection.
		/// </summary>
		public virtual CEReferenceFiles GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_GetAll");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEReferenceFiles>(cmd, PopulateFromDataReader);
		}
 
        #endregion
        #region CDAReferenceFileBase.GetSearch
        /// <summary>
        ///		Standard search query with paging
        /// </summary>
        public virtual CEReferenceFiles GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_GetSearch");

            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
 			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEReferenceFiles ReferenceFiles = CDataCommon.ExecuteSafeDataReader<CEReferenceFiles>( cmd, PopulateFromDataReader );

			// As in the other paged queries, the total comes from the @NumItems output, not from
			// the number of rows on this page.
			ReferenceFiles.NumItems = CLibraryUtils.ForceInt( cmd.Parameters["@NumItems"].Value, 0 );
			return ReferenceFiles;
        }
        #endregion
        #region GetSearchTop

        /// <summary>
        ///		Standard search query with TOP number functionality 
        /// </summary>
        public virtual CEReferenceFiles GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);

            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Reference_File_GetSearchTop");

            
cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
 

			// Only up to TopNum rows are requested, and no @NumItems output is requested, so
			// NumItems is not set here.
			return CDataCommon.ExecuteSafeDataReader<CEReferenceFiles>( cmd, PopulateFromDataReader );
        }
 
        #endregion

        #region CDAReferenceFileBase.PerformActionSingle
        public virtual CEReferenceFile PerformActionSingle(int AuthUserID, IServiceAction action) {
        	return null;
        }
        #endregion
		#region PerformActionMultiple
		/// <summary>
		///	Core function of dynamic query.
		///	Performs a multiple entity query based upon aggregate object, and returns an array of CEReferenceFile
		/// </summary>
		public virtual CEReferenceFiles PerformActionMultiple(int AuthUserID, IServiceAction action) {
			// Any action that is not an IQueryAction of CEReferenceFile skips the query entirely.
			if (action is IQueryAction<CEReferenceFile>) {
				IQueryAction<CEReferenceFile> qry = (IQueryAction<CEReferenceFile>)action;

				// This is set before ToSQL is called, so whatever ToSQL builds sees this entity's
				// DBSelectFrom value.
				qry.SelectFrom   = new CEReferenceFile().DBSelectFrom;

				try
				{
					// The command text is the SQL produced by the query object, not a procedure
					// name.
					SqlCommand cmd = CDataCommon.GetNewCommand(qry.ToSQL());
					// CommandType.Text makes ADO.NET execute the string as SQL rather than look up
					// a stored procedure by that name.
					cmd.CommandType = CommandType.Text;

					// When the query sets IgnoreUserPermission, the admin user ID from CDAUser is
					// bound in place of the caller's ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (qry.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));

					// Each CSQLParam is bound with its own name, value and database type, so the
					// generated SQL can reference these values as parameters.
					foreach(CSQLParam param in qry.Params)
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));


					CEReferenceFiles ReferenceFiles = CDataCommon.ExecuteSafeDataReader<CEReferenceFiles>( cmd, PopulateFromDataReader );

					// A dynamic query has no count output, so NumItems equals the number of rows
					// returned. For example, 12 rows give NumItems = 12, even if the query applied
					// a limit.
					ReferenceFiles.NumItems = ReferenceFiles.Count;
					return ReferenceFiles;
				}
				catch(Exception ex)
				{
					// A failure is mailed with the exception text and the generated SQL, and the
					// exception is then rethrown.
					CUtils.SendEmail("dev-alerts@mail.example","dev-alerts@mail.example","","Dynamic SQL Error",ex.ToString()+"<br/><br/>"+qry.ToSQL(), true,null,"");
					// A bare throw rethrows the same exception after the mail step, keeping its
					// original stack trace.
					throw;
				}
			} 

			// Reached when the action is not an IQueryAction of CEReferenceFile, so the caller
			// gets an empty collection.
			return new CEReferenceFiles();
		}
		#endregion


        #region CDAReferenceFileBase.PerformActionSingleCustom
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
        	return null;
        }
        #endregion

        #region CDAReferenceFileBase.PerformActionMultipleCustom
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx) {
        	return null;
        }
        #endregion

        #endregion
        #region Datamapper
        
        /// <summary>
        /// For single-row queries: passing false makes the mapper call Read itself before mapping.
        /// </summary>
        public virtual CEReferenceFile PopulateSingleFromDataReader(CSafeDataReader reader) {
			return PopulateSingleFromDataReader(reader, false);
            
        }

		/// <summary>
		/// Pass suppressRead as true only when the caller has already moved the reader onto a row.
		/// PopulateFromDataReader does this inside its Read loop. Passing false there would call
		/// Read a second time per row, so every other row would be skipped.
		/// </summary>
		public virtual CEReferenceFile PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead) {
			if (!suppressRead && !reader.Read())
                return null;

            // A CEReferenceFileExt is created, and callers receive it typed as CEReferenceFile.
            CEReferenceFileExt ReferenceFile = new CEReferenceFileExt();
			// These direct casts throw if a column's value is not of the cast type, so the result
			// set must supply each of these columns with matching types.
			ReferenceFile.StatementID = (int)reader["Statement_ID"];
			ReferenceFile.FileID = (int)reader["File_ID"];
			ReferenceFile.StatementID = (int)reader["Statement_ID"];
			ReferenceFile.FileID = (int)reader["File_ID"];
			ReferenceFile.Name = (string)reader["Name"];
			ReferenceFile.DisplayOrder = (int)reader["Display_Order"];
			// Transaction_ID, Date_Added, Date_Modified and Updated_By are cast to nullable types,
			// unlike the key, name and order columns above.
			ReferenceFile.TransactionID = (int?)reader["Transaction_ID"];
			ReferenceFile.DateAdded = (DateTime?)reader["Date_Added"];
			ReferenceFile.DateModified = (DateTime?)reader["Date_Modified"];
			ReferenceFile.UpdatedBy = (int?)reader["Updated_By"];
			// Convert.ChangeType turns non-string values, such as a numeric ID, into their string
			// form before they are stored as display names.
			ReferenceFile.StatementIDName = (string)Convert.ChangeType(reader["Statement_ID_Name"], typeof(string));
			ReferenceFile.FileIDName = (string)Convert.ChangeType(reader["File_ID_Name"], typeof(string));

            return ReferenceFile;
        }
        
		public virtual CEReferenceFiles PopulateFromDataReader(CSafeDataReader reader) {
			// When the reader reports zero records affected, an empty collection is returned and
			// no row is read.
			if(reader.RecordsAffected == 0)
				return new CEReferenceFiles();

            CEReferenceFiles ReferenceFiles = new CEReferenceFiles();

            // Each Read moves onto the next row before that row is mapped. An empty result leaves
            // the collection empty rather than null.
            while (reader.Read())
				ReferenceFiles.Add(PopulateSingleFromDataReader(reader, true));
            
            return ReferenceFiles;
        }

        #endregion

    }
}

#pragma warning restore 1591
