/*
 * Represents a row of vw_Reference_File that links a Statement_ID to a File_ID and adds a Name and
 * a Display_Order. It also defines a list type for many rows and a flags enum with one bit per
 * column. The two *_ID_Name columns live only on CEReferenceFileExt, so code that needs them must
 * use the Ext type. The enum still gives those two columns bits 8 and 9, next to the base columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Reference_File, read from the view vw_Reference_File.</summary>
    [Serializable]
    public class CEReferenceFile : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Reference_File"; } }

        [CSQLColumn("Statement_ID")]
        public int StatementID { get; set; }

        [CSQLColumn("File_ID")]
        public int FileID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEReferenceFile with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEReferenceFileExt : CEReferenceFile
    {
        /// <summary>
        /// Declared only on the Ext subclass, so a CEReferenceFile instance has no property for
        /// this column or for File_ID_Name.
        /// </summary>
        [CSQLColumn("Statement_ID_Name")]
        public string StatementIDName { get; set; }

        [CSQLColumn("File_ID_Name")]
        public string FileIDName { get; set; }
    }

    [Serializable]
    public class CEReferenceFiles : List<CEReferenceFile>
    {
        /// <summary>
        /// Independent of List&lt;T&gt;.Count and not updated here; it defaults to 0.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEReferenceFile, one flag each, for sorting.</summary>
    [Flags]
    public enum enColReferenceFile
    {
        StatementID = 1 << 0,
        FileID = 1 << 1,
        Name = 1 << 2,
        DisplayOrder = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        StatementIDName = 1 << 8,
        FileIDName = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 = 1023 sets bits 0 to 9, which includes the two Ext-only columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
