/*
 * Maps rows that carry a user, classification and component ID, a name and a JSON text column to
 * typed properties, with a list type and a column flag enum. Here the two name columns sit on the
 * base class, so the Ext subclass declares nothing of its own. JSON is kept as raw text, and
 * nothing in this file parses it.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of User_ClassificationComponentSetting, read from the view vw_User_ClassificationComponentSetting.</summary>
    [Serializable]
    public class CEUserClassificationComponentSetting : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_User_ClassificationComponentSetting"; } }

        [CSQLColumn("User_ID")]
        public int UserID { get; set; }

        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("JSON")]
        public string JSON { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// DateAdded and DateModified are non-nullable here, unlike TransactionID and UpdatedBy, so
        /// an unset date holds DateTime.MinValue rather than null.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Declared on the base class, so every instance carries it, not only the Ext type.
        /// </summary>
        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }
    }

    /// <summary>CEUserClassificationComponentSetting with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEUserClassificationComponentSettingExt : CEUserClassificationComponentSetting
    {
    }

    [Serializable]
    public class CEUserClassificationComponentSettings : List<CEUserClassificationComponentSetting>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEUserClassificationComponentSetting, one flag each, for sorting.</summary>
    [Flags]
    public enum enColUserClassificationComponentSetting
    {
        UserID = 1 << 0,
        ClassificationID = 1 << 1,
        ComponentID = 1 << 2,
        Name = 1 << 3,
        JSON = 1 << 4,
        TransactionID = 1 << 5,
        DateAdded = 1 << 6,
        DateModified = 1 << 7,
        UpdatedBy = 1 << 8,
        ClassificationIDName = 1 << 9,
        ComponentIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047, which sets bits 0 to 10 and covers all eleven members, the
        /// two name columns included.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
