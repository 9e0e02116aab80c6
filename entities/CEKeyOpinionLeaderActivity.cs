/*
 * Maps rows of vw_KeyOpinionLeader_Activity, each pairing a key opinion leader ID with an activity
 * ID, onto CEKeyOpinionLeaderActivity. The name columns for both IDs are on the base class, so the
 * Ext subclass adds nothing. The list type holds either class, and the enum gives each of the
 * eight columns a bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of KeyOpinionLeader_Activity, read from the view vw_KeyOpinionLeader_Activity.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderActivity : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_KeyOpinionLeader_Activity"; } }

        /// <summary>
        /// Both IDs are non-nullable and are 0 on a new instance.
        /// </summary>
        [CSQLColumn("KeyOpinionLeader_ID")]
        public int KeyOpinionLeaderID { get; set; }

        [CSQLColumn("Activity_ID")]
        public int ActivityID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// CEEventPlatform keeps its pair's name columns on its Ext class, but these sit on the
        /// base class, so every instance carries them.
        /// </summary>
        [CSQLColumn("KeyOpinionLeader_ID_Name")]
        public string KeyOpinionLeaderIDName { get; set; }

        [CSQLColumn("Activity_ID_Name")]
        public string ActivityIDName { get; set; }
    }

    /// <summary>CEKeyOpinionLeaderActivity with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderActivityExt : CEKeyOpinionLeaderActivity
    {
    }

    [Serializable]
    public class CEKeyOpinionLeaderActivitys : List<CEKeyOpinionLeaderActivity>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEKeyOpinionLeaderActivity, one flag each, for sorting.</summary>
    [Flags]
    public enum enColKeyOpinionLeaderActivity
    {
        KeyOpinionLeaderID = 1 << 0,
        ActivityID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        KeyOpinionLeaderIDName = 1 << 6,
        ActivityIDName = 1 << 7,
        /// <summary>
        /// This is 255, bits 0 to 7, from KeyOpinionLeaderID through ActivityIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
