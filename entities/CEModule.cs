/*
 * Maps one row of vw_Module onto CSQLColumn-tagged properties: ID, name, module type, a
 * role-assignable flag, display name, arguments in two text forms and a settings-class name. The
 * joined module-type name is declared only on the Ext subclass, while the flags enum still
 * reserves a bit for it. That gives thirteen flags for twelve base columns.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of Module, read from the view vw_Module.</summary>
    [Serializable]
    public class CEModule : CEntityBase
    {
        /// <summary>
        /// The base and Ext types share this fixed view name.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_Module"; } }

        [CSQLColumn("Module_ID")]
        public int ModuleID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("ModuleType_ID")]
        public int ModuleTypeID { get; set; }

        /// <summary>
        /// Plain bool, false on a new instance.
        /// </summary>
        [CSQLColumn("Is_Role_Assignable")]
        public bool IsRoleAssignable { get; set; }

        [CSQLColumn("Display_Name")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Arguments and ArgumentsJSON are separate strings, and this class does not keep them in
        /// step or parse either one.
        /// </summary>
        [CSQLColumn("Arguments")]
        public string Arguments { get; set; }

        [CSQLColumn("Arguments_JSON")]
        public string ArgumentsJSON { get; set; }

        /// <summary>
        /// Stored as text only; nothing in this class turns it into a type.
        /// </summary>
        [CSQLColumn("Module_Settings_Class")]
        public string ModuleSettingsClass { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }
    }

    /// <summary>CEModule with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEModuleExt : CEModule
    {
        /// <summary>
        /// Only CEModuleExt has this property, so a module loaded as the base type cannot hold the
        /// type name.
        /// </summary>
        [CSQLColumn("ModuleType_ID_Name")]
        public string ModuleTypeIDName { get; set; }
    }

    [Serializable]
    public class CEModules : List<CEModule>
    {
        /// <summary>
        /// A count of its own, starting at 0 and not tied to List.Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEModule, one flag each, for sorting.</summary>
    [Flags]
    public enum enColModule
    {
        ModuleID = 1 << 0,
        Name = 1 << 1,
        ModuleTypeID = 1 << 2,
        IsRoleAssignable = 1 << 3,
        DisplayName = 1 << 4,
        Arguments = 1 << 5,
        ArgumentsJSON = 1 << 6,
        ModuleSettingsClass = 1 << 7,
        TransactionID = 1 << 8,
        DateAdded = 1 << 9,
        DateModified = 1 << 10,
        UpdatedBy = 1 << 11,
        /// <summary>
        /// This flag names the column declared on CEModuleExt.
        /// </summary>
        ModuleTypeIDName = 1 << 12,
        /// <summary>
        /// (1 &lt;&lt; 13) - 1 is 8191, which sets bits 0 to 12 across the thirteen flags.
        /// </summary>
        _DALHINTS_ALL = (1 << 13) - 1,
    }
}
