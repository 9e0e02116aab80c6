/*
 * Maps one row of the classification view onto a plain object. CSQLColumn binds each property to
 * its column, and DBSelectFrom is overridden to return the view name. CEClassificationExt adds no
 * columns, CEClassifications collects rows, and enColClassification gives each of the ten columns
 * one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Classification, read from the view vw_Classification.</summary>
    [Serializable]
    public class CEClassification : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Classification"; } }

        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// DisplayOrder is plain int here, so it cannot be null, unlike the int? used for
        /// DisplayOrder in CEBadge and CEClaimType.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// OptionJSON is held as a raw string, and this class does not parse or check it.
        /// </summary>
        [CSQLColumn("Option_JSON")]
        public string OptionJSON { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEClassification with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClassificationExt : CEClassification
    {
    }

    [Serializable]
    public class CEClassifications : List<CEClassification>
    {
        /// <summary>
        /// NumItems is a value of its own beside Count, and the list class never sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClassification, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClassification
    {
        ClassificationID = 1 << 0,
        Name = 1 << 1,
        DisplayName = 1 << 2,
        Description = 1 << 3,
        DisplayOrder = 1 << 4,
        OptionJSON = 1 << 5,
        TransactionID = 1 << 6,
        DateAdded = 1 << 7,
        DateModified = 1 << 8,
        UpdatedBy = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 = 1023 sets bits 0 to 9, one for each flag above.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
