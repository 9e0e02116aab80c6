/*
 * Serializable subclass of CDARepositoryResourceUserFavoriteBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResourceUserFavorite : CDARepositoryResourceUserFavoriteBase
    {
        public CDARepositoryResourceUserFavorite() { }
    }
} // namespace Base.Data.DataAccess
