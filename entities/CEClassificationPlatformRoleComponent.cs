/*
 * Maps one row of the role-component view, which links a role to a component, with an optional
 * user-role key, an optional active flag and the audit columns. CSQLColumn binds each property,
 * and DBSelectFrom is overridden to return the view name. CEClassificationPlatformRoleComponentExt
 * adds three joined name columns, the list class collects rows, and the enum gives every column of
 * both classes one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ClassificationPlatformRole_Component, read from the view vw_ClassificationPlatformRole_Component.</summary>
    [Serializable]
    public class CEClassificationPlatformRoleComponent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ClassificationPlatformRole_Component"; } }

        [CSQLColumn("RoleComponent_ID")]
        public int RoleComponentID { get; set; }

        [CSQLColumn("Role_ID")]
        public int RoleID { get; set; }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        /// <summary>
        /// UserRoleID is int?, so a row may have no user role, while RoleID and ComponentID above
        /// are plain int and cannot be null.
        /// </summary>
        [CSQLColumn("User_Role_ID")]
        public int? UserRoleID { get; set; }

        /// <summary>
        /// IsActive is bool?, so it has three states: true, false and null. Tests such as IsActive
        /// == true treat null the same as false.
        /// </summary>
        [CSQLColumn("Is_Active")]
        public bool? IsActive { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEClassificationPlatformRoleComponent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClassificationPlatformRoleComponentExt : CEClassificationPlatformRoleComponent
    {
        /// <summary>
        /// These three name columns live only on the Ext class, so a plain
        /// CEClassificationPlatformRoleComponent does not hold them.
        /// </summary>
        [CSQLColumn("Role_ID_Name")]
        public string RoleIDName { get; set; }

        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }

        [CSQLColumn("User_Role_ID_Name")]
        public string UserRoleIDName { get; set; }
    }

    [Serializable]
    public class CEClassificationPlatformRoleComponents : List<CEClassificationPlatformRoleComponent>
    {
        /// <summary>
        /// NumItems is separate from Count, and the list class does not keep them in step.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClassificationPlatformRoleComponent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClassificationPlatformRoleComponent
    {
        RoleComponentID = 1 << 0,
        RoleID = 1 << 1,
        ComponentID = 1 << 2,
        UserRoleID = 1 << 3,
        IsActive = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        RoleIDName = 1 << 9,
        ComponentIDName = 1 << 10,
        UserRoleIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 = 4095 sets bits 0 to 11. That is nine base columns plus the three
        /// Ext name columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
