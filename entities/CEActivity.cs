/*
 * Maps one row of the activity view onto a plain object. Each property is bound to its column by a
 * CSQLColumn attribute, and DBSelectFrom is overridden to return the view name. CEActivityExt adds
 * no columns, CEActivitys gathers rows, and enColActivity gives each of the eleven columns its own
 * bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Activity, read from the view vw_Activity.</summary>
    [Serializable]
    public class CEActivity : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Activity"; } }

        [CSQLColumn("Activity_ID")]
        public int ActivityID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// StartDate, EndDate, DateAdded and DateModified are plain DateTime here, not DateTime? as
        /// in most sibling entities, so none of them can hold null.
        /// </summary>
        [CSQLColumn("Start_Date")]
        public DateTime StartDate { get; set; }

        [CSQLColumn("End_Date")]
        public DateTime EndDate { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        [CSQLColumn("Venue")]
        public string Venue { get; set; }

        [CSQLColumn("User_ID")]
        public int? UserID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEActivity with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEActivityExt : CEActivity
    {
    }

    [Serializable]
    public class CEActivitys : List<CEActivity>
    {
        /// <summary>
        /// NumItems is a value of its own, apart from Count, and nothing in this list class sets
        /// it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEActivity, one flag each, for sorting.</summary>
    [Flags]
    public enum enColActivity
    {
        ActivityID = 1 << 0,
        Name = 1 << 1,
        StartDate = 1 << 2,
        EndDate = 1 << 3,
        Description = 1 << 4,
        Venue = 1 << 5,
        UserID = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 to 10, which is the OR of all eleven flags above.
        /// A new column takes 1 &lt;&lt; 11, and this line must then become (1 &lt;&lt; 12) - 1.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
