/*
 * Maps rows of vw_EditorResourceCategory onto CEEditorResourceCategory objects, each with an ID, a
 * name, a description and an optional display order. A list type and a flags enum cover the same
 * columns. The Ext subclass is empty, so an Ext instance holds exactly the base columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorResourceCategory, read from the view vw_EditorResourceCategory.</summary>
    [Serializable]
    public class CEEditorResourceCategory : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorResourceCategory"; } }

        [CSQLColumn("Category_ID")]
        public int CategoryID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// DisplayOrder is int? here, unlike the non-nullable DisplayOrder of
        /// CEEditorResourceCategoryFile, so a category's order can be null.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int? DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorResourceCategory with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorResourceCategoryExt : CEEditorResourceCategory
    {
    }

    [Serializable]
    public class CEEditorResourceCategorys : List<CEEditorResourceCategory>
    {
        /// <summary>
        /// NumItems is independent of Count, so any code that fills the list decides its value.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorResourceCategory, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorResourceCategory
    {
        CategoryID = 1 << 0,
        Name = 1 << 1,
        Description = 1 << 2,
        DisplayOrder = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 sets bits 0 to 7, one for each of the eight columns from
        /// CategoryID to UpdatedBy.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
