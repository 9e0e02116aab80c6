/*
 * Maps one row of the claim view, including the joined name columns, which are declared directly
 * on CEClaim. CSQLColumn binds each property, and DBSelectFrom is overridden to return the view
 * name. CEClaimExt adds nothing, CEClaims collects rows, and enColClaim gives all fourteen columns
 * one bit each.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Claim, read from the view vw_Claim.</summary>
    [Serializable]
    public class CEClaim : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Claim"; } }

        [CSQLColumn("Claim_ID")]
        public int ClaimID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// ClaimTypeID and BadgeID are int and so can never be null. ValueMessageID and StatementID
        /// below are int? and may be null.
        /// </summary>
        [CSQLColumn("ClaimType_ID")]
        public int ClaimTypeID { get; set; }

        [CSQLColumn("Badge_ID")]
        public int BadgeID { get; set; }

        [CSQLColumn("ValueMessage_ID")]
        public int? ValueMessageID { get; set; }

        [CSQLColumn("Statement_ID")]
        public int? StatementID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// The four *_Name columns sit on CEClaim itself rather than on CEClaimExt, so a plain
        /// CEClaim already holds them.
        /// </summary>
        [CSQLColumn("ClaimType_ID_Name")]
        public string ClaimTypeIDName { get; set; }

        [CSQLColumn("Badge_ID_Name")]
        public string BadgeIDName { get; set; }

        [CSQLColumn("ValueMessage_ID_Name")]
        public string ValueMessageIDName { get; set; }

        [CSQLColumn("Statement_ID_Name")]
        public string StatementIDName { get; set; }
    }

    /// <summary>CEClaim with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClaimExt : CEClaim
    {
    }

    [Serializable]
    public class CEClaims : List<CEClaim>
    {
        /// <summary>
        /// NumItems is kept apart from Count, and the list class never changes it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClaim, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClaim
    {
        ClaimID = 1 << 0,
        Name = 1 << 1,
        ClaimTypeID = 1 << 2,
        BadgeID = 1 << 3,
        ValueMessageID = 1 << 4,
        StatementID = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        ClaimTypeIDName = 1 << 10,
        BadgeIDName = 1 << 11,
        ValueMessageIDName = 1 << 12,
        StatementIDName = 1 << 13,
        /// <summary>
        /// (1 &lt;&lt; 14) - 1 = 16383 sets bits 0 to 13, which covers the ten base columns and the
        /// four name columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 14) - 1,
    }
}
