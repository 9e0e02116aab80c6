/*
 * Maps rows of vw_EditorCriteria_File onto CEEditorCriteriaFile, which pairs a criteria key with a
 * file key and also carries the file's size, its modified time and the display names of both keys.
 * CEEditorCriteriaFiles lists them and enColEditorCriteriaFile gives each column one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of EditorCriteria_File, read from the view vw_EditorCriteria_File.</summary>
    [Serializable]
    public class CEEditorCriteriaFile : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_EditorCriteria_File"; } }

        /// <summary>
        /// Both keys are non-nullable ints, 0 on a new instance until a row is loaded.
        /// </summary>
        [CSQLColumn("EditorCriteria_ID")]
        public int EditorCriteriaID { get; set; }

        [CSQLColumn("File_ID")]
        public int FileID { get; set; }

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

        /// <summary>
        /// A long? so a size above int.MaxValue (2,147,483,647) still fits, and null stands for no
        /// size.
        /// </summary>
        [CSQLColumn("File_Size")]
        public long? FileSize { get; set; }

        /// <summary>
        /// Non-nullable, unlike the audit dates above, so it reads DateTime.MinValue until a row is
        /// loaded.
        /// </summary>
        [CSQLColumn("File_DateModified")]
        public DateTime FileDateModified { get; set; }

        [CSQLColumn("EditorCriteria_ID_Name")]
        public string EditorCriteriaIDName { get; set; }

        [CSQLColumn("File_ID_Name")]
        public string FileIDName { get; set; }
    }

    /// <summary>CEEditorCriteriaFile with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEEditorCriteriaFileExt : CEEditorCriteriaFile
    {
    }

    [Serializable]
    public class CEEditorCriteriaFiles : List<CEEditorCriteriaFile>
    {
        /// <summary>
        /// A separate value from Count that the list never updates.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEEditorCriteriaFile, one flag each, for sorting.</summary>
    [Flags]
    public enum enColEditorCriteriaFile
    {
        EditorCriteriaID = 1 << 0,
        FileID = 1 << 1,
        Name = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        FileSize = 1 << 7,
        FileDateModified = 1 << 8,
        EditorCriteriaIDName = 1 << 9,
        FileIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 is 2047, one bit each for the eleven columns from EditorCriteriaID
        /// to FileIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
