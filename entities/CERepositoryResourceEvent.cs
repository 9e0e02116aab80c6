/*
 * Maps rows of vw_RepositoryResource_Event, each tying a Resource_ID to an Event_ID. The base
 * class itself also carries the resource's document type, file ID, file display name and
 * extension, plus two name strings. CERepositoryResourceEventExt therefore adds nothing,
 * CERepositoryResourceEvents holds rows with its own NumItems, and enColRepositoryResourceEvent
 * gives each of the twelve columns one bit. The layout matches the Activity entity column for
 * column, with Event_ID in place of Activity_ID.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryResource_Event, read from the view vw_RepositoryResource_Event.</summary>
    [Serializable]
    public class CERepositoryResourceEvent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryResource_Event"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        /// <summary>
        /// Both IDs are non-nullable int, so a new object reads 0 for each until it is assigned.
        /// </summary>
        [CSQLColumn("Event_ID")]
        public int EventID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Non-nullable int, like the file ID below, so neither one can hold null.
        /// </summary>
        [CSQLColumn("Resource_Document_Type_ID")]
        public int ResourceDocumentTypeID { get; set; }

        [CSQLColumn("RepositoryResource_File_ID")]
        public int RepositoryResourceFileID { get; set; }

        [CSQLColumn("RepositoryResource_File_DisplayName")]
        public string RepositoryResourceFileDisplayName { get; set; }

        [CSQLColumn("RepositoryResource_File_Extension")]
        public string RepositoryResourceFileExtension { get; set; }

        [CSQLColumn("Resource_ID_Name")]
        public string ResourceIDName { get; set; }

        [CSQLColumn("Event_ID_Name")]
        public string EventIDName { get; set; }
    }

    /// <summary>CERepositoryResourceEvent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryResourceEventExt : CERepositoryResourceEvent
    {
    }

    [Serializable]
    public class CERepositoryResourceEvents : List<CERepositoryResourceEvent>
    {
        /// <summary>
        /// A plain settable int that is never tied to the list's contents here.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryResourceEvent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryResourceEvent
    {
        ResourceID = 1 << 0,
        EventID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ResourceDocumentTypeID = 1 << 6,
        RepositoryResourceFileID = 1 << 7,
        RepositoryResourceFileDisplayName = 1 << 8,
        RepositoryResourceFileExtension = 1 << 9,
        ResourceIDName = 1 << 10,
        EventIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 = 4095 sets bits 0 to 11, and EventIDName takes the last bit, bit
        /// 11.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
