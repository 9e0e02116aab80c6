/*
 * Maps one row of vw_KeyOpinionLeader_Platform onto CSQLColumn-tagged properties that link a
 * KeyOpinionLeader_ID to a Platform_ID. Unlike the sibling link entities, the joined name columns
 * live only on the Ext subclass. However, the flags enum still gives them bits, so it lists eight
 * columns while the base entity declares six.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of KeyOpinionLeader_Platform, read from the view vw_KeyOpinionLeader_Platform.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderPlatform : CEntityBase
    {
        /// <summary>
        /// The same fixed view name serves the base and Ext types alike.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_KeyOpinionLeader_Platform"; } }

        [CSQLColumn("KeyOpinionLeader_ID")]
        public int KeyOpinionLeaderID { get; set; }

        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        /// <summary>
        /// The audit columns are nullable, while the two link IDs are plain int and default to 0.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEKeyOpinionLeaderPlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderPlatformExt : CEKeyOpinionLeaderPlatform
    {
        /// <summary>
        /// These name columns exist only on CEKeyOpinionLeaderPlatformExt, so a plain
        /// CEKeyOpinionLeaderPlatform has no property that can hold them.
        /// </summary>
        [CSQLColumn("KeyOpinionLeader_ID_Name")]
        public string KeyOpinionLeaderIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    /// <summary>
    /// This list holds the base type, so an Ext element's name properties can be reached only after
    /// a cast.
    /// </summary>
    [Serializable]
    public class CEKeyOpinionLeaderPlatforms : List<CEKeyOpinionLeaderPlatform>
    {
        /// <summary>
        /// A settable count, independent of List.Count, starting at 0.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEKeyOpinionLeaderPlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColKeyOpinionLeaderPlatform
    {
        KeyOpinionLeaderID = 1 << 0,
        PlatformID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        /// <summary>
        /// These two flags name columns that are declared on the Ext subclass, not on
        /// CEKeyOpinionLeaderPlatform itself.
        /// </summary>
        KeyOpinionLeaderIDName = 1 << 6,
        PlatformIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 is 255, which sets bits 0 to 7 across all eight flags, the Ext-only
        /// ones included.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
