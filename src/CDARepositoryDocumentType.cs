/*
 * Serializable subclass of CDARepositoryDocumentTypeBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryDocumentType : CDARepositoryDocumentTypeBase
    {
        public CDARepositoryDocumentType() { }
    }
} // namespace Base.Data.DataAccess
