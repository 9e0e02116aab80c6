/*
 * Serializable subclass of CDAComponentBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAComponent : CDAComponentBase
    {
        public CDAComponent() { }
    }
} // namespace Base.Data.DataAccess
