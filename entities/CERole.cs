/*
 * Maps vw_Role rows onto CERole: an id, a name, an Is_Administrator_Base flag and audit columns.
 * An empty Ext subclass, a list type and a seven-bit flag enum go with it.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Role, read from the view vw_Role.</summary>
    [Serializable]
    public class CERole : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Role"; } }

        [CSQLColumn("Role_ID")]
        public int RoleID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// This is a non-nullable bool, so an unset value reads as false.
        /// </summary>
        [CSQLColumn("Is_Administrator_Base")]
        public bool IsAdministratorBase { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// Both dates are DateTime? here, so either one may be null.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERole with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERoleExt : CERole
    {
    }

    [Serializable]
    public class CERoles : List<CERole>
    {
        /// <summary>
        /// NumItems is independent of Count, and this class never sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERole, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRole
    {
        RoleID = 1 << 0,
        Name = 1 << 1,
        IsAdministratorBase = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 = 127 covers bits 0 to 6, one for each property.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
