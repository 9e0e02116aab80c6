/*
 * Holds rows of vw_RepositoryCategory_Field, each joining a Category_ID to a Field_ID with a
 * Display_Order and six bool flags. CERepositoryCategoryFieldExt extends these rows with the two
 * ID name columns. A list type keeps many rows with a separate NumItems count, and
 * enColRepositoryCategoryField gives each of the fifteen columns one bit in declaration order.
 * Fifteen bits still fit well inside the enum's int.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryCategory_Field, read from the view vw_RepositoryCategory_Field.</summary>
    [Serializable]
    public class CERepositoryCategoryField : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryCategory_Field"; } }

        [CSQLColumn("Category_ID")]
        public int CategoryID { get; set; }

        [CSQLColumn("Field_ID")]
        public int FieldID { get; set; }

        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// The six flags from here to IsRequired are plain bool, so each reads false on a new
        /// object until a value is assigned.
        /// </summary>
        [CSQLColumn("Is_Default_UserField")]
        public bool IsDefaultUserField { get; set; }

        /// <summary>
        /// The enum member at bit 4 repeats the Visble spelling, so renaming this property leaves
        /// that member unchanged unless it is edited as well.
        /// </summary>
        [CSQLColumn("Is_Visble_UserField")]
        public bool IsVisbleUserField { get; set; }

        [CSQLColumn("Is_Add_Visible_UserField")]
        public bool IsAddVisibleUserField { get; set; }

        [CSQLColumn("Is_Restrict_ViewMode")]
        public bool IsRestrictViewMode { get; set; }

        [CSQLColumn("Can_Remove_UserField")]
        public bool CanRemoveUserField { get; set; }

        [CSQLColumn("Is_Required")]
        public bool IsRequired { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryCategoryField with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryCategoryFieldExt : CERepositoryCategoryField
    {
        /// <summary>
        /// Declared only on the Ext subclass, as is Field_ID_Name below, so a base
        /// CERepositoryCategoryField has neither one.
        /// </summary>
        [CSQLColumn("Category_ID_Name")]
        public string CategoryIDName { get; set; }

        [CSQLColumn("Field_ID_Name")]
        public string FieldIDName { get; set; }
    }

    [Serializable]
    public class CERepositoryCategoryFields : List<CERepositoryCategoryField>
    {
        /// <summary>
        /// Separate from Count and never set in this class; it reads 0 by default.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryCategoryField, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryCategoryField
    {
        CategoryID = 1 << 0,
        FieldID = 1 << 1,
        DisplayOrder = 1 << 2,
        IsDefaultUserField = 1 << 3,
        IsVisbleUserField = 1 << 4,
        IsAddVisibleUserField = 1 << 5,
        IsRestrictViewMode = 1 << 6,
        CanRemoveUserField = 1 << 7,
        IsRequired = 1 << 8,
        TransactionID = 1 << 9,
        DateAdded = 1 << 10,
        DateModified = 1 << 11,
        UpdatedBy = 1 << 12,
        CategoryIDName = 1 << 13,
        FieldIDName = 1 << 14,
        /// <summary>
        /// (1 &lt;&lt; 15) - 1 = 32767 sets bits 0 to 14, one per column, including the two Ext
        /// name columns.
        /// </summary>
        _DALHINTS_ALL = (1 << 15) - 1,
    }
}
