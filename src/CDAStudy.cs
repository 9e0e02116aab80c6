/*
 * Serializable subclass of CDAStudyBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAStudy : CDAStudyBase
    {
        public CDAStudy() { }
    }
} // namespace Base.Data.DataAccess
