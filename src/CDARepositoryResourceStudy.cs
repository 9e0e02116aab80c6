/*
 * Serializable subclass of CDARepositoryResourceStudyBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResourceStudy : CDARepositoryResourceStudyBase
    {
        public CDARepositoryResourceStudy() { }
    }
} // namespace Base.Data.DataAccess
