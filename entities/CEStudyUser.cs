/*
 * Maps vw_Study_User rows, each a Study_ID and User_ID pair, onto CEStudyUser. Alongside the pair
 * it carries user columns the view provides: a display name, a username and an Is_User_Deleted
 * flag. An empty Ext subclass, a list type and a ten-bit flag enum go with it.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Study_User, read from the view vw_Study_User.</summary>
    [Serializable]
    public class CEStudyUser : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Study_User"; } }

        [CSQLColumn("Study_ID")]
        public int StudyID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// Both dates are non-nullable DateTime, so they hold DateTime.MinValue when unset.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("User_DisplayName")]
        public string UserDisplayName { get; set; }

        [CSQLColumn("User_Username")]
        public string UserUsername { get; set; }

        /// <summary>
        /// This is a non-nullable bool; this class does not filter out rows where it is true, so
        /// such rows reach callers like any other.
        /// </summary>
        [CSQLColumn("Is_User_Deleted")]
        public bool IsUserDeleted { get; set; }

        [CSQLColumn("Study_ID_Name")]
        public string StudyIDName { get; set; }
    }

    /// <summary>CEStudyUser with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEStudyUserExt : CEStudyUser
    {
    }

    [Serializable]
    public class CEStudyUsers : List<CEStudyUser>
    {
        /// <summary>
        /// NumItems is a separate value from Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEStudyUser, one flag each, for sorting.</summary>
    [Flags]
    public enum enColStudyUser
    {
        StudyID = 1 << 0,
        UserID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        UserDisplayName = 1 << 6,
        UserUsername = 1 << 7,
        IsUserDeleted = 1 << 8,
        StudyIDName = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 = 1023 covers bits 0 to 9, matching the ten properties.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
