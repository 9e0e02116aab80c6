/*
 * Maps rows that place a statement within a value message at a display order, plus audit columns.
 * The Ext subclass adds the message and statement names. A list type and a column flag enum, base
 * columns first and Ext names last, go with them.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ValueMessage_Statement, read from the view vw_ValueMessage_Statement.</summary>
    [Serializable]
    public class CEValueMessageStatement : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ValueMessage_Statement"; } }

        [CSQLColumn("ValueMessage_ID")]
        public int ValueMessageID { get; set; }

        [CSQLColumn("Statement_ID")]
        public int StatementID { get; set; }

        /// <summary>
        /// A non-nullable int, so an unset order is 0. This class does nothing to keep orders
        /// distinct within a message.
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

    /// <summary>CEValueMessageStatement with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEValueMessageStatementExt : CEValueMessageStatement
    {
        /// <summary>
        /// Only the Ext type carries these names.
        /// </summary>
        [CSQLColumn("ValueMessage_ID_Name")]
        public string ValueMessageIDName { get; set; }

        [CSQLColumn("Statement_ID_Name")]
        public string StatementIDName { get; set; }
    }

    [Serializable]
    public class CEValueMessageStatements : List<CEValueMessageStatement>
    {
        /// <summary>
        /// Not linked to Count; adding items leaves it unchanged.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEValueMessageStatement, one flag each, for sorting.</summary>
    [Flags]
    public enum enColValueMessageStatement
    {
        ValueMessageID = 1 << 0,
        StatementID = 1 << 1,
        DisplayOrder = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        ValueMessageIDName = 1 << 7,
        StatementIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511, which sets bits 0 to 8, the nine members above.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
