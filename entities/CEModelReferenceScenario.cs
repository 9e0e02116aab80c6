/*
 * Maps one row of vw_ModelReferenceScenario onto CSQLColumn-tagged properties: name, tag, two bool
 * flags, a text body, an optional version, string Model_ID, owner and share type. The joined user
 * display name and share-type name are declared only on the Ext subclass, yet the flags enum
 * reserves bits for them. As a result, the enum has sixteen members while the base entity has
 * fourteen columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ModelReferenceScenario, read from the view vw_ModelReferenceScenario.</summary>
    [Serializable]
    public class CEModelReferenceScenario : CEntityBase
    {
        /// <summary>
        /// The base and Ext types share this one view name.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_ModelReferenceScenario"; } }

        [CSQLColumn("Scenario_ID")]
        public int ScenarioID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Tag")]
        public string Tag { get; set; }

        /// <summary>
        /// IsCurrent and IsDefault are plain bool, false on a new instance. They are independent
        /// properties, and no code here ties one to the other.
        /// </summary>
        [CSQLColumn("Is_Current")]
        public bool IsCurrent { get; set; }

        [CSQLColumn("Is_Default")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Held as a plain string; no conversion of its content happens in this class.
        /// </summary>
        [CSQLColumn("Scenario_Binary_Text")]
        public string ScenarioBinaryText { get; set; }

        /// <summary>
        /// VersionNo is int?, so it can be absent, unlike UserID below, which is plain int and
        /// defaults to 0.
        /// </summary>
        [CSQLColumn("Version_No")]
        public int? VersionNo { get; set; }

        [CSQLColumn("Model_ID")]
        public string ModelID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        /// <summary>
        /// A short, so values are limited to -32768 through 32767, narrower than the int IDs.
        /// </summary>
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
    }

    /// <summary>CEModelReferenceScenario with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModelReferenceScenarioExt : CEModelReferenceScenario
    {
        /// <summary>
        /// Present only on CEModelReferenceScenarioExt, so rows loaded as the base type have
        /// nowhere to keep these names.
        /// </summary>
        [CSQLColumn("User_DisplayName")]
        public string UserDisplayName { get; set; }

        [CSQLColumn("Share_Type_ID_Name")]
        public string ShareTypeIDName { get; set; }
    }

    [Serializable]
    public class CEModelReferenceScenarios : List<CEModelReferenceScenario>
    {
        /// <summary>
        /// A settable count, independent of List.Count, which starts at 0.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModelReferenceScenario, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModelReferenceScenario
    {
        ScenarioID = 1 << 0,
        Name = 1 << 1,
        Tag = 1 << 2,
        IsCurrent = 1 << 3,
        IsDefault = 1 << 4,
        ScenarioBinaryText = 1 << 5,
        VersionNo = 1 << 6,
        ModelID = 1 << 7,
        UserID = 1 << 8,
        ShareTypeID = 1 << 9,
        TransactionID = 1 << 10,
        DateAdded = 1 << 11,
        DateModified = 1 << 12,
        UpdatedBy = 1 << 13,
        /// <summary>
        /// These two flags name columns declared on the Ext subclass, not on the base entity.
        /// </summary>
        UserDisplayName = 1 << 14,
        ShareTypeIDName = 1 << 15,
        /// <summary>
        /// (1 &lt;&lt; 16) - 1 is 65535, bits 0 to 15. The highest flag, ShareTypeIDName at 1
        /// &lt;&lt; 15, is 32768.
        /// </summary>
        _DALHINTS_ALL = (1 << 16) - 1,
    }
}
