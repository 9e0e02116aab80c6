/*
 * Maps user-role link rows, with the role's name on the Ext subclass, plus a list type and column
 * flags. Program.cs saves a CEUserRole and reads the link back as CEUserRoleExt to print that
 * name.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_Role, read from the view vw_User_Role.</summary>
    [Serializable]
    public class CEUserRole : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_Role"; } }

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

    /// <summary>CEUserRole with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserRoleExt : CEUserRole
    {
        /// <summary>
        /// Only the Ext type has a property for the role's name; a plain CEUserRole cannot hold it.
        /// </summary>
        [CSQLColumn("Role_ID_Name")]
        public string RoleIDName { get; set; }
    }

    [Serializable]
    public class CEUserRoles : List<CEUserRole>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserRole, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserRole
    {
        UserID = 1 << 0,
        RoleID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        RoleIDName = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 = 127, which sets bits 0 to 6: the six base columns and RoleIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
