/*
 * Represents one row of vw_RepositoryField, which has eighteen base columns, among them several
 * string columns whose names end in SQL and a group of Filter_ columns. CERepositoryFieldExt adds
 * EditorDataType_ID_Name. CERepositoryFields holds rows with its own NumItems, and
 * enColRepositoryField numbers all nineteen columns from bit 0 to bit 18. The class only stores
 * these values; nothing here reads or runs the SQL strings.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryField, read from the view vw_RepositoryField.</summary>
    [Serializable]
    public class CERepositoryField : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryField"; } }

        [CSQLColumn("Field_ID")]
        public int FieldID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Non-nullable int, while its name column on the Ext type is a string that may be null.
        /// </summary>
        [CSQLColumn("EditorDataType_ID")]
        public int EditorDataTypeID { get; set; }

        [CSQLColumn("Is_Formatted")]
        public bool IsFormatted { get; set; }

        [CSQLColumn("TooltipHTML")]
        public string TooltipHTML { get; set; }

        [CSQLColumn("Property_Path")]
        public string PropertyPath { get; set; }

        [CSQLColumn("Class_Property_Path")]
        public string ClassPropertyPath { get; set; }

        [CSQLColumn("Option_JSON")]
        public string OptionJSON { get; set; }

        [CSQLColumn("From_SQL")]
        public string FromSQL { get; set; }

        [CSQLColumn("Column_SQL")]
        public string ColumnSQL { get; set; }

        [CSQLColumn("Is_Scalar_Column")]
        public bool IsScalarColumn { get; set; }

        /// <summary>
        /// The three Filter_ columns are all nullable, so a row can leave all three empty;
        /// FilterIsNumericField is bool? and so has three states: true, false or null.
        /// </summary>
        [CSQLColumn("Filter_Entity_Type_ID")]
        public int? FilterEntityTypeID { get; set; }

        [CSQLColumn("Filter_Query_SQL")]
        public string FilterQuerySQL { get; set; }

        [CSQLColumn("Filter_Is_Numeric_Field")]
        public bool? FilterIsNumericField { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryField with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryFieldExt : CERepositoryField
    {
        /// <summary>
        /// The only column the Ext subclass adds; a base CERepositoryField has no property for it.
        /// </summary>
        [CSQLColumn("EditorDataType_ID_Name")]
        public string EditorDataTypeIDName { get; set; }
    }

    [Serializable]
    public class CERepositoryFields : List<CERepositoryField>
    {
        /// <summary>
        /// Held apart from Count and never updated by this class.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryField, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryField
    {
        FieldID = 1 << 0,
        Name = 1 << 1,
        EditorDataTypeID = 1 << 2,
        IsFormatted = 1 << 3,
        TooltipHTML = 1 << 4,
        PropertyPath = 1 << 5,
        ClassPropertyPath = 1 << 6,
        OptionJSON = 1 << 7,
        FromSQL = 1 << 8,
        ColumnSQL = 1 << 9,
        IsScalarColumn = 1 << 10,
        FilterEntityTypeID = 1 << 11,
        FilterQuerySQL = 1 << 12,
        FilterIsNumericField = 1 << 13,
        TransactionID = 1 << 14,
        DateAdded = 1 << 15,
        DateModified = 1 << 16,
        UpdatedBy = 1 << 17,
        EditorDataTypeIDName = 1 << 18,
        /// <summary>
        /// (1 &lt;&lt; 19) - 1 = 524287 sets bits 0 to 18, one per column, the Ext name included.
        /// </summary>
        _DALHINTS_ALL = (1 << 19) - 1,
    }
}
