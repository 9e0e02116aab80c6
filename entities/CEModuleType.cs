using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ModuleType, read from the view vw_ModuleType.</summary>
    [Serializable]
    public class CEModuleType : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ModuleType"; } }

        [CSQLColumn("ModuleType_ID")]
        public int ModuleTypeID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEModuleType with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModuleTypeExt : CEModuleType
    {
    }

    [Serializable]
    public class CEModuleTypes : List<CEModuleType>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModuleType, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModuleType
    {
        ModuleTypeID = 1 << 0,
        Name = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        _DALHINTS_ALL = (1 << 6) - 1,
    }
}
