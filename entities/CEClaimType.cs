/*
 * Maps one row of the claim-type view onto a plain object. CSQLColumn binds each property to its
 * column, and DBSelectFrom is overridden to return the view name. CEClaimTypeExt adds no columns,
 * CEClaimTypes collects rows, and enColClaimType gives each of the nine columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ClaimType, read from the view vw_ClaimType.</summary>
    [Serializable]
    public class CEClaimType : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ClaimType"; } }

        [CSQLColumn("ClaimType_ID")]
        public int ClaimTypeID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// DisplayOrder is int?, so a claim type may have no order value.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int? DisplayOrder { get; set; }

        /// <summary>
        /// IsRestrictedAccess is plain bool, so it is always true or false, never null.
        /// </summary>
        [CSQLColumn("Is_Restricted_Access")]
        public bool IsRestrictedAccess { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEClaimType with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClaimTypeExt : CEClaimType
    {
    }

    [Serializable]
    public class CEClaimTypes : List<CEClaimType>
    {
        /// <summary>
        /// NumItems is separate from Count, and nothing in the list class keeps the two in step.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClaimType, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClaimType
    {
        ClaimTypeID = 1 << 0,
        Name = 1 << 1,
        Description = 1 << 2,
        DisplayOrder = 1 << 3,
        IsRestrictedAccess = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, exactly the nine flags. A new column moves
        /// this to (1 &lt;&lt; 10) - 1.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
