/*
 * Maps one row of the component view onto a plain object, including the joined name of its
 * optional link-editor foreign type, declared on the base class. CSQLColumn binds each property,
 * and DBSelectFrom is overridden to return the view name. CEComponentExt adds nothing,
 * CEComponents collects rows, and enColComponent gives each of the twelve columns one bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Component, read from the view vw_Component.</summary>
    [Serializable]
    public class CEComponent : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_Component"; } }

        [CSQLColumn("Component_ID")]
        public int ComponentID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        [CSQLColumn("Image_Logo_Name")]
        public string ImageLogoName { get; set; }

        /// <summary>
        /// DisplayOrder is plain int, so it cannot be null. OptionJSON below is a raw string that
        /// this class does not parse.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Option_JSON")]
        public string OptionJSON { get; set; }

        /// <summary>
        /// LinkEditorForeignTypeID is int?, so a component may have no link-editor foreign type.
        /// The matching name column is then expected to be null too.
        /// </summary>
        [CSQLColumn("LinkEditorForeignType_ID")]
        public int? LinkEditorForeignTypeID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("LinkEditorForeignType_ID_Name")]
        public string LinkEditorForeignTypeIDName { get; set; }
    }

    /// <summary>CEComponent with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEComponentExt : CEComponent
    {
    }

    [Serializable]
    public class CEComponents : List<CEComponent>
    {
        /// <summary>
        /// NumItems is a value of its own beside Count, and nothing in the list class sets it.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEComponent, one flag each, for sorting.</summary>
    [Flags]
    public enum enColComponent
    {
        ComponentID = 1 << 0,
        Name = 1 << 1,
        DisplayName = 1 << 2,
        ImageLogoName = 1 << 3,
        DisplayOrder = 1 << 4,
        OptionJSON = 1 << 5,
        LinkEditorForeignTypeID = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        LinkEditorForeignTypeIDName = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 = 4095 sets bits 0 to 11, exactly the twelve flags. A new column
        /// takes 1 &lt;&lt; 12 and moves this to (1 &lt;&lt; 13) - 1.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
