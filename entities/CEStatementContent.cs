/*
 * Maps vw_Statement_Content rows, each tying a Statement_ID to a Content_ID at a Display_Order,
 * onto CEStatementContent together with both joined name columns. An empty Ext subclass, a list
 * type and a nine-bit flag enum complete the file.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Statement_Content, read from the view vw_Statement_Content.</summary>
    [Serializable]
    public class CEStatementContent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Statement_Content"; } }

        [CSQLColumn("Statement_ID")]
        public int StatementID { get; set; }

        [CSQLColumn("Content_ID")]
        public int ContentID { get; set; }

        /// <summary>
        /// DisplayOrder is a non-nullable int, so an unset value reads as 0, and nothing here
        /// checks that orders are unique within a statement.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// The audit dates are DateTime?, so either may be null.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Both joined names live on the base type, so base and Ext objects carry the same columns.
        /// </summary>
        [CSQLColumn("Statement_ID_Name")]
        public string StatementIDName { get; set; }

        [CSQLColumn("Content_ID_Name")]
        public string ContentIDName { get; set; }
    }

    /// <summary>CEStatementContent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEStatementContentExt : CEStatementContent
    {
    }

    [Serializable]
    public class CEStatementContents : List<CEStatementContent>
    {
        /// <summary>
        /// Count and NumItems are separate; this class sets neither from the other.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEStatementContent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColStatementContent
    {
        StatementID = 1 << 0,
        ContentID = 1 << 1,
        DisplayOrder = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        StatementIDName = 1 << 7,
        ContentIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, matching the nine properties in order.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
