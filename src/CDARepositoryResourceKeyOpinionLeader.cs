/*
 * Serializable subclass of CDARepositoryResourceKeyOpinionLeaderBase that adds nothing but a
 * public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResourceKeyOpinionLeader : CDARepositoryResourceKeyOpinionLeaderBase
    {
        public CDARepositoryResourceKeyOpinionLeader() { }
    }
} // namespace Base.Data.DataAccess
