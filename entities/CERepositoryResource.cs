/*
 * Maps rows of vw_RepositoryResource: a Resource_ID and a Name, an optional DocumentType_ID,
 * File_ID and User_ID, the Transaction_ID and date columns, and four display-name strings. Those
 * strings are declared on the base class, so CERepositoryResourceExt adds nothing and every row
 * carries them. A list type counts rows separately in NumItems, and the enum gives each of the
 * thirteen columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryResource, read from the view vw_RepositoryResource.</summary>
    [Serializable]
    public class CERepositoryResource : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryResource"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// All three links are int?, so a resource row can carry none of them.
        /// </summary>
        [CSQLColumn("DocumentType_ID")]
        public int? DocumentTypeID { get; set; }

        [CSQLColumn("File_ID")]
        public int? FileID { get; set; }

        [CSQLColumn("User_ID")]
        public int? UserID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// Non-nullable DateTime, as in CERepositoryDocumentType, so an unset value reads
        /// DateTime.MinValue.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Declared on the base class, not on the Ext type, so these four strings come with every
        /// CERepositoryResource.
        /// </summary>
        [CSQLColumn("File_DisplayName")]
        public string FileDisplayName { get; set; }

        [CSQLColumn("User_DisplayName")]
        public string UserDisplayName { get; set; }

        [CSQLColumn("DocumentType_ID_Name")]
        public string DocumentTypeIDName { get; set; }

        [CSQLColumn("File_ID_Name")]
        public string FileIDName { get; set; }
    }

    /// <summary>CERepositoryResource with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryResourceExt : CERepositoryResource
    {
    }

    [Serializable]
    public class CERepositoryResources : List<CERepositoryResource>
    {
        /// <summary>
        /// A separate count that this class does not fill; it reads 0 unless assigned.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryResource, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryResource
    {
        ResourceID = 1 << 0,
        Name = 1 << 1,
        DocumentTypeID = 1 << 2,
        FileID = 1 << 3,
        UserID = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        FileDisplayName = 1 << 9,
        UserDisplayName = 1 << 10,
        DocumentTypeIDName = 1 << 11,
        FileIDName = 1 << 12,
        /// <summary>
        /// (1 &lt;&lt; 13) - 1 = 8191 sets bits 0 to 12, one per column.
        /// </summary>
        _DALHINTS_ALL = (1 << 13) - 1,
    }
}
