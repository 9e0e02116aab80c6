/*
 * Maps rows of vw_ExternalSubsection onto CEExternalSubsection, which holds a name, a display
 * name, content, notes and a theme ID. The Ext subclass adds no columns, and the list type holds
 * either class. The flag enum gives each of the ten columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ExternalSubsection, read from the view vw_ExternalSubsection.</summary>
    [Serializable]
    public class CEExternalSubsection : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ExternalSubsection"; } }

        [CSQLColumn("Subsection_ID")]
        public int SubsectionID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Content and Notes are strings with no length check in this class; whatever the row holds
        /// is kept as is.
        /// </summary>
        [CSQLColumn("Content")]
        public string Content { get; set; }

        [CSQLColumn("Notes")]
        public string Notes { get; set; }

        /// <summary>
        /// ThemeID is non-nullable, unlike the audit IDs below it, and a new instance starts with
        /// 0.
        /// </summary>
        [CSQLColumn("Theme_ID")]
        public int ThemeID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEExternalSubsection with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEExternalSubsectionExt : CEExternalSubsection
    {
    }

    [Serializable]
    public class CEExternalSubsections : List<CEExternalSubsection>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEExternalSubsection, one flag each, for sorting.</summary>
    [Flags]
    public enum enColExternalSubsection
    {
        SubsectionID = 1 << 0,
        Name = 1 << 1,
        DisplayName = 1 << 2,
        Content = 1 << 3,
        Notes = 1 << 4,
        ThemeID = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        /// <summary>
        /// This is 1023, the ten bits from SubsectionID through UpdatedBy.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
