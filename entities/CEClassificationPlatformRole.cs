/*
 * Maps one row of the classification-platform-role view, which has a role key, classification and
 * platform keys, a name, an administrator flag and the audit columns. CSQLColumn binds each
 * property, and DBSelectFrom is overridden to return the view name.
 * CEClassificationPlatformRoleExt adds the two joined name columns, the list class collects rows,
 * and enColClassificationPlatformRole numbers the columns of both classes.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Classification_Platform_Role, read from the view vw_Classification_Platform_Role.</summary>
    [Serializable]
    public class CEClassificationPlatformRole : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Classification_Platform_Role"; } }

        [CSQLColumn("Role_ID")]
        public int RoleID { get; set; }

        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// IsAdministratorBase is plain bool, so it is always true or false, never null.
        /// </summary>
        [CSQLColumn("Is_Administrator_Base")]
        public bool IsAdministratorBase { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEClassificationPlatformRole with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClassificationPlatformRoleExt : CEClassificationPlatformRole
    {
        /// <summary>
        /// The joined names exist only on the Ext class, so a plain CEClassificationPlatformRole
        /// has nowhere to keep them.
        /// </summary>
        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    [Serializable]
    public class CEClassificationPlatformRoles : List<CEClassificationPlatformRole>
    {
        /// <summary>
        /// NumItems is kept apart from Count, and nothing in the list class updates it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClassificationPlatformRole, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClassificationPlatformRole
    {
        RoleID = 1 << 0,
        ClassificationID = 1 << 1,
        PlatformID = 1 << 2,
        Name = 1 << 3,
        IsAdministratorBase = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        /// <summary>
        /// Bits 9 and 10 stand for columns declared on CEClassificationPlatformRoleExt, not on the
        /// base class.
        /// </summary>
        ClassificationIDName = 1 << 9,
        PlatformIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 to 10, all eleven flags, the Ext columns
        /// included.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
