/*
 * Describes one row of the view vw_Platform as CEPlatform, a list type CEPlatforms that holds many
 * rows, and a flags enum enColPlatform with one bit per column. Each property carries its view
 * column name in a CSQLColumn attribute, and DBSelectFrom gives the base class the view name. The
 * Ext subclass declares nothing, so it has the same columns and the same view. The enum bits
 * follow the property order, so a new column needs a property, a new bit before _DALHINTS_ALL, and
 * a larger shift in that mask.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Platform, read from the view vw_Platform.</summary>
    [Serializable]
    public class CEPlatform : CEntityBase
    {
        /// <summary>
        /// Overrides the base member so this type, and CEPlatformExt through inheritance, reports
        /// vw_Platform as its source.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_Platform"; } }

        [CSQLColumn("Platform_ID")]
        public int PlatformID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        [CSQLColumn("Icon_HTML")]
        public string IconHTML { get; set; }

        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Option_JSON")]
        public string OptionJSON { get; set; }

        /// <summary>
        /// Nullable, unlike the int ID and DisplayOrder above, so this property can hold no value
        /// at all; the three properties after it are nullable as well.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEPlatform with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEPlatformExt : CEPlatform
    {
    }

    /// <summary>
    /// SerializableAttribute is not inherited, so this List&lt;T&gt; subclass needs its own mark to
    /// be serializable.
    /// </summary>
    [Serializable]
    public class CEPlatforms : List<CEPlatform>
    {
        /// <summary>
        /// A separate settable count that is not tied to List&lt;T&gt;.Count; nothing in this class
        /// updates it, so it reads 0 until a caller assigns it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEPlatform, one flag each, for sorting.</summary>
    [Flags]
    public enum enColPlatform
    {
        PlatformID = 1 << 0,
        Name = 1 << 1,
        DisplayName = 1 << 2,
        Description = 1 << 3,
        IconHTML = 1 << 4,
        DisplayOrder = 1 << 5,
        OptionJSON = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 to 10, the same value as OR-ing all eleven
        /// members above.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
