/*
 * Maps one row of vw_ModelScenario onto CSQLColumn-tagged properties, with the scenario body as
 * both JSON and XML text and the joined user and share-type names on the base class. Two static
 * switches initialized to true are paired with User_DisplayName and Username. Because they are
 * static, one value is shared across every instance in the process. A List subclass holds result
 * sets, and a fifteen-member flags enum gives each column a bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ModelScenario, read from the view vw_ModelScenario.</summary>
    [Serializable]
    public class CEModelScenario : CEntityBase
    {
        /// <summary>
        /// A fixed view name returned by every instance.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_ModelScenario"; } }

        [CSQLColumn("Scenario_ID")]
        public int ScenarioID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Plain bool, false until set.
        /// </summary>
        [CSQLColumn("Is_Default")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// ScenarioJSON and ScenarioXML are independent strings, and nothing in this class keeps
        /// them consistent with each other.
        /// </summary>
        [CSQLColumn("Scenario_JSON")]
        public string ScenarioJSON { get; set; }

        [CSQLColumn("Scenario_XML")]
        public string ScenarioXML { get; set; }

        /// <summary>
        /// Model_ID is a string here, as in the other model entities, while UserID is int and
        /// ShareTypeID is short.
        /// </summary>
        [CSQLColumn("Model_ID")]
        public string ModelID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Share_Type_ID")]
        public short ShareTypeID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// This column and Username each have a static switch below the properties. As statics, the
        /// switches are not part of a serialized instance, and changing one affects all instances
        /// at once.
        /// </summary>
        [CSQLColumn("User_DisplayName")]
        public string UserDisplayName { get; set; }

        [CSQLColumn("Username")]
        public string Username { get; set; }

        [CSQLColumn("Share_Type_ID_Name")]
        public string ShareTypeIDName { get; set; }

        /// <summary>Whether rows carry User_DisplayName.</summary>
        public static bool ConditionalProperty_UserDisplayName { get; set; } = true;

        /// <summary>Whether rows carry Username.</summary>
        public static bool ConditionalProperty_Username { get; set; } = true;
    }

    /// <summary>CEModelScenario with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModelScenarioExt : CEModelScenario
    {
    }

    [Serializable]
    public class CEModelScenarios : List<CEModelScenario>
    {
        /// <summary>
        /// Starts at 0 and can be set to a value other than List.Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModelScenario, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModelScenario
    {
        ScenarioID = 1 << 0,
        Name = 1 << 1,
        IsDefault = 1 << 2,
        ScenarioJSON = 1 << 3,
        ScenarioXML = 1 << 4,
        ModelID = 1 << 5,
        UserID = 1 << 6,
        ShareTypeID = 1 << 7,
        TransactionID = 1 << 8,
        DateAdded = 1 << 9,
        DateModified = 1 << 10,
        UpdatedBy = 1 << 11,
        /// <summary>
        /// For example, UserDisplayName | Username is 4096 + 8192 = 12288.
        /// </summary>
        UserDisplayName = 1 << 12,
        Username = 1 << 13,
        ShareTypeIDName = 1 << 14,
        /// <summary>
        /// (1 &lt;&lt; 15) - 1 is 32767, bits 0 to 14, covering all fifteen flags.
        /// </summary>
        _DALHINTS_ALL = (1 << 15) - 1,
    }
}
