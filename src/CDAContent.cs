/*
 * Serializable subclass of CDAContentBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAContent : CDAContentBase
    {
        public CDAContent() { }
    }
} // namespace Base.Data.DataAccess
