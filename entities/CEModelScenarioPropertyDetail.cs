/*
 * Maps one row of vw_ModelScenario_PropertyDetail onto CSQLColumn-tagged properties, keyed by a
 * scenario ID, a model-property ID and a reference index, with the value kept as text. The
 * scenario and property names exist only on the Ext subclass, though the flags enum gives them
 * bits too.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ModelScenario_PropertyDetail, read from the view vw_ModelScenario_PropertyDetail.</summary>
    [Serializable]
    public class CEModelScenarioPropertyDetail : CEntityBase
    {
        /// <summary>
        /// A fixed view name, the same for the base and Ext types.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_ModelScenario_PropertyDetail"; } }

        [CSQLColumn("Scenario_ID")]
        public int ScenarioID { get; set; }

        [CSQLColumn("ModelProperty_ID")]
        public int ModelPropertyID { get; set; }

        /// <summary>
        /// ReferenceIndex is a plain int that defaults to 0, like both IDs above.
        /// </summary>
        [CSQLColumn("Reference_Index")]
        public int ReferenceIndex { get; set; }

        /// <summary>
        /// The value is always typed as string here, and no typed conversion happens in this class.
        /// </summary>
        [CSQLColumn("Value")]
        public string Value { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEModelScenarioPropertyDetail with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModelScenarioPropertyDetailExt : CEModelScenarioPropertyDetail
    {
        /// <summary>
        /// Only CEModelScenarioPropertyDetailExt carries these name columns.
        /// </summary>
        [CSQLColumn("Scenario_ID_Name")]
        public string ScenarioIDName { get; set; }

        [CSQLColumn("ModelProperty_ID_Name")]
        public string ModelPropertyIDName { get; set; }
    }

    [Serializable]
    public class CEModelScenarioPropertyDetails : List<CEModelScenarioPropertyDetail>
    {
        /// <summary>
        /// A count of its own, starting at 0 and separate from List.Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModelScenarioPropertyDetail, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModelScenarioPropertyDetail
    {
        ScenarioID = 1 << 0,
        ModelPropertyID = 1 << 1,
        /// <summary>
        /// For example, ScenarioID | ModelPropertyID | ReferenceIndex is 1 + 2 + 4 = 7.
        /// </summary>
        ReferenceIndex = 1 << 2,
        Value = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        ScenarioIDName = 1 << 8,
        ModelPropertyIDName = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 is 1023, covering bits 0 to 9 across all ten flags, the Ext-only
        /// ones included.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
