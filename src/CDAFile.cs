/*
 * Serializable subclass of CDAFileBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAFile : CDAFileBase
    {
        public CDAFile() { }
    }
} // namespace Base.Data.DataAccess
