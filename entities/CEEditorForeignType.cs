/*
 * Maps rows of vw_EditorForeignType onto CEEditorForeignType, a key and a name with the shared
 * audit columns, listed in CEEditorForeignTypes and given one bit per column in
 * enColEditorForeignType.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorForeignType, read from the view vw_EditorForeignType.</summary>
    [Serializable]
    public class CEEditorForeignType : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorForeignType"; } }

        /// <summary>
        /// CEEditorCriteria, CEEditorGroup and CEEditorGroupForeignPermission each carry an
        /// EditorForeignType_ID column of this name.
        /// </summary>
        [CSQLColumn("EditorForeignType_ID")]
        public int EditorForeignTypeID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorForeignType with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorForeignTypeExt : CEEditorForeignType
    {
    }

    [Serializable]
    public class CEEditorForeignTypes : List<CEEditorForeignType>
    {
        /// <summary>
        /// Separate from Count; nothing here sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorForeignType, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorForeignType
    {
        EditorForeignTypeID = 1 << 0,
        Name = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        /// <summary>
        /// (1 &lt;&lt; 6) - 1 is 63, the six bits for EditorForeignTypeID through UpdatedBy.
        /// </summary>
        _DALHINTS_ALL = (1 << 6) - 1,
    }
}
