/*
 * Serializable subclass of CDARepositoryResourceActivityBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResourceActivity : CDARepositoryResourceActivityBase
    {
        public CDARepositoryResourceActivity() { }
    }
} // namespace Base.Data.DataAccess
