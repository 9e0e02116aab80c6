/*
 * Maps vw_StudyField_Value rows, each a string Value keyed by a Study_ID and Field_ID pair, onto
 * CEStudyFieldValue. Both joined name columns are on the base type, and the Ext subclass is empty.
 * A list type and a nine-bit flag enum go with them.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of StudyField_Value, read from the view vw_StudyField_Value.</summary>
    [Serializable]
    public class CEStudyFieldValue : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_StudyField_Value"; } }

        [CSQLColumn("Study_ID")]
        public int StudyID { get; set; }

        [CSQLColumn("Field_ID")]
        public int FieldID { get; set; }

        /// <summary>
        /// Value is always a string, and this class does no parsing or conversion of it.
        /// </summary>
        [CSQLColumn("Value")]
        public string Value { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// The audit dates are DateTime?, so a row may have null for either one.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Both joined names sit on the base class, so base and Ext objects hold the same data.
        /// </summary>
        [CSQLColumn("Study_ID_Name")]
        public string StudyIDName { get; set; }

        [CSQLColumn("Field_ID_Name")]
        public string FieldIDName { get; set; }
    }

    /// <summary>CEStudyFieldValue with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEStudyFieldValueExt : CEStudyFieldValue
    {
    }

    [Serializable]
    public class CEStudyFieldValues : List<CEStudyFieldValue>
    {
        /// <summary>
        /// NumItems stays whatever it was last set to, no matter how many items the list holds.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEStudyFieldValue, one flag each, for sorting.</summary>
    [Flags]
    public enum enColStudyFieldValue
    {
        StudyID = 1 << 0,
        FieldID = 1 << 1,
        Value = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        StudyIDName = 1 << 7,
        FieldIDName = 1 << 8,
        /// <summary>
        /// (1 &lt;&lt; 9) - 1 = 511 sets bits 0 to 8, matching the nine properties.
        /// </summary>
        _DALHINTS_ALL = (1 << 9) - 1,
    }
}
