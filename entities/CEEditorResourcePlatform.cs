/*
 * Maps rows of vw_EditorResource_Platform onto CEEditorResourcePlatform objects, each pairing a
 * non-nullable ResourceID with a non-nullable PlatformID, and adds a list type and a flags enum of
 * the columns. The ResourceIDName and PlatformIDName display columns are declared only on the Ext
 * subclass, so only an Ext instance can carry them.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorResource_Platform, read from the view vw_EditorResource_Platform.</summary>
    [Serializable]
    public class CEEditorResourcePlatform : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorResource_Platform"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        /// <summary>
        /// The audit columns are nullable, and the two IDs above are plain ints.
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

    /// <summary>CEEditorResourcePlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorResourcePlatformExt : CEEditorResourcePlatform
    {
        [CSQLColumn("Resource_ID_Name")]
        public string ResourceIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    [Serializable]
    public class CEEditorResourcePlatforms : List<CEEditorResourcePlatform>
    {
        /// <summary>
        /// NumItems has its own setter and is not kept in step with Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorResourcePlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorResourcePlatform
    {
        ResourceID = 1 << 0,
        PlatformID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        /// <summary>
        /// These two flags name properties that exist only on CEEditorResourcePlatformExt.
        /// </summary>
        ResourceIDName = 1 << 6,
        PlatformIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 sets bits 0 to 7, covering all eight flags, including the two
        /// Ext-only ones.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
