/*
 * Serializable subclass of CDAKeyOpinionLeaderPlatformBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAKeyOpinionLeaderPlatform : CDAKeyOpinionLeaderPlatformBase
    {
        public CDAKeyOpinionLeaderPlatform() { }
    }
} // namespace Base.Data.DataAccess
