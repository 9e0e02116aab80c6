/*
 * Serializable subclass of CDARepositoryResourceStatementBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResourceStatement : CDARepositoryResourceStatementBase
    {
        public CDARepositoryResourceStatement() { }
    }
} // namespace Base.Data.DataAccess
