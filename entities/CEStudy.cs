/*
 * Maps vw_Study rows onto CEStudy: a name, a source, an optional start and end date each paired
 * with an Is_Full flag, and audit columns. The empty Ext subclass, the list type and the
 * eleven-bit flag enum follow the same pattern as the other entities.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Study, read from the view vw_Study.</summary>
    [Serializable]
    public class CEStudy : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Study"; } }

        [CSQLColumn("Study_ID")]
        public int StudyID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Source")]
        public string Source { get; set; }

        /// <summary>
        /// StartDate and EndDate are both DateTime?, so either may be null on its own, and nothing
        /// in this class checks that one comes before the other.
        /// </summary>
        [CSQLColumn("Start_Date")]
        public DateTime? StartDate { get; set; }

        [CSQLColumn("End_Date")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// bool? has three states (true, false and null), so code that reads it has to handle null
        /// separately from false.
        /// </summary>
        [CSQLColumn("Is_Full_Start_Date")]
        public bool? IsFullStartDate { get; set; }

        [CSQLColumn("Is_Full_End_Date")]
        public bool? IsFullEndDate { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEStudy with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEStudyExt : CEStudy
    {
    }

    [Serializable]
    public class CEStudys : List<CEStudy>
    {
        /// <summary>
        /// NumItems is not updated by List operations, and nothing here assigns it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEStudy, one flag each, for sorting.</summary>
    [Flags]
    public enum enColStudy
    {
        StudyID = 1 << 0,
        Name = 1 << 1,
        Source = 1 << 2,
        StartDate = 1 << 3,
        EndDate = 1 << 4,
        IsFullStartDate = 1 << 5,
        IsFullEndDate = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 to 10, one for each of the eleven properties.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
