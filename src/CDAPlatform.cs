/*
 * Serializable subclass of CDAPlatformBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAPlatform : CDAPlatformBase
    {
        public CDAPlatform() { }
    }
} // namespace Base.Data.DataAccess
