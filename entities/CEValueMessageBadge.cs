/*
 * Maps link rows that pair a value message with a badge, plus audit columns. The Ext subclass adds
 * the name of each side. A list type and a flag per column, base columns first and then Ext,
 * complete the set.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ValueMessage_Badge, read from the view vw_ValueMessage_Badge.</summary>
    [Serializable]
    public class CEValueMessageBadge : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ValueMessage_Badge"; } }

        /// <summary>
        /// Both IDs are non-nullable ints, so a new instance holds 0, not null, until they are set.
        /// </summary>
        [CSQLColumn("ValueMessage_ID")]
        public int ValueMessageID { get; set; }

        [CSQLColumn("Badge_ID")]
        public int BadgeID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEValueMessageBadge with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEValueMessageBadgeExt : CEValueMessageBadge
    {
        /// <summary>
        /// Name columns exist only on the Ext type, so code that needs them has to read rows as
        /// CEValueMessageBadgeExt.
        /// </summary>
        [CSQLColumn("ValueMessage_ID_Name")]
        public string ValueMessageIDName { get; set; }

        [CSQLColumn("Badge_ID_Name")]
        public string BadgeIDName { get; set; }
    }

    [Serializable]
    public class CEValueMessageBadges : List<CEValueMessageBadge>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEValueMessageBadge, one flag each, for sorting.</summary>
    [Flags]
    public enum enColValueMessageBadge
    {
        ValueMessageID = 1 << 0,
        BadgeID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ValueMessageIDName = 1 << 6,
        BadgeIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255, which sets bits 0 to 7, all eight members above.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
