/*
 * Maps one row of the archive view, where every column is non-nullable and the two identifying
 * keys are 64-bit. Each property is bound by CSQLColumn, and DBSelectFrom is overridden to return
 * the view name. CEArchiveExt adds no columns, CEArchives collects rows, and enColArchive gives
 * each of the fourteen columns its own bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Archive, read from the view vw_Archive.</summary>
    [Serializable]
    public class CEArchive : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Archive"; } }

        /// <summary>
        /// ArchiveID and KeyID are long, so they hold values above int.MaxValue (2147483647).
        /// Assigning them to an int needs an explicit cast.
        /// </summary>
        [CSQLColumn("Archive_ID")]
        public long ArchiveID { get; set; }

        [CSQLColumn("Key_ID")]
        public long KeyID { get; set; }

        [CSQLColumn("Key_String")]
        public string KeyString { get; set; }

        [CSQLColumn("Archive_Table_ID")]
        public int ArchiveTableID { get; set; }

        [CSQLColumn("Archive_Table_Name")]
        public string ArchiveTableName { get; set; }

        [CSQLColumn("Foreign_Transaction_ID")]
        public int ForeignTransactionID { get; set; }

        /// <summary>
        /// The Update_By column here and the Updated_By column below are two distinct columns
        /// mapped to two distinct properties, UpdateBy and UpdatedBy. Keep them apart when editing.
        /// </summary>
        [CSQLColumn("Update_By")]
        public int UpdateBy { get; set; }

        [CSQLColumn("Username")]
        public string Username { get; set; }

        [CSQLColumn("Serialized")]
        public string Serialized { get; set; }

        [CSQLColumn("Comment")]
        public string Comment { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int TransactionID { get; set; }

        /// <summary>
        /// DateAdded and DateModified are plain DateTime here, so neither can hold null, unlike the
        /// DateTime? used in most sibling entities.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int UpdatedBy { get; set; }
    }

    /// <summary>CEArchive with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEArchiveExt : CEArchive
    {
    }

    [Serializable]
    public class CEArchives : List<CEArchive>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEArchive, one flag each, for sorting.</summary>
    [Flags]
    public enum enColArchive
    {
        ArchiveID = 1 << 0,
        KeyID = 1 << 1,
        KeyString = 1 << 2,
        ArchiveTableID = 1 << 3,
        ArchiveTableName = 1 << 4,
        ForeignTransactionID = 1 << 5,
        UpdateBy = 1 << 6,
        Username = 1 << 7,
        Serialized = 1 << 8,
        Comment = 1 << 9,
        TransactionID = 1 << 10,
        DateAdded = 1 << 11,
        DateModified = 1 << 12,
        UpdatedBy = 1 << 13,
        /// <summary>
        /// (1 &lt;&lt; 14) - 1 = 16383 sets bits 0 to 13, exactly the fourteen flags. A new column
        /// takes 1 &lt;&lt; 14 and moves this shift to 15.
        /// </summary>
        _DALHINTS_ALL = (1 << 14) - 1,
    }
}
