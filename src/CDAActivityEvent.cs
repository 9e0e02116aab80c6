/*
 * Serializable subclass of CDAActivityEventBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAActivityEvent : CDAActivityEventBase
    {
        public CDAActivityEvent() { }
    }
} // namespace Base.Data.DataAccess
