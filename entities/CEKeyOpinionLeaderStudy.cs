/*
 * Maps one row of vw_KeyOpinionLeader_Study, linking a KeyOpinionLeader_ID to a Study_ID, onto
 * CSQLColumn-tagged properties. The joined names are declared on the base class, so the Ext type
 * adds nothing. A List subclass holds result sets, and a flags enum assigns one bit per column in
 * property order.
 */
using System;
using System.Collections.Generic;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Base.Business.Entities
{
    /// <summary>A row of KeyOpinionLeader_Study, read from the view vw_KeyOpinionLeader_Study.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderStudy : CEntityBase
    {
        /// <summary>
        /// Returns one fixed view name, shared by all instances.
        /// </summary>
        public override string DBSelectFrom { get { return "vw_KeyOpinionLeader_Study"; } }

        [CSQLColumn("KeyOpinionLeader_ID")]
        public int KeyOpinionLeaderID { get; set; }

        [CSQLColumn("Study_ID")]
        public int StudyID { get; set; }

        /// <summary>
        /// The nullable audit columns start here; a missing value stays null instead of turning
        /// into 0 or DateTime.MinValue.
        /// </summary>
        [CSQLColumn("Transaction_ID")]
        public int? TransactionID { get; set; }

        [CSQLColumn("Date_Added")]
        public DateTime? DateAdded { get; set; }

        [CSQLColumn("Date_Modified")]
        public DateTime? DateModified { get; set; }

        [CSQLColumn("Updated_By")]
        public int? UpdatedBy { get; set; }

        /// <summary>
        /// Declared on the base, so CEKeyOpinionLeaderStudyExt inherits these and adds no members.
        /// </summary>
        [CSQLColumn("KeyOpinionLeader_ID_Name")]
        public string KeyOpinionLeaderIDName { get; set; }

        [CSQLColumn("Study_ID_Name")]
        public string StudyIDName { get; set; }
    }

    /// <summary>CEKeyOpinionLeaderStudy with the display columns that the view joins in.</summary>
    [Serializable]
    public class CEKeyOpinionLeaderStudyExt : CEKeyOpinionLeaderStudy
    {
    }

    [Serializable]
    public class CEKeyOpinionLeaderStudys : List<CEKeyOpinionLeaderStudy>
    {
        /// <summary>
        /// A settable count of its own, which starts at 0 and need not equal List.Count.
        /// </summary>
        public int NumItems { get; set; }
    }

    /// <summary>The columns of CEKeyOpinionLeaderStudy, one flag each, for sorting.</summary>
    [Flags]
    public enum enColKeyOpinionLeaderStudy
    {
        /// <summary>
        /// For example, KeyOpinionLeaderID | StudyID is 1 + 2 = 3.
        /// </summary>
        KeyOpinionLeaderID = 1 << 0,
        StudyID = 1 << 1,
        TransactionID = 1 << 2,
        DateAdded = 1 << 3,
        DateModified = 1 << 4,
        UpdatedBy = 1 << 5,
        KeyOpinionLeaderIDName = 1 << 6,
        StudyIDName = 1 << 7,
        /// <summary>
        /// (1 &lt;&lt; 8) - 1 is 255, covering bits 0 to 7, which are the eight flags above.
        /// </summary>
        _DALHINTS_ALL = (1 << 8) - 1,
    }
}
