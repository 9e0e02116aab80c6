/*
 * Serializable subclass of CDAValueMessagePlatformBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAValueMessagePlatform : CDAValueMessagePlatformBase
    {
        public CDAValueMessagePlatform() { }
    }
} // namespace Base.Data.DataAccess
