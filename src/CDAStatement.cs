/*
 * Serializable subclass of CDAStatementBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAStatement : CDAStatementBase
    {
        public CDAStatement() { }
    }
} // namespace Base.Data.DataAccess
