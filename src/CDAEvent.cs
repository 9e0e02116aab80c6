/*
 * Serializable subclass of CDAEventBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEvent : CDAEventBase
    {
        public CDAEvent() { }
    }
} // namespace Base.Data.DataAccess
