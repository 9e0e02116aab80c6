/*
 * Maps one row of vw_KeyOpinionLeader_Event onto CSQLColumn-tagged properties, pairing a
 * KeyOpinionLeader_ID with an Event_ID and the names the view joins in. A List subclass carries
 * sets of rows, and a flags enum names each column by one bit in property order. The entity has no
 * ID column of its own; each row carries the two IDs it links.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of KeyOpinionLeader_Event, read from the view vw_KeyOpinionLeader_Event.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderEvent : CEntityBase
    {
        /// <summary>
        /// Returns the same view name for every instance.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_KeyOpinionLeader_Event"; } }

        [CSQLColumn("KeyOpinionLeader_ID")]
        public int KeyOpinionLeaderID { get; set; }

        [CSQLColumn("Event_ID")]
        public int EventID { get; set; }

        /// <summary>
        /// The audit columns from here down are nullable, so a row lacking them maps to null rather
        /// than 0 or DateTime.MinValue.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Both name columns sit on the base, which leaves CEKeyOpinionLeaderEventExt with no
        /// members of its own.
        /// </summary>
        [CSQLColumn("KeyOpinionLeader_ID_Name")]
        public string KeyOpinionLeaderIDName { get; set; }

        [CSQLColumn("Event_ID_Name")]
        public string EventIDName { get; set; }
    }

    /// <summary>CEKeyOpinionLeaderEvent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderEventExt : CEKeyOpinionLeaderEvent
    {
    }

    [Serializable]
    public class CEKeyOpinionLeaderEvents : List<CEKeyOpinionLeaderEvent>
    {
        /// <summary>
        /// A separately settable count, starting at 0 and not tied to List.Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEKeyOpinionLeaderEvent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColKeyOpinionLeaderEvent
    {
        /// <summary>
        /// Columns combine with |, for example KeyOpinionLeaderID | EventID is 1 + 2 = 3.
        /// </summary>
        KeyOpinionLeaderID = 1 << 0,
        EventID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        KeyOpinionLeaderIDName = 1 << 6,
        EventIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 is 255, bits 0 to 7, one bit for each of the eight flags above.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
