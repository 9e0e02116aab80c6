/*
 * Serializable subclass of CDARepositoryUserViewBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryUserView : CDARepositoryUserViewBase
    {
        public CDARepositoryUserView() { }
    }
} // namespace Base.Data.DataAccess
