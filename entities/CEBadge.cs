/*
 * Maps one row of the badge view onto a plain object. CSQLColumn binds each property to its
 * column, and DBSelectFrom is overridden to return the view name. CEBadgeExt adds no columns,
 * CEBadges collects rows, and enColBadge gives each of the ten columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Badge, read from the view vw_Badge.</summary>
    [Serializable]
    public class CEBadge : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Badge"; } }

        [CSQLColumn("Badge_ID")]
        public int BadgeID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Level and DisplayOrder are int?, so a badge may have neither.
        /// </summary>
        [CSQLColumn("Level")]
        public int? Level { get; set; }

        [CSQLColumn("Display_Order")]
        public int? DisplayOrder { get; set; }

        /// <summary>
        /// IsPlaceholder and IsClaimGroup are plain bool, so they can only be true or false, never
        /// null.
        /// </summary>
        [CSQLColumn("Is_Placeholder")]
        public bool IsPlaceholder { get; set; }

        [CSQLColumn("Is_Claim_Group")]
        public bool IsClaimGroup { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEBadge with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEBadgeExt : CEBadge
    {
    }

    [Serializable]
    public class CEBadges : List<CEBadge>
    {
        /// <summary>
        /// NumItems is a separate value from Count, and nothing in this list class sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEBadge, one flag each, for sorting.</summary>
    [Flags]
    public enum enColBadge
    {
        BadgeID = 1 << 0,
        Name = 1 << 1,
        Level = 1 << 2,
        DisplayOrder = 1 << 3,
        IsPlaceholder = 1 << 4,
        IsClaimGroup = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 = 1023 sets bits 0 to 9, one per flag. Adding a column means 1
        /// &lt;&lt; 10 for it and (1 &lt;&lt; 11) - 1 here.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
