/*
 * Serializable subclass of CDAValueMessageBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAValueMessage : CDAValueMessageBase
    {
        public CDAValueMessage() { }
    }
} // namespace Base.Data.DataAccess
