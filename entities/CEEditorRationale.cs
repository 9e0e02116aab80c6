/*
 * Maps each row of the view vw_EditorRationale onto a CEEditorRationale object, with one property
 * for each column named in a CSQLColumn attribute. A list type and a flags enum cover the same
 * columns in the same order. DBSelectFrom is the only base member overridden here, and it names
 * that view.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorRationale, read from the view vw_EditorRationale.</summary>
    [Serializable]
    public class CEEditorRationale : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorRationale"; } }

        [CSQLColumn("Rationale_ID")]
        public int RationaleID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Content_HTML")]
        public string ContentHTML { get; set; }

        /// <summary>
        /// TransactionID, DateAdded, DateModified and UpdatedBy are nullable and can hold a NULL
        /// from the view, but the int RationaleID cannot.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorRationale with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorRationaleExt : CEEditorRationale
    {
    }

    [Serializable]
    public class CEEditorRationales : List<CEEditorRationale>
    {
        /// <summary>
        /// NumItems is a settable number kept apart from the list's Count, and nothing in this
        /// class keeps the two equal.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorRationale, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorRationale
    {
        RationaleID = 1 << 0,
        Name = 1 << 1,
        ContentHTML = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 = 127 sets bits 0 to 6, one bit for each of the seven columns above.
        /// A new column needs the next bit and a shift of 8 here.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
