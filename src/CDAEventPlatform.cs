/*
 * Serializable subclass of CDAEventPlatformBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEventPlatform : CDAEventPlatformBase
    {
        public CDAEventPlatform() { }
    }
} // namespace Base.Data.DataAccess
