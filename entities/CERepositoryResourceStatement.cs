/*
 * Holds rows of vw_RepositoryResource_Statement, each linking a Resource_ID to a Statement_ID with
 * a Name and a Display_Order. Three display strings are kept only on
 * CERepositoryResourceStatementExt. CERepositoryResourceStatements collects rows and keeps
 * NumItems apart from Count. enColRepositoryResourceStatement numbers the eight base columns first
 * and the three Ext columns after them.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of RepositoryResource_Statement, read from the view vw_RepositoryResource_Statement.</summary>
    [Serializable]
    public class CERepositoryResourceStatement : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_RepositoryResource_Statement"; } }

        [CSQLColumn("Resource_ID")]
        public int ResourceID { get; set; }

        [CSQLColumn("Statement_ID")]
        public int StatementID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Non-nullable int, so a row that has no value set reads 0.
        /// </summary>
        [CSQLColumn("Display_Order")]
        public int DisplayOrder { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CERepositoryResourceStatement with the display columns that the view joins in.</summary>
    [Serializable]
    public class CERepositoryResourceStatementExt : CERepositoryResourceStatement
    {
        /// <summary>
        /// Declared only on the Ext subclass, like the two name columns below, so reading a display
        /// title needs a CERepositoryResourceStatementExt reference.
        /// </summary>
        [CSQLColumn("Resource_Display_Title")]
        public string ResourceDisplayTitle { get; set; }

        [CSQLColumn("Resource_ID_Name")]
        public string ResourceIDName { get; set; }

        [CSQLColumn("Statement_ID_Name")]
        public string StatementIDName { get; set; }
    }

    [Serializable]
    public class CERepositoryResourceStatements : List<CERepositoryResourceStatement>
    {
        /// <summary>
        /// A caller-set count; nothing here derives it from the list.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CERepositoryResourceStatement, one flag each, for sorting.</summary>
    [Flags]
    public enum enColRepositoryResourceStatement
    {
        ResourceID = 1 << 0,
        StatementID = 1 << 1,
        Name = 1 << 2,
        DisplayOrder = 1 << 3,
        TransactionID = 1 << 4,
        DateAdded = 1 << 5,
        DateModified = 1 << 6,
        UpdatedBy = 1 << 7,
        ResourceDisplayTitle = 1 << 8,
        ResourceIDName = 1 << 9,
        StatementIDName = 1 << 10,
        /// <summary>
        /// (1 &lt;&lt; 11) - 1 = 2047 sets bits 0 to 10, so the mask spans the base and Ext columns
        /// together.
        /// </summary>
        _DALHINTS_ALL = (1 << 11) - 1,
    }
}
