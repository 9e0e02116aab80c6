/*
 * Plain serializable shapes for summary results: entity summaries with a calendar variant, study
 * group counts and details, platform components per user role, and user details. Unlike the entity
 * classes, none of them carries a view name or column attributes, so nothing here ties a property
 * to a database column. CEntitySummaryBases and CUserBaseDetails add NumItems to their lists. The
 * calendar, study group and platform component lists are bare List subclasses.
 */
using System;
using System.Collections.Generic;

namespace Base.Business.Entities.Generated
{
    /// <summary>A row of a summary view: an entity, its type and name, and whether it is linked directly.</summary>
    [Serializable]
    public class CEntitySummaryBase
    {
        public int EntityID { get; set; }
        public int EntityTypeID { get; set; }
        public string Name { get; set; }
        public bool IsDirect { get; set; }
    }

    [Serializable]
    public class CEntitySummaryBases : List<CEntitySummaryBase>
    {
        public int NumItems { get; set; }
    }

    /// <summary>A summary row with the dates and place of its calendar entry.</summary>
    [Serializable]
    public class CEntityCalendarSummaryBase : CEntitySummaryBase
    {
        /// <summary>
        /// Non-nullable, so an unset start or end date is DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Description { get; set; }
        public string Venue { get; set; }
        public bool IsEntityAssociation { get; set; }
    }

    /// <summary>
    /// Has no NumItems, unlike CEntitySummaryBases, although its items derive from
    /// CEntitySummaryBase.
    /// </summary>
    [Serializable]
    public class CEntityCalendarSummaryBases : List<CEntityCalendarSummaryBase>
    {
    }

    [Serializable]
    public class CStudyGroupSummaryBase
    {
        public int GroupID { get; set; }
        /// <summary>
        /// Here NumItems belongs to each item, not to the list type.
        /// </summary>
        public int NumItems { get; set; }
    }

    [Serializable]
    public class CStudyGroupSummaryBases : List<CStudyGroupSummaryBase>
    {
    }

    [Serializable]
    public class CStudyGroupSummaryDetailBase
    {
        public int StudyID { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string IconTooltip { get; set; }
    }

    /// <summary>One component of one platform that a user's role grants.</summary>
    [Serializable]
    public class CPlatformComponentUserRoleBase
    {
        public int PlatformID { get; set; }
        public int ComponentID { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no user role ID, while PlatformID and ComponentID are
        /// non-nullable ints.
        /// </summary>
        public int? UserRoleID { get; set; }
        public bool IsActive { get; set; }
    }

    [Serializable]
    public class CPlatformComponentUserRoleBases : List<CPlatformComponentUserRoleBase>
    {
    }

    [Serializable]
    public class CUserBaseDetail
    {
        public int UserID { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Nullable, unlike the calendar dates, so an unknown added date stays null.
        /// </summary>
        public DateTime? DateAdded { get; set; }
    }

    [Serializable]
    public class CUserBaseDetails : List<CUserBaseDetail>
    {
        public int NumItems { get; set; }
    }
}
