/*
 * Maps one row of the classification-platform-component view, keyed by the
 * ClassificationPlatform_ID and Component_ID columns and carrying the audit columns, several
 * component display columns and a count column. CSQLColumn binds each property, and DBSelectFrom
 * is overridden to return the view name. The Ext class adds nothing, the list class collects rows,
 * and enColClassificationPlatformComponent gives each of the twelve columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Classification_Platform_Component, read from the view vw_Classification_Platform_Component.</summary>
    [Serializable]
    public class CEClassificationPlatformComponent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Classification_Platform_Component"; } }

        /// <summary>
        /// The key column here is ClassificationPlatform_ID, not separate Classification_ID and
        /// Platform_ID columns as in CEClassificationPlatform.
        /// </summary>
        [CSQLColumn("ClassificationPlatform_ID")]
        public int ClassificationPlatformID { get; set; }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// ComponentDisplayOrder, RefPlatformID and CountEditorGroupReference are plain int, so
        /// each always holds a number and none can be null.
        /// </summary>
        [CSQLColumn("Component_Display_Order")]
        public int ComponentDisplayOrder { get; set; }

        [CSQLColumn("Component_Display_Name")]
        public string ComponentDisplayName { get; set; }

        [CSQLColumn("RefPlatform_ID")]
        public int RefPlatformID { get; set; }

        /// <summary>
        /// CountEditorGroupReference is a count column read from the view, and this class does not
        /// compute it.
        /// </summary>
        [CSQLColumn("Count_EditorGroup_Reference")]
        public int CountEditorGroupReference { get; set; }

        [CSQLColumn("Component_Label_Name")]
        public string ComponentLabelName { get; set; }

        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }
    }

    /// <summary>CEClassificationPlatformComponent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClassificationPlatformComponentExt : CEClassificationPlatformComponent
    {
    }

    [Serializable]
    public class CEClassificationPlatformComponents : List<CEClassificationPlatformComponent>
    {
        /// <summary>
        /// NumItems is its own value, not Count, and the list class never sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClassificationPlatformComponent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClassificationPlatformComponent
    {
        ClassificationPlatformID = 1 << 0,
        ComponentID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ComponentDisplayOrder = 1 << 6,
        ComponentDisplayName = 1 << 7,
        RefPlatformID = 1 << 8,
        CountEditorGroupReference = 1 << 9,
        ComponentLabelName = 1 << 10,
        ComponentIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 = 4095 covers bits 0 to 11, one for each of the twelve columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
