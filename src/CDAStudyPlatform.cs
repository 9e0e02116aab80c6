/*
 * Serializable subclass of CDAStudyPlatformBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAStudyPlatform : CDAStudyPlatformBase
    {
        public CDAStudyPlatform() { }
    }
} // namespace Base.Data.DataAccess
