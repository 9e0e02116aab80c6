/*
 * Maps rows of vw_EditorLayoutType onto CEEditorLayoutType, a key and a name plus the shared audit
 * columns, with CEEditorLayoutTypes as its list and enColEditorLayoutType giving each column a
 * bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorLayoutType, read from the view vw_EditorLayoutType.</summary>
    [Serializable]
    public class CEEditorLayoutType : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorLayoutType"; } }

        /// <summary>
        /// The key column is LayoutType_ID, without the Editor prefix that the class and the view
        /// name use.
        /// </summary>
        [CSQLColumn("LayoutType_ID")]
        public int LayoutTypeID { get; set; }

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

    /// <summary>CEEditorLayoutType with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorLayoutTypeExt : CEEditorLayoutType
    {
    }

    [Serializable]
    public class CEEditorLayoutTypes : List<CEEditorLayoutType>
    {
        /// <summary>
        /// Not tied to Count; it keeps whatever value it is given.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorLayoutType, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorLayoutType
    {
        LayoutTypeID = 1 << 0,
        Name = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        /// <summary>
        /// (1 &lt;&lt; 6) - 1 is 63, setting bits 0 through 5, one for each member from
        /// LayoutTypeID to UpdatedBy.
        /// </summary>
        _DALHINTS_ALL = (1 << 6) - 1,
    }
}
