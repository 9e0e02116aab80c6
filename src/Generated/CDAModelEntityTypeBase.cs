/*
 * Maps a record with an ID, a name and a transaction ID between entity objects and stored
 * procedures. Save and both Delete overloads resolve a connection-transaction through
 * CConnectionTx.GetConnectionTx and run their commands on it. They commit on success, roll back
 * and rethrow on any exception, and close it in either case. Reads build a command without a
 * transaction and pass it to CDataCommon.ExecuteSafeDataReader, with one of the Populate methods
 * as the row mapper. Every command carries the caller's user ID as @Auth_User_ID.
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
	/// <summary>
	/// All members are virtual, so a derived class can override any single operation and keep the
	/// rest.
	/// </summary>
	public class CDAModelEntityTypeBase
	{

		/// <summary>
		/// The ID and transaction ID are sent as input-output parameters, and the values the
		/// procedure writes back replace them on the passed entity. That same object is returned.
		/// </summary>
		public virtual CEModelEntityType Save(int AuthUserID, CEModelEntityType ModelEntityType, CConnectionTx cnnTx)
		{
			// Commit, Rollback and Close below all act on the object returned here, not directly
			// on the argument.
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_Save", cnnTx);

				myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				myComm.Parameters.Add(CDataCommon.CreateParameter("@ModelEntityType_ID", ModelEntityType.ModelEntityTypeID, SqlDbType.Int, ParameterDirection.InputOutput));
				myComm.Parameters.Add(CDataCommon.CreateParameter("@Name", ModelEntityType.Name, SqlDbType.VarChar));
				myComm.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelEntityType.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

				CDataCommon.ExecuteNonQuery(myComm);

				// ForceInt is given 0 as its fallback when the output value is read back.
				ModelEntityType.ModelEntityTypeID = CLibraryUtils.ForceInt(myComm.Parameters["@ModelEntityType_ID"].Value, 0);
				ModelEntityType.TransactionID = CLibraryUtils.ForceInt(myComm.Parameters["@Transaction_ID"].Value, 0);

				// Commit runs only after both output values are copied, so a failure while reading
				// them also reaches the rollback.
				cnnTx.Commit();
			}
			catch (Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				// Runs both after a commit and after a rollback and rethrow.
				cnnTx.Close();
			}

			return ModelEntityType;
		}

		/// <summary>
		/// Unlike Save, the transaction ID goes in as plain input here, and nothing is copied back
		/// onto the entity.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEModelEntityType ModelEntityType, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_Delete", cnnTx);

				myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				myComm.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelEntityType.TransactionID, SqlDbType.Int));

				myComm.Parameters.Add(CDataCommon.CreateParameter("@ModelEntityType_ID", ModelEntityType.ModelEntityTypeID, SqlDbType.Int));

				CDataCommon.ExecuteNonQuery(myComm);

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
		/// Runs one delete command per entity on the shared connection-transaction and commits once
		/// after the loop. An exception on any item rolls back the deletes already run in this
		/// call. An empty collection runs no command and only commits.
		/// </summary>
		public virtual void Delete(int AuthUserID, CEModelEntityTypes ModelEntityTypes, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				foreach (CEModelEntityType ModelEntityType in ModelEntityTypes)
				{
					SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_Delete", cnnTx);

					myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					myComm.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ModelEntityType.TransactionID, SqlDbType.Int));

					myComm.Parameters.Add(CDataCommon.CreateParameter("@ModelEntityType_ID", ModelEntityType.ModelEntityTypeID, SqlDbType.Int));

					CDataCommon.ExecuteNonQuery(myComm);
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
		/// PopulateSingleFromDataReader returns null when the reader has no first row.
		/// </summary>
		public virtual CEModelEntityType GetByPrimaryKey(int AuthUserID, int ModelEntityType_ID)
		{
			SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_GetByPrimaryKey");

			myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@ModelEntityType_ID", ModelEntityType_ID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEModelEntityType>(myComm, PopulateSingleFromDataReader);
		}

		public virtual CEModelEntityTypes GetByForeignKey(int AuthUserID, enColModelEntityType SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_GetByForeignKey");

			myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));

			myComm.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEModelEntityTypes ModelEntityTypes = CDataCommon.ExecuteSafeDataReader<CEModelEntityTypes>(myComm, PopulateFromDataReader);
			// Output parameters are read only after ExecuteSafeDataReader has returned.
			ModelEntityTypes.NumItems = CLibraryUtils.ForceInt(myComm.Parameters["@NumItems"].Value, 0);
			return ModelEntityTypes;
		}

		/// <summary>
		/// Pages and sorts like GetByForeignKey, with a keyword filter. The raw keyword goes
		/// through CUtils.ParseSQLSearchText, and only the parsed text is sent. The page arguments
		/// come before the sort arguments here, unlike in GetByForeignKey.
		/// </summary>
		public virtual CEModelEntityTypes GetSearchByForeignKey(int AuthUserID, String Keyword, int PageSize, int PageNum, enColModelEntityType SortColumn, bool SortAscending)
		{
			String SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_GetSearchByForeignKey");

			myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.VarChar));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));

			myComm.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEModelEntityTypes ModelEntityTypes = CDataCommon.ExecuteSafeDataReader<CEModelEntityTypes>(myComm, PopulateFromDataReader);
			ModelEntityTypes.NumItems = CLibraryUtils.ForceInt(myComm.Parameters["@NumItems"].Value, 0);
			return ModelEntityTypes;
		}

		/// <summary>
		/// Unpaged, and NumItems is not set on the result.
		/// </summary>
		public virtual CEModelEntityTypes GetAll(int AuthUserID)
		{
			SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_GetAll");

			myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEModelEntityTypes>(myComm, PopulateFromDataReader);
		}

		/// <summary>
		/// Keyword search with paging and a count, but no sort parameters.
		/// </summary>
		public virtual CEModelEntityTypes GetSearch(int AuthUserID, String Keyword, int PageSize, int PageNum)
		{
			String SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_GetSearch");

			myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.VarChar));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

			myComm.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEModelEntityTypes ModelEntityTypes = CDataCommon.ExecuteSafeDataReader<CEModelEntityTypes>(myComm, PopulateFromDataReader);
			ModelEntityTypes.NumItems = CLibraryUtils.ForceInt(myComm.Parameters["@NumItems"].Value, 0);
			return ModelEntityTypes;
		}

		/// <summary>
		/// TopNum is passed straight to the procedure. There is no count output, so NumItems is
		/// left unset.
		/// </summary>
		public virtual CEModelEntityTypes GetSearchTop(int AuthUserID, String Keyword, int TopNum)
		{
			String SearchKeyword = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand myComm = CDataCommon.GetNewCommand("gsp_ModelEntityType_GetSearchTop");

			myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@Keyword", SearchKeyword, SqlDbType.VarChar));
			myComm.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEModelEntityTypes>(myComm, PopulateFromDataReader);
		}

		/// <summary>
		/// Returns null for any action unless overridden.
		/// </summary>
		public virtual CEModelEntityType PerformActionSingle(int AuthUserID, IServiceAction action)
		{

			return null;
		}

		public virtual CEModelEntityTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			if (action is IQueryAction<CEModelEntityType> ia)
			{
				// SelectFrom is set from a fresh entity before ToSQL is called here and again in
				// the error handler.
				ia.SelectFrom = new CEModelEntityType().DBSelectFrom;

				try
				{
					SqlCommand myComm = CDataCommon.GetNewCommand(ia.ToSQL() );
					myComm.CommandType = CommandType.Text;

					// With IgnoreUserPermission set, the admin user's ID is bound in place of the
					// caller's.
					myComm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", ia.IgnoreUserPermission ? CDAUser.GetAdminUserID(): AuthUserID, SqlDbType.Int));

					foreach (CSQLParam param in ia.Params)
						myComm.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));

					CEModelEntityTypes result = CDataCommon.ExecuteSafeDataReader<CEModelEntityTypes>(myComm, PopulateFromDataReader);
					// The query has no count output, so NumItems is the number of rows mapped. For
					// example, 12 rows gives 12.
					result.NumItems = result.Count;
					return result;
				}
				catch (Exception SearchParseEx)
				{
					// The exception text and the generated SQL are emailed as an HTML message.
					// Then throw rethrows the original exception with its stack trace intact.
					CUtils.SendEmail("sqlerrors@company.example", "sqlerrors@company.example", "", "Dynamic SQL Error", SearchParseEx.ToString() + "<br/><br/>" + ia.ToSQL(), true, null, "");
					throw;
				}
			}

			// Reached when the action is not a query over this entity type, so the result is
			// never null.
			return new CEModelEntityTypes();
		}

		/// <summary>
		/// Returns null for any action unless overridden.
		/// </summary>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			return null;
		}

		/// <summary>
		/// Returns null for any action unless overridden.
		/// </summary>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{

			return null;
		}

		/// <summary>
		/// This overload calls Read itself, so it fits readers positioned before their first row,
		/// as in GetByPrimaryKey.
		/// </summary>
		public virtual CEModelEntityType PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// When suppressRead is true, the caller has already moved the reader onto the current row,
		/// as the loop in PopulateFromDataReader does. When it is false, this method calls Read and
		/// returns null if no row remains. The object built is a CEModelEntityTypeExt, returned as
		/// its base type.
		/// </summary>
		public virtual CEModelEntityType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
				return null;

			CEModelEntityType ModelEntityType = new CEModelEntityTypeExt();
			ModelEntityType.ModelEntityTypeID = (int)reader["ModelEntityType_ID"];
			ModelEntityType.ModelEntityTypeID = (int)reader["ModelEntityType_ID"];
			ModelEntityType.Name = (string)reader["Name"];
			// Transaction ID, both dates and the updater are cast to nullable types. The ID and
			// name use non-nullable casts.
			ModelEntityType.TransactionID = (int?)reader["Transaction_ID"];
			ModelEntityType.DateAdded = (DateTime?)reader["Date_Added"];
			ModelEntityType.DateModified = (DateTime?)reader["Date_Modified"];
			ModelEntityType.UpdatedBy = (int?)reader["Updated_By"];
			return ModelEntityType;
		}

		/// <summary>
		/// Collects every remaining row into a new collection. It passes suppressRead as true
		/// because the loop's Read has already positioned the reader on each row.
		/// </summary>
		public virtual CEModelEntityTypes PopulateFromDataReader(CSafeDataReader reader)
		{
			// When the reader reports zero records affected, an empty collection is returned
			// without calling Read.
			if (reader.RecordsAffected == 0)
				return new CEModelEntityTypes();

			CEModelEntityTypes ModelEntityTypes = new CEModelEntityTypes();

			while (reader.Read())
			{
				ModelEntityTypes.Add(PopulateSingleFromDataReader(reader, true));
			}
			return ModelEntityTypes;
		}

	}

}
