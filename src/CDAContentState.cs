/*
 * Serializable subclass of CDAContentStateBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAContentState : CDAContentStateBase
    {
        public CDAContentState() { }
    }
} // namespace Base.Data.DataAccess
