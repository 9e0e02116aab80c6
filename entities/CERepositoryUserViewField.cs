/*
 * Maps vw_RepositoryUserView_Field rows, each pairing a View_ID with a Field_ID at a
 * Display_Order, onto CERepositoryUserViewField. The Ext subclass adds the two joined name
 * columns. Nine flag bits cover the columns of both types.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryUserView_Field, read from the view vw_RepositoryUserView_Field.</summary>
    [Serializable]
    public class CERepositoryUserViewField : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryUserView_Field"; } }

        [CSQLColumn("View_ID")]
        public int ViewID { get; set; }

        [CSQLColumn("Field_ID")]
        public int FieldID { get; set; }

        /// <summary>
        /// DisplayOrder is a non-nullable int, unlike the audit columns below, so an unset value
        /// reads as 0.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// The dates here are DateTime?, whereas CERepositoryUserView declares the same two columns
        /// as non-nullable DateTime.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryUserViewField with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryUserViewFieldExt : CERepositoryUserViewField
    {
        /// <summary>
        /// This property and FieldIDName exist only on the Ext type, so base-type objects lack both
        /// names.
        /// </summary>
        [CSQLColumn("View_ID_Name")]
        public string ViewIDName { get; set; }

        [CSQLColumn("Field_ID_Name")]
        public string FieldIDName { get; set; }
    }

    [Serializable]
    public class CERepositoryUserViewFields : List<CERepositoryUserViewField>
    {
        /// <summary>
        /// Nothing in the list class keeps NumItems equal to Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryUserViewField, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryUserViewField
    {
        ViewID = 1 << 0,
        FieldID = 1 << 1,
        DisplayOrder = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        ViewIDName = 1 << 7,
        FieldIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, and bits 7 and 8 stand for the Ext-only
        /// columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
