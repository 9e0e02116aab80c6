/*
 * Maps rows of vw_EditorSituation onto CEEditorSituation objects, each holding a name, ContentHTML
 * and a display order. Each row also carries a ClassificationID and a ScenarioGroupID, the same
 * pair of IDs used by CEEditorScenarioGroupContent. A list type and a flags enum cover the
 * columns. The two _Name display columns are declared only on the Ext subclass.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorSituation, read from the view vw_EditorSituation.</summary>
    [Serializable]
    public class CEEditorSituation : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorSituation"; } }

        [CSQLColumn("Situation_ID")]
        public int SituationID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// ClassificationID and ScenarioGroupID are non-nullable, so every situation has both set
        /// to some int.
        /// </summary>
        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("ScenarioGroup_ID")]
        public int ScenarioGroupID { get; set; }

        [CSQLColumn("Content_HTML")]
        public string ContentHTML { get; set; }

        /// <summary>
        /// DisplayOrder is also a plain int, and only the audit columns below are nullable.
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
    }

    /// <summary>CEEditorSituation with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorSituationExt : CEEditorSituation
    {
        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("ScenarioGroup_ID_Name")]
        public string ScenarioGroupIDName { get; set; }
    }

    [Serializable]
    public class CEEditorSituations : List<CEEditorSituation>
    {
        /// <summary>
        /// NumItems is a separate settable value, and the list's Count does not update it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorSituation, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorSituation
    {
        SituationID = 1 << 0,
        Name = 1 << 1,
        ClassificationID = 1 << 2,
        ScenarioGroupID = 1 << 3,
        ContentHTML = 1 << 4,
        DisplayOrder = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        /// <summary>
        /// ClassificationIDName and ScenarioGroupIDName are flagged here but exist only on
        /// CEEditorSituationExt.
        /// </summary>
        ClassificationIDName = 1 << 10,
        ScenarioGroupIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 = 4095 sets bits 0 to 11, covering the ten base columns and the two
        /// Ext-only ones.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
