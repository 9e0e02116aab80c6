/*
 * Maps rows that link a classification platform, user, editor group and content item to a value
 * message and statement with a display order. An Ext subclass carries the names for the content,
 * message and statement. All seven ID and order columns are non-nullable ints, while the audit
 * columns are nullable. The flag enum numbers the base columns first and the Ext names after them.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_ContentExport, read from the view vw_User_ContentExport.</summary>
    [Serializable]
    public class CEUserContentExport : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_ContentExport"; } }

        [CSQLColumn("ClassificationPlatform_ID")]
        public int ClassificationPlatformID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("EditorGroup_ID")]
        public int EditorGroupID { get; set; }

        [CSQLColumn("Content_ID")]
        public int ContentID { get; set; }

        [CSQLColumn("ValueMessage_ID")]
        public int ValueMessageID { get; set; }

        [CSQLColumn("Statement_ID")]
        public int StatementID { get; set; }

        /// <summary>
        /// A plain int that defaults to 0 until set. Nothing in this class sorts by it.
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

    /// <summary>CEUserContentExport with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserContentExportExt : CEUserContentExport
    {
        /// <summary>
        /// Name columns for ContentID, ValueMessageID and StatementID, present only on the Ext
        /// type.
        /// </summary>
        [CSQLColumn("Content_ID_DisplayName")]
        public string ContentIDDisplayName { get; set; }

        [CSQLColumn("ValueMessage_ID_Name")]
        public string ValueMessageIDName { get; set; }

        [CSQLColumn("Statement_ID_Name")]
        public string StatementIDName { get; set; }
    }

    [Serializable]
    public class CEUserContentExports : List<CEUserContentExport>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserContentExport, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserContentExport
    {
        ClassificationPlatformID = 1 << 0,
        UserID = 1 << 1,
        EditorGroupID = 1 << 2,
        ContentID = 1 << 3,
        ValueMessageID = 1 << 4,
        StatementID = 1 << 5,
        DisplayOrder = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        ContentIDDisplayName = 1 << 11,
        ValueMessageIDName = 1 << 12,
        StatementIDName = 1 << 13,
        /// <summary>
        /// (1 &lt;&lt; 14) - 1 = 16383, which sets bits 0 to 13: the eleven base columns and the
        /// three Ext names.
        /// </summary>
        _DALHINTS_ALL = (1 << 14) - 1,
    }
}
