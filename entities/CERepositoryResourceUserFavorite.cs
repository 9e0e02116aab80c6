/*
 * Maps rows of vw_RepositoryResource_UserFavorite, each pairing a Resource_ID with a User_ID, onto
 * CERepositoryResourceUserFavorite. The Ext subclass adds the joined Resource_ID_Name column. A
 * list type and a seven-bit flag enum go with them, and the enum covers the Ext column too.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryResource_UserFavorite, read from the view vw_RepositoryResource_UserFavorite.</summary>
    [Serializable]
    public class CERepositoryResourceUserFavorite : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryResource_UserFavorite"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        /// <summary>
        /// TransactionID and UpdatedBy are nullable ints, so a missing value reads as null.
        /// DateAdded and DateModified are not nullable and hold DateTime.MinValue when unset.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryResourceUserFavorite with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryResourceUserFavoriteExt : CERepositoryResourceUserFavorite
    {
        /// <summary>
        /// Only the Ext type has this property, so an object created as the base type has no joined
        /// resource name.
        /// </summary>
        [CSQLColumn("Resource_ID_Name")]
        public string ResourceIDName { get; set; }
    }

    /// <summary>
    /// This list is typed on the base class but can hold Ext objects as well.
    /// </summary>
    [Serializable]
    public class CERepositoryResourceUserFavorites : List<CERepositoryResourceUserFavorite>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryResourceUserFavorite, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryResourceUserFavorite
    {
        ResourceID = 1 << 0,
        UserID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        ResourceIDName = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 = 127 covers bits 0 to 6, and that includes ResourceIDName, a column
        /// that exists only on the Ext subclass.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
