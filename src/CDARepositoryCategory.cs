/*
 * Serializable subclass of CDARepositoryCategoryBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryCategory : CDARepositoryCategoryBase
    {
        public CDARepositoryCategory() { }
    }
} // namespace Base.Data.DataAccess
