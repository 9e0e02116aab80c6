/*
 * Maps one row of the claim-platform view, which pairs a claim key with a platform key plus the
 * audit and joined name columns, all declared on CEClaimPlatform. CSQLColumn binds each property,
 * and DBSelectFrom is overridden to return the view name. CEClaimPlatformExt adds nothing,
 * CEClaimPlatforms collects rows, and enColClaimPlatform numbers the eight columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Claim_Platform, read from the view vw_Claim_Platform.</summary>
    [Serializable]
    public class CEClaimPlatform : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Claim_Platform"; } }

        [CSQLColumn("Claim_ID")]
        public int ClaimID { get; set; }

        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// These name columns are on the base class here, unlike CEActivityPlatform, where they sit
        /// on the Ext class.
        /// </summary>
        [CSQLColumn("Claim_ID_Name")]
        public string ClaimIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    /// <summary>CEClaimPlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClaimPlatformExt : CEClaimPlatform
    {
    }

    [Serializable]
    public class CEClaimPlatforms : List<CEClaimPlatform>
    {
        /// <summary>
        /// NumItems is its own value, not Count, and the list class does not set it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClaimPlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClaimPlatform
    {
        ClaimID = 1 << 0,
        PlatformID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ClaimIDName = 1 << 6,
        PlatformIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 covers bits 0 to 7, all eight flags.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
