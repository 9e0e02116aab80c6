/*
 * Maps rows of vw_ExternalFile onto CEExternalFile, which holds a FileID, a content type, a name
 * and a SubsectionID beside the audit columns. CEExternalFileExt adds the subsection's name
 * column, and the list type holds either class. The flag enum gives each of the nine columns its
 * own bit, the Ext column included.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ExternalFile, read from the view vw_ExternalFile.</summary>
    [Serializable]
    public class CEExternalFile : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ExternalFile"; } }

        [CSQLColumn("File_ID")]
        public int FileID { get; set; }

        [CSQLColumn("Content_Type")]
        public string ContentType { get; set; }

        /// <summary>
        /// SubsectionID is non-nullable, so every instance carries some subsection number, and a
        /// new instance starts at 0.
        /// </summary>
        [CSQLColumn("Subsection_ID")]
        public int SubsectionID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEExternalFile with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEExternalFileExt : CEExternalFile
    {
        [CSQLColumn("Subsection_ID_Name")]
        public string SubsectionIDName { get; set; }
    }

    [Serializable]
    public class CEExternalFiles : List<CEExternalFile>
    {
        /// <summary>
        /// NumItems is a plain property kept apart from Count; list operations never update it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEExternalFile, one flag each, for sorting.</summary>
    [Flags]
    public enum enColExternalFile
    {
        FileID = 1 << 0,
        ContentType = 1 << 1,
        SubsectionID = 1 << 2,
        Name = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        SubsectionIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 is 511, the nine bits from FileID through SubsectionIDName.
        /// SubsectionIDName sits at bit 8 because it comes after the base columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
