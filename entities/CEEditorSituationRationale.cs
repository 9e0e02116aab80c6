/*
 * Maps rows of vw_EditorSituation_Rationale onto CEEditorSituationRationale objects, each pairing
 * a SituationID with a RationaleID at a DisplayOrder. A list type and a flags enum cover the
 * columns. Both _Name display columns are on the base class, so the Ext subclass declares nothing.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorSituation_Rationale, read from the view vw_EditorSituation_Rationale.</summary>
    [Serializable]
    public class CEEditorSituationRationale : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorSituation_Rationale"; } }

        [CSQLColumn("Situation_ID")]
        public int SituationID { get; set; }

        [CSQLColumn("Rationale_ID")]
        public int RationaleID { get; set; }

        /// <summary>
        /// DisplayOrder is a plain int, as are both IDs above, so none of the three can be null.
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

        [CSQLColumn("Situation_ID_Name")]
        public string SituationIDName { get; set; }

        [CSQLColumn("Rationale_ID_Name")]
        public string RationaleIDName { get; set; }
    }

    /// <summary>CEEditorSituationRationale with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorSituationRationaleExt : CEEditorSituationRationale
    {
    }

    [Serializable]
    public class CEEditorSituationRationales : List<CEEditorSituationRationale>
    {
        /// <summary>
        /// NumItems has its own setter and is not kept in step with Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorSituationRationale, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorSituationRationale
    {
        SituationID = 1 << 0,
        RationaleID = 1 << 1,
        DisplayOrder = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        SituationIDName = 1 << 7,
        RationaleIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, one per property from SituationID to
        /// RationaleIDName. A new column needs bit 9 and a shift of 10 here.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
