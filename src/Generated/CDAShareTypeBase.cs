using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using Welravia.Web.Utils;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
#region PermissionAware

using System.Linq;
using Base.Business.Entities;

#endregion

//---------------------------------------------------------------
// This is a GENERATED file. DO NOT EDIT!! 
//*** This file was generated at: 12/05/2016 1:10:02 PM **
//---------------------------------------------------------------

namespace Base.Data.DataAccess.Generated
{
	/// <summary>
	/// Provides access to the base methods for persisting a CEShareType entity.
	/// </summary>
	public class CDAShareTypeBase
	{
		/// <summary>
		/// Saves a CEShareType entity to the database.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="ShareType">Object that is to be saved.</param>
		/// <param name="cnnTx">Optional Transaction object.</param>
		/// <returns>The CEShareType entity with the updated primary key.</returns>
		public virtual CEShareType Save(int AuthUserID, CEShareType ShareType, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_Save", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Share_Type_ID", ShareType.ShareTypeID, SqlDbType.SmallInt, ParameterDirection.InputOutput));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", ShareType.Name, SqlDbType.VarChar));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Desription", ShareType.Desription, SqlDbType.VarChar));
				CDataCommon.ExecuteNonQuery(cmd);
				
				ShareType.ShareTypeID = CLibraryUtils.ForceShort(cmd.Parameters["@Share_Type_ID"].Value, 0);

				cnnTx.Commit();
			}
			catch(Exception ex)
			{
				cnnTx.Rollback();
				throw ex;
			}
			finally
			{
				cnnTx.Close();
			}
			return ShareType;
		}

		/// <summary>
		/// Deletes a CEShareType entity from the database.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="ShareType">Object that is to be saved.</param>
		/// <param name="cnnTx">Optional Transaction object.</param>
		public virtual void Delete(int AuthUserID, CEShareType ShareType, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_Delete", cnnTx);

				cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
				cmd.Parameters.Add(CDataCommon.CreateParameter("@Share_Type_ID", ShareType.ShareTypeID, SqlDbType.SmallInt));
				CDataCommon.ExecuteNonQuery(cmd);
				
				cnnTx.Commit();
			}
			catch(Exception ex)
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
		/// Deletes a CEShareTypes collection from the database.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="ShareTypes">Collection of Shares</param>
		/// <param name="cnnTx">Optional Transaction object.</param>
		public virtual void Delete(int AuthUserID, CEShareTypes ShareTypes, CConnectionTx cnnTx)
		{
			cnnTx = CConnectionTx.GetConnectionTx(cnnTx);

			try
			{
				foreach(CEShareType ShareType in ShareTypes)
				{
					SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_Delete", cnnTx);

					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Share_Type_ID", ShareType.ShareTypeID, SqlDbType.SmallInt));
					CDataCommon.ExecuteNonQuery(cmd);
				}
				
				cnnTx.Commit();
			}
			catch(Exception ex)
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
		/// Returns a CEShareType entity for the given key from the database.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="Share_Type_ID">@Share_Type_ID</param>
		/// <returns>A CEShareType entity loaded with the given key.</returns>
		public virtual CEShareType GetByPrimaryKey(int AuthUserID, short Share_Type_ID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_GetByPrimaryKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Share_Type_ID", Share_Type_ID, SqlDbType.SmallInt));

			return CDataCommon.ExecuteSafeDataReader<CEShareType>(cmd, PopulateSingleFromDataReader);
		}
		
		/// <summary>
		/// Returns a CEShareTypes collection loaded with all the ShareType entities for the given foreign key.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="SortColumn">The column to sort results by.</param>
		/// <param name="SortAscending">Sort direction.</param>
		/// <param name="PageSize">Number of ShareTypes to return.</param>
		/// <param name="PageNum">Page number to return.</param>
		/// <returns>A CEShareTypes entity loaded with the given foreign key.</returns>
		public virtual CEShareTypes GetByForeignKey(int AuthUserID, enColShareType SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_GetByForeignKey");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEShareTypes returnVal = CDataCommon.ExecuteSafeDataReader<CEShareTypes>(cmd, PopulateFromDataReader);
			returnVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return returnVal;
		}

		/// <summary>
		/// Returns a CEShareTypes collection loaded with the result of a search in the database
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="Keyword">Value to search.</param>
		/// <param name="SortColumn">The column to sort results by.</param>
		/// <param name="SortAscending">Sort direction.</param>
		/// <param name="PageSize">Number of ShareTypes to return.</param>
		/// <param name="PageNum">Page number to return.</param>
		/// <returns>A CEShareTypes entity loaded with results from the search.</returns>
		public virtual CEShareTypes GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColShareType SortColumn, bool SortAscending)
		{
			string Key = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Key, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEShareTypes returnVal = CDataCommon.ExecuteSafeDataReader<CEShareTypes>(cmd, PopulateFromDataReader);
			returnVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return returnVal;
		}

		/// <summary>
		/// Returns a CEShareTypes collection loaded with all ShareType entities.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <returns>A CEShareTypes collection loaded with all ShareType entities.</returns>
		public virtual CEShareTypes GetAll(int AuthUserID)
		{
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_GetAll");

			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEShareTypes>(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Returns a CEShareTypes collection loaded with the result of a search in the database
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="Keyword">Value to search.</param>
		/// <param name="PageSize">Number of ShareTypes to return.</param>
		/// <param name="PageNum">Page number to return.</param>
		/// <returns>A CEShareTypes entity loaded with results from the search.</returns>
		public virtual CEShareTypes GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
			string Key = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Key, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

			CEShareTypes returnVal = CDataCommon.ExecuteSafeDataReader<CEShareTypes>(cmd, PopulateFromDataReader);
			returnVal.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return returnVal;
		}

		/// <summary>
		/// Returns a CEShareTypes collection loaded with the result of a search in the database
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="Keyword">Value to search.</param>
		/// <param name="TopNum">Top number .</param>
		/// <returns>A CEShareTypes entity loaded with results from the search.</returns>
		public virtual CEShareTypes GetSearchTop(int AuthUserID, string Keyword, int TopNum)
		{
			string Key = CUtils.ParseSQLSearchText(Keyword);

			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Share_Type_GetSearchTop");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Key, SqlDbType.VarChar));
			cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

			return CDataCommon.ExecuteSafeDataReader<CEShareTypes>(cmd, PopulateFromDataReader);
		}

		/// <summary>
		/// Performs the action based on the IServiceAction parameter passed on.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="action">Interface to the action to perform on the database.</param>
		/// <returns>Object that was modified.</returns>
		public virtual CEShareType PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			
			return null;
		}

		/// <summary>
		/// Performs the PerformActionMultiple based on the IServiceAction parameter passed on.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="action">Interface to the action to perform on the database.</param>
		/// <returns>Collection of objects that where returned or modified.</returns>
		public virtual CEShareTypes PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
			#region Query
			if (action is IQueryAction<CEShareType>)
			{
				IQueryAction<CEShareType> dbQA = (IQueryAction<CEShareType>)action;
				dbQA.SelectFrom = new CEShareType().DBSelectFrom;
				
				try
				{
					SqlCommand cmd = CDataCommon.GetNewCommand(dbQA.ToSQL());
					cmd.CommandType = CommandType.Text;
					cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", dbQA.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));
					foreach (CSQLParam param in dbQA.Params)
					{
						cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
					}
					CEShareTypes returnValue = CDataCommon.ExecuteSafeDataReader<CEShareTypes>(cmd, PopulateFromDataReader);
					returnValue.NumItems = returnValue.Count;
					return returnValue;
				}
				catch (Exception ex)
				{
					CUtils.SendEmail("sql-errors@mail.example", "sql-errors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + dbQA.ToSQL(), true, null, "");
					throw;
				};
			}
			#endregion

			return new CEShareTypes();
		}

		/// <summary>
		/// Performs a custom method based on the IServiceAction parameter passed on.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="action">Interface to the action to perform on the database.</param>
		/// <param name="cnnTx">Db connection object that is >in transaction>. Performs all DB actions as part of this transaction.</param>
		/// <returns>Object that was returned or modified.</returns>
		public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			
			return null;
		}

		/// <summary>
		/// Performs a custom method that returns a CEntityArrayReturn object based on the IServiceAction parameter passed on.
		/// </summary>
		/// <param name="AuthUserID">User Id</param>
		/// <param name="action">Interface to the action to perform on the database.</param>
		/// <param name="cnnTx">Db connection object that is >in transaction>. Performs all DB actions as part of this transaction.</param>
		/// <returns>Object that was returned or modified.</returns>
		public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
		{
			
			return null;
		}

		#region Populate		
		/// <summary>
		/// Populates a ShareType object from the next result in the safe reader passed in.
		/// </summary>
		/// <param name="reader">Safe Data reader to read from.</param>
		/// <returns>Method already advances the reader to the next item, do not call Read() unless you specificaly want to skip an element.</returns>
		public virtual CEShareType PopulateSingleFromDataReader(CSafeDataReader reader)
		{
			return PopulateSingleFromDataReader(reader, false);
		}

		/// <summary>
		/// Populates a ShareType object from the next result in the safe reader passed in.
		/// </summary>
		/// <param name="reader">Safe Data reader to read from.</param>
		/// <param name="suppressRead">Does not advance the Reader if True.</param>
		/// <returns>Method already advances the reader to the next item,
		/// but you can disable it if you want to create a custom populate methods or perform multiple reads.</returns>
		public virtual CEShareType PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
			if (!suppressRead && !reader.Read())
			{
				return null;
			}

			CEShareType ShareType = new CEShareTypeExt();
			ShareType.ShareTypeID = (short)reader["Share_Type_ID"];
			ShareType.ShareTypeID = (short)reader["Share_Type_ID"];
			ShareType.Name = (string)reader["Name"];
			ShareType.Desription = (string)reader["Desription"];
			
			return ShareType;
		}

		/// <summary>
		/// Populates a CEShareTypes collection with the all the readable records from the SqlDataReader passed in.
		/// </summary>
		/// <param name="reader">SqlDataReader to populate the collection from.</param>
		/// <returns>Collection of CEShareType objects.</returns>
		public virtual CEShareTypes PopulateFromDataReader(CSafeDataReader reader)
		{
			if (reader.RecordsAffected == 0)
			{
				return new CEShareTypes();
			}
			
			CEShareTypes coll = new CEShareTypes();
			while (reader.Read())
			{
				coll.Add(PopulateSingleFromDataReader(reader, true));
			}
			return coll;
		}
		#endregion
	}
	
}
