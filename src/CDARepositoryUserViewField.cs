/*
 * Serializable subclass of CDARepositoryUserViewFieldBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryUserViewField : CDARepositoryUserViewFieldBase
    {
        public CDARepositoryUserViewField() { }
    }
} // namespace Base.Data.DataAccess
