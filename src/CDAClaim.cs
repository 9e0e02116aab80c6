/*
 * Serializable subclass of CDAClaimBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClaim : CDAClaimBase
    {
        public CDAClaim() { }
    }
} // namespace Base.Data.DataAccess
