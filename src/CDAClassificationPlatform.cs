/*
 * Serializable subclass of CDAClassificationPlatformBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClassificationPlatform : CDAClassificationPlatformBase
    {
        public CDAClassificationPlatform() { }
    }
} // namespace Base.Data.DataAccess
