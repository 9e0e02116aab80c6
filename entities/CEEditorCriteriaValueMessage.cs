/*
 * Maps rows of vw_EditorCriteria_ValueMessage onto CEEditorCriteriaValueMessage, which links a
 * criteria key to a value message key with a display order. The two _Name columns sit only on the
 * Ext subclass, CEEditorCriteriaValueMessages lists base instances, and
 * enColEditorCriteriaValueMessage gives all nine columns one bit each.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorCriteria_ValueMessage, read from the view vw_EditorCriteria_ValueMessage.</summary>
    [Serializable]
    public class CEEditorCriteriaValueMessage : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorCriteria_ValueMessage"; } }

        [CSQLColumn("EditorCriteria_ID")]
        public int EditorCriteriaID { get; set; }

        [CSQLColumn("ValueMessage_ID")]
        public int ValueMessageID { get; set; }

        /// <summary>
        /// An int with no null state, so every instance has an order value, 0 by default; nothing
        /// in this class sorts by it.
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

    /// <summary>CEEditorCriteriaValueMessage with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorCriteriaValueMessageExt : CEEditorCriteriaValueMessage
    {
        /// <summary>
        /// Ext only, as is ValueMessageIDName; a base instance has no member for either.
        /// </summary>
        [CSQLColumn("EditorCriteria_ID_Name")]
        public string EditorCriteriaIDName { get; set; }

        [CSQLColumn("ValueMessage_ID_Name")]
        public string ValueMessageIDName { get; set; }
    }

    [Serializable]
    public class CEEditorCriteriaValueMessages : List<CEEditorCriteriaValueMessage>
    {
        /// <summary>
        /// Not kept in step with Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorCriteriaValueMessage, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorCriteriaValueMessage
    {
        EditorCriteriaID = 1 << 0,
        ValueMessageID = 1 << 1,
        DisplayOrder = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        EditorCriteriaIDName = 1 << 7,
        ValueMessageIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 is 511, the nine bits including both Ext name columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
