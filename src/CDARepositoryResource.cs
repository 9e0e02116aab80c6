/*
 * Answers whether a user owns a repository resource by running the csp_RepositoryResource_IsOwner
 * stored procedure. IsOwner builds the command with both IDs and passes it, with
 * PopulateIsOwnerFromDataReader as the reader callback, to CDataCommon.ExecuteSafeDataReader,
 * returning its bool result.
 */
using System;
using System.Data.SqlClient;
using Base.Data.DataAccess.Generated;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResource : CDARepositoryResourceBase
    {
        // IsOwner

        public virtual bool IsOwner(int AuthUserID, int ResourceID)
        {
            // Both IDs go in as Int parameters whose names must match those the stored procedure
            // declares.
            SqlCommand cmd = CDataCommon.GetNewCommand("csp_RepositoryResource_IsOwner");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Resource_ID", ResourceID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<bool>(cmd, this.PopulateIsOwnerFromDataReader);
        }

        public virtual bool PopulateIsOwnerFromDataReader(Welravia.Web.Utils.CSafeDataReader reader)
        {
            bool bResult = false;
            // When no row can be read, the answer is false.
            if (!reader.Read())
            {
                bResult = false;
            }
            else
            {
                // Only the first row's Result column counts, and only a value that ForceInt turns
                // into exactly 1 gives true; for example 1 gives true, while 0 or 2 give false.
                bResult = CLibraryUtils.ForceInt(reader["Result"], 0) == 1;
            }
            return bResult;
        }
    }
} // namespace Base.Data.DataAccess
