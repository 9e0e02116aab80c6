/*
 * Maps vw_User rows onto CEUser. The columns are a username, first and last names, an email, a
 * stored password string, login statistics, deleted and locked flags, a reset code and audit
 * columns. Two arrays of related role objects also hang off the class, but they have no column
 * attributes. A list type and a fifteen-bit flag enum cover the columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User, read from the view vw_User.</summary>
    [Serializable]
    public class CEUser : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User"; } }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Username")]
        public string Username { get; set; }

        [CSQLColumn("First_Name")]
        public string FirstName { get; set; }

        [CSQLColumn("Last_Name")]
        public string LastName { get; set; }

        [CSQLColumn("Email")]
        public string Email { get; set; }

        /// <summary>
        /// This property holds whatever string the column holds; this class does no encryption or
        /// decryption.
        /// </summary>
        [CSQLColumn("Password_Encrypted")]
        public string PasswordEncrypted { get; set; }

        [CSQLColumn("Last_Login")]
        public DateTime? LastLogin { get; set; }

        /// <summary>
        /// LoginNum is a non-nullable int, so an unset value reads as 0, while LastLogin above may
        /// be null.
        /// </summary>
        [CSQLColumn("Login_Num")]
        public int LoginNum { get; set; }

        /// <summary>
        /// IsDeleted and IsLocked are non-nullable bools that default to false, and this class does
        /// not relate them to one another.
        /// </summary>
        [CSQLColumn("Is_Deleted")]
        public bool IsDeleted { get; set; }

        [CSQLColumn("Is_Locked")]
        public bool IsLocked { get; set; }

        [CSQLColumn("Reset_Code")]
        public string ResetCode { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// This property and the one below have no CSQLColumn attribute and no enColUser bit, so
        /// they are tied to no view column and stay null until something outside this class assigns
        /// them.
        /// </summary>
        public CEUserRole[] UserRoles { get; set; }

        public CEUserClassificationPlatformRole[] UserClassificationPlatformRoles { get; set; }
    }

    /// <summary>CEUser with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserExt : CEUser
    {
    }

    [Serializable]
    public class CEUsers : List<CEUser>
    {
        /// <summary>
        /// NumItems is never derived from Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUser, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUser
    {
        UserID = 1 << 0,
        Username = 1 << 1,
        FirstName = 1 << 2,
        LastName = 1 << 3,
        Email = 1 << 4,
        PasswordEncrypted = 1 << 5,
        LastLogin = 1 << 6,
        LoginNum = 1 << 7,
        IsDeleted = 1 << 8,
        IsLocked = 1 << 9,
        ResetCode = 1 << 10,
        TransactionID = 1 << 11,
        DateAdded = 1 << 12,
        DateModified = 1 << 13,
        UpdatedBy = 1 << 14,
        /// <summary>
        /// (1 &lt;&lt; 15) - 1 = 32767 sets bits 0 to 14, one for each mapped column; the two array
        /// properties have no bit.
        /// </summary>
        _DALHINTS_ALL = (1 << 15) - 1,
    }
}
