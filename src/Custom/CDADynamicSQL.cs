/*
 * Runs caller-supplied SQL text through stored procedures and hands the open reader to the
 * caller's populate function, which turns the rows into a result of type T. ExecuteSQL sends the
 * text to csp_DynamicSQL. ExecuteParamSQL sends it to csp_DynamicParamSQL along with search,
 * filter, sort and paging values, and returns the total item count through a ref argument.
 */
using System;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library.Entities;
using Welravia.Library.Utils;
using Welravia.Web.Utils;
using System.Data.SqlClient;

namespace Base.Data.DataAccess.Custom
{
	public class CDADynamicSQL
	{
		public virtual T ExecuteSQL<T>(int AuthUserID, string SQL, Func<CSafeDataReader, T> PopulateFn)
		{
			// Query
			SqlCommand cmdOC = CDataCommon.GetNewCommand("csp_DynamicSQL");
			// Each literal @Auth_User_ID inside the SQL text becomes the numeric ID, so for ID 42
			// the text "WHERE Owner = @Auth_User_ID" becomes "WHERE Owner = 42"; the ID is also
			// bound as its own parameter below.
			SQL = CLibraryUtils.ForceString(SQL).Replace("@Auth_User_ID", AuthUserID.ToString());
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SQL_Text", SQL, System.Data.SqlDbType.VarChar));
			return CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFn);
		}

		public virtual T ExecuteParamSQL<T>(int AuthUserID, string SQL, string ParamSearch, string ParamFilterID, int SortColumn, bool SortAscending, int PageSize, int PageNum, ref int NumItems, Func<CSafeDataReader, T> PopulateFn)
		{
			// Query
			SqlCommand cmdOC = CDataCommon.GetNewCommand("csp_DynamicParamSQL");
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SQL_Text", SQL, System.Data.SqlDbType.VarChar));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@ParamSearch", ParamSearch, System.Data.SqlDbType.VarChar));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@ParamFilterID", ParamFilterID, System.Data.SqlDbType.VarChar));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, System.Data.SqlDbType.Bit));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, System.Data.SqlDbType.Int));
			cmdOC.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, System.Data.SqlDbType.Int, System.Data.ParameterDirection.InputOutput));
			T items = CDataCommon.ExecuteSafeDataReader(cmdOC, PopulateFn);
			// Read after the reader call returns, because SQL Server fills output parameters only
			// once the results are consumed; the 0 passed in is just the initial value.
			NumItems = CLibraryUtils.ForceInt(cmdOC.Parameters["@NumItems"].Value, 0);
			return items;
		}
	}
}
