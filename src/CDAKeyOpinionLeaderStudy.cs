/*
 * Serializable subclass of CDAKeyOpinionLeaderStudyBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAKeyOpinionLeaderStudy : CDAKeyOpinionLeaderStudyBase
    {
        public CDAKeyOpinionLeaderStudy() { }
    }
} // namespace Base.Data.DataAccess
