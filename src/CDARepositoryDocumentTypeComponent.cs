/*
 * Serializable subclass of CDARepositoryDocumentTypeComponentBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryDocumentTypeComponent : CDARepositoryDocumentTypeComponentBase
    {
        public CDARepositoryDocumentTypeComponent() { }
    }
} // namespace Base.Data.DataAccess
