/*
 * Maps rows of vw_EditorScenarioGroup_Content onto CEEditorScenarioGroupContent objects, each
 * holding a ContentHTML string with a non-nullable ClassificationID and ScenarioGroupID. A list
 * type and a flags enum cover the columns. The two _Name display columns are declared only on the
 * Ext subclass.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorScenarioGroup_Content, read from the view vw_EditorScenarioGroup_Content.</summary>
    [Serializable]
    public class CEEditorScenarioGroupContent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorScenarioGroup_Content"; } }

        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("ScenarioGroup_ID")]
        public int ScenarioGroupID { get; set; }

        /// <summary>
        /// ContentHTML is a string, so it can hold null without a nullable marker, unlike the int?
        /// audit columns below.
        /// </summary>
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
    }

    /// <summary>CEEditorScenarioGroupContent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorScenarioGroupContentExt : CEEditorScenarioGroupContent
    {
        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("ScenarioGroup_ID_Name")]
        public string ScenarioGroupIDName { get; set; }
    }

    [Serializable]
    public class CEEditorScenarioGroupContents : List<CEEditorScenarioGroupContent>
    {
        /// <summary>
        /// NumItems is set on its own and does not change when items are added.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorScenarioGroupContent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorScenarioGroupContent
    {
        ClassificationID = 1 << 0,
        ScenarioGroupID = 1 << 1,
        ContentHTML = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        /// <summary>
        /// These two flags refer to properties that exist only on CEEditorScenarioGroupContentExt.
        /// </summary>
        ClassificationIDName = 1 << 7,
        ScenarioGroupIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, covering the seven base columns and the two
        /// Ext-only ones.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
