/*
 * Maps rows of vw_EditorGroup_Criteria onto CEEditorGroupCriteria, which links an editor group to
 * a criteria key with a display order. The criteria's display name is only on
 * CEEditorGroupCriteriaExt, CEEditorGroupCriterias lists base instances, and
 * enColEditorGroupCriteria gives all eight columns one bit each.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorGroup_Criteria, read from the view vw_EditorGroup_Criteria.</summary>
    [Serializable]
    public class CEEditorGroupCriteria : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorGroup_Criteria"; } }

        [CSQLColumn("EditorGroup_ID")]
        public int EditorGroupID { get; set; }

        [CSQLColumn("EditorCriteria_ID")]
        public int EditorCriteriaID { get; set; }

        /// <summary>
        /// A non-nullable int, 0 unless loaded; nothing here sorts by it.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorGroupCriteria with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorGroupCriteriaExt : CEEditorGroupCriteria
    {
        /// <summary>
        /// Reachable only after casting a list item to CEEditorGroupCriteriaExt.
        /// </summary>
        [CSQLColumn("EditorCriteria_ID_Name")]
        public string EditorCriteriaIDName { get; set; }
    }

    [Serializable]
    public class CEEditorGroupCriterias : List<CEEditorGroupCriteria>
    {
        /// <summary>
        /// Independent of Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorGroupCriteria, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorGroupCriteria
    {
        EditorGroupID = 1 << 0,
        EditorCriteriaID = 1 << 1,
        DisplayOrder = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        EditorCriteriaIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 is 255, the eight bits including the Ext-only EditorCriteriaIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
