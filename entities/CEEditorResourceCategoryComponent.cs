/*
 * Maps rows of vw_EditorResourceCategory_Component onto CEEditorResourceCategoryComponent objects,
 * each pairing a CategoryID with a ComponentID, and supplies a list type and a flags enum of the
 * columns. Both IDs are non-nullable ints. The view's _Name columns are declared on the base
 * class, which leaves the Ext subclass empty.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorResourceCategory_Component, read from the view vw_EditorResourceCategory_Component.</summary>
    [Serializable]
    public class CEEditorResourceCategoryComponent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorResourceCategory_Component"; } }

        [CSQLColumn("Category_ID")]
        public int CategoryID { get; set; }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        /// <summary>
        /// Only the audit columns from here to UpdatedBy are nullable value types; the _Name
        /// strings below can be null because they are reference types.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("Category_ID_Name")]
        public string CategoryIDName { get; set; }

        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }
    }

    /// <summary>CEEditorResourceCategoryComponent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorResourceCategoryComponentExt : CEEditorResourceCategoryComponent
    {
    }

    [Serializable]
    public class CEEditorResourceCategoryComponents : List<CEEditorResourceCategoryComponent>
    {
        /// <summary>
        /// NumItems is a separate property and is not derived from the list's Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorResourceCategoryComponent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorResourceCategoryComponent
    {
        CategoryID = 1 << 0,
        ComponentID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        CategoryIDName = 1 << 6,
        ComponentIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 sets bits 0 to 7, covering the six table columns and the two
        /// _Name columns. Each new column needs its own bit and a larger shift here.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
