using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_Cache, read from the view vw_User_Cache.</summary>
    [Serializable]
    public class CEUserCache : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_Cache"; } }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Version")]
        public string Version { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEUserCache with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserCacheExt : CEUserCache
    {
    }

    [Serializable]
    public class CEUserCaches : List<CEUserCache>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserCache, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserCache
    {
        UserID = 1 << 0,
        Version = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        _DALHINTS_ALL = (1 << 6) - 1,
    }
}
