/*
 * Maps vw_Role_Ranking rows, a Role_ID with an integer Rank_Level, onto CERoleRanking. The joined
 * Role_ID_Name is carried directly on the base type, and the Ext subclass is empty. A list type
 * and a seven-bit flag enum complete the file.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Role_Ranking, read from the view vw_Role_Ranking.</summary>
    [Serializable]
    public class CERoleRanking : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Role_Ranking"; } }

        [CSQLColumn("Role_ID")]
        public int RoleID { get; set; }

        /// <summary>
        /// RankLevel is a non-nullable int, so an unset value reads as 0.
        /// </summary>
        [CSQLColumn("Rank_Level")]
        public int RankLevel { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// This property is declared on the base class, so every CERoleRanking has it, unlike the
        /// subclass-only name columns of CERepositoryUserViewFieldExt.
        /// </summary>
        [CSQLColumn("Role_ID_Name")]
        public string RoleIDName { get; set; }
    }

    /// <summary>CERoleRanking with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERoleRankingExt : CERoleRanking
    {
    }

    [Serializable]
    public class CERoleRankings : List<CERoleRanking>
    {
        /// <summary>
        /// NumItems is not tied to Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERoleRanking, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRoleRanking
    {
        RoleID = 1 << 0,
        RankLevel = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        RoleIDName = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 = 127 covers bits 0 to 6, RoleIDName included.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
