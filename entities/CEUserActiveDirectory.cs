/*
 * Maps a user's domain and username row to typed properties, adds a list type and a column flag
 * enum. The view name comes from DBSelectFrom and each column name comes from CSQLColumn, so a
 * renamed database column changes only in the attribute string.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_ActiveDirectory, read from the view vw_User_ActiveDirectory.</summary>
    [Serializable]
    public class CEUserActiveDirectory : CEntityBase
    {
        /// <summary>
        /// Supplies CEntityBase's DBSelectFrom with this entity's view name.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_User_ActiveDirectory"; } }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Domain")]
        public string Domain { get; set; }

        [CSQLColumn("Username")]
        public string Username { get; set; }

        /// <summary>
        /// Non-nullable, unlike the audit columns below, so it can never hold null.
        /// </summary>
        [CSQLColumn("IsEmailRequest")]
        public bool IsEmailRequest { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEUserActiveDirectory with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserActiveDirectoryExt : CEUserActiveDirectory
    {
    }

    [Serializable]
    public class CEUserActiveDirectorys : List<CEUserActiveDirectory>
    {
        /// <summary>
        /// Separate from Count: setting it leaves the list unchanged, and adding items does not
        /// update it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserActiveDirectory, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserActiveDirectory
    {
        UserID = 1 << 0,
        Domain = 1 << 1,
        Username = 1 << 2,
        IsEmailRequest = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255, which sets bits 0 to 7, the eight columns above.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
