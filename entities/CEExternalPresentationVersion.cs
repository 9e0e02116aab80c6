/*
 * Maps rows of vw_ExternalPresentation_Version onto CEExternalPresentationVersion, which ties each
 * version to its presentation by PresentationID and may point to a parent version. The
 * presentation's name column sits on this base class rather than on the Ext subclass, which adds
 * nothing. The list type holds either class, and the enum gives each of the twelve columns a bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ExternalPresentation_Version, read from the view vw_ExternalPresentation_Version.</summary>
    [Serializable]
    public class CEExternalPresentationVersion : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ExternalPresentation_Version"; } }

        [CSQLColumn("Version_ID")]
        public int VersionID { get; set; }

        [CSQLColumn("Presentation_ID")]
        public int PresentationID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// DisplayOrder and VersionNo are separate ints, and neither is derived from the other
        /// here.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// ParentVersionID is nullable, so a version read without a parent holds null here, not 0.
        /// </summary>
        [CSQLColumn("Parent_Version_ID")]
        public int? ParentVersionID { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        [CSQLColumn("Version_No")]
        public int VersionNo { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// This column lives on the base class, so every instance carries it. Sibling entities
        /// instead keep such name columns only on their Ext class.
        /// </summary>
        [CSQLColumn("Presentation_ID_Name")]
        public string PresentationIDName { get; set; }
    }

    /// <summary>CEExternalPresentationVersion with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEExternalPresentationVersionExt : CEExternalPresentationVersion
    {
    }

    [Serializable]
    public class CEExternalPresentationVersions : List<CEExternalPresentationVersion>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEExternalPresentationVersion, one flag each, for sorting.</summary>
    [Flags]
    public enum enColExternalPresentationVersion
    {
        VersionID = 1 << 0,
        PresentationID = 1 << 1,
        Name = 1 << 2,
        DisplayOrder = 1 << 3,
        ParentVersionID = 1 << 4,
        Description = 1 << 5,
        VersionNo = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        PresentationIDName = 1 << 11,
        /// <summary>
        /// This is 4095, bits 0 to 11, ending at PresentationIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
