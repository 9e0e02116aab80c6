/*
 * Maps vw_Study_Platform rows, each pairing a Study_ID with a Platform_ID, onto CEStudyPlatform.
 * Alongside the pair it carries a platform display order, a platform label name, both joined name
 * columns and audit columns. An empty Ext subclass, a list type and a ten-bit flag enum go with
 * it.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Study_Platform, read from the view vw_Study_Platform.</summary>
    [Serializable]
    public class CEStudyPlatform : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Study_Platform"; } }

        [CSQLColumn("Study_ID")]
        public int StudyID { get; set; }

        /// <summary>
        /// PlatformID is a non-nullable int, so an unset value reads as 0.
        /// </summary>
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
        /// PlatformDisplayOrder is a non-nullable int, unlike the optional DisplayOrder on
        /// CEStudyField, so an unset value reads as 0.
        /// </summary>
        [CSQLColumn("Platform_Display_Order")]
        public int PlatformDisplayOrder { get; set; }

        /// <summary>
        /// This label and the two *_Name strings may be null when the column is empty, since
        /// strings carry no default text.
        /// </summary>
        [CSQLColumn("Platform_Label_Name")]
        public string PlatformLabelName { get; set; }

        [CSQLColumn("Study_ID_Name")]
        public string StudyIDName { get; set; }

        [CSQLColumn("Platform_ID_Name")]
        public string PlatformIDName { get; set; }
    }

    /// <summary>CEStudyPlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEStudyPlatformExt : CEStudyPlatform
    {
    }

    [Serializable]
    public class CEStudyPlatforms : List<CEStudyPlatform>
    {
        /// <summary>
        /// Nothing in this list type sets NumItems.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEStudyPlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColStudyPlatform
    {
        StudyID = 1 << 0,
        PlatformID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        PlatformDisplayOrder = 1 << 6,
        PlatformLabelName = 1 << 7,
        StudyIDName = 1 << 8,
        PlatformIDName = 1 << 9,
        /// <summary>
        /// (1 &lt;&lt; 10) - 1 = 1023 sets bits 0 to 9, one for each of the ten properties.
        /// </summary>
        _DALHINTS_ALL = (1 << 10) - 1,
    }
}
