/*
 * Maps rows of the vw_Configuration view onto CEConfiguration, one CSQLColumn attribute per
 * property naming its view column. CEConfigurations holds a list of them, and enColConfiguration
 * gives every mapped column its own bit in the same order as the properties.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Configuration, read from the view vw_Configuration.</summary>
    [Serializable]
    public class CEConfiguration : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Configuration"; } }

        [CSQLColumn("Configuration_ID")]
        public int ConfigurationID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Version")]
        public string Version { get; set; }

        /// <summary>
        /// The int? and DateTime? properties can hold null for empty columns, while ConfigurationID
        /// has no null state and is 0 on a new instance.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEConfiguration with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEConfigurationExt : CEConfiguration
    {
    }

    [Serializable]
    public class CEConfigurations : List<CEConfiguration>
    {
        /// <summary>
        /// Nothing in this class ties NumItems to Count; it keeps whatever value it is given.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEConfiguration, one flag each, for sorting.</summary>
    [Flags]
    public enum enColConfiguration
    {
        ConfigurationID = 1 << 0,
        Name = 1 << 1,
        Version = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        /// <summary>
        /// (1 &lt;&lt; 7) - 1 is 127, binary 1111111, which sets exactly the seven bits above; an
        /// eighth column would need bit 1 &lt;&lt; 7 and this raised to (1 &lt;&lt; 8) - 1.
        /// </summary>
        _DALHINTS_ALL = (1 << 7) - 1,
    }
}
