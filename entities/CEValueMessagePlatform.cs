/*
 * Maps link rows that pair a value message with a platform, plus audit columns, and the Ext
 * subclass adds the name of each side. The flag enum gives the six base columns bits 0 to 5 and
 * the two Ext names bits 6 and 7.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ValueMessage_Platform, read from the view vw_ValueMessage_Platform.</summary>
    [Serializable]
    public class CEValueMessagePlatform : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ValueMessage_Platform"; } }

        /// <summary>
        /// Non-nullable; a new instance has 0 in both IDs until they are set.
        /// </summary>
        [CSQLColumn("ValueMessage_ID")]
        public int ValueMessageID { get; set; }

        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEValueMessagePlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEValueMessagePlatformExt : CEValueMessagePlatform
    {
        /// <summary>
        /// Present only on the Ext type; a plain CEValueMessagePlatform has no name properties.
        /// </summary>
        [CSQLColumn("ValueMessage_ID_Name")]
        public string ValueMessageIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    [Serializable]
    public class CEValueMessagePlatforms : List<CEValueMessagePlatform>
    {
        /// <summary>
        /// A plain property kept apart from Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEValueMessagePlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColValueMessagePlatform
    {
        ValueMessageID = 1 << 0,
        PlatformID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ValueMessageIDName = 1 << 6,
        PlatformIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255, which covers bits 0 to 7, every member above.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
