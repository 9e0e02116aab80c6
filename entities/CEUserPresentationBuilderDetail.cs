/*
 * Maps a row that pairs a string mapping ID with an integer user ID, plus audit columns. A list
 * type and column flags come with it, and the Ext subclass adds no columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_PresentationBuilderDetail, read from the view vw_User_PresentationBuilderDetail.</summary>
    [Serializable]
    public class CEUserPresentationBuilderDetail : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_PresentationBuilderDetail"; } }

        /// <summary>
        /// Held as a string, unlike the int UserID below, so C# compares it as text.
        /// </summary>
        [CSQLColumn("Mapping_User_ID")]
        public string MappingUserID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEUserPresentationBuilderDetail with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserPresentationBuilderDetailExt : CEUserPresentationBuilderDetail
    {
    }

    [Serializable]
    public class CEUserPresentationBuilderDetails : List<CEUserPresentationBuilderDetail>
    {
        /// <summary>
        /// Not tied to Count; nothing here sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserPresentationBuilderDetail, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserPresentationBuilderDetail
    {
        MappingUserID = 1 << 0,
        UserID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        /// <summary>
        /// (1 &lt;&lt; 6) - 1 = 63, which sets bits 0 to 5, the six columns above.
        /// </summary>
        _DALHINTS_ALL = (1 << 6) - 1,
    }
}
