/*
 * Serializable subclass of CDAClaimTypeBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClaimType : CDAClaimTypeBase
    {
        public CDAClaimType() { }
    }
} // namespace Base.Data.DataAccess
