/*
 * Maps rows of vw_KeyOpinionLeader onto CEKeyOpinionLeader, which holds a name, a description, an
 * organization, a title, two flags and an optional company user ID. The view's user columns
 * (display name, username and a deleted flag) sit on the base class itself, so the Ext subclass
 * adds nothing. The list type holds either class, and the enum gives each of the fifteen columns a
 * bit.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of KeyOpinionLeader, read from the view vw_KeyOpinionLeader.</summary>
    [Serializable]
    public class CEKeyOpinionLeader : CEntityBase
    {
        public override string DBSelectFrom { get { return "vw_KeyOpinionLeader"; } }

        [CSQLColumn("KeyOpinionLeader_ID")]
        public int KeyOpinionLeaderID { get; set; }

        [CSQLColumn("Name")]
        public string Name { get; set; }

        [CSQLColumn("Description")]
        public string Description { get; set; }

        [CSQLColumn("Organization")]
        public string Organization { get; set; }

        [CSQLColumn("Title")]
        public string Title { get; set; }

        [CSQLColumn("Is_Published")]
        public bool IsPublished { get; set; }

        [CSQLColumn("Has_Development_Plan")]
        public bool HasDevelopmentPlan { get; set; }

        /// <summary>
        /// CompanyUserID is nullable, so a row without a linked company user holds null here.
        /// </summary>
        [CSQLColumn("Company_User_ID")]
        public int? CompanyUserID { get; set; }

        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        /// <summary>
        /// DateAdded and DateModified are non-nullable, as in CEEvent and CEFile, and default to
        /// DateTime.MinValue when unset.
        /// </summary>
        [CSQLColumn("Date_Added")]
        public DateTime DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        [CSQLColumn("Company_User_DisplayName")]
        public string CompanyUserDisplayName { get; set; }

        [CSQLColumn("Company_User_Username")]
        public string CompanyUserUsername { get; set; }

        /// <summary>
        /// IsCompanyUserDeleted is a plain bool, so it reads true or false even when CompanyUserID
        /// is null. Check CompanyUserID before relying on it.
        /// </summary>
        [CSQLColumn("Is_Company_User_Deleted")]
        public bool IsCompanyUserDeleted { get; set; }
    }

    /// <summary>CEKeyOpinionLeader with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderExt : CEKeyOpinionLeader
    {
    }

    [Serializable]
    public class CEKeyOpinionLeaders : List<CEKeyOpinionLeader>
    {
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEKeyOpinionLeader, one flag each, for sorting.</summary>
    [Flags]
    public enum enColKeyOpinionLeader
    {
        KeyOpinionLeaderID = 1 << 0,
        Name = 1 << 1,
        Description = 1 << 2,
        Organization = 1 << 3,
        Title = 1 << 4,
        IsPublished = 1 << 5,
        HasDevelopmentPlan = 1 << 6,
        CompanyUserID = 1 << 7,
        TransactionID = 1 << 8,
        DateAdded = 1 << 9,
        DateModified = 1 << 10,
        UpdatedBy = 1 << 11,
        CompanyUserDisplayName = 1 << 12,
        CompanyUserUsername = 1 << 13,
        IsCompanyUserDeleted = 1 << 14,
        /// <summary>
        /// (1 &lt;&lt; 15) - 1 is 32767, bits 0 to 14. Positive int flags reach 1 &lt;&lt; 30, so
        /// sixteen more columns fit.
        /// </summary>
        _DALHINTS_ALL = (1 << 15) - 1,
    }
}
