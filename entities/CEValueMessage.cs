/*
 * Maps value message rows, an ID, a name and audit columns, to typed properties, with a list type
 * and a flag per column. The Ext subclass adds one badge ID string.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ValueMessage, read from the view vw_ValueMessage.</summary>
    [Serializable]
    public class CEValueMessage : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ValueMessage"; } }

        [CSQLColumn("ValueMessage_ID")]
        public int ValueMessageID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEValueMessage with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEValueMessageExt : CEValueMessage
    {
        /// <summary>
        /// All badge IDs arrive in one string column; nothing in this class splits or parses it.
        /// </summary>
        [CSQLColumn("Delimited_BadgeID")]
        public string DelimitedBadgeID { get; set; }
    }

    [Serializable]
    public class CEValueMessages : List<CEValueMessage>
    {
        /// <summary>
        /// Independent of Count; the list does not update it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEValueMessage, one flag each, for sorting.</summary>
    [Flags]
    public enum enColValueMessage
    {
        ValueMessageID = 1 << 0,
        Name = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        DelimitedBadgeID = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 = 127, which sets bits 0 to 6, ValueMessageID through
        /// DelimitedBadgeID.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
