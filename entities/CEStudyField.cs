/*
 * Maps vw_StudyField rows onto CEStudyField. Each row is a field with a name, an
 * EditorDataType_ID, required and formatted flags, an optional Display_Order and audit columns.
 * The Ext subclass adds the joined EditorDataType_ID_Name. A list type and an eleven-bit flag enum
 * that includes the Ext column go with them.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of StudyField, read from the view vw_StudyField.</summary>
    [Serializable]
    public class CEStudyField : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_StudyField"; } }

        [CSQLColumn("Field_ID")]
        public int FieldID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("EditorDataType_ID")]
        public int EditorDataTypeID { get; set; }

        /// <summary>
        /// IsRequired and IsFormatted are non-nullable bools, so they read as false when unset.
        /// </summary>
        [CSQLColumn("Is_Required")]
        public bool IsRequired { get; set; }

        [CSQLColumn("Is_Formatted")]
        public bool IsFormatted { get; set; }

        /// <summary>
        /// DisplayOrder is int? here, unlike the non-nullable Display_Order on
        /// CERepositoryUserViewField, so null has to be handled wherever these fields are sorted.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int? DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEStudyField with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEStudyFieldExt : CEStudyField
    {
        /// <summary>
        /// This property exists only on the Ext type.
        /// </summary>
        [CSQLColumn("EditorDataType_ID_Name")]
        public string EditorDataTypeIDName { get; set; }
    }

    [Serializable]
    public class CEStudyFields : List<CEStudyField>
    {
        /// <summary>
        /// NumItems is kept separately from Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEStudyField, one flag each, for sorting.</summary>
    [Flags]
    public enum enColStudyField
    {
        FieldID = 1 << 0,
        Name = 1 << 1,
        EditorDataTypeID = 1 << 2,
        IsRequired = 1 << 3,
        IsFormatted = 1 << 4,
        DisplayOrder = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        EditorDataTypeIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 covers bits 0 to 10, and bit 10 is the Ext-only
        /// EditorDataTypeIDName.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
