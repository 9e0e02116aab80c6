/*
 * Maps vw_User_AccountHistory rows onto CEUserAccountHistory, one per User_ID. Each row carries a
 * failed-login count, a locked flag with its lock time, the time of the last password reset and
 * audit columns. An empty Ext subclass, a list type and a nine-bit flag enum go with it.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_AccountHistory, read from the view vw_User_AccountHistory.</summary>
    [Serializable]
    public class CEUserAccountHistory : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_AccountHistory"; } }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        /// <summary>
        /// NumFailedLogin is int?, so null and 0 are distinct values for callers to tell apart.
        /// </summary>
        [CSQLColumn("Num_Failed_Login")]
        public int? NumFailedLogin { get; set; }

        /// <summary>
        /// IsAccountLocked and LockedOn are separate columns, and this class does not keep them
        /// consistent, so a row may be locked with a null LockedOn.
        /// </summary>
        [CSQLColumn("Is_Account_Locked")]
        public bool IsAccountLocked { get; set; }

        [CSQLColumn("Locked_On")]
        public DateTime? LockedOn { get; set; }

        [CSQLColumn("Last_Password_Reset")]
        public DateTime? LastPasswordReset { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// These dates are non-nullable DateTime and hold DateTime.MinValue when unset, unlike the
        /// nullable LockedOn and LastPasswordReset.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEUserAccountHistory with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserAccountHistoryExt : CEUserAccountHistory
    {
    }

    [Serializable]
    public class CEUserAccountHistorys : List<CEUserAccountHistory>
    {
        /// <summary>
        /// NumItems is independent of the list contents.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserAccountHistory, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserAccountHistory
    {
        UserID = 1 << 0,
        NumFailedLogin = 1 << 1,
        IsAccountLocked = 1 << 2,
        LockedOn = 1 << 3,
        LastPasswordReset = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 covers bits 0 to 8, matching the nine properties in order.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
