/*
 * Serializable subclass of CDAStudyUserBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAStudyUser : CDAStudyUserBase
    {
        public CDAStudyUser() { }
    }
} // namespace Base.Data.DataAccess
