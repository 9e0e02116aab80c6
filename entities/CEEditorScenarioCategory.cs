/*
 * Maps rows of vw_EditorScenarioCategory onto CEEditorScenarioCategory objects, each with a name,
 * a required display order, an editable flag and an optional reference to a component. A list type
 * and a flags enum cover the columns. The Ext subclass adds only ReferenceComponentIDName, so the
 * base class has no place for that name.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorScenarioCategory, read from the view vw_EditorScenarioCategory.</summary>
    [Serializable]
    public class CEEditorScenarioCategory : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorScenarioCategory"; } }

        [CSQLColumn("Category_ID")]
        public int CategoryID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// IsEditable is a plain bool, so it is always true or false.
        /// </summary>
        [CSQLColumn("Is_Editable")]
        public bool IsEditable { get; set; }

        /// <summary>
        /// ReferenceComponentID is int? and can be null, while DisplayOrder above is a plain int.
        /// </summary>
        [CSQLColumn("Reference_Component_ID")]
        public int? ReferenceComponentID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorScenarioCategory with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorScenarioCategoryExt : CEEditorScenarioCategory
    {
        [CSQLColumn("Reference_Component_ID_Name")]
        public string ReferenceComponentIDName { get; set; }
    }

    [Serializable]
    public class CEEditorScenarioCategorys : List<CEEditorScenarioCategory>
    {
        /// <summary>
        /// NumItems is a separate settable value and is not derived from Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorScenarioCategory, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorScenarioCategory
    {
        CategoryID = 1 << 0,
        Name = 1 << 1,
        DisplayOrder = 1 << 2,
        IsEditable = 1 << 3,
        ReferenceComponentID = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        /// <summary>
        /// ReferenceComponentIDName gets a flag here although it is declared only on
        /// CEEditorScenarioCategoryExt.
        /// </summary>
        ReferenceComponentIDName = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 = 1023 sets bits 0 to 9, covering the nine base columns and the one
        /// Ext-only column.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
