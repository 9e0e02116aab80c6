using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Share_Type, read from the view vw_Share_Type.</summary>
    [Serializable]
    public class CEShareType : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Share_Type"; } }

        [CSQLColumn("Share_Type_ID")]
        public short ShareTypeID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Desription")]
        public string Desription { get; set; }
    }

    /// <summary>CEShareType with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEShareTypeExt : CEShareType
    {
    }

    [Serializable]
    public class CEShareTypes : List<CEShareType>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEShareType, one flag each, for sorting.</summary>
    [Flags]
    public enum enColShareType
    {
        ShareTypeID = 1 << 0,
        Name = 1 << 1,
        Desription = 1 << 2,
        _DALHINTS_ALL = (1 << 3) - 1,
    }
}
