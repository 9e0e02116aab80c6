/*
 * Maps rows of the vw_EditorTempUserFilterValue view onto CEEditorTempUserFilterValue, whose
 * properties each carry their column name in a CSQLColumn attribute. The Ext subclass adds no
 * columns, and the list type can hold either class because Ext derives from the base. The flag
 * enum gives every column its own bit, so several columns can be combined in one int.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorTempUserFilterValue, read from the view vw_EditorTempUserFilterValue.</summary>
    [Serializable]
    public class CEEditorTempUserFilterValue : CEntityBase
    {
        /// <summary>
        /// A fixed view name, the same for every instance; it is a plain string, so a renamed view
        /// must be changed here by hand.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_EditorTempUserFilterValue"; } }

        [CSQLColumn("Filter_ID")]
        public string FilterID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Entity_Type_ID")]
        public int EntityTypeID { get; set; }

        [CSQLColumn("Item_ID")]
        public int ItemID { get; set; }

        /// <summary>
        /// The value has two nullable columns, one numeric and one text, and either may be null on
        /// a row.
        /// </summary>
        [CSQLColumn("Filter_Value_Numeric")]
        public int? FilterValueNumeric { get; set; }

        [CSQLColumn("Filter_Value_Text")]
        public string FilterValueText { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorTempUserFilterValue with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorTempUserFilterValueExt : CEEditorTempUserFilterValue
    {
    }

    [Serializable]
    public class CEEditorTempUserFilterValues : List<CEEditorTempUserFilterValue>
    {
        /// <summary>
        /// NumItems is set apart from Count: adding or removing items does not change it, so
        /// whatever fills the list must set it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorTempUserFilterValue, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorTempUserFilterValue
    {
        FilterID = 1 << 0,
        UserID = 1 << 1,
        EntityTypeID = 1 << 2,
        ItemID = 1 << 3,
        FilterValueNumeric = 1 << 4,
        FilterValueText = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        /// <summary>
        /// This covers every bit below 1 &lt;&lt; 10, which is 1023, so it includes all ten columns
        /// above. A new column needs the next shift, and the shift here must be raised by one, or
        /// the mask misses it.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
