/*
 * Looks up a modification key string for one user, classification and scenario group by running
 * the csp_EditorSituationModificationKey stored procedure. GetModificationKey builds the command
 * and hands it, with PopulateModificationKeyFromDataReader as the reader callback, to
 * CDataCommon.ExecuteSafeDataReader, whose string result it returns.
 */
using System;
using System.Data.SqlClient;
using Base.Data.DataAccess.Generated;
using Welravia.Web.Utils;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorSituation : CDAEditorSituationBase
    {
        #region SituationModificationKey methods

        /// <summary>
        /// The three IDs go in as Int parameters whose names must match those the stored procedure
        /// declares.
        /// </summary>
        public virtual string GetModificationKey(int AuthUserID, int ClassificationID, int ScenarioGroupID)
        {
            SqlCommand cmd = CDataCommon.GetNewCommand("csp_EditorSituationModificationKey");
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@Classification_ID", ClassificationID, System.Data.SqlDbType.Int));
            cmd.Parameters.Add(CDataCommon.CreateParameter("@ScenarioGroup_ID", ScenarioGroupID, System.Data.SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<string>(cmd, this.PopulateModificationKeyFromDataReader);
        }

        public virtual string PopulateModificationKeyFromDataReader(Welravia.Web.Utils.CSafeDataReader reader)
        {
            // A RecordsAffected count of zero returns null at once, before any row is read.
            if (reader.RecordsAffected == 0) { return null; }
            string Modification_Key = null;
            // Only the first row's Modification_Key column is taken; further rows are ignored, and
            // null is returned when no row can be read.
            if (reader.Read()) { Modification_Key = (string)reader["Modification_Key"]; }
            return Modification_Key;
        }
        #endregion
    }
} // namespace Base.Data.DataAccess
