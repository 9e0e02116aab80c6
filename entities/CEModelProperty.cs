/*
 * Maps one row of vw_ModelProperty onto CSQLColumn-tagged properties. Each row has an integer ID,
 * a string Model_ID, a name, a reference name and an optional start and end for a reference range.
 * A List subclass holds result sets, and a ten-member flags enum gives each column one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ModelProperty, read from the view vw_ModelProperty.</summary>
    [Serializable]
    public class CEModelProperty : CEntityBase
    {
        /// <summary>
        /// A fixed view name returned by every instance.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_ModelProperty"; } }

        [CSQLColumn("ModelProperty_ID")]
        public int ModelPropertyID { get; set; }

        /// <summary>
        /// Model_ID is typed string, not int like the other IDs here, so any matching on it is text
        /// comparison.
        /// </summary>
        [CSQLColumn("Model_ID")]
        public string ModelID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Reference_Name")]
        public string ReferenceName { get; set; }

        /// <summary>
        /// Both range bounds are int? and no code in this class relates them, so either may be null
        /// and the start may exceed the end.
        /// </summary>
        [CSQLColumn("Reference_Range_Start")]
        public int? ReferenceRangeStart { get; set; }

        [CSQLColumn("Reference_Range_End")]
        public int? ReferenceRangeEnd { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEModelProperty with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModelPropertyExt : CEModelProperty
    {
    }

    [Serializable]
    public class CEModelPropertys : List<CEModelProperty>
    {
        /// <summary>
        /// A count of its own, starting at 0 and separate from List.Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModelProperty, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModelProperty
    {
        ModelPropertyID = 1 << 0,
        ModelID = 1 << 1,
        Name = 1 << 2,
        ReferenceName = 1 << 3,
        /// <summary>
        /// For example, ReferenceRangeStart | ReferenceRangeEnd is 16 + 32 = 48.
        /// </summary>
        ReferenceRangeStart = 1 << 4,
        ReferenceRangeEnd = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 is 1023, bits 0 to 9, one bit for each of the ten flags.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
