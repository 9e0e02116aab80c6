/*
 * Serializable subclass of CDAContentTypeBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAContentType : CDAContentTypeBase
    {
        public CDAContentType() { }
    }
} // namespace Base.Data.DataAccess
