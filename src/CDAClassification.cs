/*
 * Serializable subclass of CDAClassificationBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClassification : CDAClassificationBase
    {
        public CDAClassification() { }
    }
} // namespace Base.Data.DataAccess
