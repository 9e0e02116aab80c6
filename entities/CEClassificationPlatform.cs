/*
 * Maps one row of the classification-platform view, which has its own ID column beside the
 * classification and platform keys, plus audit, platform display and joined name columns.
 * CSQLColumn binds each property, and DBSelectFrom is overridden to return the view name.
 * CEClassificationPlatformExt adds nothing, CEClassificationPlatforms collects rows, and
 * enColClassificationPlatform gives each of the twelve columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Classification_Platform, read from the view vw_Classification_Platform.</summary>
    [Serializable]
    public class CEClassificationPlatform : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Classification_Platform"; } }

        /// <summary>
        /// ID is a column of its own, separate from ClassificationID and PlatformID below. Keep the
        /// three apart when matching rows.
        /// </summary>
        [CSQLColumn("ID")]
        public int ID { get; set; }

        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// PlatformDisplayOrder is plain int, so it cannot be null, unlike the nullable audit
        /// columns above it.
        /// </summary>
        [CSQLColumn("Platform_Display_Order")]
        public int PlatformDisplayOrder { get; set; }

        [CSQLColumn("Platform_Display_Name")]
        public string PlatformDisplayName { get; set; }

        [CSQLColumn("Platform_Label_Name")]
        public string PlatformLabelName { get; set; }

        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    /// <summary>CEClassificationPlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClassificationPlatformExt : CEClassificationPlatform
    {
    }

    [Serializable]
    public class CEClassificationPlatforms : List<CEClassificationPlatform>
    {
        /// <summary>
        /// NumItems is a separate value from Count, and nothing in the list class updates it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClassificationPlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClassificationPlatform
    {
        ID = 1 << 0,
        ClassificationID = 1 << 1,
        PlatformID = 1 << 2,
        TransactionID = 1 << 3,
        DateAdded = 1 << 4,
        DateModified = 1 << 5,
        UpdatedBy = 1 << 6,
        PlatformDisplayOrder = 1 << 7,
        PlatformDisplayName = 1 << 8,
        PlatformLabelName = 1 << 9,
        ClassificationIDName = 1 << 10,
        PlatformIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 = 4095 sets bits 0 to 11, exactly the twelve flags. A thirteenth
        /// column takes 1 &lt;&lt; 12 and moves this to (1 &lt;&lt; 13) - 1.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
