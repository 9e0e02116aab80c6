/*
 * Maps one row of the classification layout-content view, keyed by three int columns and carrying
 * an HTML string, the audit columns and three joined name columns, all on the base class.
 * CSQLColumn binds each property, and DBSelectFrom is overridden to return the view name.
 * CEClassificationLayoutContentExt adds nothing, the list class collects rows, and
 * enColClassificationLayoutContent numbers the eleven columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Classification_LayoutContent, read from the view vw_Classification_LayoutContent.</summary>
    [Serializable]
    public class CEClassificationLayoutContent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Classification_LayoutContent"; } }

        /// <summary>
        /// ClassificationID, ComponentID and LayoutTypeID are all plain int, so none can be null.
        /// </summary>
        [CSQLColumn("Classification_ID")]
        public int ClassificationID { get; set; }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        [CSQLColumn("LayoutType_ID")]
        public int LayoutTypeID { get; set; }

        /// <summary>
        /// ContentHTML is kept as a plain string, and this class does no encoding or checking of
        /// it.
        /// </summary>
        [CSQLColumn("Content_HTML")]
        public string ContentHTML { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// The joined name columns are declared here on the base class, so
        /// CEClassificationLayoutContentExt stays empty.
        /// </summary>
        [CSQLColumn("Classification_ID_Name")]
        public string ClassificationIDName { get; set; }

        [CSQLColumn("Component_ID_Name")]
        public string ComponentIDName { get; set; }

        [CSQLColumn("LayoutType_ID_Name")]
        public string LayoutTypeIDName { get; set; }
    }

    /// <summary>CEClassificationLayoutContent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEClassificationLayoutContentExt : CEClassificationLayoutContent
    {
    }

    [Serializable]
    public class CEClassificationLayoutContents : List<CEClassificationLayoutContent>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEClassificationLayoutContent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColClassificationLayoutContent
    {
        ClassificationID = 1 << 0,
        ComponentID = 1 << 1,
        LayoutTypeID = 1 << 2,
        ContentHTML = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        ClassificationIDName = 1 << 8,
        ComponentIDName = 1 << 9,
        LayoutTypeIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 to 10, one per column, name columns included.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
