/*
 * Maps user-to-role link rows to CEUserClassificationPlatformRole.
 * CEUserClassificationPlatformRoleExt adds the role's classification ID, platform ID and name. The
 * flag enum lists the base and Ext columns together, followed by three members that neither class
 * here declares.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_ClassificationPlatformRole, read from the view vw_User_ClassificationPlatformRole.</summary>
    [Serializable]
    public class CEUserClassificationPlatformRole : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_ClassificationPlatformRole"; } }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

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
    }

    /// <summary>CEUserClassificationPlatformRole with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserClassificationPlatformRoleExt : CEUserClassificationPlatformRole
    {
        /// <summary>
        /// Non-nullable, unlike the audit columns of the base class, so an unset value is 0.
        /// </summary>
        [CSQLColumn("Role_Classification_ID")]
        public int RoleClassificationID { get; set; }

        [CSQLColumn("Role_Platform_ID")]
        public int RolePlatformID { get; set; }

        [CSQLColumn("Role_ID_Name")]
        public string RoleIDName { get; set; }
    }

    [Serializable]
    public class CEUserClassificationPlatformRoles : List<CEUserClassificationPlatformRole>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserClassificationPlatformRole, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserClassificationPlatformRole
    {
        UserID = 1 << 0,
        RoleID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        RoleClassificationID = 1 << 6,
        RolePlatformID = 1 << 7,
        RoleIDName = 1 << 8,
        /// <summary>
        /// These three take bits 9, 10 and 11.
        /// </summary>
        UserClassificationPlatformRoleID = 1 << 9,
        ClassificationPlatformRoleID = 1 << 10,
        Inactive = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511, which sets bits 0 to 8, UserID through RoleIDName. Bits 9 to
        /// 11 of the three members above lie outside it, so a mask test against _DALHINTS_ALL
        /// leaves them out.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
