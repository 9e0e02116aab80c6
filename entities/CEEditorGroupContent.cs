/*
 * Maps rows of vw_EditorGroup_Content onto CEEditorGroupContent, which places a content item under
 * a parent content within an editor group, with a state and a display order. The three _Name
 * columns come from the view and sit on the base class, so CEEditorGroupContentExt adds nothing;
 * CEEditorGroupContents lists the rows and enColEditorGroupContent gives each column a bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorGroup_Content, read from the view vw_EditorGroup_Content.</summary>
    [Serializable]
    public class CEEditorGroupContent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorGroup_Content"; } }

        [CSQLColumn("EditorGroup_ID")]
        public int EditorGroupID { get; set; }

        /// <summary>
        /// ParentContentID and ContentID are separate non-nullable ints; nothing in this class
        /// stops them from holding the same value.
        /// </summary>
        [CSQLColumn("Parent_Content_ID")]
        public int ParentContentID { get; set; }

        [CSQLColumn("Content_ID")]
        public int ContentID { get; set; }

        [CSQLColumn("ContentState_ID")]
        public int ContentStateID { get; set; }

        /// <summary>
        /// Required, with no null state, so every row carries an order, 0 by default.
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

        [CSQLColumn("Parent_Content_ID_Name")]
        public string ParentContentIDName { get; set; }

        [CSQLColumn("Content_ID_Name")]
        public string ContentIDName { get; set; }

        [CSQLColumn("ContentState_ID_Name")]
        public string ContentStateIDName { get; set; }
    }

    /// <summary>CEEditorGroupContent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorGroupContentExt : CEEditorGroupContent
    {
    }

    [Serializable]
    public class CEEditorGroupContents : List<CEEditorGroupContent>
    {
        /// <summary>
        /// Separate from Count; the list never changes it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorGroupContent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorGroupContent
    {
        EditorGroupID = 1 << 0,
        ParentContentID = 1 << 1,
        ContentID = 1 << 2,
        ContentStateID = 1 << 3,
        DisplayOrder = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        ParentContentIDName = 1 << 9,
        ContentIDName = 1 << 10,
        ContentStateIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 is 4095, one bit for each of the twelve columns from EditorGroupID
        /// to ContentStateIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
