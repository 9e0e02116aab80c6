/*
 * Reads and writes ContentState rows through stored procedures and turns result rows into
 * CEContentState entities. Save and both Delete methods get a connection object from
 * CConnectionTx.GetConnectionTx and run their commands on it. They commit when the commands
 * succeed, roll back and rethrow on an exception, and close the connection in finally. The read
 * methods build a command without a connection object and hand it, with PopulateFromDataReader or
 * PopulateSingleFromDataReader as the row mapper, to CDataCommon.ExecuteSafeDataReader. The paged
 * reads then copy the @NumItems output into the collection, and PerformActionMultiple runs SQL
 * text built by an IQueryAction instead of a stored procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Welravia;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Base.Business.Entities;


namespace Base.Data.DataAccess.Generated
{
    public class CDAContentStateBase
    {
        /// <summary>
        /// Sends the entity to gsp_ContentState_Save and copies the procedure's output IDs back
        /// onto that same entity, which is also the return value.
        /// </summary>
        public virtual CEContentState Save(int AuthUserID, CEContentState ContentState, CConnectionTx cnnTx)
        {
            // Commit, Rollback and Close below act on the object this call returns, which then
            // replaces the argument for the rest of the method.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
      
            try
            {
                            
				
				SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_Save", cnnTx);

				c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int)); 
				// ContentStateID and TransactionID are input-output, so any value the procedure
				// writes into them can be read from the parameters after execution.
				c.Parameters.Add(CDataCommon.CreateParameter("@ContentState_ID", ContentState.ContentStateID, SqlDbType.Int, ParameterDirection.InputOutput)); 
					c.Parameters.Add(CDataCommon.CreateParameter("@Name", ContentState.Name, SqlDbType.NVarChar)); 
                c.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ContentState.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput)); 
                CDataCommon.ExecuteNonQuery(c);


				// The 0 passed to ForceInt is the fallback value given for each output, so the
				// entity may carry 0 in either ID afterwards.
				ContentState.ContentStateID = CLibraryUtils.ForceInt(c.Parameters["@ContentState_ID"].Value, 0);
				ContentState.TransactionID = CLibraryUtils.ForceInt(c.Parameters["@Transaction_ID"].Value, 0);

				// The commit comes only after both outputs have been copied, so a failure while
				// reading them back still reaches the rollback.
				cnnTx.Commit();
            }
            catch(Exception ex)
            {
                // Rollback runs before the exception leaves the method, and the finally block
                // closes the connection whether the work was committed or rolled back.
                cnnTx.Rollback();
                throw(ex);
            }
            finally
            {
                cnnTx.Close();
            }

            // The returned reference is the caller's own entity, now updated in place.
            return ContentState;
        }
        
        /// <summary>
        /// Deletes one row, passing both IDs as plain inputs, and reads nothing back.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEContentState ContentState, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            
            try
            {
			
				SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_Delete", cnnTx);

				c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int)); 
	   
				c.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ContentState.TransactionID, SqlDbType.Int)); 
				c.Parameters.Add(CDataCommon.CreateParameter("@ContentState_ID", ContentState.ContentStateID, SqlDbType.Int)); 
				CDataCommon.ExecuteNonQuery(c);

				cnnTx.Commit();
            }
			catch (Exception ex)
			{
				cnnTx.Rollback();
				throw (ex);
			}
			finally
			{
				cnnTx.Close();
			}

		}
        
        /// <summary>
        /// Every delete in the loop runs on one connection object, and a single commit follows the
        /// loop. An exception on any item therefore rolls back the deletes already run for earlier
        /// items, and an empty collection simply commits with no commands run.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEContentStates ContentStates, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            
            try
            {
				   foreach (CEContentState ContentState in ContentStates)
			{
                // A new command is built for each item, so parameters from one item never carry
                // over to the next.
                SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_Delete", cnnTx);

				c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int)); 
	   
				c.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ContentState.TransactionID, SqlDbType.Int)); 
				c.Parameters.Add(CDataCommon.CreateParameter("@ContentState_ID", ContentState.ContentStateID, SqlDbType.Int)); 
				CDataCommon.ExecuteNonQuery(c);
			}

				cnnTx.Commit();
            }
			catch (Exception ex)
			{
				cnnTx.Rollback();
				throw (ex);
			}
			finally
			{
				cnnTx.Close();
			}

		}
        
        /// <summary>
        /// Returns the first row mapped by PopulateSingleFromDataReader, or null when the procedure
        /// returns no row.
        /// </summary>
        public virtual CEContentState GetByPrimaryKey(int AuthUserID , int ContentState_ID)
		{			
			SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_GetByPrimaryKey");
						c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			c.Parameters.Add(CDataCommon.CreateParameter("@ContentState_ID", ContentState_ID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEContentState>(c, PopulateSingleFromDataReader);
		}

        /// <summary>
        /// Sends no key value, only the sort and paging arguments, and returns one page plus a
        /// total count.
        /// </summary>
        public virtual CEContentStates GetByForeignKey(int AuthUserID, enColContentState SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_GetByForeignKey");
            c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            c.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            c.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            c.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            c.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // @NumItems starts at 0 and is read only after ExecuteSafeDataReader returns. With
            // SqlClient, output values are set only once the data reader has been closed.
            c.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEContentStates contentstates = CDataCommon.ExecuteSafeDataReader<CEContentStates>(c, PopulateFromDataReader);
            // NumItems is the count the procedure reports, which can differ from the number of
            // items on this page.
            contentstates.NumItems = CLibraryUtils.ForceInt(c.Parameters["@NumItems"].Value, 0);
            return contentstates;
        }

        /// <summary>
        /// Works like GetSearch but also passes a sort column and direction. The keyword goes
        /// through CUtils.ParseSQLSearchText before it is sent.
        /// </summary>
        public virtual CEContentStates GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum,  enColContentState SortColumn, bool SortAscending)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_GetSearchByForeignKey");
            c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            c.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
            c.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            c.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            c.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            c.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            c.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEContentStates contentstates = CDataCommon.ExecuteSafeDataReader<CEContentStates>(c, PopulateFromDataReader);
            contentstates.NumItems = CLibraryUtils.ForceInt(c.Parameters["@NumItems"].Value, 0);
            return contentstates;
        }

        /// <summary>
        /// Has no paging, so NumItems is left unset on the returned collection.
        /// </summary>
        public virtual CEContentStates GetAll(int AuthUserID)
        {
			SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_GetAll");
			c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEContentStates>(c, PopulateFromDataReader);
		}

        /// <summary>
        /// The keyword is normalised by ParseSQLSearchText before binding, and NumItems is filled
        /// from the output parameter as in GetByForeignKey.
        /// </summary>
        public virtual CEContentStates GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_GetSearch");
			c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			c.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			c.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			c.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			c.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
			CEContentStates contentstates = CDataCommon.ExecuteSafeDataReader<CEContentStates>(c, PopulateFromDataReader);
            contentstates.NumItems = CLibraryUtils.ForceInt(c.Parameters["@NumItems"].Value, 0);
			return contentstates;
		}

        /// <summary>
        /// TopNum is passed straight to the procedure, and no total count is requested, so NumItems
        /// is not set.
        /// </summary>
        public virtual CEContentStates GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            Keyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand c = CDataCommon.GetNewCommand("gsp_ContentState_GetSearchTop");
			c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			c.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword, SqlDbType.NVarChar));
			c.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
			return CDataCommon.ExecuteSafeDataReader<CEContentStates>(c, PopulateFromDataReader);
		}

        /// <summary>
        /// Returns null for every action.
        /// </summary>
        public virtual CEContentState PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }
        public virtual CEContentStates PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEContentState>)
            {
                IQueryAction<CEContentState> query = (IQueryAction<CEContentState>)action;
                // SelectFrom is set from a fresh entity before ToSQL is called, so the generated
                // text reads from this entity's source.
                query.SelectFrom = new CEContentState().DBSelectFrom;
                try
                {
                    SqlCommand c = CDataCommon.GetNewCommand(query.ToSQL());
                    c.CommandType = CommandType.Text;
                    // When the query sets IgnoreUserPermission, the admin user ID from CDAUser is
                    // bound in place of the caller's ID.
                    c.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (query.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID), SqlDbType.Int));
                    // Each CSQLParam is added with its own name, value and type, so the names must
                    // match the placeholders in the SQL that ToSQL returns.
                    foreach (CSQLParam param in query.Params)
                        c.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    CEContentStates retItems = CDataCommon.ExecuteSafeDataReader<CEContentStates>(c, PopulateFromDataReader);
                    // Dynamic queries return no separate total, so NumItems equals the number of
                    // rows actually read.
                    retItems.NumItems = retItems.Count;
                    return retItems;
                }
                catch (Exception ex)
                {
                    // A failure is e-mailed with the exception and the generated SQL and then
                    // rethrown, so the caller can tell an error from no matches.
                    CUtils.SendEmail("developer@mail.example", "developer@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + query.ToSQL(), true, null, "");
                    throw;
                }
            }
            // Actions that are not IQueryAction<CEContentState> return an empty collection.
            return new CEContentStates();
        }

        /// <summary>
        /// Returns null for every action; the connection argument is not used.
        /// </summary>
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every action; the connection argument is not used.
        /// </summary>
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        /// <summary>
        /// Reads the next row itself before mapping it.
        /// </summary>
        public virtual CEContentState PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return PopulateSingleFromDataReader(reader, false);
        }

        public virtual CEContentState PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            // When suppressRead is true, the caller has already advanced the reader and the
            // current row is mapped. Otherwise one Read is done, and null is returned when no row
            // remains.
            if (!suppressRead)
                if (!reader.Read())
                    return null;

            // The object created is a CEContentStateExt, returned through the base type.
            CEContentState o = new CEContentStateExt();
			o.ContentStateID = (int)reader["ContentState_ID"]; 
			o.ContentStateID = (int)reader["ContentState_ID"]; 
				o.Name = (String)reader["Name"]; 
            // The audit columns are cast to nullable types, while ContentState_ID is cast to a
            // plain int.
            o.TransactionID = (int?)reader["Transaction_ID"]; 
            o.DateAdded = (DateTime?)reader["Date_Added"]; 
            o.DateModified = (DateTime?)reader["Date_Modified"]; 
            o.UpdatedBy = (int?)reader["Updated_By"]; 
            
            return o;
        }

        public virtual CEContentStates PopulateFromDataReader(CSafeDataReader reader)
        {
            // When the reader reports 0 records affected, an empty collection is returned without
            // calling Read. Otherwise rows are read until Read returns false, so a result with no
            // rows also gives an empty collection.
            if (reader.RecordsAffected == 0)
                return new CEContentStates();

            CEContentStates coll = new CEContentStates();
            // true is passed because this loop has already advanced the reader to the row being
            // mapped.
            while (reader.Read())
                coll.Add(PopulateSingleFromDataReader(reader,true));

            return coll;
        }

    }
}
