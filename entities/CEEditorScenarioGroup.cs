/*
 * Maps rows of vw_EditorScenarioGroup onto CEEditorScenarioGroup objects, each with a name, a
 * required display order and an optional CategoryID. A list type and a flags enum cover the
 * columns. CategoryIDName is declared on the base class, so the Ext subclass adds nothing.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorScenarioGroup, read from the view vw_EditorScenarioGroup.</summary>
    [Serializable]
    public class CEEditorScenarioGroup : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorScenarioGroup"; } }

        [CSQLColumn("Group_ID")]
        public int GroupID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// CategoryID is int?, so a group's category can be null. CategoryIDName below is a string
        /// and can also be null.
        /// </summary>
        [CSQLColumn("Category_ID")]
        public int? CategoryID { get; set; }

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
    }

    /// <summary>CEEditorScenarioGroup with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorScenarioGroupExt : CEEditorScenarioGroup
    {
    }

    [Serializable]
    public class CEEditorScenarioGroups : List<CEEditorScenarioGroup>
    {
        /// <summary>
        /// NumItems is kept apart from Count, and nothing in this class sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorScenarioGroup, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorScenarioGroup
    {
        GroupID = 1 << 0,
        Name = 1 << 1,
        DisplayOrder = 1 << 2,
        CategoryID = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        CategoryIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, one for each of the nine properties from
        /// GroupID to CategoryIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
