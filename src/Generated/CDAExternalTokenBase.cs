/*
 * Moves external-token records between entity objects and SQL Server stored procedures. Save and
 * both Delete overloads take a CConnectionTx and swap in the result of
 * CConnectionTx.GetConnectionTx. On any exception they roll back and rethrow, they close the
 * connection in finally, and they commit only when every command succeeds. Reads take no
 * transaction: each builds a command and passes it to CDataCommon.ExecuteSafeDataReader, with a
 * populate method as the mapper, and the paged queries then copy the @NumItems output into the
 * returned list. PerformActionMultiple runs SQL text built by an IQueryAction instead of a named
 * procedure.
 */
namespace Base.Data.DataAccess.Generated
{
   #region Using Directives

   using System;
   using System.Data;
   using System.Data.SqlClient;

   using Welravia.Library.Entities;
   using Welravia.Library.Utils;

   using Welravia.Web.Utils;

   using Base.Data.DataAccess;
   using Base.Business.Entities;
   using Base.Business.Entities.Generated;

   #endregion

   /// <summary>
   /// Every public method is virtual, so a subclass can replace any single query, write or row
   /// mapping while keeping the rest.
   /// </summary>
   public class CDAExternalTokenBase
   {
      #region Methods

      /// <summary>
      /// Token_ID and Transaction_ID are sent as InputOutput, so the procedure can assign them.
      /// Both are copied back into the same instance that was passed in, and that instance is
      /// returned rather than a new one.
      /// </summary>
      public virtual CEExternalToken Save(Int32 AuthUserID, CEExternalToken ExternalToken, CConnectionTx cnnTx)
      {
         // The resolved transaction overwrites the argument, so the commit, rollback and close
         // below all act on what GetConnectionTx returned.
         cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

         try
         {
			 SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_Save", cnnTx);
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", ExternalToken.TokenID, SqlDbType.Int, ParameterDirection.InputOutput));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ExternalToken.Name, SqlDbType.NVarChar));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@TokenType_ID", ExternalToken.TokenTypeID, SqlDbType.Int));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", ExternalToken.DisplayName, SqlDbType.NVarChar));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", ExternalToken.Description, SqlDbType.NVarChar));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_JSON", ExternalToken.ContentJSON, SqlDbType.NVarChar));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Content_Text", ExternalToken.ContentText, SqlDbType.NVarChar));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalToken.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
			 CDataCommon.ExecuteNonQuery(cmd);
			 // Output values are read only after ExecuteNonQuery completes. The 0 given to
			 // ForceInt is the fallback for the output value.
			 ExternalToken.TokenID = CLibraryUtils.ForceInt(cmd.Parameters["@Token_ID"].Value, 0);
			 ExternalToken.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);
			 // The commit comes after both outputs are copied. If the procedure throws, the entity
			 // keeps its old IDs and the catch block rolls back.
			 cnnTx.Commit();
         }
         catch (Exception exc)
         {
            // Rollback runs before the rethrow, and the finally block still closes the connection
            // on both paths.
            cnnTx.Rollback();
            throw exc;
         }
         finally
         {
            cnnTx.Close();
         }

         return ExternalToken;
      }

      /// <summary>
      /// Both the token ID and its transaction ID go to the procedure, so a caller must pass an
      /// entity with both populated, not just the key.
      /// </summary>
      public virtual void Delete(Int32 AuthUserID, CEExternalToken ExternalToken, CConnectionTx cnnTx)
      {
         cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

         try
         {
			 SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_Delete", cnnTx);
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			 // Unlike Save, Transaction_ID is input only here, so nothing is read back after the
			 // delete.
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalToken.TransactionID, SqlDbType.Int));
			 cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", ExternalToken.TokenID, SqlDbType.Int));
			 CDataCommon.ExecuteNonQuery(cmd);
			 cnnTx.Commit();
         }
         catch (Exception exc)
         {
            cnnTx.Rollback();
            throw exc;
         }
         finally
         {
            cnnTx.Close();
         }
      }

      /// <summary>
      /// All deletes share one transaction, and Commit is issued once after the loop. A failure on
      /// any token goes to Rollback before anything is committed. An empty collection runs no
      /// command but still commits and closes.
      /// </summary>
      public virtual void Delete(Int32 AuthUserID, CEExternalTokens ExternalTokens, CConnectionTx cnnTx)
      {
         cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

         try
         {
            foreach (CEExternalToken ExternalToken in ExternalTokens)
            {
				// A new command is built for each token rather than reusing one with changed
				// values.
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_Delete", cnnTx);
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalToken.TransactionID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", ExternalToken.TokenID, SqlDbType.Int));
				CDataCommon.ExecuteNonQuery(cmd);
            }
            cnnTx.Commit();
         }
         catch (Exception exc)
         {
            cnnTx.Rollback();
            throw exc;
         }
         finally
         {
            cnnTx.Close();
         }
      }

      /// <summary>
      /// No transaction is involved. The single-row mapper reads at most one row and returns null
      /// when the procedure returns no row.
      /// </summary>
      public virtual CEExternalToken GetByPrimaryKey(Int32 AuthUserID, Int32 Token_ID)
      {
		  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_GetByPrimaryKey");
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Token_ID", Token_ID, SqlDbType.Int));
		  return CDataCommon.ExecuteSafeDataReader(cmd, PopulateSingleFromDataReader);
      }

      public virtual CEExternalTokens GetByForeignKey(Int32 AuthUserID, Int32 TokenType_ID, String Name, String SearchCriteria, Base.Business.Entities.enColExternalToken SortColumn, Boolean SortAscending, Int32 PageSize, Int32 PageNum)
      {
		  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_GetByForeignKey");
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@TokenType_ID", TokenType_ID, SqlDbType.Int));
		  // Name and SearchCriteria are bound as VarChar here, while Save writes Name as NVarChar.
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, SqlDbType.VarChar));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchCriteria", SearchCriteria, SqlDbType.VarChar));
		  // The sort column enum is sent as its integer value.
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
		  CEExternalTokens ExternalTokens = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		  ExternalTokens.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
		  return ExternalTokens;
      }

      public virtual CEExternalTokens GetSearchByForeignKey(Int32 AuthUserID, Int32 TokenType_ID, String Name, String SearchCriteria, String Keyword, Int32 PageSize, Int32 PageNum, Base.Business.Entities.enColExternalToken SortColumn, Boolean SortAscending)
      {
		  // The keyword goes through ParseSQLSearchText before binding, so the procedure receives
		  // the converted text and not the raw input.
		  Keyword = CUtils.ParseSQLSearchText(Keyword);
		  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_GetSearchByForeignKey");
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@TokenType_ID", TokenType_ID, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Name, SqlDbType.VarChar));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@SearchCriteria", SearchCriteria, SqlDbType.VarChar));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
		  // The list holds one page of rows, while NumItems holds the count returned by the
		  // procedure, so with PageSize 20 a list of 20 may carry a NumItems of 300.
		  CEExternalTokens ExternalTokens = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		  ExternalTokens.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
		  return ExternalTokens;
      }

      /// <summary>
      /// No paging parameters are sent, so NumItems on the result is left unset.
      /// </summary>
      public virtual CEExternalTokens GetAll(Int32 AuthUserID)
      {
		  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_GetAll");
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
		  return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      }

      public virtual CEExternalTokens GetSearch(Int32 AuthUserID, String Keyword, Int32 PageSize, Int32 PageNum)
      {
		  Keyword = CUtils.ParseSQLSearchText(Keyword);
		  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_GetSearch");
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
		  CEExternalTokens ExternalTokens = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
		  ExternalTokens.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
		  return ExternalTokens;
      }

      /// <summary>
      /// TopNum limits the rows at the procedure. Like GetAll, this result has no NumItems
      /// assignment.
      /// </summary>
      public virtual CEExternalTokens GetSearchTop(Int32 AuthUserID, String Keyword, Int32 TopNum)
      {
		  Keyword = CUtils.ParseSQLSearchText(Keyword);
		  SqlCommand cmd = CDataCommon.GetNewCommand("gsp_ExternalToken_GetSearchTop");
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
		  cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
		  return CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
      }

      public virtual CEExternalToken PerformActionSingle(Int32 AuthUserID, IServiceAction action)
      {
         return null;
      }
      /// <summary>
      /// Only actions that implement IQueryAction&lt;CEExternalToken&gt; run SQL. Any other action
      /// yields a new empty list rather than null.
      /// </summary>
      public virtual CEExternalTokens PerformActionMultiple(Int32 AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEExternalToken>)
			{
				IQueryAction<CEExternalToken> qa = (IQueryAction<CEExternalToken>)action;
				// SelectFrom is taken from a fresh entity before ToSQL is called, so the generated
				// text selects from the entity's own source.
				qa.SelectFrom = new CEExternalToken().DBSelectFrom;
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(qa.ToSQL());
					// The command text is SQL built by the query action, so the command type is
					// set to Text instead of stored procedure.
					cmd.CommandType = CommandType.Text;
					// When the action sets IgnoreUserPermission, the admin user's ID replaces the
					// caller's ID in @Auth_User_ID.
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", qa.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					// Each query parameter is added after @Auth_User_ID with the name, value and
					// type the action supplies.
					foreach (CSQLParam param in qa.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CEExternalTokens ExternalTokens = CDataCommon.ExecuteSafeDataReader(cmd, PopulateFromDataReader);
					// No total-count output exists for dynamic SQL, so NumItems equals the rows
					// returned. For example, 12 rows give NumItems 12.
					ExternalTokens.NumItems = ExternalTokens.Count;
					return ExternalTokens;
				}
                catch(Exception ex)
                {
                    // On failure an alert email is sent with the exception text and the generated
                    // SQL. The bare throw that follows keeps the original stack trace.
                    CUtils.SendEmail("sql.alerts@vendor.example", "sql.alerts@vendor.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>"+ qa.ToSQL() , true, null, "");
                    throw;
                }
			}
            return new CEExternalTokens();
		}


      public virtual CEntityBase PerformActionSingleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
      {
         return null;
      }
      public virtual CEntityArrayReturn PerformActionMultipleCustom(Int32 AuthUserID, IServiceAction action, CConnectionTx cnnTx)
      {
         return null;
      }

      /// <summary>
      /// Passes false, so this overload advances the reader itself and returns null when no row
      /// remains.
      /// </summary>
      public virtual CEExternalToken PopulateSingleFromDataReader(CSafeDataReader reader)
      {
         return PopulateSingleFromDataReader(reader, false);
      }

      /// <summary>
      /// Set suppressRead to true when the caller has already advanced the reader, as the list loop
      /// does. Reading again would skip a row.
      /// </summary>
      public virtual CEExternalToken PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
      {
         if (!suppressRead && !reader.Read())
            return null;

         // The object built is a CEExternalTokenExt, returned through the CEExternalToken type.
         CEExternalTokenExt ExternalToken = new CEExternalTokenExt();
		 ExternalToken.TokenID = (Int32)reader["Token_ID"];
		 ExternalToken.Name = (String)reader["Name"];
		 ExternalToken.TokenTypeID = (Int32)reader["TokenType_ID"];
		 ExternalToken.DisplayName = (String)reader["Display_Name"];
		 ExternalToken.Description = (String)reader["Description"];
		 ExternalToken.ContentJSON = (String)reader["Content_JSON"];
		 ExternalToken.ContentText = (String)reader["Content_Text"];
		 // Transaction_ID and the audit columns below are cast to nullable types, while the
		 // earlier columns use non-nullable casts.
		 ExternalToken.TransactionID = (Int32?)reader["Transaction_ID"];
		 ExternalToken.DateAdded = (DateTime?)reader["Date_Added"];
		 ExternalToken.DateModified = (DateTime?)reader["Date_Modified"];
		 ExternalToken.UpdatedBy = (Int32?)reader["Updated_By"];
		 // Unlike the other columns, the type name goes through Convert.ChangeType instead of a
		 // direct cast.
		 ExternalToken.TokenTypeIDName = (String)Convert.ChangeType(reader["TokenType_ID_Name"], typeof(String));
         return ExternalToken;
      }

      /// <summary>
      /// Both the early exit and the loop return a new collection, so this mapper never returns
      /// null.
      /// </summary>
      public virtual CEExternalTokens PopulateFromDataReader(CSafeDataReader reader)
      {
         if(reader.RecordsAffected == 0)
            return new CEExternalTokens();

         CEExternalTokens ExternalTokens = new CEExternalTokens();
         while (reader.Read())
         {
            // Passes true because the while condition has already moved the reader onto this row.
            ExternalTokens.Add(PopulateSingleFromDataReader(reader, true));
         }
         return ExternalTokens;
      }
      #endregion
   }
}
