/*
 * Maps one row of vw_ModelScenario_Content onto CSQLColumn-tagged properties: its own ID, the
 * content-type and scenario IDs it refers to, a name, a text body and an integer display order.
 * The names of the referenced type and scenario are declared on the Ext subclass only. The flags
 * enum still includes them, giving twelve bits for ten base columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ModelScenario_Content, read from the view vw_ModelScenario_Content.</summary>
    [Serializable]
    public class CEModelScenarioContent : CEntityBase
    {
        /// <summary>
        /// The base and Ext types share this fixed view name.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_ModelScenario_Content"; } }

        [CSQLColumn("ModelScenario_Content_ID")]
        public int ModelScenarioContentID { get; set; }

        [CSQLColumn("ModelContentType_ID")]
        public int ModelContentTypeID { get; set; }

        [CSQLColumn("Scenario_ID")]
        public int ScenarioID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Content is an unparsed string in this class.
        /// </summary>
        [CSQLColumn("Content")]
        public string Content { get; set; }

        /// <summary>
        /// DisplayOrder is a plain int that defaults to 0, so instances that never set it tie at 0
        /// in any ordering by this value.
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

    /// <summary>CEModelScenarioContent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModelScenarioContentExt : CEModelScenarioContent
    {
        /// <summary>
        /// Declared only on CEModelScenarioContentExt; a base instance cannot hold these names.
        /// </summary>
        [CSQLColumn("ModelContentType_ID_Name")]
        public string ModelContentTypeIDName { get; set; }

        [CSQLColumn("Scenario_ID_Name")]
        public string ScenarioIDName { get; set; }
    }

    [Serializable]
    public class CEModelScenarioContents : List<CEModelScenarioContent>
    {
        /// <summary>
        /// A separately settable count that starts at 0 and need not equal List.Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModelScenarioContent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModelScenarioContent
    {
        ModelScenarioContentID = 1 << 0,
        ModelContentTypeID = 1 << 1,
        ScenarioID = 1 << 2,
        Name = 1 << 3,
        Content = 1 << 4,
        DisplayOrder = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        /// <summary>
        /// These two flags refer to columns of the Ext subclass.
        /// </summary>
        ModelContentTypeIDName = 1 << 10,
        ScenarioIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 is 4095, bits 0 to 11, matching the twelve flags.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
