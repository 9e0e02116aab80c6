/*
 * Represents rows of vw_RepositoryResource_KeyOpinionLeader, each pairing a Resource_ID with a
 * KeyOpinionLeader_ID. Each row also carries the resource's document type, file ID, file display
 * name and extension, and the two ID name strings, all on the base class. The Ext subclass
 * therefore declares nothing. CERepositoryResourceKeyOpinionLeaders holds many rows with a
 * separate NumItems, and the enum numbers the twelve columns in the same order as the Activity and
 * Event entities.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryResource_KeyOpinionLeader, read from the view vw_RepositoryResource_KeyOpinionLeader.</summary>
    [Serializable]
    public class CERepositoryResourceKeyOpinionLeader : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryResource_KeyOpinionLeader"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        /// <summary>
        /// KeyOpinionLeader_ID takes the place of the second ID used in the Activity and Event
        /// entities; the rest of the class matches them.
        /// </summary>
        [CSQLColumn("KeyOpinionLeader_ID")]
        public int KeyOpinionLeaderID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// The resource's document type and file ID are non-nullable int here, so each reads 0
        /// until it is filled.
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

        /// <summary>
        /// Declared on the base class like ResourceIDName above, so every row, not only the Ext
        /// type, has it.
        /// </summary>
        [CSQLColumn("KeyOpinionLeader_ID_Name")]
        public string KeyOpinionLeaderIDName { get; set; }
    }

    /// <summary>CERepositoryResourceKeyOpinionLeader with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryResourceKeyOpinionLeaderExt : CERepositoryResourceKeyOpinionLeader
    {
    }

    [Serializable]
    public class CERepositoryResourceKeyOpinionLeaders : List<CERepositoryResourceKeyOpinionLeader>
    {
        /// <summary>
        /// Kept apart from Count; this class never writes it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryResourceKeyOpinionLeader, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryResourceKeyOpinionLeader
    {
        ResourceID = 1 << 0,
        KeyOpinionLeaderID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ResourceDocumentTypeID = 1 << 6,
        RepositoryResourceFileID = 1 << 7,
        RepositoryResourceFileDisplayName = 1 << 8,
        RepositoryResourceFileExtension = 1 << 9,
        ResourceIDName = 1 << 10,
        KeyOpinionLeaderIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 = 4095 sets bits 0 to 11, the same mask value as the Activity and
        /// Event enums.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
