/*
 * Maps a row of vw_RepositoryDocumentType, which has a DocumentType_ID, a Name, a Display_Order
 * and an Is_Restricted_View flag. The file also defines a list type and an enum with one bit per
 * column. CERepositoryDocumentTypeExt adds no columns, so the enum's eight bits cover the base
 * class alone.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryDocumentType, read from the view vw_RepositoryDocumentType.</summary>
    [Serializable]
    public class CERepositoryDocumentType : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryDocumentType"; } }

        [CSQLColumn("DocumentType_ID")]
        public int DocumentTypeID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Is_Restricted_View")]
        public bool IsRestrictedView { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// DateAdded and DateModified are non-nullable DateTime here, unlike most of the sibling
        /// entities, so an unset value reads DateTime.MinValue, not null.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryDocumentType with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryDocumentTypeExt : CERepositoryDocumentType
    {
    }

    [Serializable]
    public class CERepositoryDocumentTypes : List<CERepositoryDocumentType>
    {
        /// <summary>
        /// A plain settable int next to List&lt;T&gt;.Count; nothing here keeps the two equal.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryDocumentType, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryDocumentType
    {
        DocumentTypeID = 1 << 0,
        Name = 1 << 1,
        DisplayOrder = 1 << 2,
        IsRestrictedView = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 = 255 sets bits 0 to 7, the eight columns of the base class.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
