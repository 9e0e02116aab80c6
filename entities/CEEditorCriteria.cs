/*
 * Maps rows of vw_EditorCriteria onto CEEditorCriteria and its Ext subclass, collects them in
 * CEEditorCriterias, and gives each column a bit in enColEditorCriteria. The display column
 * EditorForeignTypeIDName exists only on CEEditorCriteriaExt, yet the enum still reserves bit 10
 * for it, so one flag set spans both classes.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorCriteria, read from the view vw_EditorCriteria.</summary>
    [Serializable]
    public class CEEditorCriteria : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorCriteria"; } }

        [CSQLColumn("EditorCriteria_ID")]
        public int EditorCriteriaID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// A required int here, while CEEditorGroup holds its EditorForeignTypeID as int?.
        /// </summary>
        [CSQLColumn("EditorForeignType_ID")]
        public int EditorForeignTypeID { get; set; }

        /// <summary>
        /// IsEditable and CanDelete are plain bools read from the view, false on a new instance;
        /// nothing in this class acts on them.
        /// </summary>
        [CSQLColumn("Is_Editable")]
        public bool IsEditable { get; set; }

        [CSQLColumn("Can_Delete")]
        public bool CanDelete { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorCriteria with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorCriteriaExt : CEEditorCriteria
    {
        /// <summary>
        /// CEEditorCriterias is typed on the base class, so this value is reachable only after
        /// casting an item to CEEditorCriteriaExt.
        /// </summary>
        [CSQLColumn("EditorForeignType_ID_Name")]
        public string EditorForeignTypeIDName { get; set; }
    }

    [Serializable]
    public class CEEditorCriterias : List<CEEditorCriteria>
    {
        /// <summary>
        /// Separate from Count and never updated by the list.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorCriteria, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorCriteria
    {
        EditorCriteriaID = 1 << 0,
        Name = 1 << 1,
        Description = 1 << 2,
        EditorForeignTypeID = 1 << 3,
        IsEditable = 1 << 4,
        CanDelete = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        EditorForeignTypeIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 is 2047, the eleven bits including the Ext-only
        /// EditorForeignTypeIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
