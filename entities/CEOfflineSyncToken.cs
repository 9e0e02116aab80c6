/*
 * Maps one row of vw_OfflineSyncToken onto CSQLColumn-tagged properties: a token ID, the owning
 * user, two integer counts and audit columns. A List subclass holds result sets, and a flags enum
 * assigns each of the eight columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of OfflineSyncToken, read from the view vw_OfflineSyncToken.</summary>
    [Serializable]
    public class CEOfflineSyncToken : CEntityBase
    {
        /// <summary>
        /// A fixed view name returned by every instance.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_OfflineSyncToken"; } }

        [CSQLColumn("Token_ID")]
        public int TokenID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        /// <summary>
        /// NumSelection and NumAvailable are plain int, 0 until set, and no code in this class
        /// compares or bounds them.
        /// </summary>
        [CSQLColumn("Num_Selection")]
        public int NumSelection { get; set; }

        [CSQLColumn("Num_Available")]
        public int NumAvailable { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEOfflineSyncToken with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEOfflineSyncTokenExt : CEOfflineSyncToken
    {
    }

    [Serializable]
    public class CEOfflineSyncTokens : List<CEOfflineSyncToken>
    {
        /// <summary>
        /// Unrelated to the token counts above; this is the list's own count, separate from
        /// List.Count and starting at 0.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEOfflineSyncToken, one flag each, for sorting.</summary>
    [Flags]
    public enum enColOfflineSyncToken
    {
        TokenID = 1 << 0,
        UserID = 1 << 1,
        /// <summary>
        /// For example, NumSelection | NumAvailable is 4 + 8 = 12.
        /// </summary>
        NumSelection = 1 << 2,
        NumAvailable = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 is 255, bits 0 to 7, covering all eight flags.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
