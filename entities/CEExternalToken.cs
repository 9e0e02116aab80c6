/*
 * Maps rows of vw_ExternalToken onto CEExternalToken, which holds a name, a type ID, a display
 * name, a description, and its content in two string columns, one named for JSON and one for text.
 * CEExternalTokenExt adds the type's name column, and the list type holds either class. The flag
 * enum numbers the eleven base columns and the Ext column together.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of ExternalToken, read from the view vw_ExternalToken.</summary>
    [Serializable]
    public class CEExternalToken : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_ExternalToken"; } }

        [CSQLColumn("Token_ID")]
        public int TokenID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("TokenType_ID")]
        public int TokenTypeID { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Both content columns are plain strings. This class does not parse ContentJSON or keep it
        /// in step with ContentText.
        /// </summary>
        [CSQLColumn("Content_JSON")]
        public string ContentJSON { get; set; }

        [CSQLColumn("Content_Text")]
        public string ContentText { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEExternalToken with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEExternalTokenExt : CEExternalToken
    {
        /// <summary>
        /// This column is present only on Ext instances. [Serializable] is set again because the
        /// attribute is not inherited.
        /// </summary>
        [CSQLColumn("TokenType_ID_Name")]
        public string TokenTypeIDName { get; set; }
    }

    [Serializable]
    public class CEExternalTokens : List<CEExternalToken>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEExternalToken, one flag each, for sorting.</summary>
    [Flags]
    public enum enColExternalToken
    {
        TokenID = 1 << 0,
        Name = 1 << 1,
        TokenTypeID = 1 << 2,
        DisplayName = 1 << 3,
        Description = 1 << 4,
        ContentJSON = 1 << 5,
        ContentText = 1 << 6,
        TransactionID = 1 << 7,
        DateAdded = 1 << 8,
        DateModified = 1 << 9,
        UpdatedBy = 1 << 10,
        TokenTypeIDName = 1 << 11,
        /// <summary>
        /// This is 4095, bits 0 to 11, the last being TokenTypeIDName from the Ext class.
        /// </summary>
        _DALHINTS_ALL = (1 << 12) - 1,
    }
}
