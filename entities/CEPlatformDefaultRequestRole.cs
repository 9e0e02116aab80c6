/*
 * Maps rows of vw_Platform_DefaultRequestRole, each pairing a Platform_ID with a Role_ID, onto
 * CEPlatformDefaultRequestRole. CEPlatformDefaultRequestRoles holds many of these rows, and
 * enColPlatformDefaultRequestRole gives each column one bit. The three name columns are declared
 * on the base class, so the Ext subclass adds nothing and every row already carries them.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Platform_DefaultRequestRole, read from the view vw_Platform_DefaultRequestRole.</summary>
    [Serializable]
    public class CEPlatformDefaultRequestRole : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Platform_DefaultRequestRole"; } }

        /// <summary>
        /// Both IDs are non-nullable int, so a newly built object reads 0 for each until it is
        /// filled.
        /// </summary>
        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        [CSQLColumn("Role_ID")]
        public int RoleID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// These three string columns are declared here rather than on the Ext subclass, so a plain
        /// CEPlatformDefaultRequestRole also exposes them.
        /// </summary>
        [CSQLColumn("Platform_Display_Name")]
        public string PlatformDisplayName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }

        [CSQLColumn("Role_ID_Name")]
        public string RoleIDName { get; set; }
    }

    /// <summary>CEPlatformDefaultRequestRole with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEPlatformDefaultRequestRoleExt : CEPlatformDefaultRequestRole
    {
    }

    [Serializable]
    public class CEPlatformDefaultRequestRoles : List<CEPlatformDefaultRequestRole>
    {
        /// <summary>
        /// Kept apart from Count; the class never sets it, so it holds only what a caller assigns.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEPlatformDefaultRequestRole, one flag each, for sorting.</summary>
    [Flags]
    public enum enColPlatformDefaultRequestRole
    {
        PlatformID = 1 << 0,
        RoleID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        PlatformDisplayName = 1 << 6,
        PlatformIDName = 1 << 7,
        RoleIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, which covers all nine columns, the three name
        /// columns among them.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
