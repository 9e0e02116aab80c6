/*
 * Maps rows of vw_EditorResource_Role onto CEEditorResourceRole objects, each pairing a
 * non-nullable ResourceID with a non-nullable RoleID. A list type and a flags enum cover the
 * columns. The _Name display columns sit on the base class, so the Ext subclass is empty.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorResource_Role, read from the view vw_EditorResource_Role.</summary>
    [Serializable]
    public class CEEditorResourceRole : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorResource_Role"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        [CSQLColumn("Role_ID")]
        public int RoleID { get; set; }

        /// <summary>
        /// Only these four audit columns are nullable value types, while ResourceID and RoleID
        /// always hold an int.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("Resource_ID_Name")]
        public string ResourceIDName { get; set; }

        [CSQLColumn("Role_ID_Name")]
        public string RoleIDName { get; set; }
    }

    /// <summary>CEEditorResourceRole with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorResourceRoleExt : CEEditorResourceRole
    {
    }

    [Serializable]
    public class CEEditorResourceRoles : List<CEEditorResourceRole>
    {
        /// <summary>
        /// NumItems is independent of Count, and the list does not update it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorResourceRole, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorResourceRole
    {
        ResourceID = 1 << 0,
        RoleID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ResourceIDName = 1 << 6,
        RoleIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 sets bits 0 to 7, one for each of the eight properties from
        /// ResourceID to RoleIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
