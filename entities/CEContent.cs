/*
 * Maps rows of vw_Content onto CEContent through the column names given in CSQLColumn, collects
 * them in CEContents, and gives every mapped column one bit in enColContent. The view supplies
 * ContentTypeIDName beside the raw ContentTypeID, so the base class carries both the key and its
 * name, and CEContentExt adds no members.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Content, read from the view vw_Content.</summary>
    [Serializable]
    public class CEContent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Content"; } }

        [CSQLColumn("Content_ID")]
        public int ContentID { get; set; }

        [CSQLColumn("ContentType_ID")]
        public int ContentTypeID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        /// <summary>
        /// ContentHTML and ContentText are two independent strings; nothing here checks that one
        /// matches the other.
        /// </summary>
        [CSQLColumn("Content_HTML")]
        public string ContentHTML { get; set; }

        [CSQLColumn("Content_Text")]
        public string ContentText { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Read from the view's ContentType_ID_Name column; the class does not derive it from
        /// ContentTypeID.
        /// </summary>
        [CSQLColumn("ContentType_ID_Name")]
        public string ContentTypeIDName { get; set; }
    }

    /// <summary>CEContent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEContentExt : CEContent
    {
    }

    [Serializable]
    public class CEContents : List<CEContent>
    {
        /// <summary>
        /// A separate value from List.Count that this class never sets or checks.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEContent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColContent
    {
        ContentID = 1 << 0,
        ContentTypeID = 1 << 1,
        Name = 1 << 2,
        DisplayName = 1 << 3,
        ContentHTML = 1 << 4,
        ContentText = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        ContentTypeIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 is 2047, the eleven low bits, one for each member from ContentID
        /// through ContentTypeIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
