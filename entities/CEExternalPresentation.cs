/*
 * Maps rows of vw_ExternalPresentation onto CEExternalPresentation, which carries a version count,
 * the ID of the last version and an active flag beside the usual audit columns. The Ext subclass
 * adds no columns, and the list type holds either class. The enum gives each of the nine columns
 * one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ExternalPresentation, read from the view vw_ExternalPresentation.</summary>
    [Serializable]
    public class CEExternalPresentation : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ExternalPresentation"; } }

        [CSQLColumn("Presentation_ID")]
        public int PresentationID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// NumVersions and LastVersionID are stored as read, and nothing in this class keeps them
        /// consistent with each other. LastVersionID may be null, while NumVersions is a plain int
        /// that defaults to 0.
        /// </summary>
        [CSQLColumn("Num_Versions")]
        public int NumVersions { get; set; }

        [CSQLColumn("Last_Version_ID")]
        public int? LastVersionID { get; set; }

        [CSQLColumn("Is_Active")]
        public bool IsActive { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEExternalPresentation with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEExternalPresentationExt : CEExternalPresentation
    {
    }

    [Serializable]
    public class CEExternalPresentations : List<CEExternalPresentation>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEExternalPresentation, one flag each, for sorting.</summary>
    [Flags]
    public enum enColExternalPresentation
    {
        PresentationID = 1 << 0,
        Name = 1 << 1,
        NumVersions = 1 << 2,
        LastVersionID = 1 << 3,
        IsActive = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        /// <summary>
        /// This is 511, bits 0 to 8. Any mix of the flags above is a subset of it; for example,
        /// Name | IsActive is 2 | 16 = 18.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
