/*
 * Maps rows of vw_EditorResourceCategory_File onto CEEditorResourceCategoryFile objects, each
 * pairing a CategoryID with a ResourceID and a DisplayOrder. A list type and a flags enum cover
 * the columns. The _Name display columns are on the base class, so the Ext subclass declares
 * nothing.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorResourceCategory_File, read from the view vw_EditorResourceCategory_File.</summary>
    [Serializable]
    public class CEEditorResourceCategoryFile : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorResourceCategory_File"; } }

        [CSQLColumn("Category_ID")]
        public int CategoryID { get; set; }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        /// <summary>
        /// DisplayOrder is a non-nullable int here, so the property always has a value.
        /// CEEditorResourceCategory's DisplayOrder, by contrast, is int?.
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

        [CSQLColumn("Category_ID_Name")]
        public string CategoryIDName { get; set; }

        [CSQLColumn("Resource_ID_Name")]
        public string ResourceIDName { get; set; }
    }

    /// <summary>CEEditorResourceCategoryFile with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorResourceCategoryFileExt : CEEditorResourceCategoryFile
    {
    }

    [Serializable]
    public class CEEditorResourceCategoryFiles : List<CEEditorResourceCategoryFile>
    {
        /// <summary>
        /// NumItems is set apart from Count, and nothing here ties the two together.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorResourceCategoryFile, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorResourceCategoryFile
    {
        CategoryID = 1 << 0,
        ResourceID = 1 << 1,
        DisplayOrder = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        CategoryIDName = 1 << 7,
        ResourceIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, one per property, so nine flags in all. A
        /// tenth column would need 1 &lt;&lt; 9 and a shift of 10 here.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
