/*
 * Maps rows of vw_EditorAnnouncement onto CEEditorAnnouncement, which combines the announcement's
 * own columns with per-user and display values from the view: HeadingTitle, UserIsViewed and three
 * _Name columns. CEEditorAnnouncements lists them and enColEditorAnnouncement gives each of the
 * seventeen columns one bit. Unlike most entities here, DateAdded and DateModified are
 * non-nullable, so they have no null state.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorAnnouncement, read from the view vw_EditorAnnouncement.</summary>
    [Serializable]
    public class CEEditorAnnouncement : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorAnnouncement"; } }

        [CSQLColumn("Announcement_ID")]
        public int AnnouncementID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// UserID and the four link keys after it are int?, so an announcement can leave any of
        /// them unset.
        /// </summary>
        [CSQLColumn("User_ID")]
        public int? UserID { get; set; }

        [CSQLColumn("Classification_ID")]
        public int? ClassificationID { get; set; }

        [CSQLColumn("ClassificationPlatform_ID")]
        public int? ClassificationPlatformID { get; set; }

        [CSQLColumn("Component_ID")]
        public int? ComponentID { get; set; }

        [CSQLColumn("Content_ID")]
        public int? ContentID { get; set; }

        /// <summary>
        /// Nullable, so an announcement can have no expiration date at all.
        /// </summary>
        [CSQLColumn("Expiration_Date")]
        public DateTime? ExpirationDate { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// Plain DateTime, as is DateModified below; a new instance holds DateTime.MinValue until a
        /// row is loaded.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("Heading_Title")]
        public string HeadingTitle { get; set; }

        /// <summary>
        /// A bool with no null state, false until set from the User_Is_Viewed column.
        /// </summary>
        [CSQLColumn("User_Is_Viewed")]
        public bool UserIsViewed { get; set; }

        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }

        [CSQLColumn("Content_ID_Name")]
        public string ContentIDName { get; set; }
    }

    /// <summary>CEEditorAnnouncement with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorAnnouncementExt : CEEditorAnnouncement
    {
    }

    [Serializable]
    public class CEEditorAnnouncements : List<CEEditorAnnouncement>
    {
        /// <summary>
        /// Kept apart from Count; the list never updates it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorAnnouncement, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorAnnouncement
    {
        AnnouncementID = 1 << 0,
        Name = 1 << 1,
        UserID = 1 << 2,
        ClassificationID = 1 << 3,
        ClassificationPlatformID = 1 << 4,
        ComponentID = 1 << 5,
        ContentID = 1 << 6,
        ExpirationDate = 1 << 7,
        TransactionID = 1 << 8,
        DateAdded = 1 << 9,
        DateModified = 1 << 10,
        UpdatedBy = 1 << 11,
        HeadingTitle = 1 << 12,
        UserIsViewed = 1 << 13,
        ClassificationIDName = 1 << 14,
        ComponentIDName = 1 << 15,
        ContentIDName = 1 << 16,
        /// <summary>
        /// (1 &lt;&lt; 17) - 1 is 131071, the seventeen bits for AnnouncementID through
        /// ContentIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 17) - 1,
    }
}
