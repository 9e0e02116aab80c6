/*
 * Serializable subclass of CDARepositoryResourcePlatformBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResourcePlatform : CDARepositoryResourcePlatformBase
    {
        public CDARepositoryResourcePlatform() { }
    }
} // namespace Base.Data.DataAccess
