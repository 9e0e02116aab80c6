/*
 * Maps a user-announcement row and its viewed flag to typed properties, with a list type and a
 * flag per column. The announcement's name column sits on the base class, so the Ext subclass adds
 * nothing.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_EditorAnnouncement, read from the view vw_User_EditorAnnouncement.</summary>
    [Serializable]
    public class CEUserEditorAnnouncement : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_EditorAnnouncement"; } }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Announcement_ID")]
        public int AnnouncementID { get; set; }

        /// <summary>
        /// Non-nullable, so a row held here is either viewed or not, with no null state.
        /// </summary>
        [CSQLColumn("Is_Viewed")]
        public bool IsViewed { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// Non-nullable dates, unlike the nullable TransactionID and UpdatedBy, so an unset date is
        /// DateTime.MinValue.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("Announcement_ID_Name")]
        public string AnnouncementIDName { get; set; }
    }

    /// <summary>CEUserEditorAnnouncement with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserEditorAnnouncementExt : CEUserEditorAnnouncement
    {
    }

    [Serializable]
    public class CEUserEditorAnnouncements : List<CEUserEditorAnnouncement>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserEditorAnnouncement, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserEditorAnnouncement
    {
        UserID = 1 << 0,
        AnnouncementID = 1 << 1,
        IsViewed = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        AnnouncementIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255, which covers the eight members from UserID to
        /// AnnouncementIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
