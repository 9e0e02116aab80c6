using System;
using System.Data;
using System.Data.SqlClient;
using Welravia.Web.Utils;
using Base.Data.DataAccess;
using Base.Business.Entities;
using Welravia.Library.Entities;
using Welravia.Library.Utils;

namespace Base.Data.DataAccess.Generated
{
	public class CDAClassificationBase
	{
		
	    public virtual CEClassification Save(int AuthUserID, CEClassification Classification, CConnectionTx cnnTx)
	    {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
	        try
	        {
	             
	           SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Save", cnnTx);
	           cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
	cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification.ClassificationID, SqlDbType.Int, ParameterDirection.InputOutput));
	cmd.Parameters.Add(CDataCommon.CreateParameter("@Name", Classification.Name, SqlDbType.NVarChar));
	cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Name", Classification.DisplayName, SqlDbType.NVarChar));
	cmd.Parameters.Add(CDataCommon.CreateParameter("@Description", Classification.Description, SqlDbType.NVarChar));
	cmd.Parameters.Add(CDataCommon.CreateParameter("@Display_Order", Classification.DisplayOrder, SqlDbType.Int));
	cmd.Parameters.Add(CDataCommon.CreateParameter("@Option_JSON", Classification.OptionJSON, SqlDbType.NVarChar));
	cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Classification.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));

	           CDataCommon.ExecuteNonQuery(cmd);
	           
	           Classification.ClassificationID = CLibraryUtils.ForceInt(cmd.Parameters["@Classification_ID"].Value, 0);
	Classification.TransactionID = CLibraryUtils.ForceInt(cmd.Parameters["@Transaction_ID"].Value, 0);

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

			return Classification;
	    }
	
		public virtual void Delete(int AuthUserID, CEClassification Classification, CConnectionTx cnnTx)
		{
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
	        try
	        {
	             SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Delete", cnnTx);
	             cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
	             cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Classification.TransactionID, SqlDbType.Int));
	             cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification.ClassificationID, SqlDbType.Int));
	         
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

		public virtual void Delete(int AuthUserID, CEClassifications Classifications, CConnectionTx cnnTx)
		{
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
	        try
	        {
	            foreach (CEClassification Classification in Classifications)
	            {	            
	                SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_Delete", cnnTx);
	                cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
	                cmd.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", Classification.TransactionID, SqlDbType.Int));
	                cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification.ClassificationID, SqlDbType.Int));
	            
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

		public virtual CEClassification GetByPrimaryKey(int AuthUserID, int Classification_ID)
		{
	        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_GetByPrimaryKey");
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", Classification_ID, SqlDbType.Int));

	        return (CDataCommon.ExecuteSafeDataReader<CEClassification>(cmd, PopulateSingleFromDataReader));
	    }

		
		public virtual CEClassifications GetByForeignKey(int AuthUserID, enColClassification SortColumn, bool SortAscending, int PageSize, int PageNum)
		{
	        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_GetByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

    
	        CEClassifications ret = CDataCommon.ExecuteSafeDataReader<CEClassifications>(cmd, PopulateFromDataReader);
	        ret.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
	        return ret;
		}


		public virtual CEClassifications GetSearchByForeignKey(int AuthUserID, string Keyword, int PageSize, int PageNum, enColClassification SortColumn, bool SortAscending)
		{
	        string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_GetSearchByForeignKey");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEClassifications ret = (CDataCommon.ExecuteSafeDataReader<CEClassifications>(cmd, PopulateFromDataReader));
	        ret.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return ret;
		}

		public virtual CEClassifications GetAll(int AuthUserID)
		{
	        SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_GetAll");
	        cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            return (CDataCommon.ExecuteSafeDataReader<CEClassifications>(cmd, PopulateFromDataReader));
		}
		

		public virtual CEClassifications GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
		{
	        string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
			SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_GetSearch");
			cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
cmd.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
cmd.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            CEClassifications ret = (CDataCommon.ExecuteSafeDataReader<CEClassifications>(cmd, PopulateFromDataReader));
    		ret.NumItems = CLibraryUtils.ForceInt(cmd.Parameters["@NumItems"].Value, 0);
			return ret;
		}

        public virtual CEClassifications GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string parsedKeyword = CUtils.ParseSQLSearchText(Keyword);
            SqlCommand cmd = CDataCommon.GetNewCommand("gsp_Classification_GetSearchTop");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Keyword", parsedKeyword, SqlDbType.NVarChar));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));

            CEClassifications ret = (CDataCommon.ExecuteSafeDataReader<CEClassifications>(cmd, PopulateFromDataReader));
            return ret;
        }
		
		
		public virtual CEClassification PerformActionSingle(int AuthUserID, IServiceAction action)
		{
			return null;
		}
		
		public virtual CEClassifications PerformActionMultiple(int AuthUserID, IServiceAction action)
		{
		    if (action is IQueryAction<CEClassification>)
		    {
		        IQueryAction<CEClassification> sqlAction = (IQueryAction<CEClassification>)action;
				
				sqlAction.SelectFrom = new CEClassification().DBSelectFrom;
		        
		        try
		        {
	               SqlCommand cmd = CDataCommon.GetNewCommand(sqlAction.ToSQL());
		           cmd.CommandType = CommandType.Text;
		           cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", sqlAction.IgnoreUserPermission ? CDAUser.GetAdminUserID() : AuthUserID, SqlDbType.Int));

	               foreach (CSQLParam param in sqlAction.Params)
    	           {
		                cmd.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
		           }	           

		           CEClassifications ret = (CDataCommon.ExecuteSafeDataReader<CEClassifications>(cmd, PopulateFromDataReader));
		           ret.NumItems = ret.Count;
		           return ret;
		        }
		        catch (Exception ex)
		        {
		             CUtils.SendEmail("sqlerrors@mail.example", "sqlerrors@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + sqlAction.ToSQL(), true);
		             throw;
		        }
		    }

		    return new CEClassifications();
		}


        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }

        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }


		
		public virtual CEClassification PopulateSingleFromDataReader(CSafeDataReader reader)
		{
		    return PopulateSingleFromDataReader(reader, false);
		}

		public virtual CEClassification PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
		{
		    if(!suppressRead)
            {
                if (!reader.Read())
                    return null;
            }
            
			CEClassificationExt classification = new CEClassificationExt();
						
			classification.ClassificationID = (int)reader["Classification_ID"];
classification.Name = (string)reader["Name"];
classification.DisplayName = (string)reader["Display_Name"];
classification.Description = (string)reader["Description"];
classification.DisplayOrder = (int)reader["Display_Order"];
classification.OptionJSON = (string)reader["Option_JSON"];

classification.TransactionID = (int?)reader["Transaction_ID"];
classification.DateAdded = (DateTime?)reader["Date_Added"];
classification.DateModified = (DateTime?)reader["Date_Modified"];
classification.UpdatedBy = (int?)reader["Updated_By"]; 

		    return classification;
		}

		public virtual CEClassifications PopulateFromDataReader(CSafeDataReader reader)
		{
            if (reader.RecordsAffected == 0)
                return new CEClassifications();
            
		    CEClassifications classifications = new CEClassifications();
		    
		    while(reader.Read())
		    {
		        classifications.Add(PopulateSingleFromDataReader(reader, true));
		    }
		    
		    return classifications;
		}
		
	}
}
