/*
 * Maps rows of vw_EditorGroup onto CEEditorGroup, and with the component and foreign-type display
 * names onto CEEditorGroupExt. CEEditorGroups lists base instances, and enColEditorGroup gives
 * twelve columns one bit each, the last two belonging only to the Ext subclass.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorGroup, read from the view vw_EditorGroup.</summary>
    [Serializable]
    public class CEEditorGroup : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorGroup"; } }

        [CSQLColumn("EditorGroup_ID")]
        public int EditorGroupID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// ClassificationPlatformID and ComponentID are required ints, while EditorForeignTypeID
        /// and DisplayOrder below are nullable.
        /// </summary>
        [CSQLColumn("ClassificationPlatform_ID")]
        public int ClassificationPlatformID { get; set; }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        [CSQLColumn("EditorForeignType_ID")]
        public int? EditorForeignTypeID { get; set; }

        /// <summary>
        /// Nullable, so a group may have no order value; code that sorts by it has to handle null.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int? DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorGroup with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorGroupExt : CEEditorGroup
    {
        /// <summary>
        /// This and EditorForeignTypeIDName are reachable only through a CEEditorGroupExt, not a
        /// plain CEEditorGroup.
        /// </summary>
        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }

        [CSQLColumn("EditorForeignType_ID_Name")]
        public string EditorForeignTypeIDName { get; set; }
    }

    [Serializable]
    public class CEEditorGroups : List<CEEditorGroup>
    {
        /// <summary>
        /// Kept apart from Count and never updated by the list.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorGroup, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorGroup
    {
        EditorGroupID = 1 << 0,
        Name = 1 << 1,
        ClassificationPlatformID = 1 << 2,
        ComponentID = 1 << 3,
        EditorForeignTypeID = 1 << 4,
        DisplayOrder = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        ComponentIDName = 1 << 10,
        EditorForeignTypeIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 is 4095, the twelve bits for the ten base columns and the two Ext
        /// names.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
