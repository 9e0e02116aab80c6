/*
 * Serializable subclass of CDAKeyOpinionLeaderBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAKeyOpinionLeader : CDAKeyOpinionLeaderBase
    {
        public CDAKeyOpinionLeader() { }
    }
} // namespace Base.Data.DataAccess
