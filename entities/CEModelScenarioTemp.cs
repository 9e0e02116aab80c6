/*
 * Maps one row of vw_ModelScenarioTemp onto CSQLColumn-tagged properties: a string Model_ID, a
 * tag, an owning user, an optional scenario ID and scenario text, plus audit columns and the
 * joined scenario name. The name is declared on the base, so the Ext subclass adds nothing. A List
 * subclass and a ten-member flags enum complete the file.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ModelScenarioTemp, read from the view vw_ModelScenarioTemp.</summary>
    [Serializable]
    public class CEModelScenarioTemp : CEntityBase
    {
        /// <summary>
        /// Returns one fixed view name for all instances.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_ModelScenarioTemp"; } }

        [CSQLColumn("Model_ID")]
        public string ModelID { get; set; }

        [CSQLColumn("Tag")]
        public string Tag { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        /// <summary>
        /// Scenario_ID is int? here, unlike the plain int used for it in the other scenario
        /// entities, so a row can carry no scenario ID at all.
        /// </summary>
        [CSQLColumn("Scenario_ID")]
        public int? ScenarioID { get; set; }

        /// <summary>
        /// Held as raw text with no parsing in this class.
        /// </summary>
        [CSQLColumn("Scenario_Text")]
        public string ScenarioText { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Declared on the base, which is why CEModelScenarioTempExt below has no members.
        /// </summary>
        [CSQLColumn("Scenario_ID_Name")]
        public string ScenarioIDName { get; set; }
    }

    /// <summary>CEModelScenarioTemp with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModelScenarioTempExt : CEModelScenarioTemp
    {
    }

    [Serializable]
    public class CEModelScenarioTemps : List<CEModelScenarioTemp>
    {
        /// <summary>
        /// Settable apart from List.Count; starts at 0.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModelScenarioTemp, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModelScenarioTemp
    {
        ModelID = 1 << 0,
        Tag = 1 << 1,
        UserID = 1 << 2,
        /// <summary>
        /// For example, ScenarioID | ScenarioText is 8 + 16 = 24.
        /// </summary>
        ScenarioID = 1 << 3,
        ScenarioText = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        ScenarioIDName = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 is 1023, bits 0 to 9, one for each flag above.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
