/*
 * Carries one row of vw_RepositoryCategory: a Category_ID, a Name, two title strings and an
 * optional Context_DocumentType_ID. CERepositoryCategoryExt adds the name column for that document
 * type. CERepositoryCategorys collects rows and keeps its own NumItems beside Count, and
 * enColRepositoryCategory gives every column, base and Ext, its own bit. DBSelectFrom is the only
 * override, and it fixes the view name for both the base and the Ext type.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryCategory, read from the view vw_RepositoryCategory.</summary>
    [Serializable]
    public class CERepositoryCategory : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryCategory"; } }

        [CSQLColumn("Category_ID")]
        public int CategoryID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The attribute strings TitlePopupEdit and TitlePopupView have no underscores, unlike the
        /// other column names in this class.
        /// </summary>
        [CSQLColumn("TitlePopupEdit")]
        public string TitlePopupEdit { get; set; }

        [CSQLColumn("TitlePopupView")]
        public string TitlePopupView { get; set; }

        /// <summary>
        /// int?, so a row can carry no document type ID; the matching name string on the Ext type
        /// can likewise be null.
        /// </summary>
        [CSQLColumn("Context_DocumentType_ID")]
        public int? ContextDocumentTypeID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryCategory with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryCategoryExt : CERepositoryCategory
    {
        /// <summary>
        /// Only the Ext subclass declares this column, so it can be reached only through a
        /// CERepositoryCategoryExt reference.
        /// </summary>
        [CSQLColumn("Context_DocumentType_ID_Name")]
        public string ContextDocumentTypeIDName { get; set; }
    }

    [Serializable]
    public class CERepositoryCategorys : List<CERepositoryCategory>
    {
        /// <summary>
        /// Not kept in step with the list contents by this class; it holds only what a caller
        /// assigns.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryCategory, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryCategory
    {
        CategoryID = 1 << 0,
        Name = 1 << 1,
        TitlePopupEdit = 1 << 2,
        TitlePopupView = 1 << 3,
        ContextDocumentTypeID = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        ContextDocumentTypeIDName = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 = 1023 sets bits 0 to 9, one bit per column from CategoryID to
        /// ContextDocumentTypeIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
