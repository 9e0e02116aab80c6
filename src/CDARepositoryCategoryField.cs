/*
 * Serializable subclass of CDARepositoryCategoryFieldBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryCategoryField : CDARepositoryCategoryFieldBase
    {
        public CDARepositoryCategoryField() { }
    }
} // namespace Base.Data.DataAccess
