/*
 * Maps rows of vw_ExternalSection_Subsection onto CEExternalSectionSubsection; each row places a
 * subsection in a section at an order number, with an optional type. The Ext subclass carries five
 * joined columns: the subsection's content and display name, and a name for each of the three IDs.
 * The flag enum numbers the eight base columns first and the five Ext columns after them, thirteen
 * bits in all.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ExternalSection_Subsection, read from the view vw_ExternalSection_Subsection.</summary>
    [Serializable]
    public class CEExternalSectionSubsection : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ExternalSection_Subsection"; } }

        [CSQLColumn("Section_ID")]
        public int SectionID { get; set; }

        [CSQLColumn("Subsection_ID")]
        public int SubsectionID { get; set; }

        /// <summary>
        /// SubsectionTypeID is the only nullable ID of the three; SectionID and SubsectionID are 0
        /// when unset.
        /// </summary>
        [CSQLColumn("SubsectionType_ID")]
        public int? SubsectionTypeID { get; set; }

        [CSQLColumn("Order_No")]
        public int OrderNo { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEExternalSectionSubsection with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEExternalSectionSubsectionExt : CEExternalSectionSubsection
    {
        /// <summary>
        /// These five columns exist only on CEExternalSectionSubsectionExt. The list type can also
        /// hold plain CEExternalSectionSubsection items, which lack them, so code must check the
        /// runtime type before reading them.
        /// </summary>
        [CSQLColumn("Subsection_Content")]
        public string SubsectionContent { get; set; }

        [CSQLColumn("Subsection_Display_Name")]
        public string SubsectionDisplayName { get; set; }

        [CSQLColumn("Section_ID_Name")]
        public string SectionIDName { get; set; }

        [CSQLColumn("Subsection_ID_Name")]
        public string SubsectionIDName { get; set; }

        [CSQLColumn("SubsectionType_ID_Name")]
        public string SubsectionTypeIDName { get; set; }
    }

    [Serializable]
    public class CEExternalSectionSubsections : List<CEExternalSectionSubsection>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEExternalSectionSubsection, one flag each, for sorting.</summary>
    [Flags]
    public enum enColExternalSectionSubsection
    {
        SectionID = 1 << 0,
        SubsectionID = 1 << 1,
        SubsectionTypeID = 1 << 2,
        OrderNo = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        SubsectionContent = 1 << 8,
        SubsectionDisplayName = 1 << 9,
        SectionIDName = 1 << 10,
        SubsectionIDName = 1 << 11,
        SubsectionTypeIDName = 1 << 12,
        /// <summary>
        /// (1 &lt;&lt; 13) - 1 is 8191, bits 0 to 12. The Ext columns take bits 8 to 12, so a mask
        /// of base columns alone stays below 256.
        /// </summary>
        _DALHINTS_ALL = (1 << 13) - 1,
    }
}
