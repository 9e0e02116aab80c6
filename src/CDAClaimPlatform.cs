/*
 * Serializable subclass of CDAClaimPlatformBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClaimPlatform : CDAClaimPlatformBase
    {
        public CDAClaimPlatform() { }
    }
} // namespace Base.Data.DataAccess
