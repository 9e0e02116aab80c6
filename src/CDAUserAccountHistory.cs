/*
 * Serializable subclass of CDAUserAccountHistoryBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAUserAccountHistory : CDAUserAccountHistoryBase
    {
        public CDAUserAccountHistory() { }
    }
} // namespace Base.Data.DataAccess
