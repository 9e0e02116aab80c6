/*
 * Serializable subclass of CDAActivityPlatformBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAActivityPlatform : CDAActivityPlatformBase
    {
        public CDAActivityPlatform() { }
    }
} // namespace Base.Data.DataAccess
