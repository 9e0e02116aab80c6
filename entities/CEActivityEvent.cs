/*
 * Maps one row of the activity-event view, which has two int keys and the audit columns. Each
 * property is bound to its column by CSQLColumn, and DBSelectFrom is overridden to return the view
 * name. CEActivityEventExt adds the two joined name columns, CEActivityEvents collects rows, and
 * enColActivityEvent numbers the columns of both classes.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Activity_Event, read from the view vw_Activity_Event.</summary>
    [Serializable]
    public class CEActivityEvent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Activity_Event"; } }

        [CSQLColumn("Activity_ID")]
        public int ActivityID { get; set; }

        [CSQLColumn("Event_ID")]
        public int EventID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEActivityEvent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEActivityEventExt : CEActivityEvent
    {
        /// <summary>
        /// These two name properties exist only on the Ext class, so a plain CEActivityEvent has
        /// nowhere to keep the joined names.
        /// </summary>
        [CSQLColumn("Activity_ID_Name")]
        public string ActivityIDName { get; set; }

        [CSQLColumn("Event_ID_Name")]
        public string EventIDName { get; set; }
    }

    [Serializable]
    public class CEActivityEvents : List<CEActivityEvent>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEActivityEvent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColActivityEvent
    {
        ActivityID = 1 << 0,
        EventID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        /// <summary>
        /// Bits 6 and 7 stand for columns declared on CEActivityEventExt, not on CEActivityEvent
        /// itself.
        /// </summary>
        ActivityIDName = 1 << 6,
        EventIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 covers bits 0 to 7, which are all eight flags, Ext columns
        /// included.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
