/*
 * Maps rows of vw_EditorResource onto CEEditorResource objects. Beside the resource's own columns,
 * the base class itself carries the repository-file columns and the _Name display columns, so the
 * Ext subclass adds nothing. A list type with a separate NumItems and a flags enum with one bit
 * per property follow the same column order.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorResource, read from the view vw_EditorResource.</summary>
    [Serializable]
    public class CEEditorResource : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorResource"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// RepositoryResourceID, FileID and ThumbnailFileID are int?, so each of these references
        /// can be null on a row.
        /// </summary>
        [CSQLColumn("RepositoryResource_ID")]
        public int? RepositoryResourceID { get; set; }

        [CSQLColumn("File_ID")]
        public int? FileID { get; set; }

        [CSQLColumn("ThumbnailFile_ID")]
        public int? ThumbnailFileID { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// IsRestrictedRole is a plain bool, so it is always true or false and never unset.
        /// </summary>
        [CSQLColumn("Is_Restricted_Role")]
        public bool IsRestrictedRole { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// RepositoryResourceFileID is a non-nullable int even though RepositoryResourceID above is
        /// nullable, so this property has no way to show a missing value.
        /// </summary>
        [CSQLColumn("RepositoryResource_File_ID")]
        public int RepositoryResourceFileID { get; set; }

        [CSQLColumn("RepositoryResource_File_DisplayName")]
        public string RepositoryResourceFileDisplayName { get; set; }

        [CSQLColumn("RepositoryResource_ID_Name")]
        public string RepositoryResourceIDName { get; set; }

        [CSQLColumn("File_ID_Name")]
        public string FileIDName { get; set; }

        [CSQLColumn("ThumbnailFile_ID_Name")]
        public string ThumbnailFileIDName { get; set; }
    }

    /// <summary>CEEditorResource with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorResourceExt : CEEditorResource
    {
    }

    [Serializable]
    public class CEEditorResources : List<CEEditorResource>
    {
        /// <summary>
        /// NumItems is a separate settable number, and List.Count does not update it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorResource, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorResource
    {
        ResourceID = 1 << 0,
        Name = 1 << 1,
        RepositoryResourceID = 1 << 2,
        FileID = 1 << 3,
        ThumbnailFileID = 1 << 4,
        Description = 1 << 5,
        IsRestrictedRole = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        RepositoryResourceFileID = 1 << 11,
        RepositoryResourceFileDisplayName = 1 << 12,
        RepositoryResourceIDName = 1 << 13,
        FileIDName = 1 << 14,
        ThumbnailFileIDName = 1 << 15,
        /// <summary>
        /// (1 &lt;&lt; 16) - 1 = 65535 sets bits 0 to 15, one per property from ResourceID to
        /// ThumbnailFileIDName. Adding a column means adding bit 16 and raising this shift to 17.
        /// </summary>
        _DALHINTS_ALL = (1 << 16) - 1,
    }
}
