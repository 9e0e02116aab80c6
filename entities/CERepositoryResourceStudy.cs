/*
 * Maps rows of the vw_RepositoryResource_Study view onto CERepositoryResourceStudy objects, with
 * one property per column named in its CSQLColumn attribute. A list type collects these objects
 * and also carries a NumItems count. The flag enum gives each of the eleven columns one bit, in
 * the same order as the properties, so any set of columns fits in one int.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryResource_Study, read from the view vw_RepositoryResource_Study.</summary>
    [Serializable]
    public class CERepositoryResourceStudy : CEntityBase
    {
        /// <summary>
        /// This is the fixed view name the base class exposes through DBSelectFrom, so every
        /// CSQLColumn name below must exist in that view.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_RepositoryResource_Study"; } }

        [CSQLColumn("Study_ID")]
        public int StudyID { get; set; }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("RepositoryResource_File_ID")]
        public int RepositoryResourceFileID { get; set; }

        [CSQLColumn("RepositoryResource_File_DisplayName")]
        public string RepositoryResourceFileDisplayName { get; set; }

        [CSQLColumn("RepositoryResource_File_Extension")]
        public string RepositoryResourceFileExtension { get; set; }

        /// <summary>
        /// The two joined *_Name columns are declared on this base class, not on the Ext subclass,
        /// which adds nothing, so both types carry the same columns.
        /// </summary>
        [CSQLColumn("Resource_ID_Name")]
        public string ResourceIDName { get; set; }

        [CSQLColumn("Study_ID_Name")]
        public string StudyIDName { get; set; }
    }

    /// <summary>CERepositoryResourceStudy with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryResourceStudyExt : CERepositoryResourceStudy
    {
    }

    /// <summary>
    /// This is a List of the base type, and it can also hold CERepositoryResourceStudyExt objects
    /// because they derive from it.
    /// </summary>
    [Serializable]
    public class CERepositoryResourceStudys : List<CERepositoryResourceStudy>
    {
        /// <summary>
        /// NumItems is a plain property kept apart from List.Count; adding or removing items never
        /// changes it, and nothing in this class sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryResourceStudy, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryResourceStudy
    {
        StudyID = 1 << 0,
        ResourceID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        RepositoryResourceFileID = 1 << 6,
        RepositoryResourceFileDisplayName = 1 << 7,
        RepositoryResourceFileExtension = 1 << 8,
        ResourceIDName = 1 << 9,
        StudyIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 through 10, one for each member above, so adding
        /// a column needs a new bit and this shift raised by one.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
