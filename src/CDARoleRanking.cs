/*
 * Serializable subclass of CDARoleRankingBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARoleRanking : CDARoleRankingBase
    {
        public CDARoleRanking() { }
    }
} // namespace Base.Data.DataAccess
