/*
 * Maps rows of vw_EditorScenarioGroup_SectionContent onto CEEditorScenarioGroupSectionContent
 * objects, each holding ContentHTML with a ClassificationID, a ScenarioGroupID and a
 * ScenarioSectionID. A list type and a flags enum cover the columns. All three _Name display
 * columns are on the base class, so the Ext subclass is empty. This differs from
 * CEEditorScenarioGroupContent, whose name columns live on its Ext class.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorScenarioGroup_SectionContent, read from the view vw_EditorScenarioGroup_SectionContent.</summary>
    [Serializable]
    public class CEEditorScenarioGroupSectionContent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorScenarioGroup_SectionContent"; } }

        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("ScenarioGroup_ID")]
        public int ScenarioGroupID { get; set; }

        /// <summary>
        /// ScenarioSectionID is the third non-nullable ID, which CEEditorScenarioGroupContent does
        /// not have.
        /// </summary>
        [CSQLColumn("ScenarioSection_ID")]
        public int ScenarioSectionID { get; set; }

        [CSQLColumn("Content_HTML")]
        public string ContentHTML { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// The three _Name strings come in the same order as the three IDs above.
        /// </summary>
        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("ScenarioGroup_ID_Name")]
        public string ScenarioGroupIDName { get; set; }

        [CSQLColumn("ScenarioSection_ID_Name")]
        public string ScenarioSectionIDName { get; set; }
    }

    /// <summary>CEEditorScenarioGroupSectionContent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorScenarioGroupSectionContentExt : CEEditorScenarioGroupSectionContent
    {
    }

    [Serializable]
    public class CEEditorScenarioGroupSectionContents : List<CEEditorScenarioGroupSectionContent>
    {
        /// <summary>
        /// NumItems is a separate settable number and is not kept equal to Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorScenarioGroupSectionContent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorScenarioGroupSectionContent
    {
        ClassificationID = 1 << 0,
        ScenarioGroupID = 1 << 1,
        ScenarioSectionID = 1 << 2,
        ContentHTML = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        ClassificationIDName = 1 << 8,
        ScenarioGroupIDName = 1 << 9,
        ScenarioSectionIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 to 10, one for each of the eleven properties.
        /// Adding a column means adding bit 11 and raising the shift to 12.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
