/*
 * Serializable subclass of CDAReferenceFileBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAReferenceFile : CDAReferenceFileBase
    {
        public CDAReferenceFile() { }
    }
} // namespace Base.Data.DataAccess
