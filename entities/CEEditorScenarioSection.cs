/*
 * Maps rows of vw_EditorScenarioSection onto CEEditorScenarioSection objects, each with a name, a
 * required display order and an editable flag. A list type and a flags enum cover the columns. The
 * class has no _Name display columns and the Ext subclass is empty, so both types hold the same
 * properties.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorScenarioSection, read from the view vw_EditorScenarioSection.</summary>
    [Serializable]
    public class CEEditorScenarioSection : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorScenarioSection"; } }

        [CSQLColumn("Section_ID")]
        public int SectionID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// IsEditable is a plain bool and DisplayOrder a plain int, so neither can be null.
        /// </summary>
        [CSQLColumn("Is_Editable")]
        public bool IsEditable { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEEditorScenarioSection with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorScenarioSectionExt : CEEditorScenarioSection
    {
    }

    [Serializable]
    public class CEEditorScenarioSections : List<CEEditorScenarioSection>
    {
        /// <summary>
        /// NumItems is independent of Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorScenarioSection, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorScenarioSection
    {
        SectionID = 1 << 0,
        Name = 1 << 1,
        DisplayOrder = 1 << 2,
        IsEditable = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 sets bits 0 to 7, one for each of the eight columns from
        /// SectionID to UpdatedBy.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
