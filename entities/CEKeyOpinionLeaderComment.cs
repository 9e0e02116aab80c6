/*
 * Maps one row of vw_KeyOpinionLeader_Comment onto properties, each tagged with CSQLColumn to name
 * its source column. A List subclass holds sets of these rows, and a flags enum gives each column
 * one bit. The enum's members follow the entity's properties one for one and in the same order, so
 * a column added to one has no flag until it is added to the other.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of KeyOpinionLeader_Comment, read from the view vw_KeyOpinionLeader_Comment.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderComment : CEntityBase
    {
        /// <summary>
        /// A fixed string that every instance returns alike; it names a view, not the
        /// KeyOpinionLeader_Comment table.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_KeyOpinionLeader_Comment"; } }

        [CSQLColumn("Comment_ID")]
        public int CommentID { get; set; }

        [CSQLColumn("KeyOpinionLeader_ID")]
        public int KeyOpinionLeaderID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        /// <summary>
        /// PostedOn, DateAdded and DateModified are plain DateTime here, not DateTime?, so they
        /// cannot hold null and read as DateTime.MinValue until set.
        /// </summary>
        [CSQLColumn("Posted_On")]
        public DateTime PostedOn { get; set; }

        [CSQLColumn("Comment_Text")]
        public string CommentText { get; set; }

        /// <summary>
        /// Only TransactionID and UpdatedBy can be null; the int IDs above default to 0 on a new
        /// instance.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Both name columns are declared on this base class, so CEKeyOpinionLeaderCommentExt below
        /// adds no members and behaves exactly like its base.
        /// </summary>
        [CSQLColumn("User_DisplayName")]
        public string UserDisplayName { get; set; }

        [CSQLColumn("KeyOpinionLeader_ID_Name")]
        public string KeyOpinionLeaderIDName { get; set; }
    }

    /// <summary>CEKeyOpinionLeaderComment with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderCommentExt : CEKeyOpinionLeaderComment
    {
    }

    /// <summary>
    /// Elements are typed as the base entity, so Ext instances can be added but are seen through
    /// the base type.
    /// </summary>
    [Serializable]
    public class CEKeyOpinionLeaderComments : List<CEKeyOpinionLeaderComment>
    {
        /// <summary>
        /// A settable count kept apart from List.Count, starting at 0, so it can differ from the
        /// number of elements held.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEKeyOpinionLeaderComment, one flag each, for sorting.</summary>
    [Flags]
    public enum enColKeyOpinionLeaderComment
    {
        /// <summary>
        /// One bit per column lets columns combine with |, for example CommentID | PostedOn is 1 +
        /// 8 = 9.
        /// </summary>
        CommentID = 1 << 0,
        KeyOpinionLeaderID = 1 << 1,
        UserID = 1 << 2,
        PostedOn = 1 << 3,
        CommentText = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        UserDisplayName = 1 << 9,
        KeyOpinionLeaderIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 is 2047, bits 0 to 10, which covers the eleven flags above; a
        /// twelfth column at 1 &lt;&lt; 11 would need this shift raised to 12.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
