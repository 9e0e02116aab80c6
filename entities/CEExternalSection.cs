/*
 * Maps rows of vw_ExternalSection onto CEExternalSection, which places a section under a
 * presentation version with an order number and, optionally, under a parent section. The Ext
 * subclass adds the version's name column, and the list type holds either class. The flag enum
 * numbers all eleven columns, with the Ext column at the top bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ExternalSection, read from the view vw_ExternalSection.</summary>
    [Serializable]
    public class CEExternalSection : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ExternalSection"; } }

        [CSQLColumn("Section_ID")]
        public int SectionID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        /// <summary>
        /// OrderNo is held as read; this class neither sorts nor renumbers sections.
        /// </summary>
        [CSQLColumn("Order_No")]
        public int OrderNo { get; set; }

        [CSQLColumn("Presentation_Version_ID")]
        public int PresentationVersionID { get; set; }

        /// <summary>
        /// ParentSectionID is null when the section has no parent. PresentationVersionID, by
        /// contrast, cannot be null and is 0 on a new instance.
        /// </summary>
        [CSQLColumn("Parent_Section_ID")]
        public int? ParentSectionID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEExternalSection with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEExternalSectionExt : CEExternalSection
    {
        /// <summary>
        /// This column is present only on Ext instances. [Serializable] is repeated on the subclass
        /// because the attribute does not pass to subclasses.
        /// </summary>
        [CSQLColumn("Presentation_Version_ID_Name")]
        public string PresentationVersionIDName { get; set; }
    }

    [Serializable]
    public class CEExternalSections : List<CEExternalSection>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEExternalSection, one flag each, for sorting.</summary>
    [Flags]
    public enum enColExternalSection
    {
        SectionID = 1 << 0,
        Name = 1 << 1,
        DisplayName = 1 << 2,
        OrderNo = 1 << 3,
        PresentationVersionID = 1 << 4,
        ParentSectionID = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        PresentationVersionIDName = 1 << 10,
        /// <summary>
        /// This is 2047, bits 0 to 10, so PresentationVersionIDName at 1 &lt;&lt; 10 is included.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
