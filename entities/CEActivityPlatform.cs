/*
 * Maps one row of the activity-platform view, which pairs an activity key with a platform key and
 * carries the audit columns. CSQLColumn binds each property to its column, and DBSelectFrom is
 * overridden to return the view name. CEActivityPlatformExt adds the two joined name columns,
 * CEActivityPlatforms collects rows, and enColActivityPlatform gives every column of both classes
 * one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Activity_Platform, read from the view vw_Activity_Platform.</summary>
    [Serializable]
    public class CEActivityPlatform : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Activity_Platform"; } }

        [CSQLColumn("Activity_ID")]
        public int ActivityID { get; set; }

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
    }

    /// <summary>CEActivityPlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEActivityPlatformExt : CEActivityPlatform
    {
        /// <summary>
        /// The joined names live only on the Ext class, so a plain CEActivityPlatform cannot carry
        /// them.
        /// </summary>
        [CSQLColumn("Activity_ID_Name")]
        public string ActivityIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    [Serializable]
    public class CEActivityPlatforms : List<CEActivityPlatform>
    {
        /// <summary>
        /// NumItems is kept apart from Count, and the list class never updates it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEActivityPlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColActivityPlatform
    {
        ActivityID = 1 << 0,
        PlatformID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ActivityIDName = 1 << 6,
        PlatformIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 sets bits 0 to 7, one for each of the eight flags, including
        /// the two Ext name columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
