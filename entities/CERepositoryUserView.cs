/*
 * Maps vw_Repository_UserView rows, each with a View_ID, a Name and a User_ID plus audit columns,
 * onto CERepositoryUserView. An empty Ext subclass, a list type and a seven-bit column flag enum
 * go with it.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Repository_UserView, read from the view vw_Repository_UserView.</summary>
    [Serializable]
    public class CERepositoryUserView : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Repository_UserView"; } }

        [CSQLColumn("View_ID")]
        public int ViewID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// UserID is a non-nullable int, so an unset value reads as 0 rather than null.
        /// </summary>
        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        /// <summary>
        /// UpdatedBy and TransactionID are nullable, while the two dates above are not, so they
        /// hold DateTime.MinValue when unset.
        /// </summary>
        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryUserView with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryUserViewExt : CERepositoryUserView
    {
    }

    [Serializable]
    public class CERepositoryUserViews : List<CERepositoryUserView>
    {
        /// <summary>
        /// Setting or reading NumItems has no link to the list contents; Count is a separate value.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryUserView, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryUserView
    {
        ViewID = 1 << 0,
        Name = 1 << 1,
        UserID = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 = 127 sets bits 0 to 6, matching the seven properties in order.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
