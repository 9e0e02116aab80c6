/*
 * Maps rows of vw_File onto CEFile, which holds a name, an extension, an optional size, an
 * external flag with a link, and an MD5 column. Its two dates are plain DateTime, unlike the
 * nullable dates of most entities here. The Ext subclass adds nothing, the list type holds either
 * class, and the enum gives each of the eleven columns a bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of File, read from the view vw_File.</summary>
    [Serializable]
    public class CEFile : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_File"; } }

        [CSQLColumn("File_ID")]
        public int FileID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Extension")]
        public string Extension { get; set; }

        /// <summary>
        /// Size is a long?, so sizes beyond the int range fit, and a missing size stays null rather
        /// than 0.
        /// </summary>
        [CSQLColumn("Size")]
        public long? Size { get; set; }

        [CSQLColumn("Is_External")]
        public bool IsExternal { get; set; }

        /// <summary>
        /// IsExternal and ExternalLink are read independently; this class does not require a link
        /// when the flag is set.
        /// </summary>
        [CSQLColumn("External_Link")]
        public string ExternalLink { get; set; }

        [CSQLColumn("MD5")]
        public string MD5 { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEFile with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEFileExt : CEFile
    {
    }

    [Serializable]
    public class CEFiles : List<CEFile>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEFile, one flag each, for sorting.</summary>
    [Flags]
    public enum enColFile
    {
        FileID = 1 << 0,
        Name = 1 << 1,
        Extension = 1 << 2,
        Size = 1 << 3,
        IsExternal = 1 << 4,
        ExternalLink = 1 << 5,
        MD5 = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        /// <summary>
        /// This is 2047, bits 0 to 10, from FileID through UpdatedBy.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
