/*
 * Describes rows of vw_RepositoryDocumentType_Component, each pairing a DocumentType_ID with a
 * Component_ID and an Is_Visible flag. CERepositoryDocumentTypeComponents holds many of these rows
 * at a time. CERepositoryDocumentTypeComponentExt adds both ID name columns, and
 * enColRepositoryDocumentTypeComponent gives them bits 7 and 8, after the seven base columns. Both
 * IDs are non-nullable int, so a row that has not been filled reads 0 for each.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryDocumentType_Component, read from the view vw_RepositoryDocumentType_Component.</summary>
    [Serializable]
    public class CERepositoryDocumentTypeComponent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryDocumentType_Component"; } }

        [CSQLColumn("DocumentType_ID")]
        public int DocumentTypeID { get; set; }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        /// <summary>
        /// Plain bool, so a new object reads false here until it is set.
        /// </summary>
        [CSQLColumn("Is_Visible")]
        public bool IsVisible { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryDocumentTypeComponent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryDocumentTypeComponentExt : CERepositoryDocumentTypeComponent
    {
        /// <summary>
        /// Present only on the Ext subclass, together with Component_ID_Name; the base type has no
        /// property for either one.
        /// </summary>
        [CSQLColumn("DocumentType_ID_Name")]
        public string DocumentTypeIDName { get; set; }

        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }
    }

    [Serializable]
    public class CERepositoryDocumentTypeComponents : List<CERepositoryDocumentTypeComponent>
    {
        /// <summary>
        /// Not derived from the list's Count; it stays 0 unless assigned.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryDocumentTypeComponent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryDocumentTypeComponent
    {
        DocumentTypeID = 1 << 0,
        ComponentID = 1 << 1,
        IsVisible = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        DocumentTypeIDName = 1 << 7,
        ComponentIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, covering the base and Ext columns together.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
