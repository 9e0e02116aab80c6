/*
 * Maps rows of vw_EditorGroup_ForeignPermission onto CEEditorGroupForeignPermission, which ties an
 * editor group and a foreign type to an entity key. The display names for the group and the
 * foreign type are only on the Ext subclass, CEEditorGroupForeignPermissions lists base instances,
 * and enColEditorGroupForeignPermission gives nine columns one bit each.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorGroup_ForeignPermission, read from the view vw_EditorGroup_ForeignPermission.</summary>
    [Serializable]
    public class CEEditorGroupForeignPermission : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorGroup_ForeignPermission"; } }

        [CSQLColumn("EditorGroup_ID")]
        public int EditorGroupID { get; set; }

        [CSQLColumn("EditorForeignType_ID")]
        public int EditorForeignTypeID { get; set; }

        /// <summary>
        /// EntityID has no matching _Name column, unlike the two keys before it, so only its number
        /// comes from the view.
        /// </summary>
        [CSQLColumn("Entity_ID")]
        public int EntityID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorGroupForeignPermission with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorGroupForeignPermissionExt : CEEditorGroupForeignPermission
    {
        /// <summary>
        /// This and EditorForeignTypeIDName are present only on CEEditorGroupForeignPermissionExt.
        /// </summary>
        [CSQLColumn("EditorGroup_ID_Name")]
        public string EditorGroupIDName { get; set; }

        [CSQLColumn("EditorForeignType_ID_Name")]
        public string EditorForeignTypeIDName { get; set; }
    }

    [Serializable]
    public class CEEditorGroupForeignPermissions : List<CEEditorGroupForeignPermission>
    {
        /// <summary>
        /// Held apart from Count; nothing here sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorGroupForeignPermission, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorGroupForeignPermission
    {
        EditorGroupID = 1 << 0,
        EditorForeignTypeID = 1 << 1,
        EntityID = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        EditorGroupIDName = 1 << 7,
        EditorForeignTypeIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 is 511, the nine bits for the seven base columns and the two Ext
        /// names.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
