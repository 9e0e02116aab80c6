/*
 * Serializable subclass of CDARepositoryFieldBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryField : CDARepositoryFieldBase
    {
        public CDARepositoryField() { }
    }
} // namespace Base.Data.DataAccess
